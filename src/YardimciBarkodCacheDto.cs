namespace telmeTia
{
    /// <summary>
    /// Keeps only the key and the two barcode fields of YardimciBarkod.
    /// </summary>
    internal class YardimciBarkodCacheDto
    {
        public int? KontakID { get; set; }
        public string YBarkod { get; set; }
        public string KontakBarkod { get; set; }
    }
}
