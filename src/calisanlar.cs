namespace telmeTia
{
    using System;

    /// <summary>
    /// Day columns hold free text such as "09-18", as the tests store it. İslemTarihi starts with a
    /// dotted capital İ, so spell it exactly.
    /// </summary>
    public class calisanlar
    {
        public int Id { get; set; }
        public string Ay { get; set; }
        public string CalisanAdi { get; set; }
        public string Carsamba { get; set; }
        public string Cuma { get; set; }
        public string Cumartesi { get; set; }
        public string Hafta { get; set; }
        public DateTime? İslemTarihi { get; set; }
        public string Pazar { get; set; }
        public string Pazartesi { get; set; }
        public string Persembe { get; set; }
        public string Sali { get; set; }
        public string Sube { get; set; }
    }
}
