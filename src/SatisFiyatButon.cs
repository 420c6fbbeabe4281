namespace telmeTia
{
    using System;

    /// <summary>
    /// Fiyat1 to Fiyat4 are held as text, not as numbers.
    /// </summary>
    public class SatisFiyatButon
    {
        public int Id { get; set; }
        public string Fiyat1 { get; set; }
        public string Fiyat2 { get; set; }
        public string Fiyat3 { get; set; }
        public string Fiyat4 { get; set; }
    }
}
