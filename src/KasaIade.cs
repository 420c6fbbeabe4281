using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace telmeTia
{
    /// <summary>
    /// Return dialog opened over Form1. Refunds the current total from Form1 as cash, card, split
    /// or exchange, or credits it to a customer account, by setting Form1's labels and calling its
    /// sale routines.
    /// </summary>
    public class KasaIade : Form
    {
        
        /// <summary>
        /// Looked up by name when the dialog is constructed, so Form1 must already be open or every
        /// use of f fails.
        /// </summary>
        Form1 f = (Form1)Application.OpenForms["Form1"];
        string iadeOdemeTipi = "";
        double geneltoplam;

        public double NakitOdenen;
        public double kartodeme;
        string Telno;
        int iadeAdet;
        int KayitliMusteri;
        int Musid;
        int degerlendir;
        int  sorgula;

        private IContainer components = null;
        private Label Kasaiade7;
        private Label KullaniciLabel;
        private Label Kasaiadelabel4;
        private PictureBox KasaiadepictureBox1;
        private Label KasaiadeLebel1;
        private Label KasaiadeLabel2;
        private ComboBox iadeNakitComboBox;
        private Panel panel1;
        private CheckBox iadecheckBox;
        private TextBox textBoxMusteriBul;
        private Label iadeMusteriAdiLabel;
        private Panel panel2;
        private Label KasaiadeLabel6;
        private ComboBox comboBox1;
        private Label iadeNakitLabel;
        private Label labelMusidiade;
        private CheckBox YazdirCheckBox;
        private RichTextBox richTextBox2;
        private Button kasaiadeButon1;
        private Button kasaiadebutton2;
        private Panel panel3;
        public TextBox KasaiadeKARTtextBox;
        public TextBox iadeNakitOdenentextBox;
        private Button button1;
        private Button DegisimButton;
        private CheckBox DegisimCheckBox;
        private ListBox listBoxMusteriSonuc;
        private Button buttoniadeMusteri;


        public KasaIade() { InitializeComponent(); }

        private void KasaIade_Load(object sender, EventArgs e)
        {
            KullaniciLabel.Text = f.kullaniciLabel.Text;


            // The refund total is read from Form1 once, at load. Later changes to Form1's total do
            // not reach this dialog.
            geneltoplam = islemler.DoubleYap(f.ToplamtextBox1.Text);

            KasaiadeLebel1.Text = geneltoplam.ToString();

            KasaiadeKARTtextBox.Text = "0";
        }
        private void KasaiadeLebel1_Click(object sender, EventArgs e) { }
        private void kasaiadebutton2_Click(object sender, EventArgs e) { Close(); }

        private void iadeSorgulaButon_Click(object sender, EventArgs e)
        {
            using (prinovikDBEntities db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                var sil = db.IadeMusteri.Where(a => a.Telefon == Telno).FirstOrDefault();
            }

        }

        /// <summary>
        /// Shows a modal Cash/Card picker and stores the choice in iadeOdemeTipi. Returns true only
        /// when one of the two buttons set DialogResult.OK. Closing the window any other way
        /// returns false and leaves the field unchanged.
        /// </summary>
        bool IadeOdemeTipiSec()
        {
            Form secimFormu = new Form();
            secimFormu.Text = "İade Ödeme Şekli";
            secimFormu.StartPosition = FormStartPosition.CenterParent;
            secimFormu.FormBorderStyle = FormBorderStyle.FixedDialog;
            secimFormu.MaximizeBox = false;
            secimFormu.MinimizeBox = false;
            secimFormu.ShowInTaskbar = false;
            secimFormu.ClientSize = new Size(500, 220);
            secimFormu.BackColor = Color.FromArgb(35, 45, 55);

            Label baslik = new Label();
            baslik.Text = "İADE HANGİ ÖDEME TİPİNDEN YAPILACAK?";
            baslik.ForeColor = Color.White;
            baslik.Font = new Font("Segoe UI", 13, FontStyle.Bold);
            baslik.TextAlign = ContentAlignment.MiddleCenter;
            baslik.SetBounds(20, 20, 460, 45);

            Button btnNakit = new Button();
            btnNakit.Text = "💵  NAKİT";
            btnNakit.Font = new Font("Segoe UI", 14, FontStyle.Bold);
            btnNakit.ForeColor = Color.White;
            btnNakit.BackColor = Color.FromArgb(30, 160, 80);
            btnNakit.FlatStyle = FlatStyle.Flat;
            btnNakit.FlatAppearance.BorderSize = 0;
            btnNakit.SetBounds(30, 90, 205, 90);
            btnNakit.Cursor = Cursors.Hand;

            Button btnKart = new Button();
            btnKart.Text = "💳  KREDİ KARTI";
            btnKart.Font = new Font("Segoe UI", 14, FontStyle.Bold);
            btnKart.ForeColor = Color.White;
            btnKart.BackColor = Color.FromArgb(40, 120, 210);
            btnKart.FlatStyle = FlatStyle.Flat;
            btnKart.FlatAppearance.BorderSize = 0;
            btnKart.SetBounds(265, 90, 205, 90);
            btnKart.Cursor = Cursors.Hand;

            btnNakit.Click += (s, e) => { iadeOdemeTipi = "Nakit"; secimFormu.DialogResult = DialogResult.OK; secimFormu.Close(); };
            btnKart.Click += (s, e) => { iadeOdemeTipi = "Kart"; secimFormu.DialogResult = DialogResult.OK; secimFormu.Close(); };

            secimFormu.Controls.Add(baslik);
            secimFormu.Controls.Add(btnNakit);
            secimFormu.Controls.Add(btnKart);

            return secimFormu.ShowDialog(this) == DialogResult.OK;
        }

        private void KasaiadetextBox1_TextChanged(object sender, EventArgs e)
        {
            // kartodeme and NakitOdenen mirror their text boxes on every edit. They are the values
            // checked against the total at line 152.
            kartodeme =   islemler.DoubleYap(KasaiadeKARTtextBox.Text);
        }

        private void iadeNakitOdenentextBox_TextChanged(object sender, EventArgs e)
        {
            NakitOdenen = islemler.DoubleYap(iadeNakitOdenentextBox.Text);
        }

        private void kasaiadeButon1_Click(object sender, EventArgs e)
        {

            if (DegisimCheckBox.Checked == false)
            { 
            // Rounded to 2 decimals so float noise does not block a correct split, e.g. 60.1 +
            // 39.9 against a total of 100 compares as 100.00 == 100.00.
            if (Math.Round(geneltoplam, 2) == Math.Round(kartodeme + NakitOdenen, 2))
            {
                
                // checkBoxIade stays checked only while satisYap runs, so Form1 treats this one
                // sale as a return. It is cleared again before closing.
                f.checkBoxIade.Checked = true;

                double kartIadeTutar = islemler.DoubleYap(KasaiadeKARTtextBox.Text);
                double nakitIadeTutar = islemler.DoubleYap(iadeNakitOdenentextBox.Text);

                // The branch follows which fields are above zero. If both are zero, satisYap is
                // not called, but the flag is still reset and the dialog closes.
                if (nakitIadeTutar > 0 && kartIadeTutar == 0)
                {
                    f.satisYap("Nakit");
                }
                else if (kartIadeTutar > 0 && nakitIadeTutar == 0)
                {
                    f.satisYap("Kart");
                }
                else if (kartIadeTutar > 0 && nakitIadeTutar > 0)
                {
                    // In a split refund, Form1 reads both amounts from its labels, so they must be
                    // set before satisYap("Kart-Nakit").
                    f.labelNakit.Text = nakitIadeTutar.ToString();
                    f.labelKart.Text = kartIadeTutar.ToString();
                    f.satisYap("Kart-Nakit");
                }

                f.checkBoxIade.Checked = false;
                this.Close();
            }
            else
            {
                    MessageBox.Show("Lütfen ,Ödeme Tutarlarını kontrol edin!");
                }
            }
            else
            {
                // In an exchange, the whole total goes to the payment type chosen in
                // IadeOdemeTipiSec. If iadeOdemeTipi is empty, neither branch runs and only the
                // flags change.
                f.iadeTutarLabel.Text = geneltoplam.ToString();
                f.checkBoxIade.Checked = true;
                if (iadeOdemeTipi == "Nakit") { f.labelNakit.Text = geneltoplam.ToString(); f.labelKart.Text = "0"; f.satisYap("Nakit"); }
                else if (iadeOdemeTipi == "Kart") { f.labelNakit.Text = "0"; f.labelKart.Text = geneltoplam.ToString(); f.satisYap("Kart"); }

                f.checkBoxIade.Checked = false;
                this.Close();
            }

     }

        private void TelefonTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and control keys such as backspace get through.
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
        }

        private void MusteriAdiTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Letters, spaces and control keys only, so names can be typed but digits cannot.
            e.Handled = !char.IsLetter(e.KeyChar) && !char.IsControl(e.KeyChar) && !char.IsSeparator(e.KeyChar);
        }

        private void TelefonTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                iadeSorgulaButon_Click(sender, e);
                iadeNakitOdenentextBox.Focus();
            }

            if (e.KeyCode == Keys.Escape) { kasaiadebutton2_Click(sender, e); }
        }

        private void MusteriAdiTextBox_KeyDown(object sender, KeyEventArgs e)
        { if (e.KeyCode == Keys.Escape) { kasaiadebutton2_Click(sender, e); } }

        private void richTextBox2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F8) { kasaiadeButon1_Click(sender, e); }
            if (e.KeyCode == Keys.Escape) { kasaiadebutton2_Click(sender, e); }
        }

        private void KasaIade_FormClosing(object sender, FormClosingEventArgs e) { }
        private void iadecheckBox_CheckedChanged(object sender, EventArgs e) { }

        private void KasaIade_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) { this.Close(); }
            if (e.KeyCode == Keys.F8) { kasaiadeButon1_Click(sender, e); }
        }

        /// <summary>
        /// Escape is handled here before any control's KeyDown sees it, so it always closes the
        /// dialog.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                this.Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void iadeNakitOdenentextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            islemler.tekVirgul(sender, e, iadeNakitOdenentextBox);
        }

        private void KasaiadetextBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            islemler.tekVirgul(sender, e, KasaiadeKARTtextBox);
        }

        private void iadeNakitComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void DegisimButton_Click(object sender, EventArgs e)
        {
            // DEGISIM: Degisim yapilirken de iade odeme tipi ayni formlardan secilebilsin
            iadeOdemeTipi = "";
            // If the cashier closes the picker without choosing, nothing is changed on this form
            // or on Form1.
            if (!IadeOdemeTipiSec())
            {
                return;
            }

            // DegisimCheckBox must be checked before the call below, because kasaiadeButon1_Click
            // uses it to pick the exchange path.
            DegisimCheckBox.Checked = true;
            this.KasaiadeLabel2.Visible = false;
            this.KasaiadeLebel1.Visible = false;
            this.Kasaiade7.Visible = false;
            this.iadeNakitLabel.Visible = false;
            this.iadeNakitOdenentextBox.Visible = false;
            this.iadeNakitComboBox.Visible = false;
            this.KasaiadeKARTtextBox.Visible = false;
            this.kasaiadeButon1.Visible = true;
            f.iadebutton.UseVisualStyleBackColor = false;
            f.iadebutton.BackColor = Color.Red;

            // The handler is called directly, so an exchange finishes as soon as a payment type is
            // picked, with no second confirm.
            kasaiadeButon1_Click(sender, e);

        }

        private void button1_Click(object sender, EventArgs e)
        {
            DegisimCheckBox.Checked = false;
            this.KasaiadeLabel2.Visible = true;
            this.KasaiadeLebel1.Visible = true;
            this.Kasaiade7.Visible = true;
            this.iadeNakitLabel.Visible = true;
            this.iadeNakitOdenentextBox.Visible = true;
            this.iadeNakitComboBox.Visible = true;
            this.KasaiadeKARTtextBox.Visible = true;
            this.kasaiadeButon1.Visible = true;

        }

        private void MusteriAdiTextBox_TextChanged(object sender, EventArgs e)
        {
            string aranan = textBoxMusteriBul.Text.Trim();
            listBoxMusteriSonuc.Items.Clear();

            // Below 3 characters, after trimming, no query runs and the list is hidden. Otherwise
            // at most 30 matches are loaded on each keystroke.
            if (aranan.Length < 3)
            {
                listBoxMusteriSonuc.Visible = false;
                return;
            }

            using (prinovikDBEntities db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                var sonuclar = db.Musteriler.Where(x => x.MusteriAdi.Contains(aranan)).Select(x => new { x.Id, x.MusteriAdi }).Take(30).ToList();
                // Items use the form "Id - Name". The double-click handler splits on " - " to get
                // back the first part.
                foreach (var m in sonuclar) listBoxMusteriSonuc.Items.Add(m.Id.ToString() + " - " + m.MusteriAdi);
            }

            listBoxMusteriSonuc.Visible = listBoxMusteriSonuc.Items.Count > 0;
        }

        private void listBoxMusteriSonuc_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (listBoxMusteriSonuc.SelectedItem == null) return;

            // The separator includes spaces, so a name that itself contains " - " is cut at its
            // first occurrence. Only parts 0 and 1 are used.
            string[] parcalar = listBoxMusteriSonuc.SelectedItem.ToString().Split(new string[] { " - " }, StringSplitOptions.None);
            labelMusidiade.Text = parcalar[0].Trim();
            if (parcalar.Length > 1) textBoxMusteriBul.Text = parcalar[1].Trim();

            // Once a customer is picked, only the account refund button stays visible, so it
            // cannot be mixed with the exchange or refund buttons.
            buttoniadeMusteri.Visible = true;
            DegisimButton.Visible = false;
            button1.Visible = false;
        }

        private void buttoniadeMusteri_Click(object sender, EventArgs e)
        {

            using (prinovikDBEntities db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                // labelMusidiade holds the customer's Id, the first part of the selected list item;
                // Form1 is handed the customer's musteriNo. If no customer matches, nothing is sent
                // to Form1, but the dialog still closes.
                int musId = Convert.ToInt32(labelMusidiade.Text);
                Musteriler musteri = db.Musteriler.Where(m => m.Id == musId).FirstOrDefault();
                if (musteri != null)
                {
                    double tutar = Convert.ToDouble(KasaiadeLebel1.Text); 
                    f.checkBoxIade.Checked = true;
                    f.labelMusteriSatis.Text = musteri.Bakiye.ToString();
                    f.labelNakit.Text = iadeNakitOdenentextBox.Text;
                    f.labelKart.Text = KasaiadeKARTtextBox.Text;
                    // The total is passed as a negative amount so that it reduces the customer's
                    // balance, e.g. a total of 150 is sent as -150.
                    f.musteriSatis(musteri.MusteriAdi, Convert.ToDouble(musteri.Bakiye),-tutar, musteri.musteriNo);
                }
            }
            this.Close();
        }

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(KasaIade));
            this.Kasaiade7 = new Label();
            this.KasaiadeKARTtextBox = new TextBox();
            this.KullaniciLabel = new Label();
            this.Kasaiadelabel4 = new Label();
            this.KasaiadepictureBox1 = new PictureBox();
            this.KasaiadeLebel1 = new Label();
            this.KasaiadeLabel2 = new Label();
            this.iadeNakitOdenentextBox = new TextBox();
            this.iadeNakitComboBox = new ComboBox();
            this.panel1 = new Panel();
            this.listBoxMusteriSonuc = new ListBox();
            this.DegisimCheckBox = new CheckBox();
            this.labelMusidiade = new Label();
            this.textBoxMusteriBul = new TextBox();
            this.iadeMusteriAdiLabel = new Label();
            this.button1 = new Button();
            this.DegisimButton = new Button();
            this.iadecheckBox = new CheckBox();
            this.panel2 = new Panel();
            this.richTextBox2 = new RichTextBox();
            this.YazdirCheckBox = new CheckBox();
            this.comboBox1 = new ComboBox();
            this.KasaiadeLabel6 = new Label();
            this.iadeNakitLabel = new Label();
            this.kasaiadeButon1 = new Button();
            this.kasaiadebutton2 = new Button();
            this.panel3 = new Panel();
            this.buttoniadeMusteri = new Button();
            ((ISupportInitialize)(this.KasaiadepictureBox1)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // Kasaiade7
            // 
            this.Kasaiade7.AutoSize = true;
            this.Kasaiade7.BackColor = Color.Transparent;
            this.Kasaiade7.Font = new Font("Franklin Gothic Medium", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            this.Kasaiade7.ForeColor = Color.Black;
            this.Kasaiade7.Location = new Point(167, 43);
            this.Kasaiade7.Margin = new Padding(4, 0, 4, 0);
            this.Kasaiade7.Name = "Kasaiade7";
            this.Kasaiade7.Size = new Size(109, 24);
            this.Kasaiade7.TabIndex = 121;
            this.Kasaiade7.Text = "İade Ödeme";
            this.Kasaiade7.Visible = false;
            // 
            // KasaiadeKARTtextBox
            // 
            this.KasaiadeKARTtextBox.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            this.KasaiadeKARTtextBox.Location = new Point(147, 108);
            this.KasaiadeKARTtextBox.Margin = new Padding(4);
            this.KasaiadeKARTtextBox.MaxLength = 9;
            this.KasaiadeKARTtextBox.Name = "KasaiadeKARTtextBox";
            this.KasaiadeKARTtextBox.Size = new Size(160, 26);
            this.KasaiadeKARTtextBox.TabIndex = 118;
            this.KasaiadeKARTtextBox.Text = "0";
            this.KasaiadeKARTtextBox.Visible = false;
            this.KasaiadeKARTtextBox.TextChanged += new EventHandler(this.KasaiadetextBox1_TextChanged);
            this.KasaiadeKARTtextBox.KeyPress += new KeyPressEventHandler(this.KasaiadetextBox1_KeyPress);
            // 
            // KullaniciLabel
            // 
            this.KullaniciLabel.AutoSize = true;
            this.KullaniciLabel.BackColor = Color.Transparent;
            this.KullaniciLabel.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            this.KullaniciLabel.ForeColor = Color.Black;
            this.KullaniciLabel.Location = new Point(127, 11);
            this.KullaniciLabel.Margin = new Padding(4, 0, 4, 0);
            this.KullaniciLabel.Name = "KullaniciLabel";
            this.KullaniciLabel.Size = new Size(72, 20);
            this.KullaniciLabel.TabIndex = 116;
            this.KullaniciLabel.Text = "Kullanıcı";
            // 
            // Kasaiadelabel4
            // 
            this.Kasaiadelabel4.AutoSize = true;
            this.Kasaiadelabel4.BackColor = Color.Transparent;
            this.Kasaiadelabel4.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.Kasaiadelabel4.ForeColor = Color.Black;
            this.Kasaiadelabel4.Location = new Point(36, 11);
            this.Kasaiadelabel4.Margin = new Padding(4, 0, 4, 0);
            this.Kasaiadelabel4.Name = "Kasaiadelabel4";
            this.Kasaiadelabel4.Size = new Size(72, 20);
            this.Kasaiadelabel4.TabIndex = 115;
            this.Kasaiadelabel4.Text = "Kasiyer";
            // 
            // KasaiadepictureBox1
            // 
            this.KasaiadepictureBox1.BackgroundImage = ((Image)(resources.GetObject("KasaiadepictureBox1.BackgroundImage")));
            this.KasaiadepictureBox1.BackgroundImageLayout = ImageLayout.Stretch;
            this.KasaiadepictureBox1.Location = new Point(315, 22);
            this.KasaiadepictureBox1.Margin = new Padding(4);
            this.KasaiadepictureBox1.Name = "KasaiadepictureBox1";
            this.KasaiadepictureBox1.Size = new Size(299, 113);
            this.KasaiadepictureBox1.TabIndex = 114;
            this.KasaiadepictureBox1.TabStop = false;
            // 
            // KasaiadeLebel1
            // 
            this.KasaiadeLebel1.AutoSize = true;
            this.KasaiadeLebel1.BackColor = Color.Transparent;
            this.KasaiadeLebel1.Font = new Font("Microsoft Sans Serif", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.KasaiadeLebel1.ForeColor = Color.Black;
            this.KasaiadeLebel1.Location = new Point(147, 6);
            this.KasaiadeLebel1.Margin = new Padding(4, 0, 4, 0);
            this.KasaiadeLebel1.Name = "KasaiadeLebel1";
            this.KasaiadeLebel1.Size = new Size(105, 42);
            this.KasaiadeLebel1.TabIndex = 112;
            this.KasaiadeLebel1.Text = "Tutar";
            this.KasaiadeLebel1.Visible = false;
            this.KasaiadeLebel1.Click += new EventHandler(this.KasaiadeLebel1_Click);
            // 
            // KasaiadeLabel2
            // 
            this.KasaiadeLabel2.AutoSize = true;
            this.KasaiadeLabel2.BackColor = Color.Transparent;
            this.KasaiadeLabel2.Font = new Font("Franklin Gothic Medium", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            this.KasaiadeLabel2.ForeColor = Color.Black;
            this.KasaiadeLabel2.Location = new Point(29, 22);
            this.KasaiadeLabel2.Margin = new Padding(4, 0, 4, 0);
            this.KasaiadeLabel2.Name = "KasaiadeLabel2";
            this.KasaiadeLabel2.Size = new Size(96, 24);
            this.KasaiadeLabel2.TabIndex = 110;
            this.KasaiadeLabel2.Text = "İade Tutarı";
            this.KasaiadeLabel2.Visible = false;
            // 
            // iadeNakitOdenentextBox
            // 
            this.iadeNakitOdenentextBox.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            this.iadeNakitOdenentextBox.Location = new Point(147, 74);
            this.iadeNakitOdenentextBox.Margin = new Padding(4);
            this.iadeNakitOdenentextBox.MaxLength = 9;
            this.iadeNakitOdenentextBox.Name = "iadeNakitOdenentextBox";
            this.iadeNakitOdenentextBox.Size = new Size(160, 26);
            this.iadeNakitOdenentextBox.TabIndex = 123;
            this.iadeNakitOdenentextBox.Text = "0";
            this.iadeNakitOdenentextBox.Visible = false;
            this.iadeNakitOdenentextBox.TextChanged += new EventHandler(this.iadeNakitOdenentextBox_TextChanged);
            this.iadeNakitOdenentextBox.KeyPress += new KeyPressEventHandler(this.iadeNakitOdenentextBox_KeyPress);
            // 
            // iadeNakitComboBox
            // 
            this.iadeNakitComboBox.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.iadeNakitComboBox.ForeColor = Color.IndianRed;
            this.iadeNakitComboBox.FormattingEnabled = true;
            this.iadeNakitComboBox.Location = new Point(3, 108);
            this.iadeNakitComboBox.Margin = new Padding(4);
            this.iadeNakitComboBox.Name = "iadeNakitComboBox";
            this.iadeNakitComboBox.Size = new Size(137, 28);
            this.iadeNakitComboBox.TabIndex = 122;
            this.iadeNakitComboBox.Text = "Kredi Kartı";
            this.iadeNakitComboBox.Visible = false;
            this.iadeNakitComboBox.SelectedIndexChanged += new EventHandler(this.iadeNakitComboBox_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(255, 192, 255);
            this.panel1.Controls.Add(this.listBoxMusteriSonuc);
            this.panel1.Controls.Add(this.DegisimCheckBox);
            this.panel1.Controls.Add(this.labelMusidiade);
            this.panel1.Controls.Add(this.textBoxMusteriBul);
            this.panel1.Controls.Add(this.KullaniciLabel);
            this.panel1.Controls.Add(this.Kasaiadelabel4);
            this.panel1.Controls.Add(this.iadeMusteriAdiLabel);
            this.panel1.Location = new Point(25, 15);
            this.panel1.Margin = new Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(631, 197);
            this.panel1.TabIndex = 124;
            // 
            // listBoxMusteriSonuc
            // 
            this.listBoxMusteriSonuc.FormattingEnabled = true;
            this.listBoxMusteriSonuc.ItemHeight = 16;
            this.listBoxMusteriSonuc.Location = new Point(153, 82);
            this.listBoxMusteriSonuc.Margin = new Padding(3, 2, 3, 2);
            this.listBoxMusteriSonuc.Name = "listBoxMusteriSonuc";
            this.listBoxMusteriSonuc.Size = new Size(351, 100);
            this.listBoxMusteriSonuc.TabIndex = 129;
            this.listBoxMusteriSonuc.MouseDoubleClick += new MouseEventHandler(this.listBoxMusteriSonuc_MouseDoubleClick);
            // 
            // DegisimCheckBox
            // 
            this.DegisimCheckBox.AutoSize = true;
            this.DegisimCheckBox.Location = new Point(424, 50);
            this.DegisimCheckBox.Margin = new Padding(3, 2, 3, 2);
            this.DegisimCheckBox.Name = "DegisimCheckBox";
            this.DegisimCheckBox.Size = new Size(79, 20);
            this.DegisimCheckBox.TabIndex = 128;
            this.DegisimCheckBox.Text = "Degisim";
            this.DegisimCheckBox.UseVisualStyleBackColor = true;
            // 
            // labelMusidiade
            // 
            this.labelMusidiade.AutoSize = true;
            this.labelMusidiade.BackColor = Color.Transparent;
            this.labelMusidiade.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.labelMusidiade.ForeColor = Color.Black;
            this.labelMusidiade.Location = new Point(529, 11);
            this.labelMusidiade.Margin = new Padding(4, 0, 4, 0);
            this.labelMusidiade.Name = "labelMusidiade";
            this.labelMusidiade.Size = new Size(19, 20);
            this.labelMusidiade.TabIndex = 126;
            this.labelMusidiade.Text = "0";
            // 
            // textBoxMusteriBul
            // 
            this.textBoxMusteriBul.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            this.textBoxMusteriBul.Location = new Point(153, 50);
            this.textBoxMusteriBul.Margin = new Padding(4);
            this.textBoxMusteriBul.Name = "textBoxMusteriBul";
            this.textBoxMusteriBul.Size = new Size(160, 26);
            this.textBoxMusteriBul.TabIndex = 121;
            this.textBoxMusteriBul.TextChanged += new EventHandler(this.MusteriAdiTextBox_TextChanged);
            this.textBoxMusteriBul.KeyDown += new KeyEventHandler(this.MusteriAdiTextBox_KeyDown);
            this.textBoxMusteriBul.KeyPress += new KeyPressEventHandler(this.MusteriAdiTextBox_KeyPress);
            // 
            // iadeMusteriAdiLabel
            // 
            this.iadeMusteriAdiLabel.AutoSize = true;
            this.iadeMusteriAdiLabel.BackColor = Color.Transparent;
            this.iadeMusteriAdiLabel.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.iadeMusteriAdiLabel.ForeColor = Color.Black;
            this.iadeMusteriAdiLabel.Location = new Point(36, 54);
            this.iadeMusteriAdiLabel.Margin = new Padding(4, 0, 4, 0);
            this.iadeMusteriAdiLabel.Name = "iadeMusteriAdiLabel";
            this.iadeMusteriAdiLabel.Size = new Size(105, 20);
            this.iadeMusteriAdiLabel.TabIndex = 111;
            this.iadeMusteriAdiLabel.Text = "Muşteri Adı";
            // 
            // button1
            // 
            this.button1.BackColor = Color.FromArgb(44, 101, 135);
            this.button1.BackgroundImage = ((Image)(resources.GetObject("button1.BackgroundImage")));
            this.button1.FlatAppearance.BorderColor = Color.FromArgb(53, 109, 134);
            this.button1.FlatAppearance.BorderSize = 2;
            this.button1.FlatAppearance.MouseOverBackColor = Color.DodgerBlue;
            this.button1.FlatStyle = FlatStyle.Flat;
            this.button1.Font = new Font("Gabriola", 18F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            this.button1.ForeColor = SystemColors.ButtonFace;
            this.button1.ImageAlign = ContentAlignment.MiddleLeft;
            this.button1.Location = new Point(345, 220);
            this.button1.Margin = new Padding(1);
            this.button1.Name = "button1";
            this.button1.Size = new Size(311, 76);
            this.button1.TabIndex = 130;
            this.button1.Text = "Ücret İade";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // DegisimButton
            // 
            this.DegisimButton.BackColor = Color.FromArgb(44, 101, 135);
            this.DegisimButton.BackgroundImage = ((Image)(resources.GetObject("DegisimButton.BackgroundImage")));
            this.DegisimButton.FlatAppearance.BorderColor = Color.FromArgb(53, 109, 134);
            this.DegisimButton.FlatAppearance.BorderSize = 2;
            this.DegisimButton.FlatAppearance.MouseOverBackColor = Color.DodgerBlue;
            this.DegisimButton.FlatStyle = FlatStyle.Flat;
            this.DegisimButton.Font = new Font("Gabriola", 20F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            this.DegisimButton.ForeColor = SystemColors.ButtonFace;
            this.DegisimButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.DegisimButton.Location = new Point(25, 220);
            this.DegisimButton.Margin = new Padding(1);
            this.DegisimButton.Name = "DegisimButton";
            this.DegisimButton.Size = new Size(307, 76);
            this.DegisimButton.TabIndex = 129;
            this.DegisimButton.Text = "Değişim";
            this.DegisimButton.UseVisualStyleBackColor = false;
            this.DegisimButton.Click += new EventHandler(this.DegisimButton_Click);
            // 
            // iadecheckBox
            // 
            this.iadecheckBox.AutoSize = true;
            this.iadecheckBox.Location = new Point(153, 52);
            this.iadecheckBox.Margin = new Padding(4);
            this.iadecheckBox.Name = "iadecheckBox";
            this.iadecheckBox.Size = new Size(109, 20);
            this.iadecheckBox.TabIndex = 124;
            this.iadecheckBox.Text = "İadeye Kapat";
            this.iadecheckBox.UseVisualStyleBackColor = true;
            this.iadecheckBox.Visible = false;
            this.iadecheckBox.CheckedChanged += new EventHandler(this.iadecheckBox_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.White;
            this.panel2.Controls.Add(this.richTextBox2);
            this.panel2.Controls.Add(this.YazdirCheckBox);
            this.panel2.Controls.Add(this.comboBox1);
            this.panel2.Controls.Add(this.iadecheckBox);
            this.panel2.Controls.Add(this.KasaiadeLabel6);
            this.panel2.Location = new Point(25, 460);
            this.panel2.Margin = new Padding(4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(631, 130);
            this.panel2.TabIndex = 125;
            // 
            // richTextBox2
            // 
            this.richTextBox2.Location = new Point(153, 73);
            this.richTextBox2.Margin = new Padding(4);
            this.richTextBox2.Name = "richTextBox2";
            this.richTextBox2.Size = new Size(355, 47);
            this.richTextBox2.TabIndex = 128;
            this.richTextBox2.Text = "";
            this.richTextBox2.KeyDown += new KeyEventHandler(this.richTextBox2_KeyDown);
            // 
            // YazdirCheckBox
            // 
            this.YazdirCheckBox.AutoSize = true;
            this.YazdirCheckBox.Location = new Point(436, 20);
            this.YazdirCheckBox.Margin = new Padding(4);
            this.YazdirCheckBox.Name = "YazdirCheckBox";
            this.YazdirCheckBox.Size = new Size(67, 20);
            this.YazdirCheckBox.TabIndex = 125;
            this.YazdirCheckBox.Text = "Yazdır";
            this.YazdirCheckBox.UseVisualStyleBackColor = true;
            // 
            // comboBox1
            // 
            this.comboBox1.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.comboBox1.ForeColor = Color.Black;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "Değişim"});
            this.comboBox1.Location = new Point(153, 15);
            this.comboBox1.Margin = new Padding(4);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new Size(137, 28);
            this.comboBox1.TabIndex = 123;
            this.comboBox1.Text = "Değerlendir";
            this.comboBox1.Visible = false;
            // 
            // KasaiadeLabel6
            // 
            this.KasaiadeLabel6.AutoSize = true;
            this.KasaiadeLabel6.BackColor = Color.Transparent;
            this.KasaiadeLabel6.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.KasaiadeLabel6.ForeColor = Color.Black;
            this.KasaiadeLabel6.Location = new Point(47, 76);
            this.KasaiadeLabel6.Margin = new Padding(4, 0, 4, 0);
            this.KasaiadeLabel6.Name = "KasaiadeLabel6";
            this.KasaiadeLabel6.Size = new Size(85, 20);
            this.KasaiadeLabel6.TabIndex = 122;
            this.KasaiadeLabel6.Text = "Açıklama";
            // 
            // iadeNakitLabel
            // 
            this.iadeNakitLabel.AutoSize = true;
            this.iadeNakitLabel.BackColor = Color.Transparent;
            this.iadeNakitLabel.Font = new Font("Franklin Gothic Medium", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            this.iadeNakitLabel.ForeColor = Color.Black;
            this.iadeNakitLabel.Location = new Point(11, 74);
            this.iadeNakitLabel.Margin = new Padding(4, 0, 4, 0);
            this.iadeNakitLabel.Name = "iadeNakitLabel";
            this.iadeNakitLabel.Size = new Size(120, 24);
            this.iadeNakitLabel.TabIndex = 126;
            this.iadeNakitLabel.Text = "Nakit Ödenen";
            this.iadeNakitLabel.Visible = false;
            // 
            // kasaiadeButon1
            // 
            this.kasaiadeButon1.BackColor = Color.FromArgb(44, 101, 135);
            this.kasaiadeButon1.BackgroundImage = ((Image)(resources.GetObject("kasaiadeButon1.BackgroundImage")));
            this.kasaiadeButon1.FlatAppearance.BorderColor = Color.FromArgb(53, 109, 134);
            this.kasaiadeButon1.FlatAppearance.BorderSize = 2;
            this.kasaiadeButon1.FlatAppearance.MouseOverBackColor = Color.DodgerBlue;
            this.kasaiadeButon1.FlatStyle = FlatStyle.Flat;
            this.kasaiadeButon1.Font = new Font("Franklin Gothic Medium", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            this.kasaiadeButon1.ForeColor = SystemColors.ButtonFace;
            this.kasaiadeButon1.Image = ((Image)(resources.GetObject("kasaiadeButon1.Image")));
            this.kasaiadeButon1.ImageAlign = ContentAlignment.MiddleLeft;
            this.kasaiadeButon1.Location = new Point(44, 594);
            this.kasaiadeButon1.Margin = new Padding(1);
            this.kasaiadeButon1.Name = "kasaiadeButon1";
            this.kasaiadeButon1.Size = new Size(180, 43);
            this.kasaiadeButon1.TabIndex = 127;
            this.kasaiadeButon1.Text = "iade Yap (F8)";
            this.kasaiadeButon1.TextAlign = ContentAlignment.MiddleRight;
            this.kasaiadeButon1.UseVisualStyleBackColor = false;
            this.kasaiadeButon1.Visible = false;
            this.kasaiadeButon1.Click += new EventHandler(this.kasaiadeButon1_Click);
            // 
            // kasaiadebutton2
            // 
            this.kasaiadebutton2.BackColor = Color.FromArgb(44, 101, 135);
            this.kasaiadebutton2.BackgroundImage = ((Image)(resources.GetObject("kasaiadebutton2.BackgroundImage")));
            this.kasaiadebutton2.FlatAppearance.BorderColor = Color.FromArgb(53, 109, 134);
            this.kasaiadebutton2.FlatAppearance.BorderSize = 2;
            this.kasaiadebutton2.FlatAppearance.MouseOverBackColor = Color.DodgerBlue;
            this.kasaiadebutton2.FlatStyle = FlatStyle.Flat;
            this.kasaiadebutton2.Font = new Font("Franklin Gothic Medium", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.kasaiadebutton2.ForeColor = SystemColors.ButtonFace;
            this.kasaiadebutton2.Image = ((Image)(resources.GetObject("kasaiadebutton2.Image")));
            this.kasaiadebutton2.ImageAlign = ContentAlignment.MiddleLeft;
            this.kasaiadebutton2.Location = new Point(475, 593);
            this.kasaiadebutton2.Margin = new Padding(1);
            this.kasaiadebutton2.Name = "kasaiadebutton2";
            this.kasaiadebutton2.Size = new Size(163, 43);
            this.kasaiadebutton2.TabIndex = 128;
            this.kasaiadebutton2.Text = "İptal (Esc)";
            this.kasaiadebutton2.TextAlign = ContentAlignment.MiddleRight;
            this.kasaiadebutton2.UseVisualStyleBackColor = false;
            this.kasaiadebutton2.Click += new EventHandler(this.kasaiadebutton2_Click);
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.White;
            this.panel3.Controls.Add(this.KasaiadepictureBox1);
            this.panel3.Controls.Add(this.KasaiadeLabel2);
            this.panel3.Controls.Add(this.KasaiadeLebel1);
            this.panel3.Controls.Add(this.iadeNakitLabel);
            this.panel3.Controls.Add(this.KasaiadeKARTtextBox);
            this.panel3.Controls.Add(this.Kasaiade7);
            this.panel3.Controls.Add(this.iadeNakitComboBox);
            this.panel3.Controls.Add(this.iadeNakitOdenentextBox);
            this.panel3.Location = new Point(25, 306);
            this.panel3.Margin = new Padding(4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(631, 146);
            this.panel3.TabIndex = 129;
            // 
            // buttoniadeMusteri
            // 
            this.buttoniadeMusteri.BackColor = Color.FromArgb(255, 128, 0);
            this.buttoniadeMusteri.FlatAppearance.BorderColor = Color.FromArgb(53, 109, 134);
            this.buttoniadeMusteri.FlatAppearance.BorderSize = 2;
            this.buttoniadeMusteri.FlatAppearance.MouseOverBackColor = Color.DodgerBlue;
            this.buttoniadeMusteri.FlatStyle = FlatStyle.Flat;
            this.buttoniadeMusteri.Font = new Font("Gabriola", 20F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            this.buttoniadeMusteri.ForeColor = SystemColors.ButtonFace;
            this.buttoniadeMusteri.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttoniadeMusteri.Location = new Point(25, 220);
            this.buttoniadeMusteri.Margin = new Padding(1);
            this.buttoniadeMusteri.Name = "buttoniadeMusteri";
            this.buttoniadeMusteri.Size = new Size(631, 76);
            this.buttoniadeMusteri.TabIndex = 130;
            this.buttoniadeMusteri.Text = "Müşteri Hesabına iadeyi al";
            this.buttoniadeMusteri.UseVisualStyleBackColor = false;
            this.buttoniadeMusteri.Visible = false;
            this.buttoniadeMusteri.Click += new EventHandler(this.buttoniadeMusteri_Click);
            // 
            // KasaIade
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(24, 55, 80);
            this.BackgroundImage = ((Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(679, 642);
            this.Controls.Add(this.buttoniadeMusteri);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.DegisimButton);
            this.Controls.Add(this.kasaiadebutton2);
            this.Controls.Add(this.kasaiadeButon1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(4);
            this.MaximumSize = new Size(697, 689);
            this.MinimumSize = new Size(697, 689);
            this.Name = "KasaIade";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "KasaIade";
            this.FormClosing += new FormClosingEventHandler(this.KasaIade_FormClosing);
            this.Load += new EventHandler(this.KasaIade_Load);
            this.KeyDown += new KeyEventHandler(this.KasaIade_KeyDown);
            ((ISupportInitialize)(this.KasaiadepictureBox1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
