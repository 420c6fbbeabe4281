namespace telmeTia
{
    public class OrtakSubeUrun
    {
        /// <summary>
        /// Fiyat1 to Fiyat4 are separate price levels for one product in one branch, identified by
        /// Urunid and Sube.
        /// </summary>
        public int id { get; set; }
        public int Urunid { get; set; }
        public double Fiyat1 { get; set; }
        public double Miktar { get; set; }
        public int Sube { get; set; }
        public double KritikMiktar { get; set; }
        public double MaxMiktar { get; set; }

        // Yeni özellikler
        public double Fiyat2 { get; set; }
        public double Fiyat3 { get; set; }
        public double Fiyat4 { get; set; }
    }
}
