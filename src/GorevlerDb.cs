using System;

namespace telmeTia
{
    public class GorevDbbb
    {
    }

    /// <summary>
    /// Task record; each text field holds its own task note and Tarih may be absent.
    /// </summary>
    public class GorevlerDb
    {
        public int IdGorev { get; set; }
        public string EtiketKontrol { get; set; }
        public string FiyatKontrol { get; set; }
        public string Kullanici { get; set; }
        public string Aciklama { get; set; }
        public string UrunSparis { get; set; }
        public string Faturaislemleri { get; set; }
        public string G1 { get; set; }
        public string G2 { get; set; }
        public string G3 { get; set; }
        public string G4 { get; set; }
        /// <summary>
        /// Nullable, so a task can be saved without a date.
        /// </summary>
        public DateTime? Tarih { get; set; }
        public string Drum { get; set; }
        public string ResimUrl { get; set; }
        public string Sube { get; set; }

    }
}
