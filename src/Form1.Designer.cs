namespace telmeTia
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.yedekleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.musteriEsitleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.webUrunListesiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.baglantiAyarlariToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.urunEkleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.urunKartiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.webIslemleriToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.webtaraToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.otoRobotFaturaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.whatsappSiparisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.whatsAppServiceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.otoB2BToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.googleResimYukleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resimKesmeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resimAraToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stokPDFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelUst = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.BarkodTextBox = new System.Windows.Forms.TextBox();
            this.kullaniciLabel = new System.Windows.Forms.Label();
            this.labelKullaniciID = new System.Windows.Forms.Label();
            this.SubeLabel = new System.Windows.Forms.Label();
            this.internetLabel = new System.Windows.Forms.Label();
            this.DolarKuruLabel = new System.Windows.Forms.Label();
            this.Barkodlabel = new System.Windows.Forms.Label();
            this.checkBoxIade = new System.Windows.Forms.CheckBox();
            this.checkBoxinternetSiparis = new System.Windows.Forms.CheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.dataGridView5 = new System.Windows.Forms.DataGridView();
            this.UBarkod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UAdi = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UMiktar = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Birim = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Fiyat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NetFiyat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Tutar = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MusteridataGridView5 = new System.Windows.Forms.DataGridView();
            this.panelAlt = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.ToplamtextBox1 = new System.Windows.Forms.TextBox();
            this.NakitButton = new System.Windows.Forms.Button();
            this.KartButton = new System.Windows.Forms.Button();
            this.KartNakitButton = new System.Windows.Forms.Button();
            this.MusteriSatisButton = new System.Windows.Forms.Button();
            this.iadebutton = new System.Windows.Forms.Button();
            this.labelNakit = new System.Windows.Forms.Label();
            this.labelKart = new System.Windows.Forms.Label();
            this.iadeTutarLabel = new System.Windows.Forms.Label();
            this.Vericeklabel = new System.Windows.Forms.Label();
            this.labelMusteriSatis = new System.Windows.Forms.Label();
            this.panelUst.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MusteridataGridView5)).BeginInit();
            this.panelAlt.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            // The items wrap onto more rows, so every one of them shows at any window width.
            this.menuStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.yedekleToolStripMenuItem,
            this.musteriEsitleToolStripMenuItem,
            this.webUrunListesiToolStripMenuItem,
            this.baglantiAyarlariToolStripMenuItem,
            this.urunEkleToolStripMenuItem,
            this.urunKartiToolStripMenuItem,
            this.webIslemleriToolStripMenuItem,
            this.stokPDFToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1100, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // yedekleToolStripMenuItem
            // 
            this.yedekleToolStripMenuItem.Name = "yedekleToolStripMenuItem";
            this.yedekleToolStripMenuItem.Text = "Yedekle";
            this.yedekleToolStripMenuItem.Click += new System.EventHandler(this.yedekleToolStripMenuItem_Click);
            // 
            // musteriEsitleToolStripMenuItem
            // 
            this.musteriEsitleToolStripMenuItem.Name = "musteriEsitleToolStripMenuItem";
            this.musteriEsitleToolStripMenuItem.Text = "Müşterileri Eşitle";
            this.musteriEsitleToolStripMenuItem.Click += new System.EventHandler(this.musteriEsitleToolStripMenuItem_Click);
            this.menuStrip1.Items.Add("Fiyat Düzenle", null, (s, e) => new FiyatDuzenle().Show());
            this.menuStrip1.Items.Add("Ürün Kabul", null, (s, e) => new UrunKabulListe().Show());
            this.menuStrip1.Items.Add("Terminalden Stok Yükle", null, (s, e) => new TerminalDenStokYukle().Show());
            // 
            // webUrunListesiToolStripMenuItem
            // 
            this.webUrunListesiToolStripMenuItem.Name = "webUrunListesiToolStripMenuItem";
            this.webUrunListesiToolStripMenuItem.Text = "Web Ürün Listesi";
            this.webUrunListesiToolStripMenuItem.Click += new System.EventHandler(this.webUrunListesiToolStripMenuItem_Click);
            // 
            // baglantiAyarlariToolStripMenuItem
            // 
            this.baglantiAyarlariToolStripMenuItem.Name = "baglantiAyarlariToolStripMenuItem";
            this.baglantiAyarlariToolStripMenuItem.Text = "Bağlantı Ayarları";
            this.baglantiAyarlariToolStripMenuItem.Click += new System.EventHandler(this.baglantiAyarlariToolStripMenuItem_Click);
            // urunEkleToolStripMenuItem
            // 
            this.urunEkleToolStripMenuItem.Name = "urunEkleToolStripMenuItem";
            this.urunEkleToolStripMenuItem.Text = "Ürün Ekle";
            this.urunEkleToolStripMenuItem.Click += new System.EventHandler(this.urunEkleToolStripMenuItem_Click);
            // 
            // urunKartiToolStripMenuItem
            // 
            this.urunKartiToolStripMenuItem.Name = "urunKartiToolStripMenuItem";
            this.urunKartiToolStripMenuItem.Text = "Ürün Kartı";
            this.urunKartiToolStripMenuItem.Click += new System.EventHandler(this.urunKartiToolStripMenuItem_Click);
            // webIslemleriToolStripMenuItem
            // 
            this.webIslemleriToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.webtaraToolStripMenuItem,
            this.otoRobotFaturaToolStripMenuItem,
            this.whatsappSiparisToolStripMenuItem,
            this.whatsAppServiceToolStripMenuItem,
            this.otoB2BToolStripMenuItem,
            this.googleResimYukleToolStripMenuItem,
            this.resimKesmeToolStripMenuItem,
            this.resimAraToolStripMenuItem});
            this.webIslemleriToolStripMenuItem.Name = "webIslemleriToolStripMenuItem";
            this.webIslemleriToolStripMenuItem.Text = "Web İşlemleri";
            // 
            // webtaraToolStripMenuItem
            // 
            this.webtaraToolStripMenuItem.Name = "webtaraToolStripMenuItem";
            this.webtaraToolStripMenuItem.Text = "e-Fatura";
            this.webtaraToolStripMenuItem.Click += new System.EventHandler(this.eFaturaToolStripMenuItem_Click);
            // 
            // otoRobotFaturaToolStripMenuItem
            // 
            this.otoRobotFaturaToolStripMenuItem.Name = "otoRobotFaturaToolStripMenuItem";
            this.otoRobotFaturaToolStripMenuItem.Text = "e-Fatura (Chrome)";
            this.otoRobotFaturaToolStripMenuItem.Click += new System.EventHandler(this.eFaturaToolStripMenuItem_Click);
            // 
            // whatsappSiparisToolStripMenuItem
            // 
            this.whatsappSiparisToolStripMenuItem.Name = "whatsappSiparisToolStripMenuItem";
            this.whatsappSiparisToolStripMenuItem.Text = "WhatsApp Sipariş";
            this.whatsappSiparisToolStripMenuItem.Click += new System.EventHandler(this.whatsappSiparisToolStripMenuItem_Click);
            // 
            // whatsAppServiceToolStripMenuItem
            // 
            this.whatsAppServiceToolStripMenuItem.Name = "whatsAppServiceToolStripMenuItem";
            this.whatsAppServiceToolStripMenuItem.Text = "WhatsApp Sipariş (Chrome)";
            this.whatsAppServiceToolStripMenuItem.Click += new System.EventHandler(this.whatsAppServiceToolStripMenuItem_Click);
            // 
            // otoB2BToolStripMenuItem
            // 
            this.otoB2BToolStripMenuItem.Name = "otoB2BToolStripMenuItem";
            this.otoB2BToolStripMenuItem.Text = "B2B Sepet";
            this.otoB2BToolStripMenuItem.Click += new System.EventHandler(this.otoB2BToolStripMenuItem_Click);
            // 
            // googleResimYukleToolStripMenuItem
            // 
            this.googleResimYukleToolStripMenuItem.Name = "googleResimYukleToolStripMenuItem";
            this.googleResimYukleToolStripMenuItem.Text = "Excel Fatura Listesi";
            this.googleResimYukleToolStripMenuItem.Click += new System.EventHandler(this.googleResimYukleToolStripMenuItem_Click);
            // 
            // resimKesmeToolStripMenuItem
            // 
            this.resimKesmeToolStripMenuItem.Name = "resimKesmeToolStripMenuItem";
            this.resimKesmeToolStripMenuItem.Text = "Resim Kes";
            this.resimKesmeToolStripMenuItem.Click += new System.EventHandler(this.resimKesmeToolStripMenuItem_Click);
            // 
            // resimAraToolStripMenuItem
            // 
            this.resimAraToolStripMenuItem.Name = "resimAraToolStripMenuItem";
            this.resimAraToolStripMenuItem.Text = "Ürün Resmi Ara";
            this.resimAraToolStripMenuItem.Click += new System.EventHandler(this.resimAraToolStripMenuItem_Click);
            // stokPDFToolStripMenuItem
            // 
            this.stokPDFToolStripMenuItem.Name = "stokPDFToolStripMenuItem";
            this.stokPDFToolStripMenuItem.Text = "Listeden Stok Girişi";
            this.stokPDFToolStripMenuItem.Click += new System.EventHandler(this.stokPDFToolStripMenuItem_Click);
            // 
            // panelUst
            // 
            this.panelUst.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(55)))), ((int)(((byte)(80)))));
            this.panelUst.Controls.Add(this.label1);
            this.panelUst.Controls.Add(this.BarkodTextBox);
            this.panelUst.Controls.Add(this.kullaniciLabel);
            this.panelUst.Controls.Add(this.labelKullaniciID);
            this.panelUst.Controls.Add(this.SubeLabel);
            this.panelUst.Controls.Add(this.internetLabel);
            this.panelUst.Controls.Add(this.DolarKuruLabel);
            this.panelUst.Controls.Add(this.Barkodlabel);
            this.panelUst.Controls.Add(this.checkBoxIade);
            this.panelUst.Controls.Add(this.checkBoxinternetSiparis);
            this.panelUst.Controls.Add(this.pictureBox1);
            this.panelUst.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelUst.ForeColor = System.Drawing.Color.White;
            this.panelUst.Location = new System.Drawing.Point(0, 24);
            this.panelUst.Name = "panelUst";
            this.panelUst.Size = new System.Drawing.Size(1100, 70);
            this.panelUst.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.label1.Location = new System.Drawing.Point(12, 22);
            this.label1.Name = "label1";
            this.label1.Text = "Barkod";
            // 
            // BarkodTextBox
            // 
            this.BarkodTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.BarkodTextBox.Location = new System.Drawing.Point(100, 18);
            this.BarkodTextBox.Name = "BarkodTextBox";
            this.BarkodTextBox.Size = new System.Drawing.Size(300, 34);
            this.BarkodTextBox.TabIndex = 0;
            this.BarkodTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BarkodTextBox_KeyDown);
            // 
            // kullaniciLabel
            // 
            this.kullaniciLabel.AutoSize = true;
            this.kullaniciLabel.Location = new System.Drawing.Point(420, 10);
            this.kullaniciLabel.Name = "kullaniciLabel";
            this.kullaniciLabel.Text = "Kasa";
            // 
            // labelKullaniciID
            // 
            this.labelKullaniciID.AutoSize = true;
            this.labelKullaniciID.Location = new System.Drawing.Point(420, 40);
            this.labelKullaniciID.Name = "labelKullaniciID";
            this.labelKullaniciID.Text = "0";
            this.labelKullaniciID.Visible = false;
            // 
            // SubeLabel
            // 
            this.SubeLabel.AutoSize = true;
            this.SubeLabel.Location = new System.Drawing.Point(560, 10);
            this.SubeLabel.Name = "SubeLabel";
            this.SubeLabel.Text = "Şube";
            // 
            // internetLabel
            // 
            this.internetLabel.AutoSize = true;
            this.internetLabel.Location = new System.Drawing.Point(560, 40);
            this.internetLabel.Name = "internetLabel";
            this.internetLabel.Text = "";
            // 
            // DolarKuruLabel
            // 
            this.DolarKuruLabel.AutoSize = true;
            this.DolarKuruLabel.Location = new System.Drawing.Point(760, 10);
            this.DolarKuruLabel.Name = "DolarKuruLabel";
            this.DolarKuruLabel.Text = "0";
            // 
            // Barkodlabel
            // 
            this.Barkodlabel.AutoSize = true;
            this.Barkodlabel.Location = new System.Drawing.Point(760, 40);
            this.Barkodlabel.Name = "Barkodlabel";
            this.Barkodlabel.Text = "";
            this.Barkodlabel.Visible = false;
            // 
            // checkBoxIade
            // 
            this.checkBoxIade.AutoSize = true;
            this.checkBoxIade.Location = new System.Drawing.Point(880, 10);
            this.checkBoxIade.Name = "checkBoxIade";
            this.checkBoxIade.Text = "İade";
            // 
            // checkBoxinternetSiparis
            // 
            this.checkBoxinternetSiparis.AutoSize = true;
            this.checkBoxinternetSiparis.Location = new System.Drawing.Point(880, 40);
            this.checkBoxinternetSiparis.Name = "checkBoxinternetSiparis";
            this.checkBoxinternetSiparis.Text = "İnternet Sipariş";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Orange;
            this.pictureBox1.Location = new System.Drawing.Point(1040, 15);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(40, 40);
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // dataGridView5
            // 
            this.dataGridView5.AllowUserToAddRows = false;
            this.dataGridView5.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView5.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView5.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.UBarkod,
            this.UAdi,
            this.UMiktar,
            this.Birim,
            this.Fiyat,
            this.NetFiyat,
            this.Tutar});
            this.dataGridView5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView5.Name = "dataGridView5";
            this.dataGridView5.RowHeadersVisible = false;
            this.dataGridView5.TabIndex = 2;
            this.dataGridView5.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView5_CellEndEdit);
            this.dataGridView5.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dataGridView5_RowsRemoved);
            // 
            // UBarkod
            // 
            this.UBarkod.HeaderText = "Barkod";
            this.UBarkod.Name = "UBarkod";
            this.UBarkod.ReadOnly = true;
            // 
            // UAdi
            // 
            this.UAdi.HeaderText = "Ürün Adı";
            this.UAdi.Name = "UAdi";
            this.UAdi.ReadOnly = true;
            this.UAdi.FillWeight = 300F;
            // 
            // UMiktar
            // 
            this.UMiktar.HeaderText = "Miktar";
            this.UMiktar.Name = "UMiktar";
            this.UMiktar.ValueType = typeof(double);
            // 
            // Birim
            // 
            this.Birim.HeaderText = "Birim";
            this.Birim.Name = "Birim";
            this.Birim.ReadOnly = true;
            // 
            // Fiyat
            // 
            this.Fiyat.HeaderText = "Liste Fiyatı";
            this.Fiyat.Name = "Fiyat";
            this.Fiyat.ReadOnly = true;
            // 
            // NetFiyat
            // 
            this.NetFiyat.HeaderText = "Fiyat";
            this.NetFiyat.Name = "NetFiyat";
            this.NetFiyat.ReadOnly = true;
            // 
            // Tutar
            // 
            this.Tutar.HeaderText = "Tutar";
            this.Tutar.Name = "Tutar";
            this.Tutar.ReadOnly = true;
            // 
            // MusteridataGridView5
            // 
            this.MusteridataGridView5.AllowUserToAddRows = false;
            this.MusteridataGridView5.BackgroundColor = System.Drawing.Color.White;
            this.MusteridataGridView5.Dock = System.Windows.Forms.DockStyle.Right;
            this.MusteridataGridView5.Name = "MusteridataGridView5";
            this.MusteridataGridView5.ReadOnly = true;
            this.MusteridataGridView5.RowHeadersVisible = false;
            this.MusteridataGridView5.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.MusteridataGridView5.Size = new System.Drawing.Size(300, 400);
            this.MusteridataGridView5.TabIndex = 3;
            this.MusteridataGridView5.SelectionChanged += new System.EventHandler(this.MusteridataGridView5_SelectionChanged);
            // 
            // panelAlt
            // 
            this.panelAlt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(55)))), ((int)(((byte)(80)))));
            this.panelAlt.Controls.Add(this.label2);
            this.panelAlt.Controls.Add(this.ToplamtextBox1);
            this.panelAlt.Controls.Add(this.NakitButton);
            this.panelAlt.Controls.Add(this.KartButton);
            this.panelAlt.Controls.Add(this.KartNakitButton);
            this.panelAlt.Controls.Add(this.MusteriSatisButton);
            this.panelAlt.Controls.Add(this.iadebutton);
            this.panelAlt.Controls.Add(this.labelNakit);
            this.panelAlt.Controls.Add(this.labelKart);
            this.panelAlt.Controls.Add(this.iadeTutarLabel);
            this.panelAlt.Controls.Add(this.Vericeklabel);
            this.panelAlt.Controls.Add(this.labelMusteriSatis);
            this.panelAlt.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelAlt.ForeColor = System.Drawing.Color.White;
            this.panelAlt.Name = "panelAlt";
            this.panelAlt.Size = new System.Drawing.Size(1100, 130);
            this.panelAlt.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.label2.Location = new System.Drawing.Point(12, 20);
            this.label2.Name = "label2";
            this.label2.Text = "Toplam";
            // 
            // ToplamtextBox1
            // 
            this.ToplamtextBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.ToplamtextBox1.Location = new System.Drawing.Point(130, 12);
            this.ToplamtextBox1.Name = "ToplamtextBox1";
            this.ToplamtextBox1.ReadOnly = true;
            this.ToplamtextBox1.Size = new System.Drawing.Size(220, 53);
            this.ToplamtextBox1.Text = "0";
            this.ToplamtextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // NakitButton
            // 
            this.NakitButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(101)))), ((int)(((byte)(135)))));
            this.NakitButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.NakitButton.Location = new System.Drawing.Point(380, 12);
            this.NakitButton.Name = "NakitButton";
            this.NakitButton.Size = new System.Drawing.Size(130, 53);
            this.NakitButton.Text = "Nakit (F8)";
            this.NakitButton.UseVisualStyleBackColor = false;
            this.NakitButton.Click += new System.EventHandler(this.NakitButton_Click);
            // 
            // KartButton
            // 
            this.KartButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(101)))), ((int)(((byte)(135)))));
            this.KartButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.KartButton.Location = new System.Drawing.Point(520, 12);
            this.KartButton.Name = "KartButton";
            this.KartButton.Size = new System.Drawing.Size(130, 53);
            this.KartButton.Text = "Kart (F9)";
            this.KartButton.UseVisualStyleBackColor = false;
            this.KartButton.Click += new System.EventHandler(this.KartButton_Click);
            // 
            // KartNakitButton
            // 
            this.KartNakitButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(101)))), ((int)(((byte)(135)))));
            this.KartNakitButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.KartNakitButton.Location = new System.Drawing.Point(660, 12);
            this.KartNakitButton.Name = "KartNakitButton";
            this.KartNakitButton.Size = new System.Drawing.Size(130, 53);
            this.KartNakitButton.Text = "Kart-Nakit";
            this.KartNakitButton.UseVisualStyleBackColor = false;
            this.KartNakitButton.Click += new System.EventHandler(this.KartNakitButton_Click);
            // 
            // MusteriSatisButton
            // 
            this.MusteriSatisButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(101)))), ((int)(((byte)(135)))));
            this.MusteriSatisButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.MusteriSatisButton.Location = new System.Drawing.Point(800, 12);
            this.MusteriSatisButton.Name = "MusteriSatisButton";
            this.MusteriSatisButton.Size = new System.Drawing.Size(130, 53);
            this.MusteriSatisButton.Text = "Müşteri Satış";
            this.MusteriSatisButton.UseVisualStyleBackColor = false;
            this.MusteriSatisButton.Click += new System.EventHandler(this.MusteriSatisButton_Click);
            // 
            // iadebutton
            // 
            this.iadebutton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(101)))), ((int)(((byte)(135)))));
            this.iadebutton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.iadebutton.Location = new System.Drawing.Point(940, 12);
            this.iadebutton.Name = "iadebutton";
            this.iadebutton.Size = new System.Drawing.Size(130, 53);
            this.iadebutton.Text = "İade";
            this.iadebutton.UseVisualStyleBackColor = false;
            // 
            // labelNakit
            // 
            this.labelNakit.AutoSize = true;
            this.labelNakit.Location = new System.Drawing.Point(380, 80);
            this.labelNakit.Name = "labelNakit";
            this.labelNakit.Text = "0";
            // 
            // labelKart
            // 
            this.labelKart.AutoSize = true;
            this.labelKart.Location = new System.Drawing.Point(520, 80);
            this.labelKart.Name = "labelKart";
            this.labelKart.Text = "0";
            // 
            // iadeTutarLabel
            // 
            this.iadeTutarLabel.AutoSize = true;
            this.iadeTutarLabel.Location = new System.Drawing.Point(940, 80);
            this.iadeTutarLabel.Name = "iadeTutarLabel";
            this.iadeTutarLabel.Text = "0";
            // 
            // Vericeklabel
            // 
            this.Vericeklabel.AutoSize = true;
            this.Vericeklabel.Location = new System.Drawing.Point(800, 80);
            this.Vericeklabel.Name = "Vericeklabel";
            this.Vericeklabel.Text = "";
            // 
            // labelMusteriSatis
            // 
            this.labelMusteriSatis.AutoSize = true;
            this.labelMusteriSatis.Location = new System.Drawing.Point(800, 100);
            this.labelMusteriSatis.Name = "labelMusteriSatis";
            this.labelMusteriSatis.Text = "0";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1100, 700);
            this.Controls.Add(this.dataGridView5);
            this.Controls.Add(this.MusteridataGridView5);
            this.Controls.Add(this.panelAlt);
            this.Controls.Add(this.panelUst);
            this.Controls.Add(this.menuStrip1);
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "telmeTia Satış";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
            this.panelUst.ResumeLayout(false);
            this.panelUst.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MusteridataGridView5)).EndInit();
            this.panelAlt.ResumeLayout(false);
            this.panelAlt.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem yedekleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem musteriEsitleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem webUrunListesiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem baglantiAyarlariToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem urunEkleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem urunKartiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem webIslemleriToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem webtaraToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem otoRobotFaturaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem whatsappSiparisToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem whatsAppServiceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem otoB2BToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem googleResimYukleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resimKesmeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resimAraToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stokPDFToolStripMenuItem;
        private System.Windows.Forms.Panel panelUst;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox BarkodTextBox;
        public System.Windows.Forms.Label kullaniciLabel;
        public System.Windows.Forms.Label labelKullaniciID;
        public System.Windows.Forms.Label SubeLabel;
        public System.Windows.Forms.Label internetLabel;
        public System.Windows.Forms.Label DolarKuruLabel;
        public System.Windows.Forms.Label Barkodlabel;
        public System.Windows.Forms.CheckBox checkBoxIade;
        public System.Windows.Forms.CheckBox checkBoxinternetSiparis;
        public System.Windows.Forms.PictureBox pictureBox1;
        public System.Windows.Forms.DataGridView dataGridView5;
        private System.Windows.Forms.DataGridViewTextBoxColumn UBarkod;
        private System.Windows.Forms.DataGridViewTextBoxColumn UAdi;
        private System.Windows.Forms.DataGridViewTextBoxColumn UMiktar;
        private System.Windows.Forms.DataGridViewTextBoxColumn Birim;
        private System.Windows.Forms.DataGridViewTextBoxColumn Fiyat;
        private System.Windows.Forms.DataGridViewTextBoxColumn NetFiyat;
        private System.Windows.Forms.DataGridViewTextBoxColumn Tutar;
        public System.Windows.Forms.DataGridView MusteridataGridView5;
        private System.Windows.Forms.Panel panelAlt;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox ToplamtextBox1;
        private System.Windows.Forms.Button NakitButton;
        private System.Windows.Forms.Button KartButton;
        private System.Windows.Forms.Button KartNakitButton;
        private System.Windows.Forms.Button MusteriSatisButton;
        public System.Windows.Forms.Button iadebutton;
        public System.Windows.Forms.Label labelNakit;
        public System.Windows.Forms.Label labelKart;
        public System.Windows.Forms.Label iadeTutarLabel;
        public System.Windows.Forms.Label Vericeklabel;
        public System.Windows.Forms.Label labelMusteriSatis;
    }
}
