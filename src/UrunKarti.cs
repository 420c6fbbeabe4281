using Microsoft.VisualBasic.ApplicationServices;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using ZXing;
using ZXing.QrCode;

namespace telmeTia
{
    public partial class UrunKarti : Form
    {
        /// <summary>
        /// Resolved once, when this form is constructed; the load handler reads the user id and the
        /// selected product from it, so the main form must already be open under the name "Form1".
        /// </summary>
        Form1 f = (Form1)Application.OpenForms["Form1"];
        Form imageForm;

        /// <summary>
        /// Null unless a form named "UrunEkle" is open at construction time; the load handler
        /// checks it for null before reading the found product id from it.
        /// </summary>
        UrunEkle Ue = (UrunEkle)Application.OpenForms["UrunEkle"];
        ToptanciWebFiyatKontrol t = (ToptanciWebFiyatKontrol)Application.OpenForms["ToptanciWebFiyatKontrol"];
        /// <summary>
        /// Read without a null check at the end of the load handler, so a form named "Deneme" must
        /// be open before this card loads.
        /// </summary>
        Deneme dnm = (Deneme)Application.OpenForms["Deneme"];

        string Imagepath;
        int urid, resimYok, kullaniciID;
        string ResimAdi = "Yok";

        int checkButon = 1;
        /// <summary>
        /// artikdv starts at 1 so that, when used as a factor, it leaves a price unchanged.
        /// fiyatDegisOran is set from gunFarki during load.
        /// </summary>
        double artikdv = 1, fytKotrol, gunFarki, fiyatDegisOran;
        private bool listeYuklendi = false;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.Button ResimEklebutton5;
        public System.Windows.Forms.PictureBox UrunPictureBox;
        public System.Windows.Forms.Label label22;
        public System.Windows.Forms.TextBox karOraniTextBox;
        public System.Windows.Forms.Label label21;
        public System.Windows.Forms.Label label20;
        public System.Windows.Forms.Button button1;
        public System.Windows.Forms.Label label9;
        public System.Windows.Forms.TextBox UrunEkleBarkodTextBox;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.Label label2;
        public System.Windows.Forms.Label label3;
        public System.Windows.Forms.TextBox UrunEkleUrunAdiTextBox;
        public System.Windows.Forms.ComboBox UrunEkleBirimComboBox;
        public System.Windows.Forms.ComboBox UrunEkleGrup2ComboBox;
        public System.Windows.Forms.Label label17;
        public System.Windows.Forms.ComboBox UrunEkleKDVComboBox;
        public System.Windows.Forms.Button button3;
        public System.Windows.Forms.Label label6;
        public System.Windows.Forms.Label label8;
        public System.Windows.Forms.TextBox UrunEkleAlisFiyatTextBox;
        public System.Windows.Forms.Label label5;
        public System.Windows.Forms.ComboBox UrunEkleGrup1ComboBox;
        public System.Windows.Forms.Label label18;
        public System.Windows.Forms.Label label19;
        private System.Windows.Forms.Panel panel2;
        public System.Windows.Forms.Label label11;
        public System.Windows.Forms.TextBox UrunEkleSatisFiyat1TextBox;
        public System.Windows.Forms.Label label4;
        public System.Windows.Forms.TextBox miktarTextBox;
        public System.Windows.Forms.RadioButton radioButton4;
        public System.Windows.Forms.RichTextBox UrunEkleAciklamaRichTextBox;
        public System.Windows.Forms.Label label10;
        public System.Windows.Forms.Label label12;
        public System.Windows.Forms.RadioButton radioButton3;
        public System.Windows.Forms.Label label16;
        public System.Windows.Forms.Label label13;
        public System.Windows.Forms.RadioButton radioButton2;
        public System.Windows.Forms.TextBox UrunEkleMaximumSeviyeTextBox;
        public System.Windows.Forms.TextBox UrunEkleSatisFiyat2TextBox;
        public System.Windows.Forms.TextBox UrunEkleSatisFiyat3TextBox;
        public System.Windows.Forms.TextBox UrunEkleSatisFiyat4TextBox;
        public System.Windows.Forms.TextBox UrunEkleKritikSeviyeTextBox;
        public System.Windows.Forms.Label label14;
        public System.Windows.Forms.Label label15;
        public System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button buttoniptal;
        public System.Windows.Forms.Label duzenle;
        private System.Windows.Forms.Panel panel4;
        public System.Windows.Forms.Label idlabel;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        public System.Windows.Forms.Label secilicombo;
        public System.Windows.Forms.Label secilicombo2;
        public System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label labelMiktar;
        private System.Windows.Forms.Label labelStokMiktarBaner;
        private System.Windows.Forms.CheckBox checkBoxKapatma;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.CheckBox artiKDVcheckBox1;
        public System.Windows.Forms.ComboBox comboBox1;
        public System.Windows.Forms.Label labelTrue;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Label FDegisimTarihlabel;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label FiyatKontrolLabel;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label SubeStokMLabel;
        private System.Windows.Forms.Label SubeSLabel;
        private System.Windows.Forms.Label labelSubeBaslik;
        private System.Windows.Forms.Label subeF1label;
        private System.Windows.Forms.Label SubeFG1Label;
        private System.Windows.Forms.Label subeFG4label;
        private System.Windows.Forms.Label subeF4label;
        private System.Windows.Forms.Label subeFG3label;
        private System.Windows.Forms.Label subeF3label;
        private System.Windows.Forms.Label subeFG2label;
        private System.Windows.Forms.Label subeF2label;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Button subeyeGonderButton;
        public System.Windows.Forms.TextBox GonderTextBox;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.ComboBox SubecomboBox;
        private System.Windows.Forms.Button button6;
        public System.Windows.Forms.Button button7;
        private System.Windows.Forms.Label SubeUrunAdiLabel;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Panel panel5;
        public System.Windows.Forms.TextBox EtiketAdetTextBox;
        public System.Windows.Forms.TextBox textBoxYBMiktar;
        private System.Windows.Forms.CheckBox FiyatYokcheckBox;
        public System.Windows.Forms.TextBox textBoxYBCarpim;
        public System.Windows.Forms.TextBox textBoxYBOzellik;
        private System.Windows.Forms.Button etiketYazdirbutton;
        public System.Windows.Forms.TextBox textBoxYBarkod;
        public System.Windows.Forms.ComboBox comboBoxYBBirim;
        public System.Windows.Forms.DataGridView YardimciGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewImageColumn Column7;
        public System.Windows.Forms.Button button2;
        public System.Windows.Forms.ComboBox UrunEkleGrup3ComboBox;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.CheckBox GrupCheckBox;
        private Microsoft.Web.WebView2.WinForms.WebView2 webViewUrunResimAra;
        public System.Windows.Forms.Button button9;
        public System.Windows.Forms.Label label28;
        public System.Windows.Forms.TextBox kutuiciAdetTextBox;
        public System.Windows.Forms.Label oranlabel4;
        public System.Windows.Forms.Label oranlabel3;
        public System.Windows.Forms.Label oranlabel2;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.CheckBox indirimcheckBox;
        private System.Windows.Forms.CheckBox checkBox4luFiyatsizEtiket;
        private System.Windows.Forms.CheckBox checkBoxOtoHesap;
        private System.Windows.Forms.CheckBox checkBoxFiyat2;

        public UrunKarti()
        {
            InitializeComponent();

        }

        public void doldurFirma()
        {



        }

        /// <summary>
        /// Loads the product card in fixed order: user rights, price settings, supplier and
        /// category lists, price button captions, then the product itself, its date and the web
        /// view. Every query runs on one local context, and one SaveChanges near the end saves the
        /// pending edits from the earlier steps.
        /// </summary>
        private async void UrunKarti_Load(object sender, EventArgs e)
        {

            using (prinovikDBEntities db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))

            {
                // Convert.ToInt16 throws if the id text is empty, not numeric or outside the Int16
                // range, and the load stops there.
                kullaniciID = Convert.ToInt16(f.labelKullaniciID.Text);
                var dly = await db.Kullanici.SingleOrDefaultAsync(a => a.Id == kullaniciID);

                if (dly != null)
                {
                    // Only the exact text "Hayır" hides the purchase price box; any other value,
                    // including null, leaves it visible.
                    if (dly.Gorev6 == "Hayır")
                    {

                        UrunEkleAlisFiyatTextBox.Visible = false;
                    }

                    // With no price-update right, all four sale prices become read-only but remain
                    // visible.
                    if (dly.FiyatGuncelle == false)
                    {
                        UrunEkleSatisFiyat1TextBox.ReadOnly = true;
                        UrunEkleSatisFiyat2TextBox.ReadOnly = true;
                        UrunEkleSatisFiyat3TextBox.ReadOnly = true;
                        UrunEkleSatisFiyat4TextBox.ReadOnly = true;
                    }

                }


                // Row 3 stores the auto-calculate setting as "1" or "0" in Fiyat1. This first read
                // is repeated at the row 3 check further down, which decides the final state of
                // the checkbox.
                SatisFiyatButon oButon = db.SatisFiyatButon.FirstOrDefault(a => a.Id == 3);
                if (oButon != null)
                {
                    if (oButon.Fiyat1 == "1")
                    {

                        checkBoxOtoHesap.Checked = true;
                    }
                    else
                    {

                        checkBoxOtoHesap.Checked = false;
                    }
                }

                else
                {
                    // This new row gets no Id and is not saved here. Only the SaveChanges near the
                    // end of the load writes it, together with anything else tracked by the
                    // context.
                    SatisFiyatButon yeni = new SatisFiyatButon();

                    if (checkBoxOtoHesap.Checked == true)
                    {
                        yeni.Fiyat1 = "1";

                    }
                    else
                    {
                        yeni.Fiyat1 = "0";

                    }



                    db.SatisFiyatButon.Add(yeni);

                }

               // Binding the supplier list as DataSource replaces any items already in the combo
               // box. SelectedIndex is cleared later, so no supplier is selected at first.
               var Liste = await db.Firma.OrderBy(x => x.FirmaAdi).ToListAsync();

                UrunEkleGrup1ComboBox.DataSource = Liste;
                UrunEkleGrup1ComboBox.DisplayMember = "FirmaAdi";
                // The wholesaler price check (UrunEkleEtiketFiyatiTextBox_Leave) parses the selected
                // supplier's Id from SelectedValue.
                UrunEkleGrup1ComboBox.ValueMember = "Id";

                // Kategori alanlarını tek listede topla
                List<string> uniqueList;
                using (Form1.AppLog.Step("DB: UrunKategori list"))
                {
                    var urlKayit = db.UrunKategori
                        .OrderBy(x => x.Kategori)
                        .ToList();

                    var UrunListesii = new List<string>();

                    // A row with all of Alt1 to Alt4 blank counts as a top-level category and
                    // gives its Kategori. Any other row gives only its non-blank Alt values. For
                    // example, Kategori "Food" with Alt1 "Milk" gives only "Milk".
                    foreach (var g in urlKayit)
                    {
                        bool altlar = !string.IsNullOrWhiteSpace(g.Alt1) || !string.IsNullOrWhiteSpace(g.Alt2) || !string.IsNullOrWhiteSpace(g.Alt3) || !string.IsNullOrWhiteSpace(g.Alt4);
                        if (!altlar)
                        {
                            // Alt1-Alt4'ün hepsi boş/null -> bu satır Kategori düğümü (seviye 1 parent). Kategori değerini ekle.
                            if (!string.IsNullOrWhiteSpace(g.Kategori))
                                UrunListesii.Add(g.Kategori);
                            continue;
                        }
                        // Alt1-Alt4'ün en az biri dolu -> subcategory node. Hangisi dolu varsa ekle (kategori kolonunu atla).
                        if (!string.IsNullOrWhiteSpace(g.Alt1)) UrunListesii.Add(g.Alt1);
                        if (!string.IsNullOrWhiteSpace(g.Alt2)) UrunListesii.Add(g.Alt2);
                        if (!string.IsNullOrWhiteSpace(g.Alt3)) UrunListesii.Add(g.Alt3);
                        if (!string.IsNullOrWhiteSpace(g.Alt4)) UrunListesii.Add(g.Alt4);
                    }

                    // Trim, drop blanks and remove duplicates without regard to case, so " milk"
                    // and "Milk" appear once; the first spelling found is kept. The order uses the
                    // default string comparer.
                    uniqueList = UrunListesii
                        .Select(x => (x ?? "").Trim())
                        .Where(x => x.Length > 0)
                        .Distinct(StringComparer.OrdinalIgnoreCase)
                        .OrderBy(x => x)
                        .ToList();
                }

                UrunEkleGrup2ComboBox.DataSource = uniqueList;
                // Clears the selection that binding sets automatically, so a new card starts with
                // no category chosen.
                UrunEkleGrup2ComboBox.SelectedIndex = -1;


                int buton = 1;
                // Row 1 holds the four price captions. If the row is missing, the defaults "Fiyat
                // 1" to "Fiyat 4" are used.
                SatisFiyatButon silBtn = db.SatisFiyatButon.SingleOrDefault(a => a.Id == buton);

                if (silBtn != null)
                {

                    label10.Text = silBtn.Fiyat1;
                    label11.Text = silBtn.Fiyat2;
                    label12.Text = silBtn.Fiyat3;
                    label13.Text = silBtn.Fiyat4;
                }

                else
                {
                    label10.Text = "Fiyat 1";
                    label11.Text = "Fiyat 2";
                    label12.Text = "Fiyat 3";
                    label13.Text = "Fiyat 4";
                }



                //SatisFiyatButon2 
                int buton5 = 2;
                // Row 2 stores the discount flag in Fiyat1 ("1" means on) and the rates shown for
                // prices 2 to 4 in Fiyat2 to Fiyat4. If the row is missing, the checkbox and the
                // labels keep their designer values.
                SatisFiyatButon silBtn5 = db.SatisFiyatButon.SingleOrDefault(a => a.Id == buton5);

                if (silBtn5 != null)
                {
                    if(silBtn5.Fiyat1=="1")
                    {
                        indirimcheckBox.Checked = true;
                    }
                    else{
                        indirimcheckBox.Checked = false;
                    }
                    

                    oranlabel2.Text = silBtn5.Fiyat2;
                    oranlabel3.Text = silBtn5.Fiyat3;
                    oranlabel4.Text = silBtn5.Fiyat4;
                }

                // If row 3 does not exist, it is created with Id 3 and auto-calculate on, and
                // saved at once. Because the earlier branch also added an unsaved row, this
                // SaveChanges writes both rows.
                SatisFiyatButon oButon1 = db.SatisFiyatButon.SingleOrDefault(a => a.Id == 3);

                if (oButon1 != null)
                {
                    if (oButon1.Fiyat1 == "1")
                    {

                        checkBoxOtoHesap.Checked = true;
                    }
                    else
                    {

                        checkBoxOtoHesap.Checked = false;
                    }
                }

                else
                {
                    SatisFiyatButon yeni = new SatisFiyatButon();
                    yeni.Id = 3;
                    yeni.Fiyat1 = "1";

                    db.SatisFiyatButon.Add(yeni);
                    db.SaveChanges();
                }

                // These are defaults for a new product. When a product is found below, its own
                // critical and maximum levels overwrite them.
                textBoxYBMiktar.Text = "0";
                textBoxYBCarpim.Text = "1";
                UrunEkleKritikSeviyeTextBox.Text = "1";
                UrunEkleMaximumSeviyeTextBox.Text = "12";

                UrunEkleGrup2ComboBox.SelectedIndex = -1;
                UrunEkleGrup1ComboBox.SelectedIndex = -1;

                // Reads row 1 a second time and overwrites the captions set above with the same
                // values.
                int barkod = 1;
                if (db.SatisFiyatButon.Any(a => a.Id == barkod))
                {

                    SatisFiyatButon silBtn6 = db.SatisFiyatButon.SingleOrDefault(a => a.Id == barkod);
                    label10.Text = silBtn6.Fiyat1;
                    label11.Text = silBtn6.Fiyat2;
                    label12.Text = silBtn6.Fiyat3;
                    label13.Text = silBtn6.Fiyat4;
                }

                // Product details load only if the main form's barcode label has text. Otherwise
                // idlabel keeps its designer text, and the Convert.ToInt32 after the settings
                // block depends on that text being numeric.
                if (f != null && !string.IsNullOrWhiteSpace(f.Barkodlabel.Text))
                {
                    // An open UrunEkle form takes priority over the main form as the source of the
                    // product id.
                    var barkodLabelText =
                        (Ue != null && Ue.BulunanUrunid != null)
                            ? Ue.BulunanUrunid.Text
                            : f != null && !string.IsNullOrEmpty(f.Barkodlabel?.Text)
                                ? f.Barkodlabel.Text
                                : null;

                    if (barkodLabelText != null)
                        idlabel.Text = barkodLabelText;
                    // Throws if the label text is not an integer; the handler then stops without
                    // loading the card.
                    urid = string.IsNullOrWhiteSpace(idlabel.Text) ? 0 : Convert.ToInt32(idlabel.Text.Trim());
                    if (db.Urunler.Any(a => a.UrunId == urid))
                    {
                        var result = db.Urunler.SingleOrDefault(a => a.UrunId == urid);
                        // Setting duzenle to "1" marks the card as editing an existing product.
                        duzenle.Text = "1";

                        if (result.Aciklama != null)
                        {
                            UrunEkleAciklamaRichTextBox.Text = result.Aciklama.ToString();
                        }

                        UrunEkleKDVComboBox.Text = result.KdvOrani.ToString();
                        UrunEkleAlisFiyatTextBox.Text = result.AlisFiyati.ToString();
                        UrunEkleBarkodTextBox.Text = result.UrunBarkod;
                        if (result.Birim != null)
                        {
                            UrunEkleBirimComboBox.Text = result.Birim.ToString();
                        }


                        UrunEkleKritikSeviyeTextBox.Text = result.KritikSeviye.ToString();
                        UrunEkleMaximumSeviyeTextBox.Text = result.MaximumSeviye.ToString();
                        if(result.StokMiktari==null)
                        {
                            labelMiktar.Text = "0";
                        }
                        else
                        {
                            labelMiktar.Text = result.StokMiktari.ToString();
                        }
                      
                        karOraniTextBox.Text = result.KarOrani.ToString();
                        UrunEkleSatisFiyat1TextBox.Text = result.SatisFiyati1.ToString();
                        UrunEkleSatisFiyat2TextBox.Text = result.SatisFiyati2.ToString();
                        UrunEkleSatisFiyat3TextBox.Text = result.SatisFiyati3.ToString();
                        UrunEkleSatisFiyat4TextBox.Text = result.SatisFiyati4.ToString();

                        // Keeps the price at load time for later price-change checks. A null
                        // SatisFiyati1 is kept as the default value.
                        fytKotrol = result.SatisFiyati1.GetValueOrDefault(); //Ürün Fiyat Kontrol İçin
                        UrunEkleUrunAdiTextBox.Text = result.UrunAdi;
                        UrunEkleGrup1ComboBox.Text = result.Grup1;
                        UrunEkleGrup2ComboBox.Text = result.Grup2;
                        UrunEkleGrup3ComboBox.Text = result.Grup3;

                        kutuiciAdetTextBox.Text = result.KutuiciAdet.ToString();
                        YardimciGridView.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.White;
                        YardimciGridView.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black; // istersen metin rengini de koru
                        YardimciGridView.AutoGenerateColumns = false;
                        // The extra barcodes are matched on the barcode text shown, not on the
                        // product id, and rows marked "Silinecek" are left out. ToList runs the
                        // query now, while the context is still open.
                        YardimciGridView.DataSource = db.YardimciBarkod.Where(a => a.KontakBarkod == UrunEkleBarkodTextBox.Text && a.Ozellik != "Silinecek").ToList();
                        YardimciGridView.ClearSelection();

                        FiyatKontrolLabel.Text = UrunEkleSatisFiyat1TextBox.Text;

                        string imagePath = ("https://images.example/uploads/urunresimleri/" + result.ResimUrl);


                        try
                        {
                            // LoadImageWithTimeout catches its own failures, so this catch only
                            // sees errors raised outside its try block.
                            await LoadImageWithTimeout(imagePath, UrunPictureBox, 3);
                        }
                        catch (Exception ex)
                        {
                            resimYok = 1;
                        }
                    }

                    // An empty id is only caught here; the Convert.ToInt32 above skips it.
                    if (string.IsNullOrWhiteSpace(idlabel.Text))
                    {
                        MessageBox.Show("Ürün seçerken tam üstüne tıklayın , Ara boşluklara değil !", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.Close();
                        return;
                    }

                    UrunEkleGrup2ComboBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                    UrunEkleGrup2ComboBox.AutoCompleteSource = AutoCompleteSource.ListItems;

                    UrunEkleGrup1ComboBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                    UrunEkleGrup1ComboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
                }

                VeriKayit vkkk = db.VeriKayit.SingleOrDefault(a => a.Id == 1);
                if (vkkk != null)
                {
                    comboBox1.Text = vkkk.FiyatYuvarla;
                    // .Value throws if ArtiKDV is null in the stored row.
                    artiKDVcheckBox1.Checked = vkkk.ArtiKDV.Value;

                }

                // Parses idlabel again, outside the barcode check, so the card fails to load if
                // that text is not numeric.
                int id = Convert.ToInt32(idlabel.Text.Trim());
                var gun = db.Urunler.FirstOrDefault(a => a.UrunId == id);
                if (gun != null)
                {
                    if (gun.Tarih != null)
                    {
                        DateTime tarih = gun.Tarih.Value;

                        FDegisimTarihlabel.Text = tarih.ToString("dd.MM.yyyy");
                    }
                    else
                    {
                        FDegisimTarihlabel.Text = "Tarih Girilmedi";
                    }

                    if (gun.Tarih != null)
                    {
                        DateTime gunSayisi = gun.Tarih.Value;


                        // Counts whole calendar days since the last price change. For example, a
                        // change 250 days ago gives gunFarki 250.
                        gunFarki = (DateTime.Now.Date - gunSayisi.Date).Days;

                        // Gives 1 plus one thousandth per day since the change. For example, 250
                        // days gives 1.25.
                        fiyatDegisOran = gunFarki / 1000 + 1;
                    }

                    else
                    {
                        // A product with no date gets the current time. The SaveChanges below
                        // stores it, so the next load shows it as the last change date.
                        gun.Tarih = DateTime.Now;
                    }


                }


                db.SaveChanges();
                // This is not awaited; the browser control finishes starting after the load
                // continues, and startup errors are swallowed inside.
                InitializeWebView2();


            }

            //Deneme Formundaki @deneme'den indirimli fiyat Etiket yazdir icin
            if (dnm.indirimliFiyatEtiketYazdir == 1)
            {
                checkBoxFiyat2.Checked = true;
            }
            else
            {
                checkBoxFiyat2.Checked = false;
            }

        }

        private async void InitializeWebView2()
        {
            try
            {
                await webViewUrunResimAra.EnsureCoreWebView2Async(null);
            }
            catch (Exception ex)
            {
               

            }
        }

        /// <summary>
        /// Fetches the picture with a per-call timeout. Timeouts and HTTP or decode errors return
        /// quietly and leave the previous image in place, so the caller never sees them.
        /// </summary>
        private async Task LoadImageWithTimeout(string imageUrl, PictureBox pictureBox, int timeoutSeconds)
        {
            using (var client = new HttpClient())
            {
                // Timeout must be set before the first request on this client, or HttpClient
                // throws.
                client.Timeout = TimeSpan.FromSeconds(timeoutSeconds);
                try
                {
                    var response = await client.GetAsync(imageUrl);
                    response.EnsureSuccessStatusCode();
                    using (var imageStream = await response.Content.ReadAsStreamAsync())
                    using (var gelenResim = System.Drawing.Image.FromStream(imageStream))
                    {
                        pictureBox.Image = new System.Drawing.Bitmap(gelenResim);
                        UrunPictureBox.Load();
                    }

                }
                catch (TaskCanceledException ex)
                {
                    // Handle timeout exception
                    return;
                }
                catch (Exception ex)
                {
                    // Handle other exceptions
                    return;
                }
            }
        }

        /// <summary>
        /// Looks for the picture by barcode plus ".jpg", not by the stored ResimUrl. It checks that
        /// the file exists first, so a missing picture leaves the current one showing.
        /// </summary>
        async private void ResimYenile(object sender, EventArgs e)
        {
            string imageUrl = $"https://images.example/uploads/urunresimleri/{UrunEkleBarkodTextBox.Text}.jpg";

            try
            {
                using (HttpClient client = new HttpClient())
                {
                    HttpResponseMessage response = await client.GetAsync(imageUrl);

                    if (!response.IsSuccessStatusCode)
                    {
                        Console.WriteLine($"Resim bulunamadı veya yüklenemedi: {response.StatusCode}");
                        return;
                    }
                    // LoadAsync downloads the image a second time on its own; this line does not
                    // use the response above.
                    UrunPictureBox.LoadAsync(imageUrl);


                    Console.WriteLine($"Resim başarıyla yüklendi: {imageUrl}");
                }
            }
            catch (Exception ex1)
            {
                Console.WriteLine($"Resim yüklenirken hata oluştu: {ex1.Message}");
            }
        }
    }
}
