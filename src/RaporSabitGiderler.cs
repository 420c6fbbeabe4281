using System;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;

namespace telmeTia
{
    /// <summary>
    /// Wages sit in exactly five fixed slots, Calisan1 to Calisan5. Any more staff would need a new
    /// column.
    /// </summary>
    public class RaporSabitGiderler
    {
        public int Id { get; set; }
        public int? islemNo { get; set; }
        public double? Kira { get; set; }
        public double? Muhasebe { get; set; }
        public double? Calisan1 { get; set; }
        public double? Calisan2 { get; set; }
        public double? Calisan3 { get; set; }
        public double? Calisan4 { get; set; }
        public double? Calisan5 { get; set; }
        public DateTime? Tarih { get; set; }
        public string Ay { get; set; }
        public string Sube { get; set; }
    }
}
