namespace telmeTia
{
    using System;

    /// <summary>
    /// ArtiKDV is a bool, but KdvOrani is a string here, unlike the double in Urunler.
    /// </summary>
    public class VeriKayit
    {
        public int Id { get; set; }
        public int? a2 { get; set; }
        public int? a3 { get; set; }
        public string a5 { get; set; }
        public bool? ArtiKDV { get; set; }
        public string Birim { get; set; }
        public string FiyatYuvarla { get; set; }
        public string KdvOrani { get; set; }
    }
}
