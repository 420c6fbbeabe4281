using System;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;

namespace telmeTia
{
    /// <summary>
    /// Entity Framework treats Id as the primary key by naming convention. Unset DateTime fields
    /// hold DateTime.MinValue rather than null, because they are not nullable.
    /// </summary>
    public class otosiparish
    {
        public int Id { get; set; }
        public string UrunBarkod { get; set; }
        public string UrunAdi { get; set; }
        /// <summary>
        /// Unit price is a double, so totals built from it carry binary rounding.
        /// </summary>
        public double UrunFiyat { get; set; }
        public string ResimUrl { get; set; }
        public DateTime Tarih { get; set; }
        public int Adet { get; set; }
        public int iskonto { get; set; }
        public int SparisDurumu { get; set; }
        public int Onay { get; set; }
        public string Firma { get; set; }
        public string Kategori { get; set; }
        public string odemeSekli { get; set; }
        public int SiparisToplamAdet { get; set; }
        public int oS1 { get; set; }
        public int oS2 { get; set; }
        public string oS3 { get; set; }
        public DateTime islemTarih { get; set; }
        public string UrunKontrol { get; set; }
        public double YeniFiyat { get; set; }
    }
}
