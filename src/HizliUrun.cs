using System;

namespace telmeTia
{
    /// <summary>
    /// Product shown for quick selection, keyed by Id with Barkod alongside.
    /// </summary>
    public class HizliUrun
    {
        public int Id { get; set; }
        public string Barkod { get; set; }
        public string UrunAd { get; set; }
        public Double? Fiyat { get; set; }
        /// <summary>
        /// Raw image bytes; null when there is no picture.
        /// </summary>
        public byte[] Resim { get; set; }
    }
}
