using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace telmeTia
{
    /// <summary>
    /// The main sales window. Other forms find it by name (Application.OpenForms["Form1"]) and
    /// read or call the public members below.
    /// </summary>
    public partial class Form1 : Form
    {
        // Filled at load from the local Bilgisayar rows; see Form1_Load.
        public int dokunmatikmi = 0;
        public string subeNo = "0";
        public string fttpip = "";
        public string fttpUser = "";
        public string FttpSifre = "";

        // Set by Deneme (internet check, fiscal register) and read back by the other forms.
        public int intKontrol = 0;
        public bool RobotCalistir = true;
        public int OKCsurekliCalis = 0;
        public int okcAcKapa = 0;
        public int OKCbasla = 0;
        public int OKCbitir = 0;
        public double? OKCnakit = 0;
        public double? OKCKart = 0;
        public int? MuhtelifKDV = 0;
        public string xCompanyName, xTerminalId, xApplicationResource, xTokenUrl, xBaseUrl, xBasketUrl, xClientId, xClientSecret, xBranchId;

        // Shared state of the stock entry, product card and image search screens.
        public double FisToplam = 0;
        public string ListeGirilenFirma = "Bos";
        public string stokGirisislemNo = "0";
        public string b2blogin = "";
        public string ResimAraRobotXpatGoogle = "";
        public bool islemIptalEdilsin = false;
        public bool listeYuklendi = false;

        // The customer whose tax number the receipt prints ("0" = none), and the discount state
        // that the iskonto dialog hands back.
        public string FaturaMusid = "0";
        public double iskToplamTutar = 0;
        public double gelenIskontoYuzdesi = 1;
        public double indirim = 0;

        string bilgisayarAdi = Environment.MachineName;

        public Form1()
        {
            InitializeComponent();
            menuStrip1.Items.Add("Web Siparişleri", null, (s, e) => new SepetListe().Show());
            menuStrip1.Items.Add("iskonto", null, (s, e) => { iskToplamTutar = dataGridView5.Rows.Cast<DataGridViewRow>().Sum(r => Convert.ToDouble(r.Cells["UMiktar"].Value) * Convert.ToDouble(r.Cells["Fiyat"].Value)); new iskonto().ShowDialog(); });
            menuStrip1.Items.Add("Dekont", null, (s, e) => new Dekontlar().ShowDialog());
            menuStrip1.Items.Add("A4 Fiş", null, A4FisToolStripMenuItem_Click);
            menuStrip1.Items.Add("Fiyat Teklifi", null, (s, e) => new A4Yazdir(dataGridView5.Rows.Cast<DataGridViewRow>().Select(r => new A4Yazdir.Satir { UrunBarkod = (string)r.Cells["UBarkod"].Value, UrunAd = (string)r.Cells["UAdi"].Value, Birim = (string)r.Cells["Birim"].Value, Miktar = Convert.ToDecimal(r.Cells["UMiktar"].Value), SatisFiyat = Convert.ToDecimal(r.Cells["NetFiyat"].Value), Toplam = Convert.ToDecimal(r.Cells["Tutar"].Value) }).ToList()).TeklifYazdir());
            menuStrip1.Items.Add("Müşteri Ekstresi", null, EkstreToolStripMenuItem_Click);
            // Deneme runs hidden from the start (Form1_Load); this shows its screen.
            menuStrip1.Items.Add("Arka Plan İşlemleri", null, (s, e) => Application.OpenForms.OfType<Deneme>().FirstOrDefault()?.Show());
            iadebutton.Click += (s, e) => new KasaIade().ShowDialog();
        }

        /// <summary>
        /// Times one step: the returned object writes the step name and its duration to the
        /// console when it is disposed at the end of a using block.
        /// </summary>
        public static class AppLog
        {
            public static IDisposable Step(string ad) => new Adim(ad);

            class Adim : IDisposable
            {
                readonly string ad;
                readonly Stopwatch sure = Stopwatch.StartNew();
                public Adim(string ad) { this.ad = ad; }
                public void Dispose() => Console.WriteLine(ad + " : " + sure.ElapsedMilliseconds + " ms");
            }
        }

        /// <summary>
        /// Reads the settings rows of the local Bilgisayar table, keyed by BilgisayarAdi: this
        /// machine's name (Sube = branch, Timer1 = 1 for a touch screen) and "FTP" (YaziciAdi1..3 =
        /// host, user, password). The user is the first Kullanici row. An empty Islem table gets
        /// its first transaction number.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            try
            {
                islemler.SabitVarsayilan();
                using (var db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                {
                    if (!db.Islem.Any())
                    {
                        db.Islem.Add(new Islem { IslemNo = 1, islemtarih = DateTime.Now });
                        db.SaveChanges();
                    }

                    var bilgisayar = db.Bilgisayar.FirstOrDefault(a => a.BilgisayarAdi == bilgisayarAdi);
                    if (bilgisayar != null)
                    {
                        subeNo = bilgisayar.Sube ?? "0";
                        dokunmatikmi = bilgisayar.Timer1;
                    }
                    SubeLabel.Text = "Şube " + subeNo;

                    var ftp = db.Bilgisayar.FirstOrDefault(a => a.BilgisayarAdi == "FTP");
                    if (ftp != null)
                    {
                        fttpip = ftp.YaziciAdi1;
                        fttpUser = ftp.YaziciAdi2;
                        FttpSifre = ftp.YaziciAdi3;
                    }

                    var kullanici = db.Kullanici.OrderBy(a => a.Id).FirstOrDefault();
                    if (kullanici != null)
                    {
                        kullaniciLabel.Text = kullanici.KullaniciAdi;
                        labelKullaniciID.Text = kullanici.Id.ToString();
                    }
                }
                MusterileriYukle();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            BarkodTextBox.Focus();
            // Deneme's own Hide() in its Load does not stick (Show makes it visible after Load), so it is hidden here.
            var deneme = new Deneme();
            deneme.Show();
            deneme.Hide();
        }

        private void MusterileriYukle()
        {
            using (var db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                MusteridataGridView5.DataSource = db.Musteriler.OrderBy(a => a.MusteriAdi).ToList();
            }
            foreach (DataGridViewColumn c in MusteridataGridView5.Columns)
            {
                c.Visible = c.Name is "musteriNo" or "MusteriAdi" or "Bakiye";
            }
        }

        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F8) NakitButton_Click(sender, e);
            if (e.KeyCode == Keys.F9) KartButton_Click(sender, e);
        }

        private void BarkodTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                SepeteEkle(BarkodTextBox.Text.Trim());
                BarkodTextBox.Clear();
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Adds the product with this barcode to the basket, or one more of it when it is already
        /// there. A barcode found only in YardimciBarkod adds its main product, Miktar pieces at a
        /// time (a box barcode). An unknown barcode adds nothing and says so.
        /// </summary>
        public bool SepeteEkle(string barkod)
        {
            using (var db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                double miktar = 1;
                var urun = db.Urunler.FirstOrDefault(a => a.UrunBarkod == barkod);
                if (urun == null)
                {
                    var yardimci = db.YardimciBarkod.FirstOrDefault(a => a.YBarkod == barkod);
                    if (yardimci != null)
                    {
                        urun = db.Urunler.FirstOrDefault(a => a.UrunBarkod == yardimci.KontakBarkod);
                        if (yardimci.Miktar > 0) miktar = (double)yardimci.Miktar;
                    }
                }
                if (urun == null || barkod == "")
                {
                    MessageBox.Show("Ürün bulunamadı : " + barkod);
                    return false;
                }

                Barkodlabel.Text = urun.UrunId.ToString();
                var satir = dataGridView5.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => (string)r.Cells["UBarkod"].Value == urun.UrunBarkod);
                if (satir != null)
                {
                    satir.Cells["UMiktar"].Value = Convert.ToDouble(satir.Cells["UMiktar"].Value) + miktar;
                }
                else
                {
                    double fiyat = urun.SatisFiyati1 ?? 0;
                    satir = dataGridView5.Rows[dataGridView5.Rows.Add(urun.UrunBarkod, urun.UrunAdi, miktar, urun.Birim ?? "Adet", fiyat, Math.Round(fiyat * gelenIskontoYuzdesi, 2))];
                    satir.Tag = urun.UrunId;
                }
            }
            ToplamHesapla();
            return true;
        }

        /// <summary>
        /// Works out each line's Tutar (quantity × net price) and shows the basket total.
        /// </summary>
        private double ToplamHesapla()
        {
            double toplam = 0;
            foreach (DataGridViewRow r in dataGridView5.Rows)
            {
                double tutar = Math.Round(Convert.ToDouble(r.Cells["UMiktar"].Value) * Convert.ToDouble(r.Cells["NetFiyat"].Value), 2);
                r.Cells["Tutar"].Value = tutar;
                toplam += tutar;
            }
            ToplamtextBox1.Text = toplam.ToString("0.00");
            return toplam;
        }

        private void dataGridView5_CellEndEdit(object sender, DataGridViewCellEventArgs e) => ToplamHesapla();

        private void dataGridView5_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e) => ToplamHesapla();

        private void NakitButton_Click(object sender, EventArgs e) => satisYap("Nakit");

        private void KartButton_Click(object sender, EventArgs e)
        {
            using (var odeme = new KasaDirekSatis())
            {
                odeme.Show();
                odeme.Refresh();
                satisYap("Kart");
            }
        }

        /// <summary>
        /// Split payment: the cash part is asked for, the card pays the rest.
        /// </summary>
        private void KartNakitButton_Click(object sender, EventArgs e)
        {
            double toplam = ToplamHesapla();
            string giris = Microsoft.VisualBasic.Interaction.InputBox("Nakit Tutar", "Kart-Nakit", "0");
            // Cancel gives "": the basket stays unsold.
            if (giris == "") return;
            double nakit = islemler.DoubleYap(giris);
            labelNakit.Text = nakit.ToString();
            labelKart.Text = (toplam - nakit).ToString();
            satisYap("Kart-Nakit");
        }

        /// <summary>
        /// The whole basket goes onto the account of the customer chosen in MusteridataGridView5.
        /// </summary>
        private void MusteriSatisButton_Click(object sender, EventArgs e)
        {
            if (MusteridataGridView5.CurrentRow?.DataBoundItem is Musteriler musteri)
            {
                labelNakit.Text = "0";
                labelKart.Text = "0";
                musteriSatis(musteri.MusteriAdi, musteri.Bakiye ?? 0, ToplamHesapla(), musteri.musteriNo);
            }
            else
            {
                MessageBox.Show("Müşteri Seçilmedi");
            }
        }

        private void MusteridataGridView5_SelectionChanged(object sender, EventArgs e)
        {
            if (MusteridataGridView5.CurrentRow?.DataBoundItem is Musteriler musteri)
            {
                Vericeklabel.Text = musteri.musteriNo;
                labelMusteriSatis.Text = Convert.ToString(musteri.Bakiye ?? 0);
            }
        }

        /// <summary>
        /// Records the basket as a sale ("Nakit", "Kart", or "Kart-Nakit" with labelNakit and
        /// labelKart holding the two parts). With checkBoxIade ticked it is recorded as a return.
        /// </summary>
        public void satisYap(string odemeSekli)
        {
            SatisKaydet(odemeSekli, "");
        }

        /// <summary>
        /// Writes one Satis1 line per basket row and one IslemOzet row under the current Islem
        /// number, counts the stock (StokAzalt, or StokArttir for a return), advances the number,
        /// prints the receipt when Sabit.Yazici is on, and empties the basket. A return is stored
        /// under the negated number with negative quantities and totals.
        /// </summary>
        private void SatisKaydet(string odemeSekli, string firma)
        {
            if (dataGridView5.Rows.Count == 0)
            {
                return;
            }
            bool iade = checkBoxIade.Checked;
            int isaret = iade ? -1 : 1;
            double toplam = ToplamHesapla();
            double nakit = odemeSekli == "Nakit" ? toplam : odemeSekli == "Kart" ? 0 : islemler.DoubleYap(labelNakit.Text);
            double kart = odemeSekli == "Kart" ? toplam : odemeSekli == "Nakit" ? 0 : islemler.DoubleYap(labelKart.Text);
            int? islemNo;
            bool yazici;

            using (var db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                Islem islem = db.Islem.First();
                islemNo = islem.IslemNo;
                double adet = 0, alis = 0;

                foreach (DataGridViewRow r in dataGridView5.Rows)
                {
                    string barkod = r.Cells["UBarkod"].Value.ToString();
                    double miktar = Convert.ToDouble(r.Cells["UMiktar"].Value);
                    double fiyat = Convert.ToDouble(r.Cells["NetFiyat"].Value);
                    var urun = db.Urunler.FirstOrDefault(a => a.UrunBarkod == barkod);
                    string ad = r.Cells["UAdi"].Value?.ToString() ?? "";

                    db.Satis1.Add(new Satis1
                    {
                        IslemNo = isaret * islemNo,
                        EvrakNo = islemNo.ToString(),
                        UrunAd = ad.Length > 45 ? ad.Substring(0, 45) : ad,
                        Barkod = barkod,
                        Birim = r.Cells["Birim"].Value?.ToString(),
                        SatisFiyat = fiyat,
                        Miktar = isaret * miktar,
                        Toplam = isaret * Convert.ToDouble(r.Cells["Tutar"].Value),
                        // With no rate on the product, 20% is assumed.
                        KdvTutari = isaret * ((urun?.KdvOrani ?? 20) / 100) * fiyat * miktar,
                        AlisFiyat = urun?.AlisFiyati,
                        Kategori = urun?.Grup2,
                        OdemeSekli = odemeSekli,
                        Iade = iade,
                        Tarih = DateTime.Now,
                        Kullanici = kullaniciLabel.Text,
                        Firma = firma,
                        islemTuru = iade ? "İade İşlemi" : "Satış İşlemi"
                    });
                    adet += miktar;
                    alis += (urun?.AlisFiyati ?? 0) * miktar;

                    if (iade) islemler.StokArttir(barkod, miktar);
                    else islemler.StokAzalt(barkod, miktar);
                }

                db.IslemOzet.Add(new IslemOzet
                {
                    IslemNo = isaret * islemNo,
                    Iade = iade,
                    OdemeSekli = odemeSekli,
                    Nakit = nakit,
                    Kart = kart,
                    iadeOdeme = iade ? toplam : 0,
                    indirimler = indirim,
                    ToplamAdet = adet,
                    AlisFiyatiToplam = alis,
                    Aciklama = odemeSekli + (iade ? " İade gerçekleşti." : " Satış gerçekleşti."),
                    Tarih = DateTime.Now,
                    Kullanci = kullaniciLabel.Text,
                    Firma = firma,
                    Sube = subeNo
                });
                islem.IslemNo = islemNo + 1;
                islem.islemtarih = DateTime.Now;
                db.SaveChanges();
                yazici = db.Sabit.FirstOrDefault()?.Yazici == true;
            }

            if (yazici)
            {
                new Yazdir(islemNo).yazdirmayaBasla();
            }

            dataGridView5.Rows.Clear();
            ToplamtextBox1.Text = "0";
            labelNakit.Text = "0";
            labelKart.Text = "0";
            iadeTutarLabel.Text = iade ? toplam.ToString("0.00") : "0";
            iadebutton.UseVisualStyleBackColor = true;
            checkBoxIade.Checked = false;
            indirim = 0;
            gelenIskontoYuzdesi = 1;
            BarkodTextBox.Focus();
        }

        /// <summary>
        /// Sale on a customer's account: kalan (the unpaid part; negative for a return or an
        /// overpayment) is added to the customer's balance. When the basket here holds products
        /// they are recorded as a "MusteriSatis" sale (a return when checkBoxIade is ticked), with a
        /// ledger row, and the receipt prints the customer's tax number.
        /// </summary>
        public void musteriSatis(string musteriAdi, double bakiye, double kalan, string musteriNo)
        {
            using (var db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                var musteri = db.Musteriler.FirstOrDefault(a => a.musteriNo == musteriNo);
                if (musteri == null)
                {
                    MessageBox.Show("Müşteri Bulunamadı");
                    return;
                }
                musteri.Bakiye = bakiye + kalan;
                FaturaMusid = musteri.Id.ToString();

                if (dataGridView5.Rows.Count > 0)
                {
                    db.IslemOzetMusHareket.Add(new IslemOzetMusHareket
                    {
                        islemNo = db.Islem.First().IslemNo.ToString(),
                        Nakit = islemler.DoubleYap(labelNakit.Text),
                        Kart = islemler.DoubleYap(labelKart.Text),
                        islemTuru = checkBoxIade.Checked ? "MusteriIade" : "MusteriSatis",
                        Tarih = DateTime.Now,
                        Tutar = (checkBoxIade.Checked ? -1 : 1) * ToplamHesapla(),
                        OdemeSekli = "MusteriSatis",
                        Musid = musteriNo,
                        MusBakiye = musteri.Bakiye
                    });
                }
                db.SaveChanges();
            }
            DekontOdeme(bakiye + kalan, musteriNo);
            SatisKaydet("MusteriSatis", musteriAdi);
            FaturaMusid = "0";
        }

        /// <summary>
        /// Shows a customer's new balance (after a bank receipt or an account sale) in the customer
        /// list; the caller refreshes the grid.
        /// </summary>
        public void DekontOdeme(double bakiye, string musteriNo)
        {
            foreach (DataGridViewRow r in MusteridataGridView5.Rows)
            {
                if (r.DataBoundItem is Musteriler musteri && musteri.musteriNo == musteriNo)
                {
                    musteri.Bakiye = bakiye;
                }
            }
            if (Vericeklabel.Text == musteriNo)
            {
                labelMusteriSatis.Text = bakiye.ToString();
            }
        }

        /// <summary>
        /// Applies the discount ratio from the iskonto dialog (new price / list price) to every
        /// basket line.
        /// </summary>
        public void iskontoGuncelle()
        {
            foreach (DataGridViewRow r in dataGridView5.Rows)
            {
                r.Cells["NetFiyat"].Value = Math.Round(Convert.ToDouble(r.Cells["Fiyat"].Value) * gelenIskontoYuzdesi, 2);
            }
            ToplamHesapla();
        }

        /// <summary>
        /// Puts every basket line back to its list price.
        /// </summary>
        public void iskontoSifirla()
        {
            gelenIskontoYuzdesi = 1;
            indirim = 0;
            iskontoGuncelle();
        }

        /// <summary>
        /// Called by the product card after it saved a product: basket lines of that product take
        /// the new barcode, name, unit and price.
        /// </summary>
        public void UrunKartiGuncelle(int id, string ad, string barkod, string birim, double kdvOrani, double kdvTutar, double alis, double s1, double s2, double s3, double s4, string grup1, string grup2, string aciklama, double kritik, double maksimum, int miktar)
        {
            foreach (DataGridViewRow r in dataGridView5.Rows)
            {
                if (r.Tag is int urunId && urunId == id)
                {
                    r.Cells["UBarkod"].Value = barkod;
                    r.Cells["UAdi"].Value = ad;
                    r.Cells["Birim"].Value = birim;
                    r.Cells["Fiyat"].Value = s1;
                    r.Cells["NetFiyat"].Value = Math.Round(s1 * gelenIskontoYuzdesi, 2);
                }
            }
            ToplamHesapla();
        }

        /// <summary>
        /// The last slip (the number before the current one, negated for a refund as SatisKaydet
        /// stores it) on A4, with the customer chosen in MusteridataGridView5, if any.
        /// </summary>
        private void A4FisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var musteri = MusteridataGridView5.CurrentRow?.DataBoundItem as Musteriler;
            using (var db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                int? sonFis = db.Islem.First().IslemNo - 1;
                if (!db.IslemOzet.Any(a => a.IslemNo == sonFis)) sonFis = -sonFis;
                new A4Yazdir(sonFis, musteri?.Id ?? 0, musteri?.Id.ToString() ?? "0").Yazdir();
            }
        }

        /// <summary>
        /// The chosen customer's ledger rows (IslemOzetMusHareket) as a statement on A4.
        /// </summary>
        private void EkstreToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!(MusteridataGridView5.CurrentRow?.DataBoundItem is Musteriler musteri))
            {
                MessageBox.Show("Müşteri Seçilmedi");
                return;
            }
            var grid = new DataGridView { AllowUserToAddRows = false };
            for (int i = 1; i <= 6; i++) grid.Columns.Add("Column" + i, "");
            using (var db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                foreach (var h in db.IslemOzetMusHareket.Where(a => a.Musid == musteri.musteriNo).OrderBy(a => a.Id).ToList())
                    grid.Rows.Add(h.islemTuru, h.OdemeSekli, h.Tarih, h.Tutar, h.islemNo, h.MusBakiye);
            }
            new A4MusteriHareketYazdir(grid, musteri.MusteriAdi, Convert.ToString(musteri.Bakiye ?? 0)).Yazdir();
        }

        private void yedekleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            islemler.Backup();
        }

        private void stokPDFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new StokPDF().Show();
        }

        private async void musteriEsitleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var sonuc = await MusteriSyncService.SyncAsync();
                MusterileriYukle();
                MessageBox.Show("Müşteriler eşitlendi : " + sonuc);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private async void webUrunListesiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var urunler = JsonHandler.GetProductListFromJson(await new ProductManager().GetProductsAsync());
                MessageBox.Show(urunler.Count + " ürün alındı");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Edits the LOCAL= and SERVER= lines of dbsettings.cfg; an emptied (cancelled) box keeps them.
        /// </summary>
        private void baglantiAyarlariToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                string yerel = Microsoft.VisualBasic.Interaction.InputBox("LOCAL", "Bağlantı Ayarları", DbConnectionHelper.LocalConnectionString);
                string server = Microsoft.VisualBasic.Interaction.InputBox("SERVER", "Bağlantı Ayarları", DbConnectionHelper.ServerConnectionString);
                if (yerel != "" && server != "") DbAyarManager.Kaydet("LOCAL=" + yerel + "\nSERVER=" + server);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void urunEkleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new UrunEkle().ShowDialog();
        }

        private void urunKartiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new UrunKarti().ShowDialog();
        }
    

        /// <summary>
        /// e-Invoice for a sale slip (the last sale unless another number is typed) to the
        /// customer chosen in MusteridataGridView5, on the portal account typed in: webtara drives it
        /// in a WebView2, otoRobotFatura in Chrome.
        /// </summary>
        private void eFaturaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!(MusteridataGridView5.CurrentRow?.DataBoundItem is Musteriler musteri))
            {
                MessageBox.Show("Müşteri Seçilmedi");
                return;
            }
            int? sonFis;
            using (var db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                sonFis = db.Islem.First().IslemNo - 1;
            }
            if (!int.TryParse(Microsoft.VisualBasic.Interaction.InputBox("Fiş No", "e-Fatura", sonFis.ToString()), out int fisNo))
            {
                return;
            }
            string kullanici = Microsoft.VisualBasic.Interaction.InputBox("Kullanıcı Adı", "e-Fatura", "");
            string sifre = Microsoft.VisualBasic.Interaction.InputBox("Şifre", "e-Fatura", "");
            if (sender == otoRobotFaturaToolStripMenuItem)
            {
                new otoRobotFatura().LoginToB2B(kullanici, sifre, musteri.VergiNumarasi, musteri.musteriNo, fisNo);
                return;
            }
            var fatura = new webtara();
            fatura.GirisYap(kullanici, sifre, musteri.VergiNumarasi, musteri.musteriNo, fisNo);
            fatura.Show();
        }

        private void whatsappSiparisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var siparis = new WhatsappSiparis();
            siparis.whatsapSiparisGonder(Microsoft.VisualBasic.Interaction.InputBox("Teslim Tarihi", "WhatsApp Sipariş", DateTime.Today.ToShortDateString()),
                Microsoft.VisualBasic.Interaction.InputBox("Gönderim Şekli", "WhatsApp Sipariş", ""));
            siparis.Show();
        }

        private void whatsAppServiceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                new WhatsAppService().SendMessage(Microsoft.VisualBasic.Interaction.InputBox("Mesaj", "WhatsApp Sipariş", ""), "");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Fills the chosen supplier's B2B cart with its open order lines; the first supplier with
        /// open lines is offered.
        /// </summary>
        private void otoB2BToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string firma;
            using (var db = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
            {
                firma = db.StokGirisRaporUrunler.Where(a => a.SiparisDurumu == 1 && a.SiparisOnay != 2).Select(a => a.FirmaAdiG1).FirstOrDefault();
            }
            firma = Microsoft.VisualBasic.Interaction.InputBox("Firma", "B2B Sepet", firma);
            if (firma != "")
            {
                new otoB2B().LoginToB2B(firma);
            }
        }

        private void googleResimYukleToolStripMenuItem_Click(object sender, EventArgs e) => new googleResimYukle().Show();

        private void resimKesmeToolStripMenuItem_Click(object sender, EventArgs e) => new ResimKesmeForm5().Show();

        /// <summary>
        /// Product photo for the selected basket line: ResimAraRobot searches it in a WebView2
        /// window, and the first large image found is uploaded and recorded on the product.
        /// </summary>
        private async void resimAraToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string barkod = dataGridView5.CurrentRow?.Cells["UBarkod"].Value?.ToString();
            var web = new Microsoft.Web.WebView2.WinForms.WebView2 { Dock = DockStyle.Fill };
            var pencere = new Form { Text = barkod, Width = 1000, Height = 700 };
            pencere.Controls.Add(web);
            try
            {
                await ResimAraRobot.AramaYapAsync(barkod, web);
                pencere.Show();
                await System.Threading.Tasks.Task.Delay(3000);
                var resimler = await ResimAraRobot.GetImageUrlsAsync();
                if (resimler.Count > 0)
                {
                    await ResimAraRobot.SaveUrlToDatabase(barkod, resimler[0]);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
