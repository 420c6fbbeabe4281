namespace telmeTia
{
    using System;

    /// <summary>
    /// Holds an Id and KASAAGIRLIK, which is stored as text.
    /// </summary>
    public class GENEL_AYAR
    {
        public int Id { get; set; }
        public string KASAAGIRLIK { get; set; }
    }
}
