using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace telmeTia

{
        public class Dekontlar : Form
        {

		/// <summary>
		/// Resolved once at construction from the open forms by name; every handler reads the
		/// customer number from this instance and pushes balance changes back to it.
		/// </summary>
		Form1 cek = (Form1)Application.OpenForms["Form1"];
		string Musid;

		private IContainer components;
		private Panel panel1;
		private Panel panel2;
		private Panel panel5;
		private Panel panel6;
		private TextBox MiktartextBox1;
		private DateTimePicker dateTimePicker1;
		private Label label4;
		private Label label2;
		private Label label1;
		private Panel panel3;
		private Button dekontbutton1;
		private Panel panel4;
		private Button italbutton2;
		private Button Kayitbutton1;
		private ComboBox BankacomboBox1;
		private PictureBox pictureBox1;
		private TextBox EvraktextBox1;
		private Label label3;

        public Dekontlar()
            {
            InitializeComponent();
            }
        private void Dekontlar_Load(object sender, EventArgs e)
            {
               using (prinovikDBEntities yy = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                {
                    string mbf = cek.Vericeklabel.Text;
                    string c = mbf.Trim();
                
                    // The summary row and document number are created only when the customer
                    // number on Form1's label matches a customer; otherwise EvraktextBox1 stays
                    // empty.
                    if (yy.Musteriler.Any(a => a.musteriNo == c))
                    {
                        var gh = yy.Musteriler.Where(a => a.musteriNo == c).SingleOrDefault();
                        dekontbutton1.Text = gh.MusteriAdi;                  
                       
                             IslemOzetMusHareket un = new IslemOzetMusHareket();
                             // Id is still unassigned here; the store generates it on SaveChanges,
                             // so this first islemNo is only a placeholder.
                             un.islemNo = un.Id.ToString();
                             yy.IslemOzetMusHareket.Add(un);
                             un.islemNo = un.Id.ToString();               
                             yy.SaveChanges();
                             // The document number is derived from the generated key, e.g. Id 42
                             // gives "342"; the second save persists it back into islemNo so
                             // Kayitbutton1_Click can find the row by that text.
                             EvraktextBox1.Text = (300 + un.Id).ToString();
                             un.islemNo = EvraktextBox1.Text;
                        yy.SaveChanges();
                    }

                }

             }
        private void Kayitbutton1_Click(object sender, EventArgs e)
            {
                // Round-tripping through the short date string drops the time of day, so only the
                // picked date is stored.
                DateTime tarih1 = DateTime.Parse(@dateTimePicker1.Value.ToShortDateString());
                    Musid = cek.Vericeklabel.Text;
                    string evrak = EvraktextBox1.Text;
                
                    if (BankacomboBox1.Text != "") 
                        {
                                 if (MiktartextBox1.Text != "")
                                 {
                                    using (prinovikDBEntities yy = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                                     {
                                      DialogResult dialogResult = MessageBox.Show("Dekont Miktarını Müşteri Bakiyesinden Düşülsün mü ? ", "Dekont Onayı !", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                                      if (dialogResult == DialogResult.Yes)
                                        {
                                           // The balance deduction, the save and the card entry
                                           // happen only when a summary row with this document
                                           // number exists, and so do the success message and
                                           // Close.
                                           if (yy.IslemOzetMusHareket.Any(a=>a.islemNo == evrak))
                                           {
                                              var fh = yy.IslemOzetMusHareket.Where(a => a.islemNo == evrak).SingleOrDefault();
                                              fh.islemNo = EvraktextBox1.Text;
                                              fh.Tarih = tarih1;
                                              fh.OdemeSekli = BankacomboBox1.Text;
                                              fh.Tutar = Convert.ToDouble(MiktartextBox1.Text);
                                              fh.islemTuru = "Dekont";
                                              fh.Musid = Musid.ToString();

                                              var sil = yy.Musteriler.Where(a=>a.musteriNo==Musid).FirstOrDefault();

                                             // The new balance is the stored one minus the entered
                                             // amount, e.g. 500 - 120.5 gives 379.5; it is written
                                             // to the customer row and reported to Form1 before
                                             // saving.
                                             double bakiye = islemler.DoubleYap(sil.Bakiye.ToString()) - islemler.DoubleYap(MiktartextBox1.Text);
                                             sil.Bakiye = bakiye;
                                             cek.DekontOdeme(bakiye, Musid);
                                             yy.SaveChanges();
                                             cek.MusteridataGridView5.Refresh();
                                             yy.SaveChanges();
                                             TahsilatDekont();
                                                MessageBox.Show("Dekont Bakiyeden Düşüldü");
                                              Close();

                                           }
                                        }
                                      // Choosing No keeps the balance unchanged but still records
                                      // the receipt and logs the card collection entry.
                                      if (dialogResult == DialogResult.No)
                                        {
                                           // Like the Yes branch, this path does nothing when no
                                           // row has this document number.
                                           var fh = yy.IslemOzetMusHareket.Where(a => a.islemNo == evrak).SingleOrDefault();
                                           if (fh == null) return;
                                           fh.islemNo = EvraktextBox1.Text;
                                           fh.Tarih = tarih1;
                                           fh.OdemeSekli = BankacomboBox1.Text;
                                           fh.Tutar = Convert.ToDouble(MiktartextBox1.Text);
                                           fh.islemTuru = "Dekont";
                                           fh.Musid = Musid.ToString();
                                           yy.SaveChanges();
                                           TahsilatDekont();                                          
                                           MessageBox.Show("Dekont Kayıt Edildi");
                                           Close();
                                        }                                 
                                     }
                                 }
                                 else
                                    {
                                     MessageBox.Show("Miktar Boş Bırakılamaz!");
                                    return;
                                    }
                             }
                             else
                                {
                                MessageBox.Show("Banka Boş Bırakılamaz!");
                                }
                     
                   
            }

		/// <summary>
		/// Logs the receipt as a card collection entry in its own context, after the caller has
		/// already saved, so the two writes are not in one transaction.
		/// </summary>
		public void TahsilatDekont()
		{
			using (var fb = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
			{

				// Reuses the IslemNo of the first Islem row; this throws if that table is empty.
				var yeni = fb.Islem.First().IslemNo;
				IslemOzet oz = new IslemOzet();
				oz.IslemNo = yeni;
				oz.Tarih = DateTime.Now;
				// The bank name is joined to the suffix with no separator.
				oz.OdemeSekli = BankacomboBox1.Text + "Banka Kart";
				oz.KartTahsilat = islemler.DoubleYap(MiktartextBox1.Text);
				oz.Aciklama = "Dekont";
				oz.Iade = false;
				fb.IslemOzet.Add(oz);
				fb.SaveChanges();
			}
		}
        private void MiktartextBox1_KeyPress(object sender, KeyPressEventArgs e)
            {
                islemler.tekVirgul(sender, e, MiktartextBox1);
            }

        private void BankacomboBox1_KeyPress(object sender, KeyPressEventArgs e)
            {

            }

        private void Dekontlar_KeyDown(object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Escape)
                {
                   Close();
                }
                // F2 reuses the save handler, so the same empty-field checks apply.
                if (e.KeyCode == Keys.F2)
                {
                   Kayitbutton1_Click(sender, e);
                }

            }
		/// <summary>
		/// Escape is caught here as well as in KeyDown because a focused control can consume the
		/// key before the form's KeyDown fires.
		/// </summary>
		protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData)
		{
			if (keyData == Keys.Escape)
			{
				Close();
				return true;
			}

			return base.ProcessCmdKey(ref msg, keyData);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(Dekontlar));
			panel1 = new Panel();
			panel2 = new Panel();
			panel5 = new Panel();
			panel6 = new Panel();
			EvraktextBox1 = new TextBox();
			label3 = new Label();
			pictureBox1 = new PictureBox();
			BankacomboBox1 = new ComboBox();
			MiktartextBox1 = new TextBox();
			dateTimePicker1 = new DateTimePicker();
			label4 = new Label();
			label2 = new Label();
			label1 = new Label();
			panel3 = new Panel();
			dekontbutton1 = new Button();
			panel4 = new Panel();
			italbutton2 = new Button();
			Kayitbutton1 = new Button();
			panel1.SuspendLayout();
			panel2.SuspendLayout();
			panel5.SuspendLayout();
			panel6.SuspendLayout();
			((ISupportInitialize)pictureBox1).BeginInit();
			panel3.SuspendLayout();
			panel4.SuspendLayout();
			SuspendLayout();
			// 
			// panel1
			// 
			panel1.BorderStyle = BorderStyle.FixedSingle;
			panel1.Controls.Add(panel2);
			panel1.Dock = DockStyle.Fill;
			panel1.Location = new Point(0, 0);
			panel1.Margin = new Padding(3, 2, 3, 2);
			panel1.Name = "panel1";
			panel1.Padding = new Padding(5, 6, 5, 6);
			panel1.Size = new Size(440, 489);
			panel1.TabIndex = 2;
			// 
			// panel2
			// 
			panel2.BackColor = Color.White;
			panel2.Controls.Add(panel5);
			panel2.Controls.Add(panel3);
			panel2.Controls.Add(panel4);
			panel2.Dock = DockStyle.Fill;
			panel2.Location = new Point(5, 6);
			panel2.Margin = new Padding(3, 2, 3, 2);
			panel2.Name = "panel2";
			panel2.Size = new Size(428, 475);
			panel2.TabIndex = 2;
			// 
			// panel5
			// 
			panel5.BackColor = Color.FromArgb(24, 55, 80);
			panel5.Controls.Add(panel6);
			panel5.Dock = DockStyle.Fill;
			panel5.Location = new Point(0, 59);
			panel5.Margin = new Padding(3, 2, 3, 2);
			panel5.Name = "panel5";
			panel5.Padding = new Padding(0, 0, 0, 2);
			panel5.Size = new Size(428, 354);
			panel5.TabIndex = 20;
			// 
			// panel6
			// 
			panel6.BackColor = Color.White;
			panel6.Controls.Add(EvraktextBox1);
			panel6.Controls.Add(label3);
			panel6.Controls.Add(pictureBox1);
			panel6.Controls.Add(BankacomboBox1);
			panel6.Controls.Add(MiktartextBox1);
			panel6.Controls.Add(dateTimePicker1);
			panel6.Controls.Add(label4);
			panel6.Controls.Add(label2);
			panel6.Controls.Add(label1);
			panel6.Dock = DockStyle.Fill;
			panel6.Location = new Point(0, 0);
			panel6.Margin = new Padding(3, 2, 3, 2);
			panel6.Name = "panel6";
			panel6.Size = new Size(428, 352);
			panel6.TabIndex = 0;
			// 
			// EvraktextBox1
			// 
			EvraktextBox1.BackColor = Color.White;
			EvraktextBox1.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point, 162);
			EvraktextBox1.Location = new Point(128, 41);
			EvraktextBox1.Margin = new Padding(3, 2, 3, 2);
			EvraktextBox1.Name = "EvraktextBox1";
			EvraktextBox1.ReadOnly = true;
			EvraktextBox1.Size = new Size(216, 26);
			EvraktextBox1.TabIndex = 54;
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point, 162);
			label3.Location = new Point(13, 44);
			label3.Name = "label3";
			label3.Size = new Size(51, 20);
			label3.TabIndex = 53;
			label3.Text = "Evrak";
			// 
			// pictureBox1
			// 
			pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
			pictureBox1.Location = new Point(9, 158);
			pictureBox1.Margin = new Padding(3, 2, 3, 2);
			pictureBox1.Name = "pictureBox1";
			pictureBox1.Size = new Size(411, 185);
			pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
			pictureBox1.TabIndex = 52;
			pictureBox1.TabStop = false;
			// 
			// BankacomboBox1
			// 
			BankacomboBox1.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 162);
			BankacomboBox1.FormattingEnabled = true;
			BankacomboBox1.Items.AddRange(new object[] { "AKBANK", "aktif bank", "Ziraat Bankası", "FinansBank", "VakıfBank", "Türkiye$Bankası" });
			BankacomboBox1.Location = new Point(128, 75);
			BankacomboBox1.Margin = new Padding(3, 2, 3, 2);
			BankacomboBox1.Name = "BankacomboBox1";
			BankacomboBox1.Size = new Size(216, 28);
			BankacomboBox1.TabIndex = 51;
			BankacomboBox1.KeyPress += new KeyPressEventHandler(BankacomboBox1_KeyPress);
			// 
			// MiktartextBox1
			// 
			MiktartextBox1.BackColor = Color.White;
			MiktartextBox1.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point, 162);
			MiktartextBox1.Location = new Point(128, 111);
			MiktartextBox1.Margin = new Padding(3, 2, 3, 2);
			MiktartextBox1.MaxLength = 9;
			MiktartextBox1.Name = "MiktartextBox1";
			MiktartextBox1.Size = new Size(216, 26);
			MiktartextBox1.TabIndex = 44;
			MiktartextBox1.KeyPress += new KeyPressEventHandler(MiktartextBox1_KeyPress);
			// 
			// dateTimePicker1
			// 
			dateTimePicker1.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point, 162);
			dateTimePicker1.Format = DateTimePickerFormat.Short;
			dateTimePicker1.Location = new Point(128, 7);
			dateTimePicker1.Margin = new Padding(3, 2, 3, 2);
			dateTimePicker1.Name = "dateTimePicker1";
			dateTimePicker1.Size = new Size(216, 26);
			dateTimePicker1.TabIndex = 41;
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point, 162);
			label4.Location = new Point(13, 114);
			label4.Name = "label4";
			label4.Size = new Size(55, 20);
			label4.TabIndex = 22;
			label4.Text = "Miktar";
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point, 162);
			label2.Location = new Point(13, 78);
			label2.Name = "label2";
			label2.Size = new Size(56, 20);
			label2.TabIndex = 20;
			label2.Text = "Banka";
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point, 162);
			label1.Location = new Point(13, 12);
			label1.Name = "label1";
			label1.Size = new Size(47, 20);
			label1.TabIndex = 19;
			label1.Text = "Tarih";
			// 
			// panel3
			// 
			panel3.BorderStyle = BorderStyle.FixedSingle;
			panel3.Controls.Add(dekontbutton1);
			panel3.Dock = DockStyle.Top;
			panel3.Location = new Point(0, 0);
			panel3.Margin = new Padding(3, 2, 3, 2);
			panel3.Name = "panel3";
			panel3.Size = new Size(428, 59);
			panel3.TabIndex = 19;
			// 
			// dekontbutton1
			// 
			dekontbutton1.BackColor = Color.FromArgb(41, 101, 135);
			dekontbutton1.BackgroundImage = (Image)resources.GetObject("dekontbutton1.BackgroundImage");
			dekontbutton1.BackgroundImageLayout = ImageLayout.Stretch;
			dekontbutton1.Dock = DockStyle.Fill;
			dekontbutton1.Font = new Font("Microsoft Sans Serif", 21f, FontStyle.Bold, GraphicsUnit.Point, 162);
			dekontbutton1.ForeColor = Color.White;
			dekontbutton1.Location = new Point(0, 0);
			dekontbutton1.Margin = new Padding(3, 2, 3, 2);
			dekontbutton1.Name = "dekontbutton1";
			dekontbutton1.Size = new Size(426, 57);
			dekontbutton1.TabIndex = 0;
			dekontbutton1.Text = "Dekont";
			dekontbutton1.UseVisualStyleBackColor = false;
			// 
			// panel4
			// 
			panel4.Controls.Add(italbutton2);
			panel4.Controls.Add(Kayitbutton1);
			panel4.Dock = DockStyle.Bottom;
			panel4.Location = new Point(0, 413);
			panel4.Margin = new Padding(3, 2, 3, 2);
			panel4.Name = "panel4";
			panel4.Size = new Size(428, 62);
			panel4.TabIndex = 2;
			// 
			// italbutton2
			// 
			italbutton2.BackColor = Color.FromArgb(44, 101, 135);
			italbutton2.BackgroundImage = (Image)resources.GetObject("italbutton2.BackgroundImage");
			italbutton2.FlatAppearance.BorderColor = Color.FromArgb(53, 109, 134);
			italbutton2.FlatAppearance.BorderSize = 2;
			italbutton2.FlatAppearance.MouseOverBackColor = Color.DodgerBlue;
			italbutton2.FlatStyle = FlatStyle.Flat;
			italbutton2.Font = new Font("Franklin Gothic Medium", 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
			italbutton2.ForeColor = SystemColors.ButtonFace;
			italbutton2.Image = (Image)resources.GetObject("italbutton2.Image");
			italbutton2.ImageAlign = ContentAlignment.MiddleLeft;
			italbutton2.Location = new Point(269, 9);
			italbutton2.Margin = new Padding(1);
			italbutton2.Name = "italbutton2";
			italbutton2.Size = new Size(141, 43);
			italbutton2.TabIndex = 25;
			italbutton2.Text = "İptal (Esc)";
			italbutton2.TextAlign = ContentAlignment.MiddleRight;
			italbutton2.UseVisualStyleBackColor = false;
			// 
			// Kayitbutton1
			// 
			Kayitbutton1.BackColor = Color.FromArgb(44, 101, 135);
			Kayitbutton1.BackgroundImage = (Image)resources.GetObject("Kayitbutton1.BackgroundImage");
			Kayitbutton1.FlatAppearance.BorderColor = Color.FromArgb(53, 109, 134);
			Kayitbutton1.FlatAppearance.BorderSize = 2;
			Kayitbutton1.FlatAppearance.MouseOverBackColor = Color.DodgerBlue;
			Kayitbutton1.FlatStyle = FlatStyle.Flat;
			Kayitbutton1.Font = new Font("Franklin Gothic Medium", 10f, FontStyle.Regular, GraphicsUnit.Point, 162);
			Kayitbutton1.ForeColor = SystemColors.ButtonFace;
			Kayitbutton1.Image = (Image)resources.GetObject("Kayitbutton1.Image");
			Kayitbutton1.ImageAlign = ContentAlignment.MiddleLeft;
			Kayitbutton1.Location = new Point(17, 9);
			Kayitbutton1.Margin = new Padding(1);
			Kayitbutton1.Name = "Kayitbutton1";
			Kayitbutton1.Size = new Size(144, 43);
			Kayitbutton1.TabIndex = 24;
			Kayitbutton1.Text = "Kayıt (F2)";
			Kayitbutton1.TextAlign = ContentAlignment.MiddleRight;
			Kayitbutton1.UseVisualStyleBackColor = false;
			Kayitbutton1.Click += new EventHandler(Kayitbutton1_Click);
			// 
			// Dekontlar
			// 
			AutoScaleDimensions = new SizeF(8f, 16f);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.FromArgb(24, 55, 80);
			ClientSize = new Size(440, 489);
			Controls.Add(panel1);
			Icon = (Icon)resources.GetObject("$this.Icon");
			Margin = new Padding(3, 2, 3, 2);
			MaximumSize = new Size(458, 536);
			MinimumSize = new Size(458, 536);
			Name = "Dekontlar";
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Dekontlar";
			Load += new EventHandler(Dekontlar_Load);
			KeyDown += new KeyEventHandler(Dekontlar_KeyDown);
			panel1.ResumeLayout(false);
			panel2.ResumeLayout(false);
			panel5.ResumeLayout(false);
			panel6.ResumeLayout(false);
			panel6.PerformLayout();
			((ISupportInitialize)pictureBox1).EndInit();
			panel3.ResumeLayout(false);
			panel4.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
    }
