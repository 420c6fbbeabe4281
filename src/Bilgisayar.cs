namespace telmeTia
{
    using System;

    /// <summary>
    /// The sync pass finds the shared row by BilgisayarAdi "OrtakKontrol", sets its online to 1 or
    /// 0, and sets its EtiketTuru to 19.
    /// </summary>
    public class Bilgisayar
    {
        public int Id { get; set; }
        public string Aciklama { get; set; }
        public string AnaBilgisayar { get; set; }
        public double? B1 { get; set; }
        public double? B2 { get; set; }
        public string B3 { get; set; }
        public string BilgisayarAdi { get; set; }
        public string BilgisayarGorev { get; set; }
        public int BilgisayarNo { get; set; }
        public int EtiketTuru { get; set; }
        public int KurulumNo { get; set; }
        public double? online { get; set; }
        public string ServerBaglanti { get; set; }
        public string Sube { get; set; }
        public int Timer1 { get; set; }
        public int? Timer2 { get; set; }
        public string YaziciAdi1 { get; set; }
        public string YaziciAdi2 { get; set; }
        public string YaziciAdi3 { get; set; }
        public string YaziciTuru { get; set; }
        public string YerelBaglanti { get; set; }
    }
}
