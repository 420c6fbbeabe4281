namespace telmeTia
{
    using System;

    /// <summary>
    /// Entity of the UrunKategori set in prinovikDBEntities; property names must match the mapped
    /// columns.
    /// </summary>
    public class UrunKategori
    {
        public int Id { get; set; }
        public string Alt1 { get; set; }
        public string Alt2 { get; set; }
        public string Alt3 { get; set; }
        public string Alt4 { get; set; }
        public string Alt5 { get; set; }
        public string Alt6 { get; set; }
        public string Alt7 { get; set; }
        public string Alt8 { get; set; }
        public string Alt9 { get; set; }
        public string Kategori { get; set; }
    }
}
