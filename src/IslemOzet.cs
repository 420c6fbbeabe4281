using System;

namespace telmeTia
{
    /// <summary>
    /// Summary of one transaction; every amount is nullable, so a missing total differs from zero.
    /// </summary>
    public class IslemOzet
    {
        public int Id { get; set; }

        public int? IslemNo { get; set; }

        /// <summary>
        /// Three states: return, sale, or not set.
        /// </summary>
        public bool? Iade { get; set; }

        public string OdemeSekli { get; set; }

        public double? Nakit { get; set; }

        public double? Kart { get; set; }

        public double? ToplamAdet { get; set; }

        public double? Gider { get; set; }

        public double? AlisFiyatiToplam { get; set; }

        public string Aciklama { get; set; }
        public DateTime? Tarih { get; set; }

        /// <summary>
        /// The spelling "Kullanci" is the mapped property name, not the same as Kullanici in
        /// GorevlerDb.
        /// </summary>
        public string Kullanci { get; set; }

        public double? NakitTahsilat { get; set; }

        public double? KartTahsilat { get; set; }
        public double? KasadanOdenen { get; set; }

        public double? indirimler { get; set; }
        public double? iadeOdeme { get; set; }
        public string Firma { get; set; }
        public string Sube { get; set; }






    }
    
}
