using System;

namespace telmeTia
{
    /// <summary>
    /// Expenses for one summary; islemNo is a string here while IslemOzet.IslemNo is an int?.
    /// </summary>
    public class IslemOzetGiderler
    {
        public int Id { get; set; }
        public string islemNo { get; set; }
        public Double? Kira { get; set; }
        public Double? elektrik { get; set; }

        public Double? Su { get; set; }

        public Double? vergi { get; set; }

        public Double? Calisan1 { get; set; }
        public Double? Calisan2 { get; set; }

        public Double? Calisan3 { get; set; }

        public Double? Calisan4 { get; set; }

        public Double? Calisan5 { get; set; }

        public Double? AracGiderleri { get; set; }

        public string Aciklama { get; set; }

        /// <summary>
        /// Nullable like every amount, so sums need to handle null.
        /// </summary>
        public Double? DigerGider { get; set; }





    }
}
