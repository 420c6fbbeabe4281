namespace telmeTia
{
    using System;

    /// <summary>
    /// Holds two strings, List and ResimUrl, keyed by Id.
    /// </summary>
    public class FirmaResimBilgiler
    {
        public int Id { get; set; }
        public string List { get; set; }
        public string ResimUrl { get; set; }
    }
}
