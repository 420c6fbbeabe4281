using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace telmeTia
{
    /// <summary>
    /// Discount dialog for the sale screen. Percentage and amount boxes are kept in step, and the
    /// result goes back to the open Form1 on confirm.
    /// </summary>
    public class iskonto : Form
    {
        double geneltoplam = 0;
        double iskontoTutar = 0;
        public double iskontoYuzde = 0;
        /// <summary>
        /// Which box drives the calculation: 0 means the amount box, 1 means the percentage box.
        /// Each box writes into the other, which fires the other's TextChanged, but that
        /// calculation only runs when tur matches its box, so the two boxes never feed each other
        /// in a loop.
        /// </summary>
        int tur = 0;
        /// <summary>
        /// Resolved once, when the dialog is constructed, from the open form named "Form1".
        /// </summary>
        Form1 f = (Form1)Application.OpenForms["Form1"];
        double iskontoluFiyat = 0;
        /// <summary>
        /// Sign applied to the entered percentage: 1 lowers the price, -1 raises it. It is public,
        /// so the caller can set it before showing the dialog.
        /// </summary>
        public int katSayi = 1;

        private IContainer components = null;
        private Panel panel3;
        private RichTextBox richTextBox1;
        private Label label1;
        private Panel panel2;
        private Label label6;
        private TextBox iskontoYuzdeTextBox;
        private PictureBox pictureBox1;
        private Label label3;
        private Label label2;
        private TextBox iskontoTutarTextbox1;
        private Panel panel1;
        private Label label5;
        private Label label4;
        private Label iskontoGenelToplamLebel;
        private Label NakisSatisLabel1;
        public Label iskontoluTutarLabel;
        private Button NakitSatisYapButon;
        private Button buttoniptal;
        private Button button1;
        private Label label7;
        private Button button5;
        private Button button4;
        private Button button3;
        private Button button2;
        private Label label8;
        private Button button6;
        private Button button7;
        private Button button8;
        private Button button9;
        private Label degisimYuzdelabel;

        public iskonto()
        {
            InitializeComponent();
        }

        private void iskonto_Load(object sender, EventArgs e)
        {
            // The list price comes from the sale screen each time the dialog loads.
            geneltoplam = f.iskToplamTutar;
            iskontoGenelToplamLebel.Text = geneltoplam.ToString();
            iskontoluTutarLabel.Text = "";
            label5.Text = f.kullaniciLabel.Text;
            Temizle();
            // Set after Temizle so the percentage box drives by default.
            tur = 1;
            iskontoYuzdeTextBox.Focus();
            if (katSayi==1)
            {
                degisimYuzdelabel.Text = "Azalt";
            }
            else
            {
                degisimYuzdelabel.Text = "Artır";
            }
        }

        public void iskontoTutarDeger()
        {
            if (tur == 0)
            {
                iskontoTutar = islemler.DoubleYap(iskontoTutarTextbox1.Text);
                // The ratio is rounded to 2 places before being scaled to a percentage, so the
                // shown percentage has whole-percent steps. For example, 30 off 200 gives 0.15,
                // shown as 15.
                iskontoYuzde = Math.Round(iskontoTutar / geneltoplam, 2);
                iskontoluFiyat = geneltoplam - iskontoTutar;
                iskontoluTutarLabel.Text = iskontoluFiyat.ToString();
                iskontoYuzde *= 100;
                // Zero is not written back, so an empty or zero amount leaves the percentage box
                // blank.
                if (iskontoYuzde != 0)
                {
                    iskontoYuzdeTextBox.Text = iskontoYuzde.ToString();
                }
            }
        }

        public void iskontoYuzdeDeger()
        {
            if (tur==1)
            {
                iskontoYuzde = islemler.DoubleYap(iskontoYuzdeTextBox.Text);
                // With katSayi -1, a 10% entry on 200 gives iskontoTutar -20 and a price of 220.
                iskontoYuzde = iskontoYuzde * katSayi;
                iskontoTutar = Math.Round((iskontoYuzde / 100) * geneltoplam,4);
                iskontoluFiyat = geneltoplam - iskontoTutar;
                iskontoluTutarLabel.Text = iskontoluFiyat.ToString();
                iskontoTutar *= 1;
                // A raise gives a negative amount, which is not shown in the amount box.
                if (iskontoTutar > 0)
                {
                    iskontoTutarTextbox1.Text = iskontoTutar.ToString();
                }
            }
        }

        void Temizle()
        {
            iskontoTutarTextbox1.Clear();
            iskontoYuzdeTextBox.Clear();
        }

        

        private void iskontoTutarTextbox1_TextChanged(object sender, EventArgs e)
        {
            if (iskontoTutarTextbox1.Text=="")
            {
                iskontoYuzdeTextBox.Clear();
            }
            // An amount above the list price clears both boxes and skips the calculation.
            if (iskontoTutarTextbox1.Text != "" && Convert.ToDouble(iskontoTutarTextbox1.Text) > Convert.ToDouble(iskontoGenelToplamLebel.Text))
            {
                iskontoTutarTextbox1.Clear();
                iskontoYuzdeTextBox.Clear();
                return;
            }
            iskontoTutarDeger();
        }

        private void iskontoYuzdeTextBox_TextChanged(object sender, EventArgs e)
        {
            if (iskontoYuzdeTextBox.Text=="")
            {
                iskontoTutarTextbox1.Clear();
            }
            // A percentage above 100 is rejected the same way.
            if (iskontoYuzdeTextBox.Text != "" && Convert.ToDouble(iskontoYuzdeTextBox.Text) > 100)
            {
                iskontoTutarTextbox1.Clear();
                iskontoYuzdeTextBox.Clear();
                return;
            }
            iskontoYuzdeDeger();

        }

        private void iskontoTutarTextbox1_MouseClick(object sender, MouseEventArgs e)
        {
            Temizle();
            tur = 0;
        }

        private void iskontoYuzdeTextBox_MouseClick(object sender, MouseEventArgs e)
        {
            Temizle();
            tur = 1;
        }

        private void NakitSatisYapButon_Click(object sender, EventArgs e)
        {
            // Confirming needs the percentage box filled. In amount mode it is filled only when
            // the resulting percentage is nonzero.
            if (!(string.IsNullOrWhiteSpace(iskontoYuzdeTextBox.Text)))
            {
                // Sends the ratio of new price to list price. For example, 180 / 200 gives 0.9.
                f.gelenIskontoYuzdesi = (iskontoluFiyat/geneltoplam);
                f.iskontoGuncelle();
                f.indirim = iskontoTutar;
                this.Close();
            }
        }

        private void buttoniptal_Click(object sender, EventArgs e)
        {
            f.iskToplamTutar = 0;
            this.Close();
        }

        private void iskontoTutarTextbox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode==Keys.F3)
            {
                NakitSatisYapButon_Click(sender, e);
            }
            if (e.KeyCode==Keys.Escape)
            {
                this.Close();
            }
        }

        private void iskontoYuzdeTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F3 || e.KeyCode == Keys.Return)
            {
                NakitSatisYapButon_Click(sender, e);
            }
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void NakisSatisLabel1_Click(object sender, EventArgs e)
        {

        }

        private void iskonto_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs on every close, including after a confirm.
            f.iskToplamTutar = 0;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // A ratio of 1 means the price is unchanged.
            f.gelenIskontoYuzdesi = 1;
            f.iskontoSifirla();
            this.Close();
        }

        private void iskonto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            if (e.KeyCode == Keys.F3)
            {
                NakitSatisYapButon_Click(sender, e);
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Handling Escape here catches it before the focused control sees the key.
            if (keyData == Keys.Escape)
            {
                this.Close();
                return true;    // indicate that you handled this keystroke
            }

            // Call the base class
            return base.ProcessCmdKey(ref msg, keyData);
        }

        

        private void iskontoTutarTextbox1_KeyPress(object sender, KeyPressEventArgs e)
		{
			islemler.tekVirgul(sender, e, iskontoTutarTextbox1);
		}

        private void iskontoYuzdeTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // '-' and '+' switch direction and clear the box. The label text is the state that
            // katSayi is read back from below.
            if (e.KeyChar=='-')
            {
                iskontoYuzdeTextBox.Clear();
                degisimYuzdelabel.Text = "Azalt";
            }
            if (e.KeyChar == '+')
            {
                iskontoYuzdeTextBox.Clear();
                degisimYuzdelabel.Text = "Artır";
            }

            if (degisimYuzdelabel.Text == "Artır")
            {
                katSayi = -1;
            }
            else
            {
                katSayi = 1;
            }

            islemler.tekVirgul(sender, e, iskontoYuzdeTextBox);
        }

        private void button9_Click(object sender, EventArgs e)
        {
            // The label and katSayi are set before the text, because assigning the text fires
            // TextChanged, which computes with the current sign. Temizle and tur = 1 come first so
            // the amount box cannot drive the calculation.
            degisimYuzdelabel.Text = "Azalt";
            katSayi = 1;
            Temizle();
            tur = 1;
            iskontoYuzdeTextBox.Text = "5";
            iskontoYuzdeDeger();
        }

        private void button8_Click(object sender, EventArgs e)
        {
            degisimYuzdelabel.Text = "Azalt";
            katSayi = 1;
            Temizle();
            tur = 1;
            iskontoYuzdeTextBox.Text = "10";
            iskontoYuzdeDeger();
        }

        private void button7_Click(object sender, EventArgs e)
        {
            degisimYuzdelabel.Text = "Azalt";
            katSayi = 1;
            Temizle();
            tur = 1;
            iskontoYuzdeTextBox.Text = "15";
            iskontoYuzdeDeger();
        }

        private void button6_Click(object sender, EventArgs e)
        {
            degisimYuzdelabel.Text = "Azalt";
            katSayi = 1;
            Temizle();
            tur = 1;
            iskontoYuzdeTextBox.Text = "20";
            iskontoYuzdeDeger();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            degisimYuzdelabel.Text = "Artır";
            katSayi = -1;
            Temizle();
            tur = 1;
            iskontoYuzdeTextBox.Text = "5";
            iskontoYuzdeDeger();
        }

        private void button3_Click(object sender, EventArgs e)
        {
            degisimYuzdelabel.Text = "Artır";
            katSayi = -1;
            Temizle();
            tur = 1;
            iskontoYuzdeTextBox.Text = "10";
            iskontoYuzdeDeger();
        }

        private void button4_Click(object sender, EventArgs e)
        {
            degisimYuzdelabel.Text = "Artır";
            katSayi = -1;
            Temizle();
            tur = 1;
            iskontoYuzdeTextBox.Text = "15";
            iskontoYuzdeDeger();
        }

        private void button5_Click(object sender, EventArgs e)
        {
            degisimYuzdelabel.Text = "Artır";
            katSayi = -1;
            Temizle();
            tur = 1;
            iskontoYuzdeTextBox.Text = "20";
            iskontoYuzdeDeger();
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(iskonto));
            this.panel3 = new Panel();
            this.label8 = new Label();
            this.button6 = new Button();
            this.button7 = new Button();
            this.button8 = new Button();
            this.button9 = new Button();
            this.label7 = new Label();
            this.button5 = new Button();
            this.button4 = new Button();
            this.button3 = new Button();
            this.button2 = new Button();
            this.richTextBox1 = new RichTextBox();
            this.label1 = new Label();
            this.panel2 = new Panel();
            this.degisimYuzdelabel = new Label();
            this.button1 = new Button();
            this.label6 = new Label();
            this.iskontoYuzdeTextBox = new TextBox();
            this.iskontoluTutarLabel = new Label();
            this.pictureBox1 = new PictureBox();
            this.label3 = new Label();
            this.label2 = new Label();
            this.iskontoTutarTextbox1 = new TextBox();
            this.panel1 = new Panel();
            this.label5 = new Label();
            this.label4 = new Label();
            this.iskontoGenelToplamLebel = new Label();
            this.NakisSatisLabel1 = new Label();
            this.NakitSatisYapButon = new Button();
            this.buttoniptal = new Button();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.White;
            this.panel3.Controls.Add(this.label8);
            this.panel3.Controls.Add(this.button6);
            this.panel3.Controls.Add(this.button7);
            this.panel3.Controls.Add(this.button8);
            this.panel3.Controls.Add(this.button9);
            this.panel3.Controls.Add(this.label7);
            this.panel3.Controls.Add(this.button5);
            this.panel3.Controls.Add(this.button4);
            this.panel3.Controls.Add(this.button3);
            this.panel3.Controls.Add(this.button2);
            this.panel3.Controls.Add(this.richTextBox1);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Location = new Point(16, 244);
            this.panel3.Margin = new Padding(4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(636, 97);
            this.panel3.TabIndex = 102;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = Color.Transparent;
            this.label8.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, 162);
            this.label8.ForeColor = Color.Black;
            this.label8.Location = new Point(57, 46);
            this.label8.Margin = new Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new Size(70, 20);
            this.label8.TabIndex = 114;
            this.label8.Text = "Azalt  :";
            // 
            // button6
            // 
            this.button6.BackColor = Color.SeaGreen;
            this.button6.FlatAppearance.BorderColor = Color.FromArgb(53, 109, 134);
            this.button6.FlatAppearance.BorderSize = 2;
            this.button6.FlatAppearance.MouseOverBackColor = Color.DodgerBlue;
            this.button6.FlatStyle = FlatStyle.Flat;
            this.button6.Font = new Font("Franklin Gothic Medium", 10F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.button6.ForeColor = SystemColors.ButtonFace;
            this.button6.ImageAlign = ContentAlignment.MiddleLeft;
            this.button6.Location = new Point(442, 35);
            this.button6.Margin = new Padding(1);
            this.button6.Name = "button6";
            this.button6.Size = new Size(96, 32);
            this.button6.TabIndex = 113;
            this.button6.Text = "% 20";
            this.button6.UseVisualStyleBackColor = false;
            this.button6.Click += new EventHandler(this.button6_Click);
            // 
            // button7
            // 
            this.button7.BackColor = Color.SeaGreen;
            this.button7.FlatAppearance.BorderColor = Color.FromArgb(53, 109, 134);
            this.button7.FlatAppearance.BorderSize = 2;
            this.button7.FlatAppearance.MouseOverBackColor = Color.DodgerBlue;
            this.button7.FlatStyle = FlatStyle.Flat;
            this.button7.Font = new Font("Franklin Gothic Medium", 10F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.button7.ForeColor = SystemColors.ButtonFace;
            this.button7.ImageAlign = ContentAlignment.MiddleLeft;
            this.button7.Location = new Point(344, 35);
            this.button7.Margin = new Padding(1);
            this.button7.Name = "button7";
            this.button7.Size = new Size(96, 32);
            this.button7.TabIndex = 112;
            this.button7.Text = "% 15";
            this.button7.UseVisualStyleBackColor = false;
            this.button7.Click += new EventHandler(this.button7_Click);
            // 
            // button8
            // 
            this.button8.BackColor = Color.SeaGreen;
            this.button8.FlatAppearance.BorderColor = Color.FromArgb(53, 109, 134);
            this.button8.FlatAppearance.BorderSize = 2;
            this.button8.FlatAppearance.MouseOverBackColor = Color.DodgerBlue;
            this.button8.FlatStyle = FlatStyle.Flat;
            this.button8.Font = new Font("Franklin Gothic Medium", 10F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.button8.ForeColor = SystemColors.ButtonFace;
            this.button8.ImageAlign = ContentAlignment.MiddleLeft;
            this.button8.Location = new Point(246, 35);
            this.button8.Margin = new Padding(1);
            this.button8.Name = "button8";
            this.button8.Size = new Size(96, 32);
            this.button8.TabIndex = 111;
            this.button8.Text = "% 10";
            this.button8.UseVisualStyleBackColor = false;
            this.button8.Click += new EventHandler(this.button8_Click);
            // 
            // button9
            // 
            this.button9.BackColor = Color.SeaGreen;
            this.button9.FlatAppearance.BorderColor = Color.FromArgb(53, 109, 134);
            this.button9.FlatAppearance.BorderSize = 2;
            this.button9.FlatAppearance.MouseOverBackColor = Color.DodgerBlue;
            this.button9.FlatStyle = FlatStyle.Flat;
            this.button9.Font = new Font("Franklin Gothic Medium", 10F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.button9.ForeColor = SystemColors.ButtonFace;
            this.button9.ImageAlign = ContentAlignment.MiddleLeft;
            this.button9.Location = new Point(148, 35);
            this.button9.Margin = new Padding(1);
            this.button9.Name = "button9";
            this.button9.Size = new Size(96, 32);
            this.button9.TabIndex = 110;
            this.button9.Text = "% 5";
            this.button9.UseVisualStyleBackColor = false;
            this.button9.Click += new EventHandler(this.button9_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = Color.Transparent;
            this.label7.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, 162);
            this.label7.ForeColor = Color.Black;
            this.label7.Location = new Point(57, 13);
            this.label7.Margin = new Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new Size(70, 20);
            this.label7.TabIndex = 109;
            this.label7.Text = "Artır   :";
            // 
            // button5
            // 
            this.button5.BackColor = Color.IndianRed;
            this.button5.FlatAppearance.BorderColor = Color.FromArgb(53, 109, 134);
            this.button5.FlatAppearance.BorderSize = 2;
            this.button5.FlatAppearance.MouseOverBackColor = Color.DodgerBlue;
            this.button5.FlatStyle = FlatStyle.Flat;
            this.button5.Font = new Font("Franklin Gothic Medium", 10F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.button5.ForeColor = SystemColors.ButtonFace;
            this.button5.ImageAlign = ContentAlignment.MiddleLeft;
            this.button5.Location = new Point(442, 1);
            this.button5.Margin = new Padding(1);
            this.button5.Name = "button5";
            this.button5.Size = new Size(96, 32);
            this.button5.TabIndex = 108;
            this.button5.Text = "% 20";
            this.button5.UseVisualStyleBackColor = false;
            this.button5.Click += new EventHandler(this.button5_Click);
            // 
            // button4
            // 
            this.button4.BackColor = Color.IndianRed;
            this.button4.FlatAppearance.BorderColor = Color.FromArgb(53, 109, 134);
            this.button4.FlatAppearance.BorderSize = 2;
            this.button4.FlatAppearance.MouseOverBackColor = Color.DodgerBlue;
            this.button4.FlatStyle = FlatStyle.Flat;
            this.button4.Font = new Font("Franklin Gothic Medium", 10F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.button4.ForeColor = SystemColors.ButtonFace;
            this.button4.ImageAlign = ContentAlignment.MiddleLeft;
            this.button4.Location = new Point(344, 1);
            this.button4.Margin = new Padding(1);
            this.button4.Name = "button4";
            this.button4.Size = new Size(96, 32);
            this.button4.TabIndex = 107;
            this.button4.Text = "% 15";
            this.button4.UseVisualStyleBackColor = false;
            this.button4.Click += new EventHandler(this.button4_Click);
            // 
            // button3
            // 
            this.button3.BackColor = Color.IndianRed;
            this.button3.FlatAppearance.BorderColor = Color.FromArgb(53, 109, 134);
            this.button3.FlatAppearance.BorderSize = 2;
            this.button3.FlatAppearance.MouseOverBackColor = Color.DodgerBlue;
            this.button3.FlatStyle = FlatStyle.Flat;
            this.button3.Font = new Font("Franklin Gothic Medium", 10F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.button3.ForeColor = SystemColors.ButtonFace;
            this.button3.ImageAlign = ContentAlignment.MiddleLeft;
            this.button3.Location = new Point(246, 1);
            this.button3.Margin = new Padding(1);
            this.button3.Name = "button3";
            this.button3.Size = new Size(96, 32);
            this.button3.TabIndex = 106;
            this.button3.Text = "% 10";
            this.button3.UseVisualStyleBackColor = false;
            this.button3.Click += new EventHandler(this.button3_Click);
            // 
            // button2
            // 
            this.button2.BackColor = Color.IndianRed;
            this.button2.FlatAppearance.BorderColor = Color.FromArgb(53, 109, 134);
            this.button2.FlatAppearance.BorderSize = 2;
            this.button2.FlatAppearance.MouseOverBackColor = Color.DodgerBlue;
            this.button2.FlatStyle = FlatStyle.Flat;
            this.button2.Font = new Font("Franklin Gothic Medium", 10F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.button2.ForeColor = SystemColors.ButtonFace;
            this.button2.ImageAlign = ContentAlignment.MiddleLeft;
            this.button2.Location = new Point(148, 1);
            this.button2.Margin = new Padding(1);
            this.button2.Name = "button2";
            this.button2.Size = new Size(96, 32);
            this.button2.TabIndex = 105;
            this.button2.Text = "% 5";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = SystemColors.InactiveCaption;
            this.richTextBox1.BorderStyle = BorderStyle.FixedSingle;
            this.richTextBox1.Location = new Point(109, 70);
            this.richTextBox1.Margin = new Padding(4);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new Size(523, 23);
            this.richTextBox1.TabIndex = 96;
            this.richTextBox1.Text = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, 162);
            this.label1.ForeColor = Color.Black;
            this.label1.Location = new Point(4, 73);
            this.label1.Margin = new Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(97, 20);
            this.label1.TabIndex = 95;
            this.label1.Text = "Açıklama :";
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.White;
            this.panel2.Controls.Add(this.degisimYuzdelabel);
            this.panel2.Controls.Add(this.button1);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.iskontoYuzdeTextBox);
            this.panel2.Controls.Add(this.iskontoluTutarLabel);
            this.panel2.Controls.Add(this.pictureBox1);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.iskontoTutarTextbox1);
            this.panel2.Location = new Point(16, 89);
            this.panel2.Margin = new Padding(4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(636, 148);
            this.panel2.TabIndex = 101;
            // 
            // degisimYuzdelabel
            // 
            this.degisimYuzdelabel.AutoSize = true;
            this.degisimYuzdelabel.BackColor = Color.Transparent;
            this.degisimYuzdelabel.Font = new Font("Franklin Gothic Medium", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.degisimYuzdelabel.ForeColor = Color.Black;
            this.degisimYuzdelabel.Location = new Point(86, 52);
            this.degisimYuzdelabel.Margin = new Padding(4, 0, 4, 0);
            this.degisimYuzdelabel.Name = "degisimYuzdelabel";
            this.degisimYuzdelabel.Size = new Size(0, 21);
            this.degisimYuzdelabel.TabIndex = 105;
            // 
            // button1
            // 
            this.button1.BackColor = Color.FromArgb(44, 101, 135);
            this.button1.BackgroundImage = (Image)resources.GetObject("button1.BackgroundImage");
            this.button1.FlatAppearance.BorderColor = Color.FromArgb(53, 109, 134);
            this.button1.FlatAppearance.BorderSize = 2;
            this.button1.FlatAppearance.MouseOverBackColor = Color.DodgerBlue;
            this.button1.FlatStyle = FlatStyle.Flat;
            this.button1.Font = new Font("Franklin Gothic Medium", 10F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.button1.ForeColor = SystemColors.ButtonFace;
            this.button1.ImageAlign = ContentAlignment.MiddleLeft;
            this.button1.Location = new Point(396, 9);
            this.button1.Margin = new Padding(1);
            this.button1.Name = "button1";
            this.button1.Size = new Size(96, 64);
            this.button1.TabIndex = 104;
            this.button1.Text = "iskonto Sıfırla";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = Color.Transparent;
            this.label6.Font = new Font("Franklin Gothic Medium", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.label6.ForeColor = Color.Black;
            this.label6.Location = new Point(138, 52);
            this.label6.Margin = new Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new Size(27, 21);
            this.label6.TabIndex = 98;
            this.label6.Text = " %";
            // 
            // iskontoYuzdeTextBox
            // 
            this.iskontoYuzdeTextBox.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.iskontoYuzdeTextBox.Location = new Point(223, 46);
            this.iskontoYuzdeTextBox.Margin = new Padding(4);
            this.iskontoYuzdeTextBox.Name = "iskontoYuzdeTextBox";
            this.iskontoYuzdeTextBox.Size = new Size(160, 26);
            this.iskontoYuzdeTextBox.TabIndex = 1;
            this.iskontoYuzdeTextBox.MouseClick += new MouseEventHandler(this.iskontoYuzdeTextBox_MouseClick);
            this.iskontoYuzdeTextBox.TextChanged += new EventHandler(this.iskontoYuzdeTextBox_TextChanged);
            this.iskontoYuzdeTextBox.KeyDown += new KeyEventHandler(this.iskontoYuzdeTextBox_KeyDown);
            this.iskontoYuzdeTextBox.KeyPress += new KeyPressEventHandler(this.iskontoYuzdeTextBox_KeyPress);
            // 
            // iskontoluTutarLabel
            // 
            this.iskontoluTutarLabel.AutoSize = true;
            this.iskontoluTutarLabel.BackColor = Color.Transparent;
            this.iskontoluTutarLabel.Font = new Font("Microsoft Sans Serif", 16F, FontStyle.Bold, GraphicsUnit.Point, 162);
            this.iskontoluTutarLabel.ForeColor = Color.Black;
            this.iskontoluTutarLabel.Location = new Point(220, 82);
            this.iskontoluTutarLabel.Margin = new Padding(4, 0, 4, 0);
            this.iskontoluTutarLabel.Name = "iskontoluTutarLabel";
            this.iskontoluTutarLabel.Size = new Size(200, 31);
            this.iskontoluTutarLabel.TabIndex = 97;
            this.iskontoluTutarLabel.Text = "iskontoluTutar";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = (Image)resources.GetObject("pictureBox1.BackgroundImage");
            this.pictureBox1.BackgroundImageLayout = ImageLayout.Stretch;
            this.pictureBox1.Location = new Point(497, 0);
            this.pictureBox1.Margin = new Padding(4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(135, 148);
            this.pictureBox1.TabIndex = 96;
            this.pictureBox1.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.Transparent;
            this.label3.Font = new Font("Franklin Gothic Medium", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.label3.ForeColor = Color.Black;
            this.label3.Location = new Point(56, 91);
            this.label3.Margin = new Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(118, 21);
            this.label3.TabIndex = 95;
            this.label3.Text = "İskontolu Tutar";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.Transparent;
            this.label2.Font = new Font("Franklin Gothic Medium", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.label2.ForeColor = Color.Black;
            this.label2.Location = new Point(56, 14);
            this.label2.Margin = new Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(109, 21);
            this.label2.TabIndex = 94;
            this.label2.Text = "İskonto Tutarı";
            // 
            // iskontoTutarTextbox1
            // 
            this.iskontoTutarTextbox1.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.iskontoTutarTextbox1.Location = new Point(223, 10);
            this.iskontoTutarTextbox1.Margin = new Padding(4);
            this.iskontoTutarTextbox1.Name = "iskontoTutarTextbox1";
            this.iskontoTutarTextbox1.Size = new Size(160, 26);
            this.iskontoTutarTextbox1.TabIndex = 10;
            this.iskontoTutarTextbox1.MouseClick += new MouseEventHandler(this.iskontoTutarTextbox1_MouseClick);
            this.iskontoTutarTextbox1.TextChanged += new EventHandler(this.iskontoTutarTextbox1_TextChanged);
            this.iskontoTutarTextbox1.KeyDown += new KeyEventHandler(this.iskontoTutarTextbox1_KeyDown);
            this.iskontoTutarTextbox1.KeyPress += new KeyPressEventHandler(this.iskontoTutarTextbox1_KeyPress);
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.Coral;
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.iskontoGenelToplamLebel);
            this.panel1.Controls.Add(this.NakisSatisLabel1);
            this.panel1.Location = new Point(16, 15);
            this.panel1.Margin = new Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(635, 66);
            this.panel1.TabIndex = 100;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = Color.Transparent;
            this.label5.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.label5.ForeColor = Color.White;
            this.label5.Location = new Point(96, 5);
            this.label5.Margin = new Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new Size(72, 20);
            this.label5.TabIndex = 92;
            this.label5.Text = "Kullanıcı";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = Color.Transparent;
            this.label4.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, 162);
            this.label4.ForeColor = Color.FromArgb(34, 101, 135);
            this.label4.Location = new Point(5, 5);
            this.label4.Margin = new Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(72, 20);
            this.label4.TabIndex = 91;
            this.label4.Text = "Kasiyer";
            // 
            // iskontoGenelToplamLebel
            // 
            this.iskontoGenelToplamLebel.AutoSize = true;
            this.iskontoGenelToplamLebel.BackColor = Color.Transparent;
            this.iskontoGenelToplamLebel.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Bold, GraphicsUnit.Point, 162);
            this.iskontoGenelToplamLebel.ForeColor = Color.White;
            this.iskontoGenelToplamLebel.Location = new Point(525, 23);
            this.iskontoGenelToplamLebel.Margin = new Padding(4, 0, 4, 0);
            this.iskontoGenelToplamLebel.Name = "iskontoGenelToplamLebel";
            this.iskontoGenelToplamLebel.Size = new Size(74, 29);
            this.iskontoGenelToplamLebel.TabIndex = 90;
            this.iskontoGenelToplamLebel.Text = "Tutar";
            // 
            // NakisSatisLabel1
            // 
            this.NakisSatisLabel1.AutoSize = true;
            this.NakisSatisLabel1.BackColor = Color.Transparent;
            this.NakisSatisLabel1.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, 162);
            this.NakisSatisLabel1.ForeColor = Color.White;
            this.NakisSatisLabel1.Location = new Point(366, 30);
            this.NakisSatisLabel1.Margin = new Padding(4, 0, 4, 0);
            this.NakisSatisLabel1.Name = "NakisSatisLabel1";
            this.NakisSatisLabel1.Size = new Size(115, 20);
            this.NakisSatisLabel1.TabIndex = 89;
            this.NakisSatisLabel1.Text = "Liste Fiyatı :";
            this.NakisSatisLabel1.Click += new EventHandler(this.NakisSatisLabel1_Click);
            // 
            // NakitSatisYapButon
            // 
            this.NakitSatisYapButon.BackColor = Color.FromArgb(44, 101, 135);
            this.NakitSatisYapButon.BackgroundImage = (Image)resources.GetObject("NakitSatisYapButon.BackgroundImage");
            this.NakitSatisYapButon.FlatAppearance.BorderColor = Color.FromArgb(53, 109, 134);
            this.NakitSatisYapButon.FlatAppearance.BorderSize = 2;
            this.NakitSatisYapButon.FlatAppearance.MouseOverBackColor = Color.DodgerBlue;
            this.NakitSatisYapButon.FlatStyle = FlatStyle.Flat;
            this.NakitSatisYapButon.Font = new Font("Franklin Gothic Medium", 10F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.NakitSatisYapButon.ForeColor = SystemColors.ButtonFace;
            this.NakitSatisYapButon.Image = (Image)resources.GetObject("NakitSatisYapButon.Image");
            this.NakitSatisYapButon.ImageAlign = ContentAlignment.MiddleLeft;
            this.NakitSatisYapButon.Location = new Point(49, 348);
            this.NakitSatisYapButon.Margin = new Padding(1);
            this.NakitSatisYapButon.Name = "NakitSatisYapButon";
            this.NakitSatisYapButon.Size = new Size(144, 43);
            this.NakitSatisYapButon.TabIndex = 103;
            this.NakitSatisYapButon.Text = "Kayıt (F3)";
            this.NakitSatisYapButon.TextAlign = ContentAlignment.MiddleRight;
            this.NakitSatisYapButon.UseVisualStyleBackColor = false;
            this.NakitSatisYapButon.Click += new EventHandler(this.NakitSatisYapButon_Click);
            // 
            // buttoniptal
            // 
            this.buttoniptal.BackColor = Color.FromArgb(44, 101, 135);
            this.buttoniptal.BackgroundImage = (Image)resources.GetObject("buttoniptal.BackgroundImage");
            this.buttoniptal.FlatAppearance.BorderColor = Color.FromArgb(53, 109, 134);
            this.buttoniptal.FlatAppearance.BorderSize = 2;
            this.buttoniptal.FlatAppearance.MouseOverBackColor = Color.DodgerBlue;
            this.buttoniptal.FlatStyle = FlatStyle.Flat;
            this.buttoniptal.Font = new Font("Franklin Gothic Medium", 10F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.buttoniptal.ForeColor = SystemColors.ButtonFace;
            this.buttoniptal.Image = (Image)resources.GetObject("buttoniptal.Image");
            this.buttoniptal.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttoniptal.Location = new Point(479, 348);
            this.buttoniptal.Margin = new Padding(1);
            this.buttoniptal.Name = "buttoniptal";
            this.buttoniptal.Size = new Size(141, 43);
            this.buttoniptal.TabIndex = 104;
            this.buttoniptal.Text = "İptal (Esc)";
            this.buttoniptal.TextAlign = ContentAlignment.MiddleRight;
            this.buttoniptal.UseVisualStyleBackColor = false;
            this.buttoniptal.Click += new EventHandler(this.buttoniptal_Click);
            // 
            // iskonto
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(24, 55, 80);
            this.BackgroundImage = (Image)resources.GetObject("$this.BackgroundImage");
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(671, 398);
            this.Controls.Add(this.buttoniptal);
            this.Controls.Add(this.NakitSatisYapButon);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Margin = new Padding(4);
            this.Name = "iskonto";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "iskonto";
            this.FormClosed += new FormClosedEventHandler(this.iskonto_FormClosed);
            this.Load += new EventHandler(this.iskonto_Load);
            this.KeyDown += new KeyEventHandler(this.iskonto_KeyDown);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
