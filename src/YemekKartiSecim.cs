namespace telmeTia
{
    public class YemekKartiSecim
    {
        public string Ad { get; set; }
        public int OperatorId { get; set; }

        /// <summary>
        /// Lists and combo boxes call ToString to show each item, so only Ad appears.
        /// </summary>
        public override string ToString()
        {
            return Ad;
        }
    }
}
