namespace telmeTia
{
    /// <summary>
    /// Tax office per province and district, with the plate number of the province.
    /// </summary>
    public class ililceVD
    {
        public int id { get; set; }
        public string il { get;set; }
        public string ilce { get; set; }
        public int plaka { get; set; }

        public string VD { get; set; }
        public int sayKodu { get; set; }
    }
}
