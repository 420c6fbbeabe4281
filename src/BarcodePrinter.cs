using System;
using System.Windows.Forms;
using Zen.Barcode;
using System.Data.SqlClient;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace telmeTia
{
    /// <summary>
    /// One row per product queued for shelf-label printing; every field except Id is nullable, so a
    /// row may lack prices, count or dates.
    /// </summary>
    public class Etiketdb
    {
        public int Id { get; set; }
        public string Barkod { get; set; }
        public string Urunadi { get; set; }
        public double? Fiyat1 { get; set; }
        public double? Fiyat2 { get; set; }
        public double? Fiyat3 { get; set; }
        public double? Fiyat4 { get; set; }
        public DateTime? StokGirisTarihi { get; set; }
        /// <summary>
        /// Null when no count was entered; readers must choose their own default.
        /// </summary>
        public int? EtiketAdet { get; set; }
        public string YaziciNo { get; set; }
        public string YazdirmaDurumu { get; set; }
        public DateTime? islemTarih { get; set; }
        public string Sube { get; set; }
    }

    /// <summary>
    /// Same fields as Etiketdb minus branch and timestamp.
    /// </summary>
    public class EtiketYazdir
    {
        public int Id { get; set; }
        public string UrunAdi { get; set; }
        public string Barkod { get; set; }
        public double? Fiyat1 { get; set; }
        public double? Fiyat2 { get; set; }
        public double? Fiyat3 { get; set; }
        public double? Fiyat4 { get; set; }
        public DateTime? StokGirisTarihi { get; set; }
        public int? EtiketAdet { get; set; }
        public string YaziciNo { get; set; }
        public string YazdirmaDurumu { get; set; }
    }

    public class EtiketYazdir1
    {
        public int Id { get; set; }
    }

    /// <summary>
    /// Document-number counter; Sayac is a double, so large values lose integer precision.
    /// </summary>
    public class EvrakNo
    {
        public int Id { get; set; }
        public double? Sayac { get; set; }
        public DateTime? Tarih { get; set; }
    }
}
