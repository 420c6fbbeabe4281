namespace telmeTia
{
    using System;

    /// <summary>
    /// SayilanMiktar is held as text, so counts must be parsed before any arithmetic.
    /// </summary>
    public class UrunKabul
    {
        public int Id { get; set; }
        public DateTime? islemTarih { get; set; }
        public string ListedekiBarkod { get; set; }
        public string SayilanMiktar { get; set; }
        public string Sube { get; set; }
        public string Uk1 { get; set; }
        public string Uk2 { get; set; }
        public string Uk3 { get; set; }
        public string UrunUstundekiBarkod { get; set; }
        public string Yazici { get; set; }
    }
}
