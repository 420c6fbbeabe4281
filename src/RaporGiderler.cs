using System;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;

namespace telmeTia
{
    /// <summary>
    /// Every amount is nullable, so an expense that was not entered is null rather than zero. Sums
    /// must handle null, as in Kira ?? 0.
    /// </summary>
    public class RaporGiderler
    {
        public int Id { get; set; }
        public int? islemNo { get; set; }
        public double? ElektrikFatura { get; set; }
        public double? SuFatura { get; set; }
        public double? AracGider { get; set; }
        public double? Vergi { get; set; }
        public double? Diger { get; set; }
        public string Aciklama { get; set; }
        public double? Kira { get; set; }
        public double? Muhasebe { get; set; }
        public double? ToplamCalisan { get; set; }
        public DateTime? Tarih { get; set; }
        public string Sube { get; set; }
    }
}
