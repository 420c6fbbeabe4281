namespace telmeTia
{
    /// <summary>
    /// Plain data holder with four properties and no behaviour.
    /// </summary>
    public class Tableo
    {
        public int Id { get; set; }

        public string UrunBildirBarkod { get; set; }
        public string UrunBildirAd { get; set; }
        public string UrunBildirAciklama { get; set; }
    }
}
