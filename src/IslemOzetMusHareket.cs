using System;

namespace telmeTia
{
    /// <summary>
    /// Customer payment or collection line, joined to a summary by the string islemNo.
    /// </summary>
    public class IslemOzetMusHareket
    {
        public int Id { get; set; }
        public string islemNo { get; set; }
        public string FaturaNo { get; set; }
        public Double? Tahsilat { get; set; }
        public Double? Odeme { get; set; }
        public string DekontNo { get; set; }
        public string MakbuzNo { get; set; }
        public string Aciklama { get; set; }

        public Double? Nakit { get; set; }

        public Double? Kart { get; set; }

        public DateTime? Tarih { get; set; }

        public Double? Tutar { get; set; }

        public string islemTuru { get; set; }

        public string OdemeSekli { get; set; }

        /// <summary>
        /// Customer id is kept as a string.
        /// </summary>
        public string Musid { get; set; }
        public Double? KdvTutari { get; set; }

        /// <summary>
        /// Nullable, so an unset balance stays distinct from zero.
        /// </summary>
        public Double? MusBakiye { get; set; }
    }
}
