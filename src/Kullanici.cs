namespace telmeTia
{
    using System;

    /// <summary>
    /// One user row. Apart from Id and the nullable FiyatGuncelle flag, every field is text. That
    /// includes Sifre and the fields named after program areas such as Satis, Stok and Rapor.
    /// </summary>
    public class Kullanici
    {
        public int Id { get; set; }
        public string Aciklama { get; set; }
        public string AdSoyad { get; set; }
        public string Ayarlar { get; set; }
        public string B2B { get; set; }
        public string Barkod { get; set; }
        public string Eposta { get; set; }
        public bool? FiyatGuncelle { get; set; }
        public string Gorev1 { get; set; }
        public string Gorev2 { get; set; }
        public string Gorev3 { get; set; }
        public string Gorev4 { get; set; }
        public string Gorev5 { get; set; }
        public string Gorev6 { get; set; }
        public string KullaniciAdi { get; set; }
        public string Odeme { get; set; }
        public string Rapor { get; set; }
        public string Satis { get; set; }
        public string Sifre { get; set; }
        public string SparisOnay { get; set; }
        public string Stok { get; set; }
        public string Sube { get; set; }
        public string Telefon { get; set; }
        public string UrunGiris { get; set; }
        public string Yedekleme { get; set; }
    }
}
