namespace telmeTia
{
    using System;

    public class Firma
    {
        public int Id { get; set; }
        /// <summary>
        /// Nullable, so code reading it must handle a supplier saved without a b2b value.
        /// </summary>
        public double? b2b { get; set; }
        public string b2bKullanici { get; set; }
        public string b2bsifre { get; set; }
        public string FirmaAdi { get; set; }
        /// <summary>
        /// Holds a multiplier as text, not a percent: a 25 % rate is saved as 1 + 25 / 100, written
        /// with the current culture's decimal separator.
        /// </summary>
        public string FirmaKarOrani { get; set; }
        public string FirmaTelefon { get; set; }
        public string FirmaWebAdres { get; set; }
        public string siparisTamamlaNot { get; set; }
        public string Xpat1 { get; set; }
        public string Xpat10 { get; set; }
        public string Xpat2 { get; set; }
        public string Xpat6 { get; set; }
        public string XpatArama { get; set; }
        public string XpatGirisButon { get; set; }
        public string Xpatpassword { get; set; }
        public string XpatSepeteGitButon { get; set; }
        public string XpatSiparisAciklamaTextBox { get; set; }
        public string XpatSiparisAdresChekBox { get; set; }
        public string XpatSiparisAdresOnayButon { get; set; }
        public string XpatSiparisMesafeliSozlesmeOnay { get; set; }
        public string XpatSiparisTamamlaButon { get; set; }
        public string XpatURL { get; set; }
        public string XpatUrunKartFiyatLabel { get; set; }
        public string XpatUrunkartSepeteEkleButon { get; set; }
        public string XpatUrunKartTextbox { get; set; }
        public string Xpatusername { get; set; }
    }
}
