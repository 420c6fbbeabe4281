/*
 * Plain record for one deleted row: barcode, product name and optional date, quantity, amount and
 * note.
 */
using System;

namespace telmeTia
{
    public class KasadanSilinenler
    {
        public int Id { get; set; }
        public string Bakod { get; set; }
        public string UrunAdi { get; set; }
        public Nullable<System.DateTime> Tarih { get; set; }
        public Nullable<double> Miktar { get; set; }
        public Nullable<double> Tutar { get; set; }
        public string Aciklama { get; set; }
    }
}
