using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using Google.Cloud.Vision.V1; // Vision için
using Google.Protobuf;
using Newtonsoft.Json;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome; // Selenium Chrome DevTools Protocol
using ExcelDataReader;
using Image = System.Drawing.Image;
using Microsoft.Web.WebView2.WinForms;
using Zen.Barcode;
using Microsoft.Web.WebView2.Core;
using System.Net.Http;
using System.Web;
using System.Data;              // DataSet için gerekli
using Microsoft.VisualBasic.ApplicationServices;


namespace telmeTia
{
    public partial class StokPDF : Form
    {

        private Point startPoint;
        private Rectangle cropRect;
        private bool isDragging = false;
        private Bitmap originalImage;
        private string imagePath;
        int currentRow = 1;
        int MiktarBirim;
        int barkodButonClik;
        int fiyatButonClik;
        double SubeSatisOran = 15;
        int turKontrol = 1; // default
        double FisTutari;
        double ToplamAdet;
        int kontrol;
        private Bitmap croppedImage;
        string Hucreislem;
        string magazaAdi;
        string secilenResim;
        int ServerListeResim;
        int currentColumnIndex = 0;
        double TTutar;
        int BarkodBosuyari;
        string dosyayolu;
        string bilgisayarAdi = Environment.MachineName;
        bool excelYukleniyor = false;
        string islemYapilanListe = "yok";
        string ListeGirFirma = "Bos";
        Form1 f = (Form1)Application.OpenForms["Form1"];
        List<string> GirilmeyenListe = new List<string>();
        List<string> currentFirmImages = new List<string>();
        string currentFirm = string.Empty; // O an seçilen firmanın (select2 val) değeri
        bool _comboFirmaDuzenleniyor = false;
        int currentImageIndex = 0;
        int sayac;
        string solKisim;
        string sagKisim;
        string cellValueS;
        int tekrar = 0; // default

        private System.ComponentModel.IContainer components;
        private Button button1;
        private DataGridView dataGridView1;
        private SplitContainer splitContainer1;
        private Panel panel1;
        public Button FiyatButon;
        public Button MiktarButon;
        public Button BarkodButon;
        public Button UrunAdButon;
        private Panel panel3;
        public Button buttonListeyiStokGir;
        private Panel panel5;
        private CheckBox BarkodYokCheckBox;
        public Label label8;
        public Label resimPath;
        private Panel panel6;
        private Label sutun;
        private Label label9;
        public Button BirimButton;
        private TextBox FisTutarTextBox;
        private Label label7;
        private Panel panel9;
        private CheckBox FiyatDusmesin;
        private Label SagLabel;
        private Label SolLabel;
        private Button button3;
        private Panel panel2;
        private CheckBox BasKaSubeCheckBox;
        private TextBox SubeNoTextBox;
        private Panel panel4;
        private ComboBox fiyat4comboBox;
        private ComboBox fiyat3comboBox;
        private ComboBox fiyat2comboBox;
        private CheckBox DolarCheckBox;
        private Label Dolarlabel;
        private TextBox DolarTextBox;
        private Label fisnolabel;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label1;
        private Label KullaniciAdlabel;
        public Label labelTrue;
        private TextBox FirmaKarOranitextBox7;
        private ComboBox comboBoxFirma;
        private CheckBox GirilenListeCheckBox;
        private CheckBox YerelListecheckBox;
        private CheckBox indirimcheckBox;
        private TextBox ToplamTextBox;
        private Label label2;
        public ComboBox comboBoxYuvarla;
        public ComboBox comboBoxFaturaliGelen;
        public Button button10KDV;
        public Button button20KDV;
        private Panel panel11;
        public Button buttonKDVyok;
        private ComboBox comboBoxiskonto;
        private CheckBox checkBoxWebdenListeAl;
        private Panel panel13;
        private Button buttonListeyiAktar;
        private WebView2 webView21;
        private Panel panelButonlar;
        private Button buttonCropImage;
        public PictureBox pictureBox2;
        private PictureBox AiPictureBox;
        private Button ResimSec;
        private Button button5;
        private Label label12;
        private Button buttonSelectImage;
        public TextBox textBox1;
        private PictureBox pictureBox1;
        private Panel panelB2B;
        private Panel panel7;
        private Panel panel8;
        private Button buttoniptal;
        private Button button4;
        private Panel panel10;
        private Button buttonVazgec;
        private PictureBox pictureBoxUrlRobot;
        private CheckBox checkBoxEtiketCikmadanFiyatDEgisme;
        private DataGridViewTextBoxColumn Barkod;
        private DataGridViewTextBoxColumn UrunAdi;
        private DataGridViewTextBoxColumn Miktar;
        private DataGridViewTextBoxColumn Birim;
        private DataGridViewTextBoxColumn Fiyat;
        private DataGridViewTextBoxColumn Toplam;
        private DataGridViewTextBoxColumn KatSayi;
        private DataGridViewTextBoxColumn SatisFiyat;
        private DataGridViewTextBoxColumn iskontoOran;
        private DataGridViewTextBoxColumn KDV;
        private DataGridViewTextBoxColumn SatisFiyat1;
        private Button buttonFisGetir;

        public StokPDF()
        {

            InitializeComponent();
        }

        /// <summary>
        /// Choosing the barcode column also opens the image picker when no image is loaded and the
        /// local list is not used, so the user is not left with an empty source.
        /// </summary>
        private void BarkodButon_Click(object sender, EventArgs e)
        {
            
                barkodButonClik = 1;
            // A non-empty profit rate is taken as proof that a supplier was chosen; every column
            // button checks it before enabling the fill panel.
            if (FirmaKarOranitextBox7 != null && FirmaKarOranitextBox7.Text != "")
            {
                // sutun holds the grid column index the scanned text goes into: 0 barcode, 1
                // product name, 4 price.
                sutun.Text = "0";
                MiktarBirim = 0;
                panel6.Visible = true;

                // Liste lokalde varsa direkt oku; yoksa resim seçimi
                if (!YerelListecheckBox.Checked && pictureBox1.Image == null)
                {
                    ResimSec_Click(sender, e);
                    return;
                }
            }
            else
            {
                MessageBox.Show("Lütfen Önce Firma Seçiniz");
                return;
            }
        }


        private void StokPDF_Load(object sender, EventArgs e)
        {
            dataGridView1.CellParsing += dataGridView1_CellParsing;

            // The culture is forced to Turkish so prices parse and print with a comma decimal
            // separator, matching the grid format below.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("tr-TR");
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("tr-TR");
            dataGridView1.DefaultCellStyle.FormatProvider = System.Globalization.CultureInfo.GetCultureInfo("tr-TR");
            // Column 4 is the price column; F2 shows it with two decimals, e.g. 12,5 displays as
            // 12,50.
            dataGridView1.Columns[4].DefaultCellStyle.FormatProvider = System.Globalization.CultureInfo.GetCultureInfo("tr-TR");
            dataGridView1.Columns[4].DefaultCellStyle.Format = "F2"; // Fiyat sütunu için iki ondalık basamak


            GirilenListeCheckBox.CheckedChanged += GirilenListeCheckBox_CheckedChanged;

            using (var serverdb = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
            {
                using (var db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                {

                    var result = db.Bilgisayar.FirstOrDefault(x => x.BilgisayarAdi == bilgisayarAdi);
                    if (result != null)
                    {
                        magazaAdi = result.YerelBaglanti;
                    }

                    // SingleOrDefault throws if more than one row has this Id, so Id must stay
                    // unique in these settings tables.
                    var update = db.VeriKayit.Where(a => a.Id == 1).SingleOrDefault();
                    if (update != null)
                    {
                        comboBoxYuvarla.Text = update.FiyatYuvarla;
                    }

                    var update2 = db.SatisFiyatButon.Where(a => a.Id == 2).SingleOrDefault();
                    if (update2 != null)
                    {
                        // When Fiyat1 is "1" the other price combos are left at their designer
                        // values instead of being loaded.
                        if (update2.Fiyat1 == "1")
                        { indirimcheckBox.Checked = true; }
                        else
                        {
                            indirimcheckBox.Checked = false;
                            fiyat2comboBox.Text = update2.Fiyat2;
                            fiyat3comboBox.Text = update2.Fiyat3;
                            fiyat4comboBox.Text = update2.Fiyat4;
                        }
                    }

                    // The "ENTEGRE" row is a shared settings record rather than a real machine;
                    // its B3, Timer1 and Timer2 fields carry the download folder and the two
                    // price-change switches.
                    var config = db.Bilgisayar.FirstOrDefault(x => x.BilgisayarAdi == "ENTEGRE");
                    if (config != null)
                    {
                        dosyayolu = config.B3;
                        if (config.Timer1 == 1)
                        { FiyatDusmesin.Checked = true; }
                        else
                        { FiyatDusmesin.Checked = false; }

                        if (config.Timer2 == 1)
                        { checkBoxEtiketCikmadanFiyatDEgisme.Checked = true; }
                        else
                        { checkBoxEtiketCikmadanFiyatDEgisme.Checked = false; }
                    }
                    else
                    {
                        // Config kaydı yoksa default Downloads klasörü kullanabiliriz
                        dosyayolu = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads");
                    }


                    this.WindowState = FormWindowState.Maximized;
                    this.FormBorderStyle = FormBorderStyle.Sizable;
                    DateTime dateTime = DateTime.Now;
                    // The custom format has no "y" run of four, so "YYY" is copied literally and
                    // the result starts with those three letters plus "M"... careful; Substring(4)
                    // drops the first four characters, leaving month, day, hour, minute and
                    // second, e.g. a value like "0314153045" used as the slip number.
                    string numberplus = dateTime.ToString("YYYMMddHHmmss").Substring(4);

                    var results = serverdb.FirmaResimBilgiler
                        .Where(a => a.List != "Girildi")
                        .ToList(); // Tüm sonuçları belleğe yükle

                    foreach (var resim in results)
                    {
                        string url = resim.ResimUrl;
                        // magazaAdi comes from the Bilgisayar row for this machine; if no row
                        // matched it stays null and the image is skipped as not belonging to this
                        // shop.
                        int startIndex = magazaAdi == null ? -1 : url.IndexOf(magazaAdi, StringComparison.OrdinalIgnoreCase);
                        if (startIndex >= 0)
                        {
                            // The supplier name is the text between the first '_' after the shop
                            // name and ".jpg"; for a URL ending "shop_Acme.jpg" this yields
                            // "Acme".
                            startIndex = url.IndexOf("_", startIndex); // Mağaza adı sonrasında ilk '_' karakterini bul
                            if (startIndex >= 0)
                            {
                                startIndex += 1; // '_' karakterinin dahil edilmemesi için bir arttır
                                if (startIndex < url.Length) // StartIndex, URL'nin uzunluğundan küçük olmalı
                                {
                                    int endIndex = url.IndexOf(".jpg", startIndex, StringComparison.OrdinalIgnoreCase);
                                    if (endIndex >= 0) // ".jpg" bulunduysa devam et
                                    {
                                        int length = endIndex - startIndex;
                                        // A zero length means "_.jpg" with no name between, which
                                        // is skipped rather than adding an empty entry.
                                        if (length > 0 && endIndex <= url.Length)
                                        {
                                            string firmaAdi = url.Substring(startIndex, length);
                                            GirilmeyenListe.Add(firmaAdi);
                                        }
                                        else
                                        {
                                            Console.WriteLine("Substring uzunluğu geçersiz: " + url);
                                        }
                                    }
                                    else
                                    {
                                        Console.WriteLine(".jpg bulunamadı: " + url);
                                    }
                                }
                                else
                                {
                                    Console.WriteLine("StartIndex URL uzunluğunu aştı: " + url);
                                }
                            }
                            else
                            {
                                Console.WriteLine("_ karakteri bulunamadı: " + url);
                            }
                        }
                        else
                        {
                            Console.WriteLine("Mağaza adı bulunamadı URL'de: " + url);
                        }
                    }


                    // Column 10 is highlighted as the sale-price column the user is expected to
                    // check.
                    dataGridView1.Columns[10].DefaultCellStyle.BackColor = Color.Yellow;
                    dataGridView1.Columns[10].DefaultCellStyle.ForeColor = Color.Black;

                    comboBoxFirma.DataSource = null;
                    // Reset to null first so the combo rebinds even if the list object were
                    // reused; Distinct keeps a supplier with several pending images from appearing
                    // more than once.
                    comboBoxFirma.DataSource = GirilmeyenListe.Distinct().ToList();

                    // The bound items are plain strings, so this member name is not a property of
                    // them and the combo shows each string as is.
                    comboBoxFirma.DisplayMember = "FirmaAdi";
                    comboBoxFirma.Text = "Liste Seçiniz";
                    comboBoxFirma.Refresh();
                    // f is looked up from the open forms when this form is built, so Form1 must
                    // already be open or these reads throw.
                    ListeGirFirma = f.ListeGirilenFirma;
                    TTutar = f.FisToplam;
                    // A non-zero running total means a stock-entry slip is already in progress on
                    // Form1, so its number is reused; otherwise the new number is stored back on
                    // Form1 so later screens share it.
                    if (TTutar != 0)
                    {
                        fisnolabel.Text = f.stokGirisislemNo;
                    }
                    else
                    {
                        fisnolabel.Text = numberplus;
                        f.stokGirisislemNo = numberplus;
                    }
                    panel6.Visible = false;
                    KullaniciAdlabel.Text = f.kullaniciLabel.Text;
                }
            }


        }



        private void UrunAdButon_Click(object sender, EventArgs e)
        {
            UrunAdButonIslemi();
        }

        private void UrunAdButonIslemi()
        {
            if (FirmaKarOranitextBox7 != null && FirmaKarOranitextBox7.Text != "")
            {
                sutun.Text = "1";
                MiktarBirim = 0;
                panel6.Visible = true;
            }
            else
            {
                MessageBox.Show("Lütfen Önce Firma Seçiniz");
            }
        }

        private void MiktarButon_Click(object sender, EventArgs e)
        {
            if (FirmaKarOranitextBox7 != null && FirmaKarOranitextBox7.Text != "")
            {


                // Quantity does not set sutun; MiktarBirim = 1 marks quantity mode instead, so the
                // previous column value stays in sutun.
                MiktarBirim = 1;
                panel6.Visible = true;
            }
            else
            {
                MessageBox.Show("Lütfen Önce Firma Seçiniz");
            }
        }



        private void FiyatButon_Click(object sender, EventArgs e)
        {

            if (FirmaKarOranitextBox7 != null && FirmaKarOranitextBox7.Text != "")
            {
                sutun.Text = "4";
                MiktarBirim = 0;
                panel6.Visible = true;
                // fiyatButonClik, like barkodButonClik, is only ever set to 1 here and never reset
                // in this form.
                fiyatButonClik = 1;
            }
            else
            {
                MessageBox.Show("Lütfen Önce Firma Seçiniz");
            }
        }

    }
}
