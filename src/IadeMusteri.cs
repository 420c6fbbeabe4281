using System;

namespace telmeTia
{
    /// <summary>
    /// Customer return record; all counters and dates are nullable, so 0 and unset stay distinct.
    /// </summary>
    public class IadeMusteri

    {
        public int Id { get; set; }
        public string MusteriAdi { get; set; }
        public string Telefon { get; set; }
        public DateTime? islemTarihi { get; set; }
        public int? islemPuan { get; set; }

        public string Aciklama { get; set; }

        public string Mesaj1 { get; set; }
        public string Mesaj2 { get; set; }
        public string Mesaj3 { get; set; }
        public int? iadeMiktari { get; set; }
        public int? iadeRaporNo { get; set; }
        public Double? MusteriDegerlendir { get; set; }

        /// <summary>
        /// Stored as a nullable int rather than a bool.
        /// </summary>
        public int? iadeAcKapa { get; set; }

    }
}
