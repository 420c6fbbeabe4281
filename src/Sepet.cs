namespace telmeTia
{
    using System;

    /// <summary>
    /// One server basket line. Code finds a line by Barkod within sparisNo. SepetDurumu and
    /// sparisDurumu are separate status texts, and Miktar is an integer.
    /// </summary>
    public class Sepet
    {
        public int SepetId { get; set; }
        public string Barkod { get; set; }
        public string CalisanAdi { get; set; }
        public double? Fiyat { get; set; }
        public double? Fiyat1 { get; set; }
        public double? Fiyat2 { get; set; }
        public string Kargo { get; set; }
        public string KdvDahilMi { get; set; }
        public double? KdvOrani { get; set; }
        public int? Miktar { get; set; }
        public string MusteriAdi { get; set; }
        public string musteriNo { get; set; }
        public string SepetDurumu { get; set; }
        public string sparisDurumu { get; set; }
        public string sparisNo { get; set; }
        public double? Stok { get; set; }
        public DateTime? Tarih { get; set; }
        public string UrunAdi { get; set; }
        public string UrunId { get; set; }
    }
}
