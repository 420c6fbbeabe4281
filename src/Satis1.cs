namespace telmeTia
{
    using System;

    /// <summary>
    /// One sale line as SatisYap writes it. IslemNo ties it to the transaction, EvrakNo holds the
    /// same number as text, and UrunAd is at most 45 characters.
    /// </summary>
    public class Satis1
    {
        public int SatisId { get; set; }
        public double? AlisFiyat { get; set; }
        public string Barkod { get; set; }
        public string Birim { get; set; }
        public string EvrakNo { get; set; }
        public string Firma { get; set; }
        public bool? Iade { get; set; }
        public int? IslemNo { get; set; }
        public string islemTuru { get; set; }
        public string Kategori { get; set; }
        public double? KdvTutari { get; set; }
        public string Kullanici { get; set; }
        public double? Miktar { get; set; }
        public string OdemeSekli { get; set; }
        public double? SatisFiyat { get; set; }
        public DateTime? Tarih { get; set; }
        public double? Toplam { get; set; }
        public string UrunAd { get; set; }
    }
}
