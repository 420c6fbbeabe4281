namespace telmeTia
{
    using System;

    /// <summary>
    /// Flat report row with plain settable properties. Most numeric and date members are nullable,
    /// so a missing value is null rather than zero. AlisFiyat is text while YeniAlisFiyat is a
    /// double, so the two are not interchangeable without parsing.
    /// </summary>
    public class StokGirisRaporUrunler
    {
        public int Id { get; set; }
        public string Ad { get; set; }
        public string AlisFiyat { get; set; }
        public string Barkod { get; set; }
        public string Birim { get; set; }
        public string FirmaAdiG1 { get; set; }
        public int? FisNo { get; set; }
        public double? Fiyat { get; set; }
        public double? iskonto { get; set; }
        public DateTime? islemTarih { get; set; }
        public DateTime? KabulOnayTarihi { get; set; }
        public string KategoriG2 { get; set; }
        public int? Miktar { get; set; }
        public string odemeSekli { get; set; }
        public string ResimUrl { get; set; }
        public int? SiparisDurumu { get; set; }
        public double? SiparisOnay { get; set; }
        public string SubeNo { get; set; }
        public double? Tutar { get; set; }
        public string UrunKabul { get; set; }
        public double? YeniAlisFiyat { get; set; }
    }
}
