namespace telmeTia
{
    using System;

    /// <summary>
    /// Customer row. musteriNo is text and is what a4Yazdir matches against the customer label.
    /// Bakiye may be null, and Risklimit is stored as text, not a number.
    /// </summary>
    public class Musteriler
    {
        public int Id { get; set; }
        public string Aciklama { get; set; }
        public string Adres { get; set; }
        public double? Bakiye { get; set; }
        public string CepTelefon { get; set; }
        public string Doviz { get; set; }
        public string email { get; set; }
        public string FaturaAdres { get; set; }
        public string FirmaAdi { get; set; }
        public string FiyatSecenegi { get; set; }
        public string Grup1 { get; set; }
        public string Grup2 { get; set; }
        public string Grup3 { get; set; }
        public string ilce { get; set; }
        public string MusteriAdi { get; set; }
        public string musteriNo { get; set; }
        public string Risklimit { get; set; }
        public string Sehir { get; set; }
        public string sifre { get; set; }
        public string Telefon { get; set; }
        public string Ulke { get; set; }
        public string Unvan { get; set; }
        public string VergiDairesi { get; set; }
        public string VergiNumarasi { get; set; }
    }
}
