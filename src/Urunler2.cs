namespace telmeTia
{
    using System;

    /// <summary>
    /// Same columns as Urunler plus Fiyat, Stok, KdvDahil and Varyasyon, without KutuiciAdet and
    /// SatilanMiktar. KdvDahil is a string, not a bool.
    /// </summary>
    public class Urunler2
    {
        public int UrunId { get; set; }
        public string Aciklama { get; set; }
        public double? AlisFiyati { get; set; }
        public string Birim { get; set; }
        public string EnSonGuncelleyenSube { get; set; }
        public double? Fiyat { get; set; }
        public DateTime? GirisTarihi { get; set; }
        public string Grup1 { get; set; }
        public string Grup2 { get; set; }
        public string Grup3 { get; set; }
        public DateTime? islemTarih { get; set; }
        public double? KarOrani { get; set; }
        public bool? kayitKontrol { get; set; }
        public string KdvDahil { get; set; }
        public double? KdvOrani { get; set; }
        public double? KdvTutari { get; set; }
        public double? KritikSeviye { get; set; }
        public string Kullanici { get; set; }
        public double? MaximumSeviye { get; set; }
        public string ResimUrl { get; set; }
        public double? SatisFiyati1 { get; set; }
        public double? SatisFiyati2 { get; set; }
        public double? SatisFiyati3 { get; set; }
        public double? SatisFiyati4 { get; set; }
        public double? Stok { get; set; }
        public double? StokMiktari { get; set; }
        public DateTime? Tarih { get; set; }
        public string UrunAdi { get; set; }
        public string UrunBarkod { get; set; }
        public string Varyasyon { get; set; }
    }
}
