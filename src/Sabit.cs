namespace telmeTia
{
    using System;

    /// <summary>
    /// KartKomisyon and Yazici are nullable, so an unset value reads as null rather than 0 or
    /// false.
    /// </summary>
    public class Sabit
    {
        public int Id { get; set; }
        public string Adres { get; set; }
        public string AdSoyad { get; set; }
        public string Bitis { get; set; }
        public string Eposta { get; set; }
        public double? KartKomisyon { get; set; }
        public string Lisans { get; set; }
        public string s2 { get; set; }
        public double s3 { get; set; }
        public string Telefon { get; set; }
        public string Unvan { get; set; }
        public bool? Yazici { get; set; }
    }
}
