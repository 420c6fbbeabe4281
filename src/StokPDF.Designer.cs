using System;
using System.Drawing;
using System.Windows.Forms;

namespace telmeTia
{
    partial class StokPDF
    {
        private TextBox StokBarkod;
        private ComboBox CalismaSekliCombobox;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.label1 = new Label();
            this.comboBoxFirma = new ComboBox();
            this.label2 = new Label();
            this.FirmaKarOranitextBox7 = new TextBox();
            this.GirilenListeCheckBox = new CheckBox();
            this.YerelListecheckBox = new CheckBox();
            this.checkBoxWebdenListeAl = new CheckBox();
            this.button3 = new Button();
            this.label3 = new Label();
            this.fisnolabel = new Label();
            this.label4 = new Label();
            this.KullaniciAdlabel = new Label();
            this.labelTrue = new Label();
            this.panel4 = new Panel();
            this.label5 = new Label();
            this.comboBoxYuvarla = new ComboBox();
            this.label6 = new Label();
            this.fiyat2comboBox = new ComboBox();
            this.fiyat3comboBox = new ComboBox();
            this.fiyat4comboBox = new ComboBox();
            this.indirimcheckBox = new CheckBox();
            this.DolarCheckBox = new CheckBox();
            this.Dolarlabel = new Label();
            this.DolarTextBox = new TextBox();
            this.BasKaSubeCheckBox = new CheckBox();
            this.SubeNoTextBox = new TextBox();
            this.FiyatDusmesin = new CheckBox();
            this.checkBoxEtiketCikmadanFiyatDEgisme = new CheckBox();
            this.panel5 = new Panel();
            this.label7 = new Label();
            this.comboBoxiskonto = new ComboBox();
            this.button20KDV = new Button();
            this.button10KDV = new Button();
            this.buttonKDVyok = new Button();
            this.BarkodYokCheckBox = new CheckBox();
            this.CalismaSekliCombobox = new ComboBox();
            this.StokBarkod = new TextBox();
            this.label12 = new Label();
            this.comboBoxFaturaliGelen = new ComboBox();
            this.panelButonlar = new Panel();
            this.BarkodButon = new Button();
            this.UrunAdButon = new Button();
            this.MiktarButon = new Button();
            this.FiyatButon = new Button();
            this.BirimButton = new Button();
            this.buttonFisGetir = new Button();
            this.panel3 = new Panel();
            this.panel11 = new Panel();
            this.label8 = new Label();
            this.FisTutarTextBox = new TextBox();
            this.label9 = new Label();
            this.ToplamTextBox = new TextBox();
            this.buttonListeyiStokGir = new Button();
            this.panel13 = new Panel();
            this.sutun = new Label();
            this.SolLabel = new Label();
            this.SagLabel = new Label();
            this.resimPath = new Label();
            this.button1 = new Button();
            this.dataGridView1 = new DataGridView();
            this.Barkod = new DataGridViewTextBoxColumn();
            this.UrunAdi = new DataGridViewTextBoxColumn();
            this.Miktar = new DataGridViewTextBoxColumn();
            this.Birim = new DataGridViewTextBoxColumn();
            this.Fiyat = new DataGridViewTextBoxColumn();
            this.Toplam = new DataGridViewTextBoxColumn();
            this.KatSayi = new DataGridViewTextBoxColumn();
            this.SatisFiyat = new DataGridViewTextBoxColumn();
            this.iskontoOran = new DataGridViewTextBoxColumn();
            this.KDV = new DataGridViewTextBoxColumn();
            this.SatisFiyat1 = new DataGridViewTextBoxColumn();
            this.panel6 = new Panel();
            this.panel8 = new Panel();
            this.ResimSec = new Button();
            this.buttonSelectImage = new Button();
            this.button5 = new Button();
            this.buttonCropImage = new Button();
            this.button4 = new Button();
            this.buttoniptal = new Button();
            this.textBox1 = new TextBox();
            this.panel7 = new Panel();
            this.pictureBox1 = new PictureBox();
            this.panel9 = new Panel();
            this.pictureBox2 = new PictureBox();
            this.AiPictureBox = new PictureBox();
            this.panelB2B = new Panel();
            this.panel10 = new Panel();
            this.buttonListeyiAktar = new Button();
            this.buttonVazgec = new Button();
            this.pictureBoxUrlRobot = new PictureBox();
            this.webView21 = new Microsoft.Web.WebView2.WinForms.WebView2();
            this.splitContainer1 = new SplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.webView21)).BeginInit();
            this.SuspendLayout();
            // panel1
            this.panel1.Controls.Add(this.panel5);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Size = new Size(1350, 102);
            this.panel1.Name = "panel1";
            // panel2
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.comboBoxFirma);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.FirmaKarOranitextBox7);
            this.panel2.Controls.Add(this.GirilenListeCheckBox);
            this.panel2.Controls.Add(this.YerelListecheckBox);
            this.panel2.Controls.Add(this.checkBoxWebdenListeAl);
            this.panel2.Controls.Add(this.button3);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.fisnolabel);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.KullaniciAdlabel);
            this.panel2.Controls.Add(this.labelTrue);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Size = new Size(1350, 34);
            this.panel2.Name = "panel2";
            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new Point(5, 9);
            this.label1.Name = "label1";
            this.label1.Text = "Firma:";
            // comboBoxFirma
            this.comboBoxFirma.Location = new Point(60, 5);
            this.comboBoxFirma.Name = "comboBoxFirma";
            this.comboBoxFirma.Size = new Size(220, 24);
            this.comboBoxFirma.SelectedIndexChanged += new EventHandler(this.comboBoxFirma_SelectedIndexChanged);
            this.comboBoxFirma.SelectedValueChanged += new EventHandler(this.comboBoxFirma_SelectedValueChanged);
            this.comboBoxFirma.TextChanged += new EventHandler(this.comboBoxFirma_TextChanged);
            this.comboBoxFirma.Click += new EventHandler(this.comboBoxFirma_Click);
            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new Point(290, 9);
            this.label2.Name = "label2";
            this.label2.Text = "Kar %:";
            // FirmaKarOranitextBox7
            this.FirmaKarOranitextBox7.Location = new Point(345, 5);
            this.FirmaKarOranitextBox7.Name = "FirmaKarOranitextBox7";
            this.FirmaKarOranitextBox7.Size = new Size(50, 22);
            this.FirmaKarOranitextBox7.KeyPress += new KeyPressEventHandler(this.FirmaKarOranitextBox7_KeyPress);
            this.FirmaKarOranitextBox7.TextChanged += new EventHandler(this.FirmaKarOranitextBox7_TextChanged);
            // GirilenListeCheckBox
            this.GirilenListeCheckBox.AutoSize = true;
            this.GirilenListeCheckBox.Location = new Point(410, 7);
            this.GirilenListeCheckBox.Name = "GirilenListeCheckBox";
            this.GirilenListeCheckBox.Text = "Girilen Listeler";
            // YerelListecheckBox
            this.YerelListecheckBox.AutoSize = true;
            this.YerelListecheckBox.Location = new Point(545, 7);
            this.YerelListecheckBox.Name = "YerelListecheckBox";
            this.YerelListecheckBox.Text = "Yerel Liste";
            this.YerelListecheckBox.CheckedChanged += new EventHandler(this.YerelListecheckBox_CheckedChanged);
            // checkBoxWebdenListeAl
            this.checkBoxWebdenListeAl.AutoSize = true;
            this.checkBoxWebdenListeAl.Location = new Point(650, 7);
            this.checkBoxWebdenListeAl.Name = "checkBoxWebdenListeAl";
            this.checkBoxWebdenListeAl.Text = "Webden Liste Al";
            this.checkBoxWebdenListeAl.CheckedChanged += new EventHandler(this.checkBoxWebdenListeAl_CheckedChanged);
            // button3
            this.button3.Location = new Point(790, 3);
            this.button3.Name = "button3";
            this.button3.Size = new Size(90, 28);
            this.button3.Text = "B2B Aç";
            this.button3.Click += new EventHandler(this.button3_Click);
            // label3
            this.label3.AutoSize = true;
            this.label3.Location = new Point(900, 9);
            this.label3.Name = "label3";
            this.label3.Text = "Fiş No:";
            // fisnolabel
            this.fisnolabel.AutoSize = true;
            this.fisnolabel.Location = new Point(960, 9);
            this.fisnolabel.Name = "fisnolabel";
            this.fisnolabel.Text = "0";
            // label4
            this.label4.AutoSize = true;
            this.label4.Location = new Point(1070, 9);
            this.label4.Name = "label4";
            this.label4.Text = "Kullanıcı:";
            // KullaniciAdlabel
            this.KullaniciAdlabel.AutoSize = true;
            this.KullaniciAdlabel.Location = new Point(1140, 9);
            this.KullaniciAdlabel.Name = "KullaniciAdlabel";
            this.KullaniciAdlabel.Text = "";
            // labelTrue
            this.labelTrue.AutoSize = true;
            this.labelTrue.Visible = false;
            this.labelTrue.Location = new Point(1260, 9);
            this.labelTrue.Name = "labelTrue";
            this.labelTrue.Text = "false";
            // panel4
            this.panel4.Controls.Add(this.label5);
            this.panel4.Controls.Add(this.comboBoxYuvarla);
            this.panel4.Controls.Add(this.label6);
            this.panel4.Controls.Add(this.fiyat2comboBox);
            this.panel4.Controls.Add(this.fiyat3comboBox);
            this.panel4.Controls.Add(this.fiyat4comboBox);
            this.panel4.Controls.Add(this.indirimcheckBox);
            this.panel4.Controls.Add(this.DolarCheckBox);
            this.panel4.Controls.Add(this.Dolarlabel);
            this.panel4.Controls.Add(this.DolarTextBox);
            this.panel4.Controls.Add(this.BasKaSubeCheckBox);
            this.panel4.Controls.Add(this.SubeNoTextBox);
            this.panel4.Controls.Add(this.FiyatDusmesin);
            this.panel4.Controls.Add(this.checkBoxEtiketCikmadanFiyatDEgisme);
            this.panel4.Dock = DockStyle.Top;
            this.panel4.Size = new Size(1350, 34);
            this.panel4.Name = "panel4";
            // label5
            this.label5.AutoSize = true;
            this.label5.Location = new Point(5, 9);
            this.label5.Name = "label5";
            this.label5.Text = "Yuvarla:";
            // comboBoxYuvarla
            this.comboBoxYuvarla.Items.AddRange(new object[] {
            "5TL ve Katları",
            "Tam Sayı"});
            this.comboBoxYuvarla.Location = new Point(60, 5);
            this.comboBoxYuvarla.Name = "comboBoxYuvarla";
            this.comboBoxYuvarla.Size = new Size(130, 24);
            this.comboBoxYuvarla.SelectedIndexChanged += new EventHandler(this.comboBoxYuvarla_SelectedIndexChanged);
            // label6
            this.label6.AutoSize = true;
            this.label6.Location = new Point(200, 9);
            this.label6.Name = "label6";
            this.label6.Text = "Fiyat 2/3/4 %:";
            // fiyat2comboBox
            this.fiyat2comboBox.Items.AddRange(new object[] {
            "0",
            "5",
            "10",
            "15",
            "20"});
            this.fiyat2comboBox.Location = new Point(300, 5);
            this.fiyat2comboBox.Name = "fiyat2comboBox";
            this.fiyat2comboBox.Size = new Size(50, 24);
            this.fiyat2comboBox.Text = "0";
            // fiyat3comboBox
            this.fiyat3comboBox.Items.AddRange(new object[] {
            "0",
            "5",
            "10",
            "15",
            "20"});
            this.fiyat3comboBox.Location = new Point(355, 5);
            this.fiyat3comboBox.Name = "fiyat3comboBox";
            this.fiyat3comboBox.Size = new Size(50, 24);
            this.fiyat3comboBox.Text = "0";
            // fiyat4comboBox
            this.fiyat4comboBox.Items.AddRange(new object[] {
            "0",
            "5",
            "10",
            "15",
            "20"});
            this.fiyat4comboBox.Location = new Point(410, 5);
            this.fiyat4comboBox.Name = "fiyat4comboBox";
            this.fiyat4comboBox.Size = new Size(50, 24);
            this.fiyat4comboBox.Text = "0";
            // indirimcheckBox
            this.indirimcheckBox.AutoSize = true;
            this.indirimcheckBox.Location = new Point(470, 7);
            this.indirimcheckBox.Name = "indirimcheckBox";
            this.indirimcheckBox.Text = "İndirimsiz";
            this.indirimcheckBox.CheckedChanged += new EventHandler(this.indirimcheckBox_CheckedChanged);
            // DolarCheckBox
            this.DolarCheckBox.AutoSize = true;
            this.DolarCheckBox.Location = new Point(570, 7);
            this.DolarCheckBox.Name = "DolarCheckBox";
            this.DolarCheckBox.Text = "Dolar";
            this.DolarCheckBox.CheckedChanged += new EventHandler(this.DolarCheckBox_CheckedChanged);
            // Dolarlabel
            this.Dolarlabel.AutoSize = true;
            this.Dolarlabel.Location = new Point(640, 9);
            this.Dolarlabel.Name = "Dolarlabel";
            this.Dolarlabel.Text = "Kur:";
            // DolarTextBox
            this.DolarTextBox.Location = new Point(680, 5);
            this.DolarTextBox.Name = "DolarTextBox";
            this.DolarTextBox.Size = new Size(60, 22);
            // BasKaSubeCheckBox
            this.BasKaSubeCheckBox.AutoSize = true;
            this.BasKaSubeCheckBox.Location = new Point(760, 7);
            this.BasKaSubeCheckBox.Name = "BasKaSubeCheckBox";
            this.BasKaSubeCheckBox.Text = "Başka Şube";
            this.BasKaSubeCheckBox.CheckedChanged += new EventHandler(this.BasKaSubeCheckBox_CheckedChanged);
            // SubeNoTextBox
            this.SubeNoTextBox.Location = new Point(870, 5);
            this.SubeNoTextBox.Name = "SubeNoTextBox";
            this.SubeNoTextBox.Size = new Size(50, 22);
            // FiyatDusmesin
            this.FiyatDusmesin.AutoSize = true;
            this.FiyatDusmesin.Location = new Point(935, 7);
            this.FiyatDusmesin.Name = "FiyatDusmesin";
            this.FiyatDusmesin.Text = "Fiyat Düşmesin";
            this.FiyatDusmesin.CheckedChanged += new EventHandler(this.FiyatDusmesin_CheckedChanged);
            // checkBoxEtiketCikmadanFiyatDEgisme
            this.checkBoxEtiketCikmadanFiyatDEgisme.AutoSize = true;
            this.checkBoxEtiketCikmadanFiyatDEgisme.Location = new Point(1065, 7);
            this.checkBoxEtiketCikmadanFiyatDEgisme.Name = "checkBoxEtiketCikmadanFiyatDEgisme";
            this.checkBoxEtiketCikmadanFiyatDEgisme.Text = "Etiket Çıkmadan Fiyat Değişmesin";
            this.checkBoxEtiketCikmadanFiyatDEgisme.CheckedChanged += new EventHandler(this.checkBoxEtiketCikmadanFiyatDEgisme_CheckedChanged);
            // panel5
            this.panel5.Controls.Add(this.label7);
            this.panel5.Controls.Add(this.comboBoxiskonto);
            this.panel5.Controls.Add(this.button20KDV);
            this.panel5.Controls.Add(this.button10KDV);
            this.panel5.Controls.Add(this.buttonKDVyok);
            this.panel5.Controls.Add(this.BarkodYokCheckBox);
            this.panel5.Controls.Add(this.CalismaSekliCombobox);
            this.panel5.Controls.Add(this.StokBarkod);
            this.panel5.Controls.Add(this.label12);
            this.panel5.Controls.Add(this.comboBoxFaturaliGelen);
            this.panel5.Dock = DockStyle.Top;
            this.panel5.Size = new Size(1350, 34);
            this.panel5.Name = "panel5";
            // label7
            this.label7.AutoSize = true;
            this.label7.Location = new Point(5, 9);
            this.label7.Name = "label7";
            this.label7.Text = "İskonto:";
            // comboBoxiskonto
            this.comboBoxiskonto.Items.AddRange(new object[] {
            "0",
            "5",
            "10",
            "15",
            "20",
            "25"});
            this.comboBoxiskonto.Location = new Point(60, 5);
            this.comboBoxiskonto.Name = "comboBoxiskonto";
            this.comboBoxiskonto.Size = new Size(100, 24);
            this.comboBoxiskonto.Text = "iskonto Gir";
            this.comboBoxiskonto.SelectedIndexChanged += new EventHandler(this.comboBox1_SelectedIndexChanged);
            // button20KDV
            this.button20KDV.Location = new Point(170, 3);
            this.button20KDV.Name = "button20KDV";
            this.button20KDV.Size = new Size(80, 28);
            this.button20KDV.Text = "%20 KDV";
            this.button20KDV.Click += new EventHandler(this.button20KDV_Click);
            // button10KDV
            this.button10KDV.Location = new Point(255, 3);
            this.button10KDV.Name = "button10KDV";
            this.button10KDV.Size = new Size(80, 28);
            this.button10KDV.Text = "%10 KDV";
            this.button10KDV.Click += new EventHandler(this.button10KDV_Click);
            // buttonKDVyok
            this.buttonKDVyok.Location = new Point(340, 3);
            this.buttonKDVyok.Name = "buttonKDVyok";
            this.buttonKDVyok.Size = new Size(80, 28);
            this.buttonKDVyok.Text = "KDV Yok";
            this.buttonKDVyok.Click += new EventHandler(this.buttonKDVyok_Click);
            // BarkodYokCheckBox
            this.BarkodYokCheckBox.AutoSize = true;
            this.BarkodYokCheckBox.Location = new Point(430, 7);
            this.BarkodYokCheckBox.Name = "BarkodYokCheckBox";
            this.BarkodYokCheckBox.Text = "Barkod Yok";
            // CalismaSekliCombobox
            this.CalismaSekliCombobox.Location = new Point(540, 5);
            this.CalismaSekliCombobox.Name = "CalismaSekliCombobox";
            this.CalismaSekliCombobox.Size = new Size(120, 24);
            // StokBarkod
            this.StokBarkod.Location = new Point(670, 5);
            this.StokBarkod.Name = "StokBarkod";
            this.StokBarkod.Size = new Size(140, 22);
            // label12
            this.label12.AutoSize = true;
            this.label12.Location = new Point(830, 9);
            this.label12.Name = "label12";
            this.label12.Text = "Faturalı Gelen:";
            // comboBoxFaturaliGelen
            this.comboBoxFaturaliGelen.Location = new Point(930, 5);
            this.comboBoxFaturaliGelen.Name = "comboBoxFaturaliGelen";
            this.comboBoxFaturaliGelen.Size = new Size(100, 24);
            // panelButonlar
            this.panelButonlar.Controls.Add(this.BarkodButon);
            this.panelButonlar.Controls.Add(this.UrunAdButon);
            this.panelButonlar.Controls.Add(this.MiktarButon);
            this.panelButonlar.Controls.Add(this.FiyatButon);
            this.panelButonlar.Controls.Add(this.BirimButton);
            this.panelButonlar.Controls.Add(this.buttonFisGetir);
            this.panelButonlar.Dock = DockStyle.Top;
            this.panelButonlar.Size = new Size(1350, 38);
            this.panelButonlar.Name = "panelButonlar";
            // BarkodButon
            this.BarkodButon.Location = new Point(5, 5);
            this.BarkodButon.Name = "BarkodButon";
            this.BarkodButon.Size = new Size(110, 28);
            this.BarkodButon.Text = "Barkod";
            this.BarkodButon.Click += new EventHandler(this.BarkodButon_Click);
            // UrunAdButon
            this.UrunAdButon.Location = new Point(120, 5);
            this.UrunAdButon.Name = "UrunAdButon";
            this.UrunAdButon.Size = new Size(110, 28);
            this.UrunAdButon.Text = "Ürün Adı";
            this.UrunAdButon.Click += new EventHandler(this.UrunAdButon_Click);
            // MiktarButon
            this.MiktarButon.Location = new Point(235, 5);
            this.MiktarButon.Name = "MiktarButon";
            this.MiktarButon.Size = new Size(110, 28);
            this.MiktarButon.Text = "Miktar";
            this.MiktarButon.Click += new EventHandler(this.MiktarButon_Click);
            // FiyatButon
            this.FiyatButon.Location = new Point(350, 5);
            this.FiyatButon.Name = "FiyatButon";
            this.FiyatButon.Size = new Size(110, 28);
            this.FiyatButon.Text = "Fiyat";
            this.FiyatButon.Click += new EventHandler(this.FiyatButon_Click);
            // BirimButton
            this.BirimButton.Location = new Point(465, 5);
            this.BirimButton.Name = "BirimButton";
            this.BirimButton.Size = new Size(110, 28);
            this.BirimButton.Text = "Birim";
            this.BirimButton.Click += new EventHandler(this.BirimButton_Click);
            // buttonFisGetir
            this.buttonFisGetir.Location = new Point(580, 5);
            this.buttonFisGetir.Name = "buttonFisGetir";
            this.buttonFisGetir.Size = new Size(110, 28);
            this.buttonFisGetir.Text = "Fişi Göster";
            this.buttonFisGetir.Click += new EventHandler(this.buttonFisGetir_Click);
            // panel3
            this.panel3.Controls.Add(this.panel13);
            this.panel3.Controls.Add(this.panel11);
            this.panel3.Dock = DockStyle.Bottom;
            this.panel3.Size = new Size(1350, 42);
            this.panel3.Name = "panel3";
            // panel11
            this.panel11.Controls.Add(this.label8);
            this.panel11.Controls.Add(this.FisTutarTextBox);
            this.panel11.Controls.Add(this.label9);
            this.panel11.Controls.Add(this.ToplamTextBox);
            this.panel11.Controls.Add(this.buttonListeyiStokGir);
            this.panel11.Dock = DockStyle.Right;
            this.panel11.Size = new Size(560, 42);
            this.panel11.Name = "panel11";
            // label8
            this.label8.AutoSize = true;
            this.label8.Location = new Point(5, 12);
            this.label8.Name = "label8";
            this.label8.Text = "Fiş Tutarı:";
            // FisTutarTextBox
            this.FisTutarTextBox.Location = new Point(85, 8);
            this.FisTutarTextBox.Name = "FisTutarTextBox";
            this.FisTutarTextBox.Size = new Size(100, 22);
            // label9
            this.label9.AutoSize = true;
            this.label9.Location = new Point(195, 12);
            this.label9.Name = "label9";
            this.label9.Text = "Toplam:";
            // ToplamTextBox
            this.ToplamTextBox.Location = new Point(255, 8);
            this.ToplamTextBox.Name = "ToplamTextBox";
            this.ToplamTextBox.Size = new Size(100, 22);
            // buttonListeyiStokGir
            this.buttonListeyiStokGir.Size = new Size(180, 34);
            this.buttonListeyiStokGir.Location = new Point(365, 4);
            this.buttonListeyiStokGir.Name = "buttonListeyiStokGir";
            this.buttonListeyiStokGir.Size = new Size(180, 28);
            this.buttonListeyiStokGir.Text = "Listeyi Stoğa Gir";
            this.buttonListeyiStokGir.Click += new EventHandler(this.button2_Click);
            // panel13
            this.panel13.Controls.Add(this.sutun);
            this.panel13.Controls.Add(this.SolLabel);
            this.panel13.Controls.Add(this.SagLabel);
            this.panel13.Controls.Add(this.resimPath);
            this.panel13.Controls.Add(this.button1);
            this.panel13.Dock = DockStyle.Fill;
            this.panel13.Name = "panel13";
            // sutun
            this.sutun.AutoSize = true;
            this.sutun.Location = new Point(5, 12);
            this.sutun.Name = "sutun";
            this.sutun.Text = "0";
            // SolLabel
            this.SolLabel.AutoSize = true;
            this.SolLabel.Location = new Point(40, 12);
            this.SolLabel.Name = "SolLabel";
            this.SolLabel.Text = "";
            // SagLabel
            this.SagLabel.AutoSize = true;
            this.SagLabel.Location = new Point(200, 12);
            this.SagLabel.Name = "SagLabel";
            this.SagLabel.Text = "";
            // resimPath
            this.resimPath.AutoSize = true;
            this.resimPath.Location = new Point(360, 12);
            this.resimPath.Name = "resimPath";
            this.resimPath.Text = "";
            // button1
            this.button1.Visible = false;
            this.button1.Location = new Point(700, 4);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 28);
            this.button1.Text = "button1";
            // dataGridView1
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.Barkod,
            this.UrunAdi,
            this.Miktar,
            this.Birim,
            this.Fiyat,
            this.Toplam,
            this.KatSayi,
            this.SatisFiyat,
            this.iskontoOran,
            this.KDV,
            this.SatisFiyat1});
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.dataGridView1_CellBeginEdit);
            this.dataGridView1.CellClick += new DataGridViewCellEventHandler(this.dataGridView1_CellClick_1);
            this.dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            // Barkod
            this.Barkod.HeaderText = "Barkod";
            this.Barkod.Width = 120;
            this.Barkod.Name = "Barkod";
            // UrunAdi
            this.UrunAdi.HeaderText = "Ürün Adı";
            this.UrunAdi.Width = 220;
            this.UrunAdi.Name = "UrunAdi";
            // Miktar
            this.Miktar.HeaderText = "Miktar";
            this.Miktar.Width = 60;
            this.Miktar.Name = "Miktar";
            // Birim
            this.Birim.HeaderText = "Birim";
            this.Birim.Width = 60;
            this.Birim.Name = "Birim";
            // Fiyat
            this.Fiyat.HeaderText = "Fiyat";
            this.Fiyat.Width = 70;
            this.Fiyat.Name = "Fiyat";
            // Toplam
            this.Toplam.HeaderText = "Toplam";
            this.Toplam.Width = 80;
            this.Toplam.Name = "Toplam";
            // KatSayi
            this.KatSayi.HeaderText = "Koli İçi";
            this.KatSayi.Width = 60;
            this.KatSayi.Name = "KatSayi";
            // SatisFiyat
            this.SatisFiyat.HeaderText = "Satış Fiyatı";
            this.SatisFiyat.Width = 80;
            this.SatisFiyat.Name = "SatisFiyat";
            // iskontoOran
            this.iskontoOran.HeaderText = "İskonto %";
            this.iskontoOran.Width = 60;
            this.iskontoOran.Name = "iskontoOran";
            // KDV
            this.KDV.HeaderText = "KDV %";
            this.KDV.Width = 50;
            this.KDV.Name = "KDV";
            // SatisFiyat1
            this.SatisFiyat1.HeaderText = "Mevcut Satış";
            this.SatisFiyat1.Width = 80;
            this.SatisFiyat1.Name = "SatisFiyat1";
            // panel6
            this.panel6.Controls.Add(this.panelB2B);
            this.panel6.Controls.Add(this.panel7);
            this.panel6.Controls.Add(this.panel9);
            this.panel6.Controls.Add(this.panel8);
            this.panel6.Dock = DockStyle.Fill;
            this.panel6.Name = "panel6";
            // panel8
            this.panel8.Controls.Add(this.ResimSec);
            this.panel8.Controls.Add(this.buttonSelectImage);
            this.panel8.Controls.Add(this.button5);
            this.panel8.Controls.Add(this.buttonCropImage);
            this.panel8.Controls.Add(this.button4);
            this.panel8.Controls.Add(this.buttoniptal);
            this.panel8.Controls.Add(this.textBox1);
            this.panel8.Dock = DockStyle.Top;
            this.panel8.Size = new Size(500, 36);
            this.panel8.Name = "panel8";
            // ResimSec
            this.ResimSec.Location = new Point(5, 4);
            this.ResimSec.Name = "ResimSec";
            this.ResimSec.Size = new Size(90, 28);
            this.ResimSec.Text = "Liste Getir";
            this.ResimSec.Click += new EventHandler(this.ResimSec_Click);
            // buttonSelectImage
            this.buttonSelectImage.Visible = false;
            this.buttonSelectImage.Location = new Point(5, 4);
            this.buttonSelectImage.Name = "buttonSelectImage";
            this.buttonSelectImage.Size = new Size(90, 28);
            this.buttonSelectImage.Text = "Resim Seç";
            this.buttonSelectImage.Click += new EventHandler(this.buttonSelectImage_Click);
            // button5
            this.button5.Location = new Point(100, 4);
            this.button5.Name = "button5";
            this.button5.Size = new Size(90, 28);
            this.button5.Text = "Listeyi Kaldır";
            this.button5.Click += new EventHandler(this.button5_Click);
            // buttonCropImage
            this.buttonCropImage.Location = new Point(195, 4);
            this.buttonCropImage.Name = "buttonCropImage";
            this.buttonCropImage.Size = new Size(60, 28);
            this.buttonCropImage.Text = "Kırp";
            this.buttonCropImage.Click += new EventHandler(this.buttonCropImage_Click);
            // button4
            this.button4.Location = new Point(260, 4);
            this.button4.Name = "button4";
            this.button4.Size = new Size(60, 28);
            this.button4.Text = "Oku";
            this.button4.Click += new EventHandler(this.button4_Click);
            // buttoniptal
            this.buttoniptal.Location = new Point(325, 4);
            this.buttoniptal.Name = "buttoniptal";
            this.buttoniptal.Size = new Size(60, 28);
            this.buttoniptal.Text = "İptal";
            this.buttoniptal.Click += new EventHandler(this.buttoniptal_Click);
            // textBox1
            this.textBox1.Location = new Point(390, 6);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(200, 22);
            // panel7
            this.panel7.Controls.Add(this.pictureBox1);
            this.panel7.Dock = DockStyle.Fill;
            this.panel7.Name = "panel7";
            // pictureBox1
            this.pictureBox1.Dock = DockStyle.Fill;
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Click += new EventHandler(this.pictureBox1_Click);
            this.pictureBox1.Paint += new PaintEventHandler(this.pictureBox1_Paint);
            this.pictureBox1.MouseDown += new MouseEventHandler(this.pictureBox1_MouseDown);
            this.pictureBox1.MouseMove += new MouseEventHandler(this.pictureBox1_MouseMove);
            this.pictureBox1.MouseUp += new MouseEventHandler(this.pictureBox1_MouseUp);
            // panel9
            this.panel9.Controls.Add(this.pictureBox2);
            this.panel9.Controls.Add(this.AiPictureBox);
            this.panel9.Dock = DockStyle.Bottom;
            this.panel9.Size = new Size(500, 160);
            this.panel9.Name = "panel9";
            // pictureBox2
            this.pictureBox2.Dock = DockStyle.Fill;
            this.pictureBox2.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox2.Name = "pictureBox2";
            // AiPictureBox
            this.AiPictureBox.Visible = false;
            this.AiPictureBox.Name = "AiPictureBox";
            // panelB2B: the button strip lies above the browser (first in z-order, drawn first) in the top padding,
            // so it is drawn even when the browser pane never finishes painting (no WebView2 runtime)
            this.panelB2B.Controls.Add(this.panel10);
            this.panelB2B.Controls.Add(this.webView21);
            this.panelB2B.Dock = DockStyle.Fill;
            this.panelB2B.Padding = new Padding(0, 36, 0, 0);
            this.panelB2B.Visible = false;
            this.panelB2B.Name = "panelB2B";
            // panel10
            this.panel10.Controls.Add(this.buttonListeyiAktar);
            this.panel10.Controls.Add(this.buttonVazgec);
            this.panel10.Controls.Add(this.pictureBoxUrlRobot);
            this.panel10.Size = new Size(500, 36);
            this.panel10.Name = "panel10";
            // buttonListeyiAktar
            this.buttonListeyiAktar.Location = new Point(5, 4);
            this.buttonListeyiAktar.Name = "buttonListeyiAktar";
            this.buttonListeyiAktar.Size = new Size(110, 28);
            this.buttonListeyiAktar.Text = "Listeyi Aktar";
            this.buttonListeyiAktar.Click += new EventHandler(this.buttonListeyiAktar_Click);
            // buttonVazgec
            this.buttonVazgec.Location = new Point(120, 4);
            this.buttonVazgec.Name = "buttonVazgec";
            this.buttonVazgec.Size = new Size(80, 28);
            this.buttonVazgec.Text = "Vazgeç";
            this.buttonVazgec.Click += new EventHandler(this.buttonVazgec_Click);
            // pictureBoxUrlRobot
            this.pictureBoxUrlRobot.Visible = false;
            this.pictureBoxUrlRobot.Location = new Point(210, 4);
            this.pictureBoxUrlRobot.Name = "pictureBoxUrlRobot";
            this.pictureBoxUrlRobot.Size = new Size(28, 28);
            // webView21
            this.webView21.Dock = DockStyle.Fill;
            this.webView21.Name = "webView21";
            // splitContainer1
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Panel1.Controls.Add(this.dataGridView1);
            this.splitContainer1.Panel2.Controls.Add(this.panel6);
            this.splitContainer1.Size = new Size(1350, 518);
            this.splitContainer1.SplitterDistance = 820;
            this.splitContainer1.Name = "splitContainer1";
            this.ClientSize = new Size(1350, 700);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panelButonlar);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.Name = "StokPDF";
            this.Text = "Listeden Stok Girişi";
            this.Load += new System.EventHandler(this.StokPDF_Load);
            ((System.ComponentModel.ISupportInitialize)(this.webView21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
