namespace telmeTia
{
    partial class UrunKabulListe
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UrunKabulListe));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.UrunlerBarkodTextBox = new System.Windows.Forms.TextBox();
            this.SpariSdataGridView = new System.Windows.Forms.DataGridView();
            this.Resim = new System.Windows.Forms.DataGridViewImageColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.listedenKaldırToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel2 = new System.Windows.Forms.Panel();
            this.Getir = new System.Windows.Forms.Button();
            this.UrunKabulComboBox = new System.Windows.Forms.ComboBox();
            this.ürünKartınıAçToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.UrunlerUrunAdTextbox = new System.Windows.Forms.TextBox();
            this.textBoxMiktar = new System.Windows.Forms.TextBox();
            this.textBoxGelisFiyat = new System.Windows.Forms.TextBox();
            this.satisText = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.FirmaComboBox = new System.Windows.Forms.ComboBox();
            this.comboBoxBirim = new System.Windows.Forms.ComboBox();
            this.comboBoxEtiketTuru = new System.Windows.Forms.ComboBox();
            this.textBoxEtiketAdet = new System.Windows.Forms.TextBox();
            this.checkBoxYazici = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.GetirButon = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.buttonGirisYap = new System.Windows.Forms.Button();
            this.buttonBekleyenUrunleriKaldir = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.buttonBarkodOlustur = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SpariSdataGridView)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(55)))), ((int)(((byte)(80)))));
            this.splitContainer1.Panel1.Controls.Add(this.buttonBarkodOlustur);
            this.splitContainer1.Panel1.Controls.Add(this.button3);
            this.splitContainer1.Panel1.Controls.Add(this.buttonBekleyenUrunleriKaldir);
            this.splitContainer1.Panel1.Controls.Add(this.buttonGirisYap);
            this.splitContainer1.Panel1.Controls.Add(this.label8);
            this.splitContainer1.Panel1.Controls.Add(this.label7);
            this.splitContainer1.Panel1.Controls.Add(this.label6);
            this.splitContainer1.Panel1.Controls.Add(this.label5);
            this.splitContainer1.Panel1.Controls.Add(this.label4);
            this.splitContainer1.Panel1.Controls.Add(this.label3);
            this.splitContainer1.Panel1.Controls.Add(this.label2);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            this.splitContainer1.Panel1.Controls.Add(this.checkBoxYazici);
            this.splitContainer1.Panel1.Controls.Add(this.textBoxEtiketAdet);
            this.splitContainer1.Panel1.Controls.Add(this.comboBoxEtiketTuru);
            this.splitContainer1.Panel1.Controls.Add(this.comboBoxBirim);
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            this.splitContainer1.Panel1.Controls.Add(this.satisText);
            this.splitContainer1.Panel1.Controls.Add(this.textBoxGelisFiyat);
            this.splitContainer1.Panel1.Controls.Add(this.textBoxMiktar);
            this.splitContainer1.Panel1.Controls.Add(this.UrunlerUrunAdTextbox);
            this.splitContainer1.Panel1.Controls.Add(this.UrunlerBarkodTextBox);
            this.splitContainer1.Panel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.splitContainer1.Panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.splitContainer1_Panel1_Paint);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(55)))), ((int)(((byte)(80)))));
            this.splitContainer1.Panel2.Controls.Add(this.SpariSdataGridView);
            this.splitContainer1.Size = new System.Drawing.Size(1643, 843);
            this.splitContainer1.SplitterDistance = 121;
            this.splitContainer1.TabIndex = 1;
            // 
            // UrunlerBarkodTextBox
            // 
            this.UrunlerBarkodTextBox.Location = new System.Drawing.Point(153, 94);
            this.UrunlerBarkodTextBox.Name = "UrunlerBarkodTextBox";
            this.UrunlerBarkodTextBox.Size = new System.Drawing.Size(152, 24);
            this.UrunlerBarkodTextBox.TabIndex = 0;
            this.UrunlerBarkodTextBox.TextChanged += new System.EventHandler(this.UrunlerBarkodTextBox_TextChanged);
            this.UrunlerBarkodTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UrunlerBarkodTextBox_KeyDown);
            // 
            // SpariSdataGridView
            // 
            this.SpariSdataGridView.AllowUserToAddRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(231)))), ((int)(((byte)(250)))));
            this.SpariSdataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.SpariSdataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.SpariSdataGridView.BackgroundColor = System.Drawing.SystemColors.Control;
            this.SpariSdataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.DarkGoldenrod;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(2);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.DarkKhaki;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.SpariSdataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.SpariSdataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.SpariSdataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Resim});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Maiandra GD", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.Salmon;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.SpariSdataGridView.DefaultCellStyle = dataGridViewCellStyle3;
            this.SpariSdataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SpariSdataGridView.EnableHeadersVisualStyles = false;
            this.SpariSdataGridView.Location = new System.Drawing.Point(0, 0);
            this.SpariSdataGridView.Margin = new System.Windows.Forms.Padding(4);
            this.SpariSdataGridView.Name = "SpariSdataGridView";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.SpariSdataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.SpariSdataGridView.RowHeadersVisible = false;
            this.SpariSdataGridView.RowHeadersWidth = 51;
            this.SpariSdataGridView.RowTemplate.Height = 150;
            this.SpariSdataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.SpariSdataGridView.Size = new System.Drawing.Size(1643, 718);
            this.SpariSdataGridView.TabIndex = 7;
            this.SpariSdataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.SpariSdataGridView_CellDoubleClick);
            // 
            // Resim
            // 
            this.Resim.HeaderText = "Resim";
            this.Resim.MinimumWidth = 6;
            this.Resim.Name = "Resim";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.listedenKaldırToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(177, 28);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // listedenKaldırToolStripMenuItem
            // 
            this.listedenKaldırToolStripMenuItem.Name = "listedenKaldırToolStripMenuItem";
            this.listedenKaldırToolStripMenuItem.Size = new System.Drawing.Size(176, 24);
            this.listedenKaldırToolStripMenuItem.Text = "Listeden Kaldır";
            this.listedenKaldırToolStripMenuItem.Click += new System.EventHandler(this.listedenKaldırToolStripMenuItem_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.panel2.Controls.Add(this.Getir);
            this.panel2.Controls.Add(this.UrunKabulComboBox);
            this.panel2.Location = new System.Drawing.Point(547, 5);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(655, 51);
            this.panel2.TabIndex = 94;
            // 
            // Getir
            // 
            this.Getir.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(101)))), ((int)(((byte)(134)))));
            this.Getir.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Getir.BackgroundImage")));
            this.Getir.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(109)))), ((int)(((byte)(134)))));
            this.Getir.FlatAppearance.BorderSize = 2;
            this.Getir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DodgerBlue;
            this.Getir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Getir.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.Getir.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.Getir.Image = ((System.Drawing.Image)(resources.GetObject("Getir.Image")));
            this.Getir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Getir.Location = new System.Drawing.Point(532, 15);
            this.Getir.Margin = new System.Windows.Forms.Padding(1);
            this.Getir.Name = "Getir";
            this.Getir.Size = new System.Drawing.Size(103, 33);
            this.Getir.TabIndex = 30;
            this.Getir.Text = "Getir";
            this.Getir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Getir.UseVisualStyleBackColor = false;
            this.Getir.Click += new System.EventHandler(this.Getir_Click);
            // 
            // UrunKabulComboBox
            // 
            this.UrunKabulComboBox.Font = new System.Drawing.Font("Franklin Gothic Medium", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.UrunKabulComboBox.ForeColor = System.Drawing.Color.Black;
            this.UrunKabulComboBox.FormattingEnabled = true;
            this.UrunKabulComboBox.Items.AddRange(new object[] {
            "Giriş Bekleyenler",
            "Giriş Yapılanlar"});
            this.UrunKabulComboBox.Location = new System.Drawing.Point(370, 20);
            this.UrunKabulComboBox.Margin = new System.Windows.Forms.Padding(4);
            this.UrunKabulComboBox.Name = "UrunKabulComboBox";
            this.UrunKabulComboBox.Size = new System.Drawing.Size(145, 25);
            this.UrunKabulComboBox.TabIndex = 49;
            this.UrunKabulComboBox.Text = "Giriş Bekleyenler";
            this.UrunKabulComboBox.SelectedIndexChanged += new System.EventHandler(this.UrunKabulComboBox_SelectedIndexChanged);
            // 
            // ürünKartınıAçToolStripMenuItem
            // 
            this.ürünKartınıAçToolStripMenuItem.Name = "ürünKartınıAçToolStripMenuItem";
            this.ürünKartınıAçToolStripMenuItem.Size = new System.Drawing.Size(210, 24);
            this.ürünKartınıAçToolStripMenuItem.Text = "Ürün Kartını Aç";
            this.ürünKartınıAçToolStripMenuItem.Click += new System.EventHandler(this.ürünKartınıAçToolStripMenuItem_Click);
            // 
            // UrunlerUrunAdTextbox
            // 
            this.UrunlerUrunAdTextbox.Location = new System.Drawing.Point(311, 94);
            this.UrunlerUrunAdTextbox.Name = "UrunlerUrunAdTextbox";
            this.UrunlerUrunAdTextbox.Size = new System.Drawing.Size(346, 24);
            this.UrunlerUrunAdTextbox.TabIndex = 1;
            this.UrunlerUrunAdTextbox.TextChanged += new System.EventHandler(this.UrunlerUrunAdTextbox_TextChanged);
            this.UrunlerUrunAdTextbox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UrunlerUrunAdTextbox_KeyDown);
            // 
            // textBoxMiktar
            // 
            this.textBoxMiktar.Location = new System.Drawing.Point(808, 94);
            this.textBoxMiktar.Name = "textBoxMiktar";
            this.textBoxMiktar.Size = new System.Drawing.Size(105, 24);
            this.textBoxMiktar.TabIndex = 2;
            this.textBoxMiktar.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMiktar_KeyDown);
            // 
            // textBoxGelisFiyat
            // 
            this.textBoxGelisFiyat.Location = new System.Drawing.Point(663, 94);
            this.textBoxGelisFiyat.Name = "textBoxGelisFiyat";
            this.textBoxGelisFiyat.Size = new System.Drawing.Size(139, 24);
            this.textBoxGelisFiyat.TabIndex = 3;
            // 
            // satisText
            // 
            this.satisText.BackColor = System.Drawing.Color.Salmon;
            this.satisText.Location = new System.Drawing.Point(1007, 94);
            this.satisText.Name = "satisText";
            this.satisText.Size = new System.Drawing.Size(130, 24);
            this.satisText.TabIndex = 4;
            this.satisText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.satisText_KeyDown);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.GetirButon);
            this.panel1.Controls.Add(this.FirmaComboBox);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(1272, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(371, 121);
            this.panel1.TabIndex = 5;
            // 
            // FirmaComboBox
            // 
            this.FirmaComboBox.FormattingEnabled = true;
            this.FirmaComboBox.Location = new System.Drawing.Point(194, 39);
            this.FirmaComboBox.Name = "FirmaComboBox";
            this.FirmaComboBox.Size = new System.Drawing.Size(167, 26);
            this.FirmaComboBox.TabIndex = 0;
            this.FirmaComboBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.FirmaComboBox_MouseClick);
            // 
            // comboBoxBirim
            // 
            this.comboBoxBirim.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.comboBoxBirim.FormattingEnabled = true;
            this.comboBoxBirim.Location = new System.Drawing.Point(919, 94);
            this.comboBoxBirim.Name = "comboBoxBirim";
            this.comboBoxBirim.Size = new System.Drawing.Size(82, 24);
            this.comboBoxBirim.TabIndex = 6;
            // 
            // comboBoxEtiketTuru
            // 
            this.comboBoxEtiketTuru.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.comboBoxEtiketTuru.FormattingEnabled = true;
            this.comboBoxEtiketTuru.Items.AddRange(new object[] {
            "Tekli Barkod Etiket",
            "Fiyatsız Tekli Barkod Etiket",
            "4 lü Barkod Etiket"});
            this.comboBoxEtiketTuru.Location = new System.Drawing.Point(807, 27);
            this.comboBoxEtiketTuru.Name = "comboBoxEtiketTuru";
            this.comboBoxEtiketTuru.Size = new System.Drawing.Size(194, 24);
            this.comboBoxEtiketTuru.TabIndex = 7;
            // 
            // textBoxEtiketAdet
            // 
            this.textBoxEtiketAdet.Location = new System.Drawing.Point(743, 27);
            this.textBoxEtiketAdet.Name = "textBoxEtiketAdet";
            this.textBoxEtiketAdet.Size = new System.Drawing.Size(58, 24);
            this.textBoxEtiketAdet.TabIndex = 8;
            this.textBoxEtiketAdet.Text = "0";
            this.textBoxEtiketAdet.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxEtiketAdet_KeyPress);
            // 
            // checkBoxYazici
            // 
            this.checkBoxYazici.AutoSize = true;
            this.checkBoxYazici.ForeColor = System.Drawing.Color.White;
            this.checkBoxYazici.Location = new System.Drawing.Point(1007, 29);
            this.checkBoxYazici.Name = "checkBoxYazici";
            this.checkBoxYazici.Size = new System.Drawing.Size(142, 22);
            this.checkBoxYazici.TabIndex = 9;
            this.checkBoxYazici.Text = "Raf Etiketi Yazdır";
            this.checkBoxYazici.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(163, 72);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 17);
            this.label1.TabIndex = 10;
            this.label1.Text = "Barkod";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(323, 72);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 17);
            this.label2.TabIndex = 11;
            this.label2.Text = "Ürün Adı";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(671, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 17);
            this.label3.TabIndex = 12;
            this.label3.Text = "Geliş Fiyatı";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(816, 74);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(78, 17);
            this.label4.TabIndex = 13;
            this.label4.Text = "Sayılan Miktar";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(923, 74);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(34, 17);
            this.label5.TabIndex = 14;
            this.label5.Text = "Birim";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(1018, 74);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(62, 17);
            this.label6.TabIndex = 15;
            this.label6.Text = "Satış Fiyatı";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(813, 7);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(60, 17);
            this.label7.TabIndex = 16;
            this.label7.Text = "Etiket Türü";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(746, 7);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(30, 17);
            this.label8.TabIndex = 17;
            this.label8.Text = "Adet";
            // 
            // GetirButon
            // 
            this.GetirButon.BackColor = System.Drawing.Color.Purple;
            this.GetirButon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.GetirButon.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(109)))), ((int)(((byte)(134)))));
            this.GetirButon.FlatAppearance.BorderSize = 2;
            this.GetirButon.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DodgerBlue;
            this.GetirButon.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.GetirButon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.GetirButon.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.GetirButon.Location = new System.Drawing.Point(194, 69);
            this.GetirButon.Margin = new System.Windows.Forms.Padding(1);
            this.GetirButon.Name = "GetirButon";
            this.GetirButon.Size = new System.Drawing.Size(167, 45);
            this.GetirButon.TabIndex = 67;
            this.GetirButon.Text = "Listeyi Getir";
            this.GetirButon.UseVisualStyleBackColor = false;
            this.GetirButon.Click += new System.EventHandler(this.GetirButon_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(196, 19);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(36, 17);
            this.label9.TabIndex = 68;
            this.label9.Text = "Firma";
            // 
            // buttonGirisYap
            // 
            this.buttonGirisYap.BackColor = System.Drawing.Color.DarkBlue;
            this.buttonGirisYap.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonGirisYap.BackgroundImage")));
            this.buttonGirisYap.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonGirisYap.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(109)))), ((int)(((byte)(134)))));
            this.buttonGirisYap.FlatAppearance.BorderSize = 2;
            this.buttonGirisYap.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DodgerBlue;
            this.buttonGirisYap.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonGirisYap.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.buttonGirisYap.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.buttonGirisYap.Location = new System.Drawing.Point(1141, 74);
            this.buttonGirisYap.Margin = new System.Windows.Forms.Padding(1);
            this.buttonGirisYap.Name = "buttonGirisYap";
            this.buttonGirisYap.Size = new System.Drawing.Size(119, 46);
            this.buttonGirisYap.TabIndex = 68;
            this.buttonGirisYap.Text = "Giriş Yap";
            this.buttonGirisYap.UseVisualStyleBackColor = false;
            this.buttonGirisYap.Click += new System.EventHandler(this.button3_Click);
            // 
            // buttonBekleyenUrunleriKaldir
            // 
            this.buttonBekleyenUrunleriKaldir.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(101)))), ((int)(((byte)(135)))));
            this.buttonBekleyenUrunleriKaldir.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonBekleyenUrunleriKaldir.BackgroundImage")));
            this.buttonBekleyenUrunleriKaldir.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonBekleyenUrunleriKaldir.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(109)))), ((int)(((byte)(134)))));
            this.buttonBekleyenUrunleriKaldir.FlatAppearance.BorderSize = 2;
            this.buttonBekleyenUrunleriKaldir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DodgerBlue;
            this.buttonBekleyenUrunleriKaldir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonBekleyenUrunleriKaldir.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.buttonBekleyenUrunleriKaldir.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.buttonBekleyenUrunleriKaldir.Location = new System.Drawing.Point(10, 7);
            this.buttonBekleyenUrunleriKaldir.Margin = new System.Windows.Forms.Padding(1);
            this.buttonBekleyenUrunleriKaldir.Name = "buttonBekleyenUrunleriKaldir";
            this.buttonBekleyenUrunleriKaldir.Size = new System.Drawing.Size(295, 45);
            this.buttonBekleyenUrunleriKaldir.TabIndex = 69;
            this.buttonBekleyenUrunleriKaldir.Text = "1 Aydan Fazla Bekleyen Ürünleri Kaldır";
            this.buttonBekleyenUrunleriKaldir.UseVisualStyleBackColor = false;
            this.buttonBekleyenUrunleriKaldir.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(101)))), ((int)(((byte)(135)))));
            this.button3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button3.BackgroundImage")));
            this.button3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button3.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(109)))), ((int)(((byte)(134)))));
            this.button3.FlatAppearance.BorderSize = 2;
            this.button3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DodgerBlue;
            this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.button3.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.button3.Location = new System.Drawing.Point(311, 8);
            this.button3.Margin = new System.Windows.Forms.Padding(1);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(295, 44);
            this.button3.TabIndex = 70;
            this.button3.Text = "1 Aydan Fazla Bekleyen Ürünleri Kaldır";
            this.button3.UseVisualStyleBackColor = false;
            this.button3.Click += new System.EventHandler(this.button2_Click);
            // 
            // buttonBarkodOlustur
            // 
            this.buttonBarkodOlustur.BackColor = System.Drawing.Color.DarkBlue;
            this.buttonBarkodOlustur.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonBarkodOlustur.BackgroundImage")));
            this.buttonBarkodOlustur.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonBarkodOlustur.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(109)))), ((int)(((byte)(134)))));
            this.buttonBarkodOlustur.FlatAppearance.BorderSize = 2;
            this.buttonBarkodOlustur.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DodgerBlue;
            this.buttonBarkodOlustur.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonBarkodOlustur.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.buttonBarkodOlustur.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.buttonBarkodOlustur.Location = new System.Drawing.Point(10, 74);
            this.buttonBarkodOlustur.Margin = new System.Windows.Forms.Padding(1);
            this.buttonBarkodOlustur.Name = "buttonBarkodOlustur";
            this.buttonBarkodOlustur.Size = new System.Drawing.Size(139, 45);
            this.buttonBarkodOlustur.TabIndex = 71;
            this.buttonBarkodOlustur.Text = "Barkod Oluştur";
            this.buttonBarkodOlustur.UseVisualStyleBackColor = false;
            this.buttonBarkodOlustur.Click += new System.EventHandler(this.button4_Click);
            // 
            // UrunKabulListe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1643, 843);
            this.Controls.Add(this.splitContainer1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.Controls.Add(this.panel2);
            this.Name = "UrunKabulListe";
            this.Text = "UrunKabulListe";
            this.Load += new System.EventHandler(this.UrunKabulListe_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SpariSdataGridView)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        public System.Windows.Forms.DataGridView SpariSdataGridView;
        private System.Windows.Forms.DataGridViewImageColumn Resim;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem listedenKaldırToolStripMenuItem;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button Getir;
        private System.Windows.Forms.ComboBox UrunKabulComboBox;
        private System.Windows.Forms.ToolStripMenuItem ürünKartınıAçToolStripMenuItem;
        private System.Windows.Forms.TextBox UrunlerBarkodTextBox;
        private System.Windows.Forms.TextBox textBoxMiktar;
        private System.Windows.Forms.TextBox UrunlerUrunAdTextbox;
        private System.Windows.Forms.TextBox satisText;
        private System.Windows.Forms.TextBox textBoxGelisFiyat;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox comboBoxBirim;
        private System.Windows.Forms.ComboBox FirmaComboBox;
        private System.Windows.Forms.TextBox textBoxEtiketAdet;
        private System.Windows.Forms.ComboBox comboBoxEtiketTuru;
        private System.Windows.Forms.CheckBox checkBoxYazici;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button buttonGirisYap;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button GetirButon;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button buttonBekleyenUrunleriKaldir;
        private System.Windows.Forms.Button buttonBarkodOlustur;
    }
}
