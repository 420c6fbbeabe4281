namespace telmeTia
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    /// <summary>
    /// Entity whose nullable properties allow NULL values, so check HasValue before arithmetic on
    /// Miktar or Carpim.
    /// </summary>
    public class YardimciBarkod
    {
        public int Id { get; set; }
        public Nullable<int> KontakID { get; set; }
        public string YBarkod { get; set; }
        public Nullable<double> Miktar { get; set; }
        public Nullable<double> Carpim { get; set; }
        public string Ozellik { get; set; }
        public Nullable<bool> YKontrol { get; set; }
        public string Birim { get; set; }
        public string KontakBarkod { get; set; }
        public Nullable<bool> kayitKontrol { get; set; }
        public Nullable<System.DateTime> islemTarih { get; set; }
    }
}
