using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Timer = System.Timers.Timer;
using ElapsedEventArgs = System.Timers.ElapsedEventArgs;

namespace telmeTia
{
    public partial class Deneme : Form
    {
        private bool Start = true;
        private bool SatisStart = true;
        private bool SilinenStart = true;
        private bool KullaniciStart = true;
        private bool StokStart = true;
        private bool yazdirbool = true;
        private Timer timer;
        private Timer timerYazici;
        private int syc1 = 0, syc2 = 0, syc3 = 0, syc4 = 0, syc5 = 0, syc6 = 0, syc7 = 0, syc8 = 0, syc9 = 0, syc10 = 0, syc11 = 0, syc12 = 0, syc13 = 0, syc14 = 0, syc15 = 0, syc16 = 0, syc17 = 0;
        private string KayitKontrolUrun;
        private int bilgisayarNo2 = 0;
        private string takilanUrun;
        private string takilanurun2;
        private string takilanurun3;
        private int yazdirilacakUrunID;
        private int KayitKontrolYB = 1;
        private int Anabilgisayar = 0;
        private int YaziciKontrol = 0;
        private int StokGirisKontrol = 0;
        private int islemOzetKontrol = 0;
        private int otoSparisKontrol = 0;
        private string GuncelleyenSube;
        private string ListedekiBarkod;
        private string subeNumarasi;
        private string TekrarKontrol = "Tekrar Kontrol";
        private int digerislemKontrol = 0;
        private int GorevGunlukKontrol = 0;
        private string EtiketKontrolEdilsinmi;
        private string GelenUrunSayilsinmi;
        private string ToptanciFiyatKontrolEdilsinmi;
        private double kontrolStokMiktari = 0;
        private string AnaBilgisayarKontrolBilgisayarinEtiketTuru;
        private int baloncuk = 0;
        private int EntegreYazilim = 0;
        private string EtiketYazici = "EtiketYaziciKapali";
        private int LisansKontrolCalisiyor = 0;
        private int _runningFlag = 0;
        private DateTime satisKayitBasla;
        private DateTime satisKayitBitis;
        private DateTime CalisanislemTarih;
        private int FirmaOrtalamaKarOran;
        private int Saniye = 30;
        private int YaziciSaniye = 10;
        private String bilgisayarAdi = Environment.MachineName;
        private  System.DateTime KayitKontrol;
        private DateTime SonLisansKontrol = DateTime.MinValue; // Son lisans kontrol zamanı

        DateTime kirbesGunOnce = DateTime.Now.AddDays(-45);

        private string sentence1;
        private string sentence2;
        private int YapilmamisGorevAdedi;
        private int FiyatKontrolSure;
        private DateTime FiyatKontrolKacGunOnce;
        private DateTime FiyatKontrolaralık;
        private List<string> islemYapilanBarkodlarSV = new List<string>();
        private List<string> islemYapilanBarkodlarYR = new List<string>();
        private int OkcTur;
        private string UrunHareketGormediKontrol;
        private int OKCkontrol = 1;
        private double SatisVarmi = 0;
        private string SonislemYapilanUrun = "Yok";
        private string SatisFiyatButon1;
        private string SatisFiyatButon2;
        private string SatisFiyatButon3;
        private string SatisFiyatButon4;
        private int enFazlaKacAdetResimBul;
        public int indirimliFiyatEtiketYazdir = 0;
        public int kdvOran1 = 0, kdvOran2 = 0, kdvOran3 = 0, kdvOran4 = 0;
        private Form1 f = (Form1)Application.OpenForms["Form1"];

        // Belirtilen satır sayısı
        const int MAX_SATIR = 500;

        private BindingList<Satis1> SatisFisleri;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TabPage tabPage9;
        private System.Windows.Forms.TabPage tabPage8;
        private System.Windows.Forms.Button button14;
        private System.Windows.Forms.DataGridView BilgisayarDataGridView;
        private System.Windows.Forms.TabPage tabPage7;
        private System.Windows.Forms.Button button13;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.DataGridView dataGridView5;
        private System.Windows.Forms.ComboBox comboBoxFilitre;
        private System.Windows.Forms.Button Getir;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.TextBox textBox5;
        private System.Windows.Forms.TextBox textBox6;
        private System.Windows.Forms.TextBox textBox7;
        private System.Windows.Forms.TextBox textBox8;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label UrunAdilabel27;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label AnaBarkodlabel;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button UrunBiLdirbutton2;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox YardimciBarkodtextBox;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox islemNOtextBox;
        private System.Windows.Forms.TextBox DBaraTextBox;
        private System.Windows.Forms.Label label25;
        public System.Windows.Forms.Button button8;
        public System.Windows.Forms.Button button7;
        public System.Windows.Forms.Button button6;
        public System.Windows.Forms.Button button5;
        public System.Windows.Forms.Button button4;
        private System.Windows.Forms.DataGridView SilinenBarkodDataGridView;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Label StokGirisDurumlabel;
        private System.Windows.Forms.Label StokGirisAdlabel;
        private System.Windows.Forms.Label StokGirisTarihlabel;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button button15;
        private System.Windows.Forms.TextBox YsaniyetextBox;
        private System.Windows.Forms.TextBox SaniyetextBox;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Button buttonYerelTarih;
        private System.Windows.Forms.Button buttonServerTarih;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.DateTimePicker YerelTarihGuncellePicker;
        private System.Windows.Forms.DateTimePicker serverTarihGuncellePicker;
        private System.Windows.Forms.TabPage tabPage3;
        public System.Windows.Forms.Button SatisislemNoKayitButton;
        private System.Windows.Forms.Label SatisislemNoLabel;
        private System.Windows.Forms.TextBox SatisislemNoTextBox;
        private System.Windows.Forms.TextBox BildirTextBox;
        public System.Windows.Forms.Button button3;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.DataGridView UrunBildirdataGridView;
        public System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Label SilinenDurumLabel;
        private System.Windows.Forms.Label SilinenLabel;
        private System.Windows.Forms.Label SilinenTarihLabel;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Label SatisDurumLabel;
        private System.Windows.Forms.Label UrunAdiLabel;
        private System.Windows.Forms.Label islemNoLabel;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Label MetodKontrolLabel5;
        private System.Windows.Forms.Label digerLabel;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label CalismaZamaniLabel;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label MetodKontrolLabel4;
        private System.Windows.Forms.Label MetodKontrolLabel3;
        private System.Windows.Forms.Label MetodKontrolLabel2;
        private System.Windows.Forms.Label MetodKontrolLabel1;
        private System.Windows.Forms.Panel panel2;
        public System.Windows.Forms.Label SubeLabel;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.CheckBox OtoSparisCheckBox;
        private System.Windows.Forms.Label UrunTarihYerelLabel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label UrunTarihServerLabel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label islemLabel2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label SayacLabelUrun2;
        private System.Windows.Forms.Label islemLabel;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label SayacLabelUrun;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label islemYardimcilabel2;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label islemYardimcilabel;
        private System.Windows.Forms.Label SayacLabelYardimciBarkod2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label SayacLabelYardimciBarkod;
        private System.Windows.Forms.Label YerelTarihlabel;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label ServerTarihlabel;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label labelYardimciEkranaYazdir2;
        private System.Windows.Forms.Label YBlabel1;
        private System.Windows.Forms.Label labelYardimciEkranaYazdir1;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label labelEkranaYazdir2;
        private System.Windows.Forms.Label UBlabel1;
        private System.Windows.Forms.Label labelEkranaYazdir1;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Label YaziciKontrolLabel;
        private System.Windows.Forms.Label labelEtiketTuru;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label YazilacakUrunBarkodlabel;
        private System.Windows.Forms.Label Yazicilabel;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.CheckBox FiyatCheckBox;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.TextBox SilinenBarkoduGetirTextBox;
        private System.Windows.Forms.Button SilinenBarkoduGeriGetirButton;
        private System.Windows.Forms.TabPage tabPage10;
        private Microsoft.Web.WebView2.WinForms.WebView2 webView21;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.PictureBox pictureBox8;
        private System.Windows.Forms.PictureBox pictureBox10;
        private System.Windows.Forms.PictureBox pictureBox9;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.PictureBox pictureBox12;
        private System.Windows.Forms.PictureBox pictureBox11;
        private System.Windows.Forms.PictureBox pictureBox13;
        private System.Windows.Forms.PictureBox pictureBox14;
        private System.Windows.Forms.PictureBox pictureBox15;
        private System.Windows.Forms.Panel panel14;
        public System.Windows.Forms.Label AdLabel;
        private System.Windows.Forms.TextBox UrunAdiLabelTextBox;
        public System.Windows.Forms.Button button21;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Button button16;
        private System.Windows.Forms.CheckBox checkBoxOtoResim;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Button button17;
        private System.Windows.Forms.CheckBox checkBoxMobilYazici;
        private System.Windows.Forms.Button button18;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Button btnVegaSorgula;
        private System.Windows.Forms.TextBox txtBarkod;
        private System.Windows.Forms.CheckBox checkBoxStokVarsaResimYukle;
        private System.Windows.Forms.RichTextBox richLog;
        private System.Windows.Forms.PictureBox pictureBoxYerliUrun;
        private System.Windows.Forms.CheckBox checkBoxVega;
        private System.Windows.Forms.TextBox textBoxVega;
        private System.Windows.Forms.Label label52;
        public System.Windows.Forms.Button button19;

        /// <summary>
        /// Loads both timer periods from the VeriKayit row with Id 1, where a3 holds the sync
        /// period and a2 holds the printer period, both in seconds. If the row is missing, it is
        /// created with the defaults 30 and 10 so that later starts read the same values.
        /// </summary>
        public Deneme()
        {
            using var db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString);
            {

                var yaziciSaniyeTablo = db.VeriKayit.FirstOrDefault(x => x.Id == 1);

                if (yaziciSaniyeTablo != null)
                {
                    // Convert.ToInt16 throws for values outside the short range. A stored 0 would
                    // produce a zero Interval, which makes System.Timers.Timer throw when started.
                    Saniye = Convert.ToInt16(yaziciSaniyeTablo.a3);
                    YaziciSaniye = Convert.ToInt16(yaziciSaniyeTablo.a2);
                }

                else
                {
                    yaziciSaniyeTablo = new VeriKayit { Id = 1, a2 = YaziciSaniye, a3 = Saniye };
                    db.VeriKayit.Add(yaziciSaniyeTablo);
                    db.SaveChanges();
                }

            }
            // The timers are started only after InitializeComponent, because their handlers touch
            // controls. They can still fire before Deneme_Load runs; in that case EtiketYazici
            // still has its initial value "EtiketYaziciKapali" and Anabilgisayar is 0, so no
            // printing and no sync happen.
            InitializeComponent();

            timer = new Timer();
            // System.Timers.Timer raises Elapsed on thread-pool threads, so every handler here
            // runs off the UI thread and must marshal control updates through the *EkranaYazdir
            // helpers. AutoReset is left at its default of true, so a tick fires again after
            // Saniye seconds even if the previous tick is still running; with Saniye = 30 the
            // interval is 30000 ms.
            timer.Interval = TimeSpan.FromSeconds(Saniye).TotalMilliseconds;
            timer.Elapsed += Timer_Elapsed;
            timer.Start();

            timerYazici = new Timer();
            timerYazici.Interval = TimeSpan.FromSeconds(YaziciSaniye).TotalMilliseconds;
            timerYazici.Elapsed += Timer_ElapsedYazici;
            timerYazici.Start();
        }

        /// <summary>
        /// Reads settings from special rows of the Bilgisayar table, each keyed by BilgisayarAdi:
        /// this machine's name, "OrtakKontrol" for shared settings, name + "EK001" for an extra
        /// label type, "FirmaSistemBilgileri" for company-wide checks, and "ENTEGRE" for
        /// integration settings. The form then hides itself.
        /// </summary>
        private void Deneme_Load(object sender, EventArgs e)
        {
            using var entities = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString);
            {
                yerelislemKontrol();
                var bilgisayarBilgisi = entities.Bilgisayar.FirstOrDefault(a => a.BilgisayarAdi == bilgisayarAdi);

                // Every value read from this row is skipped when the row is missing, so the mobile
                // printer stays unchecked, indirimliFiyatEtiketYazdir stays 0 and EntegreYazilim
                // stays 0.
                var orjinalBilgisayarBilgisi = entities.Bilgisayar.FirstOrDefault(a => a.BilgisayarAdi == "OrtakKontrol");


                var EkBilgisayarBilgisi = entities.Bilgisayar.Where(a => a.BilgisayarAdi == bilgisayarAdi + "EK001").FirstOrDefault();
                if (EkBilgisayarBilgisi != null) { AnaBilgisayarKontrolBilgisayarinEtiketTuru = EkBilgisayarBilgisi.YaziciAdi3; }

                // Ortak bilgileri çek
                if (orjinalBilgisayarBilgisi != null)
                {
                    int digerislemSure = orjinalBilgisayarBilgisi.Timer1;

                    if (digerislemSure == 1)
                    {
                        checkBoxMobilYazici.Checked = true;
                    }
                    else
                    {
                        checkBoxMobilYazici.Checked = false;
                    }


                    // Any KurulumNo other than 0 turns discounted-price label printing on.
                    if (orjinalBilgisayarBilgisi.KurulumNo == 0)
                    { indirimliFiyatEtiketYazdir = 0; }
                    else { indirimliFiyatEtiketYazdir = 1; }

                    EntegreYazilim = orjinalBilgisayarBilgisi.BilgisayarNo;

                }

                YsaniyetextBox.Text = YaziciSaniye.ToString();
                SaniyetextBox.Text = Saniye.ToString();

                GorevGunlukKontrol = 0;

                // Bilgisayar ayarlarını çek
                var bilgisayar = bilgisayarBilgisi;
                // Only the machine flagged AnaBilgisayar = 1 runs the server sync in
                // Timer_Elapsed; every other machine only prints.
                if (bilgisayar != null)
                {
                    subeNumarasi = bilgisayar.Sube;
                    EtiketYazici = bilgisayar.B3;
                    YaziciKontrol = Convert.ToInt32(bilgisayar.EtiketTuru);
                    Anabilgisayar = Convert.ToInt32(bilgisayar.AnaBilgisayar);

                    labelEtiketTuru.Text = Convert.ToString(bilgisayar.EtiketTuru);

                    // This cast throws if B1 is null.
                    otoSparisKontrol = (int)bilgisayar.B1;
                    GuncelleyenSube = subeNumarasi.ToString();
                }
                else
                {
                    // With no row for this machine, it falls back to branch "0" with sync and
                    // label type disabled. EtiketYazici keeps "EtiketYaziciKapali", so no label
                    // printing happens.
                    MessageBox.Show("Şube Numarası Girilmemiş !!!! Şube Numarasını Girin !!!!");
                    subeNumarasi = "0";
                    YaziciKontrol = 0;
                    Anabilgisayar = 0;
                }

                var FirmaSistemBilgileri = entities.Bilgisayar.FirstOrDefault(x => x.BilgisayarAdi == "FirmaSistemBilgileri");
                if (FirmaSistemBilgileri != null)
                {
                    // A stored B1 of 0 means "use 120". When the row is missing entirely, the
                    // value falls back to 6 instead, so the two defaults differ.
                    if (FirmaSistemBilgileri.B1 == 0)
                    { FiyatKontrolSure = 120; }
                    else FiyatKontrolSure = (int)FirmaSistemBilgileri.B1;

                    UrunHareketGormediKontrol = FirmaSistemBilgileri.B3;

                    EtiketKontrolEdilsinmi = FirmaSistemBilgileri.YaziciTuru;

                    GelenUrunSayilsinmi = FirmaSistemBilgileri.YaziciAdi1;
                    ToptanciFiyatKontrolEdilsinmi = FirmaSistemBilgileri.YaziciAdi2;
                    FirmaOrtalamaKarOran = (int)FirmaSistemBilgileri.Timer1;

                    // Aciklama holds the stock threshold as text. It is parsed with the current
                    // culture, and if parsing fails kontrolStokMiktari keeps 0.
                    if (FirmaSistemBilgileri.Aciklama != null && double.TryParse(FirmaSistemBilgileri.Aciklama, out double stokMiktari))
                    {
                        kontrolStokMiktari = stokMiktari;
                    }

                }
                else
                {
                    FiyatKontrolSure = 6;

                    UrunHareketGormediKontrol = "1";

                    EtiketKontrolEdilsinmi = "1";
                }



                var entegreYaziciMadencilik = entities.Bilgisayar.FirstOrDefault(x => x.BilgisayarAdi == "ENTEGRE");
                // The new "ENTEGRE" row is only added to the context. Nothing in this method calls
                // SaveChanges afterwards, so it is discarded when the context is disposed.
                if (entegreYaziciMadencilik == null)
                {
                    entegreYaziciMadencilik = new Bilgisayar();
                    entegreYaziciMadencilik.BilgisayarAdi = "ENTEGRE";
                    entegreYaziciMadencilik.YerelBaglanti = "0";
                    entegreYaziciMadencilik.BilgisayarNo = 1;
                    entities.Bilgisayar.Add(entegreYaziciMadencilik);
                }
                else
                {

                    // YerelBaglanti "1" enables the Vega integration checkbox; any other value
                    // disables it.
                    if (entegreYaziciMadencilik.YerelBaglanti == "1")
                    {
                        checkBoxVega.Checked = true;
                    }
                    else { checkBoxVega.Checked = false; }

                    textBoxVega.Text = entegreYaziciMadencilik.ServerBaglanti;

                }

                // UI Güncellemeleri
                SubeLabel.Text = subeNumarasi.ToString();
                ControlBox = false;

                // Takes the IslemNo of whichever Islem row the provider returns first, because
                // there is no ordering. It falls back to 0 when the table is empty.
                int? entityIslemNo = entities.Islem.FirstOrDefault()?.IslemNo ?? 0;

                SatisislemNoTextBox.Text = entityIslemNo.ToString();

                // The sales sync window starts at today's midnight and ends at load time.
                satisKayitBitis = DateTime.Now;
                satisKayitBasla = DateTime.Today;
                CalisanislemTarih = DateTime.Now;

            }

            // The form hides itself once the settings are loaded; all further work is done by the
            // two timers.
            this.Hide(); // Formu gizle
        }

        /// <summary>
        /// All the *EkranaYazdir helpers follow one pattern. Off the UI thread they queue the
        /// update with BeginInvoke and return without waiting; on the UI thread they set the labels
        /// directly. BeginInvoke throws if the window handle has not been created yet or has
        /// already been destroyed.
        /// </summary>
        private void UrunGuncelleEkranaYazdir(string barkod, string durum)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() =>
                {
                    labelEkranaYazdir1.Text = barkod;
                    islemLabel.Text = durum;

                }));
                return;
            }
            labelEkranaYazdir1.Text = barkod;
            islemLabel.Text = durum;
        }

        private void UrunYeniKayitEkranaYazdir(string ybarkod, string ydurum)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() =>
                {
                    labelEkranaYazdir2.Text = ybarkod;
                    islemLabel2.Text = ydurum;

                }));
                return;
            }
            labelEkranaYazdir2.Text = ybarkod;
            islemLabel2.Text = ydurum;
        }

        private void YardimciBarkodEkranaYazdir(string barkod, string durum)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() =>
                {
                    labelYardimciEkranaYazdir1.Text = barkod;
                    islemYardimcilabel.Text = durum;

                }));
                return;
            }
            labelYardimciEkranaYazdir1.Text = barkod;
            islemYardimcilabel.Text = durum;
        }

        private void YardimciBarkodServerEkranaYazdir(string barkods, string durums)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() =>
                {
                    labelYardimciEkranaYazdir2.Text = barkods;
                    islemYardimcilabel2.Text = durums;

                }));
                return;
            }
            labelYardimciEkranaYazdir2.Text = barkods;
            islemYardimcilabel2.Text = durums;
        }

        private void urunYerelSayacEkranaYazdir(string urunSayac)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() =>
                {
                    SayacLabelUrun.Text = urunSayac;
                }));
                return;
            }
            SayacLabelUrun.Text = urunSayac;
        }
        private void urunServerSayacEkranaYazdir(string urunSayac)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() =>
                {
                    SayacLabelUrun2.Text = urunSayac;
                }));
                return;
            }
            SayacLabelUrun2.Text = urunSayac;
        }
        private void YBarkodSayacEkranaYazdir(string YBSayac)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() =>
                {
                    SayacLabelYardimciBarkod.Text = YBSayac;
                }));
                return;
            }
            SayacLabelYardimciBarkod.Text = YBSayac;
        }
        private void YBarkodServerSayacEkranaYazdir(string YBSayacs)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() =>
                {
                    SayacLabelYardimciBarkod2.Text = YBSayacs;
                }));
                return;
            }
            SayacLabelYardimciBarkod2.Text = YBSayacs;
        }

        private void ServerTarihEkranaYazdir(string serverTarih)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() =>
                {
                    ServerTarihlabel.Text = serverTarih;

                }));
                return;
            }
            ServerTarihlabel.Text = serverTarih;
        }

        private void YerelTarihEkranaYazdir(string yerelTarih)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() =>
                {
                    YerelTarihlabel.Text = yerelTarih;

                }));
                return;
            }
            YerelTarihlabel.Text = yerelTarih;
        }
        private void UrunServerTarihEkranaYazdir(string UrunServerTarih)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() =>
                {
                    UrunTarihServerLabel.Text = UrunServerTarih;
                }));
                return;
            }
            UrunTarihServerLabel.Text = UrunServerTarih;
        }

        private void UrunYerelTarihEkranaYazdir(string UrunYerelTarih)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() =>
                {
                    UrunTarihYerelLabel.Text = UrunYerelTarih;
                }));
                return;
            }
            UrunTarihYerelLabel.Text = UrunYerelTarih;
        }

        private void CalismaZamaniEkranaYazdir(string Czamani)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() =>
                {
                    CalismaZamaniLabel.Text = Czamani;
                }));
                return;
            }
            CalismaZamaniLabel.Text = Czamani;
        }

        /// <summary>
        /// Updates the five method-status labels together, so the whole set is posted in one UI
        /// message.
        /// </summary>
        private void CalisKontrolEkranaYazdir(string CK, string CK2, string CK3, string CK4, string CK5)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() =>
                {
                    MetodKontrolLabel1.Text = CK;
                    MetodKontrolLabel2.Text = CK2;
                    MetodKontrolLabel3.Text = CK3;
                    MetodKontrolLabel4.Text = CK4;
                    MetodKontrolLabel5.Text = CK5;
                }));
                return;
            }
            MetodKontrolLabel1.Text = CK;
            MetodKontrolLabel2.Text = CK2;
            MetodKontrolLabel3.Text = CK3;
            MetodKontrolLabel4.Text = CK4;
            MetodKontrolLabel5.Text = CK5;
        }


        private void YaziciEkranaYazdir(string yz)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() =>
                {
                    Yazicilabel.Text = yz;
                }));
                return;
            }
            Yazicilabel.Text = yz;
        }

        private void YaziciKontrolEkranaYazdir(string yzk)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() =>
                {
                    YaziciKontrolLabel.Text = yzk;
                }));
                return;
            }
            YaziciKontrolLabel.Text = yzk;
        }
        private void SatisEkranaYazdir(string SatisKayitUrun, string Sdurum, string islemNo)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() =>
                {
                    UrunAdiLabel.Text = SatisKayitUrun;
                    SatisDurumLabel.Text = Sdurum;
                    islemNoLabel.Text = islemNo;
                }));
                return;
            }
            UrunAdiLabel.Text = SatisKayitUrun;
            SatisDurumLabel.Text = Sdurum;
            islemNoLabel.Text = islemNo;
        }

        private void SilinenEkranaYazdir(string SatisKayitUrun, string Sdurum, string islemNo)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() =>
                {
                    SilinenLabel.Text = SatisKayitUrun;
                    SilinenDurumLabel.Text = Sdurum;
                    SilinenTarihLabel.Text = islemNo;
                }));
                return;
            }
            SilinenLabel.Text = SatisKayitUrun;
            SilinenDurumLabel.Text = Sdurum;
            SilinenTarihLabel.Text = islemNo;
        }

        private void StokEkranaYazdir(string StokUrun, string Stokdurum, string StokislemNo)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() =>
                {
                    StokGirisAdlabel.Text = StokUrun;
                    StokGirisDurumlabel.Text = Stokdurum;
                    StokGirisTarihlabel.Text = StokislemNo;
                }));
                return;
            }
            StokGirisAdlabel.Text = StokUrun;
            StokGirisDurumlabel.Text = Stokdurum;
            StokGirisTarihlabel.Text = StokislemNo;
        }

        void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
          
            // InternetVarMi blocks this pool thread on a synchronous ping each tick; when the host
            // is unreachable the sync and licence steps are skipped entirely and only intKontrol
            // is cleared.
            if (InternetVarMi())
            {
                // Licence refresh runs on every tick that has connectivity, before the sync steps
                // and regardless of whether this machine is the main computer.
                LisansBilgisiGuncelle();

                // Reads f.RobotCalistir from a thread-pool thread. f is fetched once at field
                // initialisation from Application.OpenForms["Form1"]; if Form1 was not open when
                // this form was constructed, f is null and this line throws.
                if (Anabilgisayar == 1 && f.RobotCalistir == true)
                {

                    // Any exception from the five sync steps is swallowed here, so one failing
                    // step stops the steps after it in the same tick; yerelislemKontrol and the
                    // intKontrol update below still run because they sit outside this try.
                    try
                    {
                        // These two contexts are opened around the sync calls but are not passed
                        // to them, so they only bound the lifetime of the connections for this
                        // block.
                        using var localentities = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString);
                        {
                            using (var serverentities = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
                            {

                                // Each sync step is gated by its own flag (Start, SatisStart,
                                // SilinenStart, StokStart, KullaniciStart), all true at
                                // construction. The steps run in this fixed order: products first,
                                // then sales, deleted items, stock entries and users.
                                if (Start)
                                {
                                    UrunlerYereleSaniyedeKayit();
                                }
                                if (SatisStart)
                                {
                                    SatisDetayServereKayit();
                                }
                                if (SilinenStart)
                                {
                                    SilinenUrunServereKayit();
                                }
                                if (StokStart)
                                {
                                    stokGirisRaporUrunlerKaydet();
                                }
                                if (KullaniciStart) 
                                {
                                    KullaniciServereKayit();
                                }
                              
                            }

                        }


                    }
                    catch (Exception Ex) { }
                    


                }

              


                yerelislemKontrol();


                // Set only after the full tick completes; Form1 reads intKontrol as the
                // connectivity flag, 1 when the ping succeeded and 0 otherwise.
                f.intKontrol = 1;
            }
            else
            {
                f.intKontrol = 0;
            }
        }

        void Timer_ElapsedYazici(object sender, ElapsedEventArgs e)
        {

            if (InternetVarMi())
            {
                // Label printing needs both the branch setting EtiketYazici equal to
                // "EtiketYaziciAcik" (loaded from the Bilgisayar row's B3 in Deneme_Load) and
                // yazdirbool, which starts true.
                if (EtiketYazici == "EtiketYaziciAcik" && yazdirbool)
                {
                    EtiketYazdirMetot();
                }

                // Mobil yazıcı açık olduğunda
                if (checkBoxMobilYazici.Checked)
                {
                    MobilYazdirMetot();
                }
            }
            else if (EtiketYazici == "EtiketYaziciAcik" && yazdirbool)
            {
                // İnternet yoksa yerel etiketi yazdırmak için yerel metodu çağır
                YerelEtiketYazdirMetot();
            }
        }

        /// <summary>
        /// Reachability is judged by a single ICMP ping with the default timeout. A host that
        /// blocks ICMP, or any exception such as a DNS failure, reads as no connection.
        /// </summary>
        bool InternetVarMi()
        {
            try
            {
                using (Ping myPing = new Ping())
                {
                    String host = "www.renrelix.com";
                    PingReply reply = myPing.Send(host);
                    return (reply.Status == IPStatus.Success);
                }
            }
            catch (Exception ex)
            {
                return false;

            }

        }
    }
}
