using System;
namespace telmeTia
{
    /// <summary>
    /// One timestamp per sync step; null means that step has not been recorded.
    /// </summary>
    public class IslemKontrol
    {
        public int Id { get; set; }
        public DateTime? UrunlerYereleKayitTarih { get; set; }
        public DateTime? UrunlerServereKayitTarih { get; set; }
        public DateTime? YBarkodYereleKayitTarih { get; set; }
        public DateTime? YBarkodServereKayitTarih { get; set; }
        public DateTime? YBarkodYereldenSilmeTarih { get; set; }
        public DateTime? YBarkodServerdenSilmeTarih { get; set; }
    }
}
