using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Security.Policy;
using System.Windows.Forms;
using Zen.Barcode;

namespace telmeTia
{
    public partial class SepetListe : Form
    {
        /// <summary>
        /// Builds every control and wires its handlers; layout stays suspended until all are added.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SepetListe));
            button8 = new Button();
            comboBoxFilitre = new ComboBox();
            labelislemNo = new Label();
            label4 = new Label();
            panel3 = new Panel();
            label12 = new Label();
            button14 = new Button();
            textBoxiskonto = new TextBox();
            panel8 = new Panel();
            button3 = new Button();
            button12 = new Button();
            button4 = new Button();
            label8 = new Label();
            button5 = new Button();
            button7 = new Button();
            button6 = new Button();
            button9 = new Button();
            label7 = new Label();
            button10 = new Button();
            button11 = new Button();
            label1 = new Label();
            splitContainer1 = new SplitContainer();
            label13 = new Label();
            comboBoxB2Bfiyat = new ComboBox();
            label3 = new Label();
            textBox1 = new TextBox();
            textBox2 = new TextBox();
            panel5 = new Panel();
            label5 = new Label();
            ToplamTextBox = new TextBox();
            label2 = new Label();
            panel1 = new Panel();
            dataGridView1 = new DataGridView();
            UBarkod = new DataGridViewTextBoxColumn();
            UAdi = new DataGridViewTextBoxColumn();
            UMiktar = new DataGridViewTextBoxColumn();
            Birim = new DataGridViewTextBoxColumn();
            NetFiyat = new DataGridViewTextBoxColumn();
            Fiyat = new DataGridViewTextBoxColumn();
            Tutar = new DataGridViewTextBoxColumn();
            panel9 = new Panel();
            SiparisNotuRichTextBox = new RichTextBox();
            label11 = new Label();
            panel10 = new Panel();
            textBoxKDV = new TextBox();
            textBoxGenelToplam = new TextBox();
            label9 = new Label();
            label10 = new Label();
            panel2 = new Panel();
            dataGridView5 = new DataGridView();
            panel4 = new Panel();
            MusidLabel = new Label();
            bakiyeLabel8 = new Label();
            bakiyeLabel = new Label();
            MusteriAdiLabel = new Label();
            panel7 = new Panel();
            button2 = new Button();
            button1 = new Button();
            NakitTextBox = new TextBox();
            KartTextBox = new TextBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            SFiyat1Buton = new Button();
            SatisFiyat4Buton = new Button();
            SatisFiyat3Buton = new Button();
            SatisFiyat2Buton = new Button();
            panel6 = new Panel();
            button13 = new Button();
            checkBoxKargo = new CheckBox();
            SatisLabel = new Label();
            yazcheckBox = new CheckBox();
            FaturaKesCheckBox = new CheckBox();
            label6 = new Label();
            YaziciTuruComboBox = new ComboBox();
            SatisYapButton = new Button();
            contextMenuStrip1 = new ContextMenuStrip(components);
            siparişiİptalEtToolStripMenuItem = new ToolStripMenuItem();
            sepetiSpiarişeDönüştürToolStripMenuItem = new ToolStripMenuItem();
            contextMenuStrip2 = new ContextMenuStrip(components);
            seçiliSatırıSilToolStripMenuItem = new ToolStripMenuItem();
            panel3.SuspendLayout();
            panel8.SuspendLayout();
            ((ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            panel5.SuspendLayout();
            panel1.SuspendLayout();
            ((ISupportInitialize)dataGridView1).BeginInit();
            panel9.SuspendLayout();
            panel10.SuspendLayout();
            panel2.SuspendLayout();
            ((ISupportInitialize)dataGridView5).BeginInit();
            panel4.SuspendLayout();
            panel7.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            panel6.SuspendLayout();
            contextMenuStrip1.SuspendLayout();
            contextMenuStrip2.SuspendLayout();
            SuspendLayout();
            // 
            // button8
            // 
            button8.BackColor = Color.Purple;
            button8.BackgroundImageLayout = ImageLayout.Stretch;
            button8.FlatAppearance.BorderColor = Color.FromArgb(53, 109, 134);
            button8.FlatAppearance.BorderSize = 2;
            button8.FlatAppearance.MouseOverBackColor = Color.DodgerBlue;
            button8.FlatStyle = FlatStyle.Flat;
            button8.Font = new Font("Franklin Gothic Medium", 10F, FontStyle.Regular, GraphicsUnit.Point, (byte)162);
            button8.ForeColor = SystemColors.ButtonHighlight;
            button8.ImageAlign = ContentAlignment.MiddleLeft;
            button8.Location = new Point(114, 7);
            button8.Margin = new Padding(1);
            button8.Name = "button8";
            button8.Size = new Size(155, 34);
            button8.TabIndex = 18;
            button8.Text = "Siparişi Hazırla";
            button8.TextAlign = ContentAlignment.MiddleRight;
            button8.UseVisualStyleBackColor = false;
            button8.Click += new EventHandler(button8_Click);
            // 
            // comboBoxFilitre
            // 
            comboBoxFilitre.FormattingEnabled = true;
            comboBoxFilitre.Items.AddRange(new object[] { "Siparişte", "Sepette", "Sipariş Hazırlanıyor", "Sipariş Tamamlandı", "Sipariş iptal" });
            comboBoxFilitre.Location = new Point(695, 34);
            comboBoxFilitre.Margin = new Padding(4);
            comboBoxFilitre.Name = "comboBoxFilitre";
            comboBoxFilitre.Size = new Size(160, 24);
            comboBoxFilitre.TabIndex = 24;
            comboBoxFilitre.Text = "Siparişte";
            comboBoxFilitre.SelectedIndexChanged += new EventHandler(comboBoxFilitre_SelectedIndexChanged);
            // 
            // labelislemNo
            // 
            labelislemNo.AutoSize = true;
            labelislemNo.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)162);
            labelislemNo.ForeColor = Color.White;
            labelislemNo.Location = new Point(111, 1);
            labelislemNo.Name = "labelislemNo";
            labelislemNo.Size = new Size(0, 18);
            labelislemNo.TabIndex = 25;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)162);
            label4.ForeColor = Color.White;
            label4.Location = new Point(6, 2);
            label4.Margin = new Padding(4, 0, 4, 0);
            label4.Name = "label4";
            label4.Size = new Size(73, 18);
            label4.TabIndex = 0;
            label4.Text = "Evrak Fişi";
            // 
            // panel3
            // 
            panel3.Controls.Add(label12);
            panel3.Controls.Add(button14);
            panel3.Controls.Add(textBoxiskonto);
            panel3.Controls.Add(panel8);
            panel3.Dock = DockStyle.Top;
            panel3.Location = new Point(0, 0);
            panel3.Margin = new Padding(4);
            panel3.Name = "panel3";
            panel3.Size = new Size(1329, 44);
            panel3.TabIndex = 2;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Font = new Font("Microsoft Sans Serif", 16.2F, FontStyle.Bold, GraphicsUnit.Point, (byte)162);
            label12.ForeColor = Color.White;
            label12.Location = new Point(16, 6);
            label12.Name = "label12";
            label12.Size = new Size(40, 32);
            label12.TabIndex = 45;
            label12.Text = "%";
            // 
            // button14
            // 
            button14.BackColor = Color.Lime;
            button14.BackgroundImageLayout = ImageLayout.Stretch;
            button14.FlatAppearance.BorderColor = Color.FromArgb(53, 109, 134);
            button14.FlatAppearance.BorderSize = 2;
            button14.FlatAppearance.MouseOverBackColor = Color.DodgerBlue;
            button14.FlatStyle = FlatStyle.Flat;
            button14.Font = new Font("Franklin Gothic Medium", 7.8F, FontStyle.Regular, GraphicsUnit.Point, (byte)162);
            button14.ForeColor = SystemColors.ActiveCaptionText;
            button14.ImageAlign = ContentAlignment.MiddleLeft;
            button14.Location = new Point(115, 4);
            button14.Margin = new Padding(1);
            button14.Name = "button14";
            button14.Size = new Size(147, 36);
            button14.TabIndex = 44;
            button14.Text = "iskonto Yap";
            button14.TextAlign = ContentAlignment.MiddleRight;
            button14.UseVisualStyleBackColor = false;
            button14.Click += new EventHandler(button14_Click);
            // 
            // textBoxiskonto
            // 
            textBoxiskonto.Font = new Font("Microsoft Sans Serif", 13.8F, FontStyle.Regular, GraphicsUnit.Point, (byte)162);
            textBoxiskonto.Location = new Point(59, 5);
            textBoxiskonto.Name = "textBoxiskonto";
            textBoxiskonto.Size = new Size(49, 34);
            textBoxiskonto.TabIndex = 42;
            textBoxiskonto.KeyPress += new KeyPressEventHandler(textBoxiskonto_KeyPress);
            // 
            // panel8
            // 
            panel8.Controls.Add(button3);
            panel8.Controls.Add(button12);
            panel8.Controls.Add(button4);
            panel8.Controls.Add(label8);
            panel8.Controls.Add(button5);
            panel8.Controls.Add(button7);
            panel8.Controls.Add(button6);
            panel8.Controls.Add(button9);
            panel8.Controls.Add(label7);
            panel8.Controls.Add(button10);
            panel8.Controls.Add(button11);
            panel8.Dock = DockStyle.Right;
            panel8.Location = new Point(361, 0);
            panel8.Name = "panel8";
            panel8.Size = new Size(968, 44);
            panel8.TabIndex = 41;
            // 
            // button3
            // 
            button3.BackColor = Color.SeaGreen;
            button3.FlatAppearance.BorderSize = 0;
            button3.FlatAppearance.MouseOverBackColor = Color.DodgerBlue;
            button3.FlatStyle = FlatStyle.Flat;
            button3.Font = new Font("Calibri", 10.2F, FontStyle.Bold, GraphicsUnit.Point, (byte)162);
            button3.ForeColor = SystemColors.ButtonFace;
            button3.ImageAlign = ContentAlignment.TopRight;
            button3.Location = new Point(892, 5);
            button3.Margin = new Padding(1);
            button3.Name = "button3";
            button3.Size = new Size(70, 35);
            button3.TabIndex = 30;
            button3.Text = "%20";
            button3.UseVisualStyleBackColor = false;
            button3.Click += new EventHandler(button3_Click);
            // 
            // button12
            // 
            button12.BackColor = Color.Red;
            button12.FlatAppearance.BorderSize = 0;
            button12.FlatAppearance.MouseOverBackColor = Color.DodgerBlue;
            button12.FlatStyle = FlatStyle.Flat;
            button12.Font = new Font("Calibri", 10.2F, FontStyle.Bold, GraphicsUnit.Point, (byte)162);
            button12.ForeColor = SystemColors.ButtonFace;
            button12.ImageAlign = ContentAlignment.TopRight;
            button12.Location = new Point(50, 5);
            button12.Margin = new Padding(1);
            button12.Name = "button12";
            button12.Size = new Size(153, 35);
            button12.TabIndex = 40;
            button12.Text = "iskonto Sıfırla";
            button12.UseVisualStyleBackColor = false;
            button12.Click += new EventHandler(button12_Click);
            // 
            // button4
            // 
            button4.BackColor = Color.SeaGreen;
            button4.FlatAppearance.BorderSize = 0;
            button4.FlatAppearance.MouseOverBackColor = Color.DodgerBlue;
            button4.FlatStyle = FlatStyle.Flat;
            button4.Font = new Font("Calibri", 10.2F, FontStyle.Bold, GraphicsUnit.Point, (byte)162);
            button4.ForeColor = SystemColors.ButtonFace;
            button4.ImageAlign = ContentAlignment.TopRight;
            button4.Location = new Point(820, 5);
            button4.Margin = new Padding(1);
            button4.Name = "button4";
            button4.Size = new Size(70, 35);
            button4.TabIndex = 31;
            button4.Text = "%15";
            button4.UseVisualStyleBackColor = false;
            button4.Click += new EventHandler(button4_Click);
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, (byte)162);
            label8.ForeColor = Color.White;
            label8.Location = new Point(223, 15);
            label8.Name = "label8";
            label8.Size = new Size(71, 25);
            label8.TabIndex = 39;
            label8.Text = "Artır : ";
            // 
            // button5
            // 
            button5.BackColor = Color.SeaGreen;
            button5.FlatAppearance.BorderSize = 0;
            button5.FlatAppearance.MouseOverBackColor = Color.DodgerBlue;
            button5.FlatStyle = FlatStyle.Flat;
            button5.Font = new Font("Calibri", 10.2F, FontStyle.Bold, GraphicsUnit.Point, (byte)162);
            button5.ForeColor = SystemColors.ButtonFace;
            button5.ImageAlign = ContentAlignment.TopRight;
            button5.Location = new Point(748, 5);
            button5.Margin = new Padding(1);
            button5.Name = "button5";
            button5.Size = new Size(70, 35);
            button5.TabIndex = 32;
            button5.Text = "%10";
            button5.UseVisualStyleBackColor = false;
            button5.Click += new EventHandler(button5_Click);
            // 
            // button7
            // 
            button7.BackColor = Color.IndianRed;
            button7.FlatAppearance.BorderSize = 0;
            button7.FlatAppearance.MouseOverBackColor = Color.DodgerBlue;
            button7.FlatStyle = FlatStyle.Flat;
            button7.Font = new Font("Calibri", 10.2F, FontStyle.Bold, GraphicsUnit.Point, (byte)162);
            button7.ForeColor = SystemColors.ButtonFace;
            button7.ImageAlign = ContentAlignment.TopRight;
            button7.Location = new Point(301, 5);
            button7.Margin = new Padding(1);
            button7.Name = "button7";
            button7.Size = new Size(70, 35);
            button7.TabIndex = 38;
            button7.Text = "% 5";
            button7.UseVisualStyleBackColor = false;
            button7.Click += new EventHandler(button7_Click);
            // 
            // button6
            // 
            button6.BackColor = Color.SeaGreen;
            button6.FlatAppearance.BorderSize = 0;
            button6.FlatAppearance.MouseOverBackColor = Color.DodgerBlue;
            button6.FlatStyle = FlatStyle.Flat;
            button6.Font = new Font("Calibri", 10.2F, FontStyle.Bold, GraphicsUnit.Point, (byte)162);
            button6.ForeColor = SystemColors.ButtonFace;
            button6.ImageAlign = ContentAlignment.TopRight;
            button6.Location = new Point(676, 5);
            button6.Margin = new Padding(1);
            button6.Name = "button6";
            button6.Size = new Size(70, 35);
            button6.TabIndex = 33;
            button6.Text = "% 5";
            button6.UseVisualStyleBackColor = false;
            button6.Click += new EventHandler(button6_Click);
            // 
            // button9
            // 
            button9.BackColor = Color.IndianRed;
            button9.FlatAppearance.BorderSize = 0;
            button9.FlatAppearance.MouseOverBackColor = Color.DodgerBlue;
            button9.FlatStyle = FlatStyle.Flat;
            button9.Font = new Font("Calibri", 10.2F, FontStyle.Bold, GraphicsUnit.Point, (byte)162);
            button9.ForeColor = SystemColors.ButtonFace;
            button9.ImageAlign = ContentAlignment.TopRight;
            button9.Location = new Point(373, 5);
            button9.Margin = new Padding(1);
            button9.Name = "button9";
            button9.Size = new Size(70, 35);
            button9.TabIndex = 37;
            button9.Text = "%10";
            button9.UseVisualStyleBackColor = false;
            button9.Click += new EventHandler(button9_Click);
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, (byte)162);
            label7.ForeColor = Color.White;
            label7.Location = new Point(591, 15);
            label7.Name = "label7";
            label7.Size = new Size(80, 25);
            label7.TabIndex = 34;
            label7.Text = "Azalt : ";
            // 
            // button10
            // 
            button10.BackColor = Color.IndianRed;
            button10.FlatAppearance.BorderSize = 0;
            button10.FlatAppearance.MouseOverBackColor = Color.DodgerBlue;
            button10.FlatStyle = FlatStyle.Flat;
            button10.Font = new Font("Calibri", 10.2F, FontStyle.Bold, GraphicsUnit.Point, (byte)162);
            button10.ForeColor = SystemColors.ButtonFace;
            button10.ImageAlign = ContentAlignment.TopRight;
            button10.Location = new Point(445, 5);
            button10.Margin = new Padding(1);
            button10.Name = "button10";
            button10.Size = new Size(70, 35);
            button10.TabIndex = 36;
            button10.Text = "%15";
            button10.UseVisualStyleBackColor = false;
            button10.Click += new EventHandler(button10_Click);
            // 
            // button11
            // 
            button11.BackColor = Color.IndianRed;
            button11.FlatAppearance.BorderSize = 0;
            button11.FlatAppearance.MouseOverBackColor = Color.DodgerBlue;
            button11.FlatStyle = FlatStyle.Flat;
            button11.Font = new Font("Calibri", 10.2F, FontStyle.Bold, GraphicsUnit.Point, (byte)162);
            button11.ForeColor = SystemColors.ButtonFace;
            button11.ImageAlign = ContentAlignment.TopRight;
            button11.Location = new Point(517, 5);
            button11.Margin = new Padding(1);
            button11.Name = "button11";
            button11.Size = new Size(70, 35);
            button11.TabIndex = 35;
            button11.Text = "%20";
            button11.UseVisualStyleBackColor = false;
            button11.Click += new EventHandler(button11_Click);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Bold, GraphicsUnit.Point, (byte)162);
            label1.ForeColor = Color.White;
            label1.Location = new Point(563, 40);
            label1.Name = "label1";
            label1.Size = new Size(124, 16);
            label1.TabIndex = 0;
            label1.Text = "Sipariş Durumu : ";
            // 
            // splitContainer1
            // 
            splitContainer1.BackColor = Color.White;
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.FixedPanel = FixedPanel.Panel1;
            splitContainer1.Location = new Point(10, 10);
            splitContainer1.Margin = new Padding(3, 2, 3, 2);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = Orientation.Horizontal;
            splitContainer1.Panel1.BackColor = Color.FromArgb(24, 55, 80);
            splitContainer1.Panel1.Controls.Add(label13);
            splitContainer1.Panel1.Controls.Add(comboBoxB2Bfiyat);
            splitContainer1.Panel1.Controls.Add(label3);
            splitContainer1.Panel1.Controls.Add(labelislemNo);
            splitContainer1.Panel1.Controls.Add(textBox1);
            splitContainer1.Panel1.Controls.Add(label4);
            splitContainer1.Panel1.Controls.Add(textBox2);
            splitContainer1.Panel1.Controls.Add(panel5);
            splitContainer1.Panel1.Controls.Add(label2);
            splitContainer1.Panel1.Controls.Add(comboBoxFilitre);
            splitContainer1.Panel1.Controls.Add(label1);
            splitContainer1.Panel2.Controls.Add(panel1);
            splitContainer1.Panel2.Controls.Add(panel2);
            splitContainer1.Panel2.Paint += new PaintEventHandler(splitContainer1_Panel2_Paint);
            splitContainer1.Size = new Size(1329, 666);
            splitContainer1.SplitterDistance = 65;
            splitContainer1.TabIndex = 1;
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Bold, GraphicsUnit.Point, (byte)162);
            label13.ForeColor = Color.White;
            label13.Location = new Point(694, 8);
            label13.Name = "label13";
            label13.Size = new Size(80, 16);
            label13.TabIndex = 31;
            label13.Text = "Satış Fiyat";
            // 
            // comboBoxB2Bfiyat
            // 
            comboBoxB2Bfiyat.FormattingEnabled = true;
            comboBoxB2Bfiyat.Items.AddRange(new object[] { "1", "2", "3", "4" });
            comboBoxB2Bfiyat.Location = new Point(782, 4);
            comboBoxB2Bfiyat.Margin = new Padding(4);
            comboBoxB2Bfiyat.Name = "comboBoxB2Bfiyat";
            comboBoxB2Bfiyat.Size = new Size(73, 24);
            comboBoxB2Bfiyat.TabIndex = 30;
            comboBoxB2Bfiyat.Text = "1";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Bold, GraphicsUnit.Point, (byte)162);
            label3.ForeColor = Color.White;
            label3.Location = new Point(276, 40);
            label3.Name = "label3";
            label3.Size = new Size(92, 16);
            label3.TabIndex = 28;
            label3.Text = "Müşteri Adı :";
            // 
            // textBox1
            // 
            textBox1.Location = new Point(100, 36);
            textBox1.Name = "textBox1";
            textBox1.Size = new Size(162, 22);
            textBox1.TabIndex = 1;
            textBox1.KeyDown += new KeyEventHandler(textBox1_KeyDown);
            // 
            // textBox2
            // 
            textBox2.Location = new Point(384, 36);
            textBox2.Name = "textBox2";
            textBox2.Size = new Size(162, 22);
            textBox2.TabIndex = 2;
            textBox2.KeyDown += new KeyEventHandler(textBox2_KeyDown);
            // 
            // panel5
            // 
            panel5.Controls.Add(label5);
            panel5.Controls.Add(ToplamTextBox);
            panel5.Dock = DockStyle.Right;
            panel5.Location = new Point(871, 0);
            panel5.Name = "panel5";
            panel5.Size = new Size(458, 65);
            panel5.TabIndex = 29;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Bold, GraphicsUnit.Point, (byte)162);
            label5.ForeColor = Color.White;
            label5.Location = new Point(81, 23);
            label5.Name = "label5";
            label5.Size = new Size(123, 29);
            label5.TabIndex = 1;
            label5.Text = "Toplam : ";
            // 
            // ToplamTextBox
            // 
            ToplamTextBox.Font = new Font("Microsoft Sans Serif", 28.2F, FontStyle.Regular, GraphicsUnit.Point, (byte)162);
            ToplamTextBox.Location = new Point(210, 2);
            ToplamTextBox.Name = "ToplamTextBox";
            ToplamTextBox.ReadOnly = true;
            ToplamTextBox.Size = new Size(245, 61);
            ToplamTextBox.TabIndex = 0;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Bold, GraphicsUnit.Point, (byte)162);
            label2.ForeColor = Color.White;
            label2.Location = new Point(6, 39);
            label2.Name = "label2";
            label2.Size = new Size(88, 16);
            label2.TabIndex = 26;
            label2.Text = "Sipariş No :";
            // 
            // panel1
            // 
            panel1.BackColor = Color.FromArgb(24, 55, 80);
            panel1.Controls.Add(dataGridView1);
            panel1.Controls.Add(panel9);
            panel1.Controls.Add(panel3);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(0, 195);
            panel1.Margin = new Padding(4);
            panel1.Name = "panel1";
            panel1.Size = new Size(1329, 402);
            panel1.TabIndex = 4;
            // 
            // dataGridView1
            // 
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.White;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Regular, GraphicsUnit.Point, (byte)162);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = Color.DodgerBlue;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Columns.AddRange(new DataGridViewColumn[] { UBarkod, UAdi, UMiktar, Birim, NetFiyat, Fiyat, Tutar });
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.White;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Regular, GraphicsUnit.Point, (byte)162);
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = Color.Red;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            dataGridView1.Dock = DockStyle.Fill;
            dataGridView1.Location = new Point(0, 44);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.RowHeadersWidth = 51;
            dataGridView1.RowTemplate.Height = 24;
            dataGridView1.Size = new Size(1329, 308);
            dataGridView1.TabIndex = 3;
            dataGridView1.CellContentClick += new DataGridViewCellEventHandler(dataGridView1_CellContentClick_1);
            dataGridView1.CellMouseClick += new DataGridViewCellMouseEventHandler(dataGridView1_CellMouseClick);
            dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);
            dataGridView1.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dataGridView1_EditingControlShowing);
            // 
            // UBarkod
            // 
            UBarkod.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            UBarkod.HeaderText = "Barkod";
            UBarkod.MinimumWidth = 6;
            UBarkod.Name = "UBarkod";
            UBarkod.Width = 200;
            // 
            // UAdi
            // 
            UAdi.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            UAdi.HeaderText = "Ürün Adı";
            UAdi.MinimumWidth = 6;
            UAdi.Name = "UAdi";
            UAdi.Width = 536;
            // 
            // UMiktar
            // 
            UMiktar.HeaderText = "Miktar";
            UMiktar.MinimumWidth = 6;
            UMiktar.Name = "UMiktar";
            UMiktar.Width = 80;
            // 
            // Birim
            // 
            Birim.HeaderText = "Birim";
            Birim.MinimumWidth = 6;
            Birim.Name = "Birim";
            Birim.Width = 76;
            // 
            // NetFiyat
            // 
            NetFiyat.HeaderText = "Net Fiyat";
            NetFiyat.MinimumWidth = 6;
            NetFiyat.Name = "NetFiyat";
            NetFiyat.Width = 117;
            // 
            // Fiyat
            // 
            Fiyat.HeaderText = "Birim Fiyat";
            Fiyat.MinimumWidth = 6;
            Fiyat.Name = "Fiyat";
            Fiyat.Width = 110;
            // 
            // Tutar
            // 
            Tutar.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Tutar.HeaderText = "Tutar";
            Tutar.MinimumWidth = 6;
            Tutar.Name = "Tutar";
            // 
            // panel9
            // 
            panel9.BackColor = Color.FromArgb(24, 55, 80);
            panel9.Controls.Add(SiparisNotuRichTextBox);
            panel9.Controls.Add(label11);
            panel9.Controls.Add(panel10);
            panel9.Dock = DockStyle.Bottom;
            panel9.Location = new Point(0, 352);
            panel9.Name = "panel9";
            panel9.Size = new Size(1329, 50);
            panel9.TabIndex = 4;
            // 
            // SiparisNotuRichTextBox
            // 
            SiparisNotuRichTextBox.Location = new Point(135, 3);
            SiparisNotuRichTextBox.Name = "SiparisNotuRichTextBox";
            SiparisNotuRichTextBox.Size = new Size(331, 44);
            SiparisNotuRichTextBox.TabIndex = 34;
            SiparisNotuRichTextBox.Text = "";
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Font = new Font("Franklin Gothic Medium", 12F, FontStyle.Regular, GraphicsUnit.Point, (byte)162);
            label11.ForeColor = Color.White;
            label11.Location = new Point(4, 3);
            label11.Margin = new Padding(4, 0, 4, 0);
            label11.Name = "label11";
            label11.Size = new Size(127, 25);
            label11.TabIndex = 33;
            label11.Text = "Sipariş Notu :";
            // 
            // panel10
            // 
            panel10.BackColor = Color.White;
            panel10.Controls.Add(textBoxKDV);
            panel10.Controls.Add(textBoxGenelToplam);
            panel10.Controls.Add(label9);
            panel10.Controls.Add(label10);
            panel10.Dock = DockStyle.Right;
            panel10.Location = new Point(1012, 0);
            panel10.Name = "panel10";
            panel10.Size = new Size(317, 50);
            panel10.TabIndex = 32;
            // 
            // textBoxKDV
            // 
            textBoxKDV.Location = new Point(169, 3);
            textBoxKDV.Name = "textBoxKDV";
            textBoxKDV.Size = new Size(142, 22);
            textBoxKDV.TabIndex = 31;
            textBoxKDV.Text = "0";
            // 
            // textBoxGenelToplam
            // 
            textBoxGenelToplam.Location = new Point(169, 28);
            textBoxGenelToplam.Name = "textBoxGenelToplam";
            textBoxGenelToplam.Size = new Size(142, 22);
            textBoxGenelToplam.TabIndex = 30;
            textBoxGenelToplam.Text = "0";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.BackColor = Color.White;
            label9.Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Bold, GraphicsUnit.Point, (byte)162);
            label9.ForeColor = Color.Black;
            label9.Location = new Point(97, 3);
            label9.Name = "label9";
            label9.Size = new Size(59, 20);
            label9.TabIndex = 28;
            label9.Text = "KDV :";
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.BackColor = Color.White;
            label10.Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Bold, GraphicsUnit.Point, (byte)162);
            label10.ForeColor = Color.Black;
            label10.Location = new Point(4, 23);
            label10.Name = "label10";
            label10.Size = new Size(137, 20);
            label10.TabIndex = 29;
            label10.Text = "Genel Toplam :";
            // 
            // panel2
            // 
            panel2.Controls.Add(dataGridView5);
            panel2.Controls.Add(panel4);
            panel2.Dock = DockStyle.Top;
            panel2.Location = new Point(0, 0);
            panel2.Name = "panel2";
            panel2.Size = new Size(1329, 195);
            panel2.TabIndex = 6;
            // 
            // dataGridView5
            // 
            dataGridView5.AllowUserToAddRows = false;
            dataGridViewCellStyle3.BackColor = Color.FromArgb(192, 231, 250);
            dataGridViewCellStyle3.SelectionBackColor = Color.Salmon;
            dataGridView5.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            dataGridView5.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView5.BackgroundColor = SystemColors.ControlLightLight;
            dataGridView5.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = Color.FromArgb(44, 101, 135);
            dataGridViewCellStyle4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, (byte)162);
            dataGridViewCellStyle4.ForeColor = SystemColors.Window;
            dataGridViewCellStyle4.Padding = new Padding(2);
            dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            dataGridView5.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            dataGridView5.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = SystemColors.Window;
            dataGridViewCellStyle5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, (byte)162);
            dataGridViewCellStyle5.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = Color.Salmon;
            dataGridViewCellStyle5.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = DataGridViewTriState.False;
            dataGridView5.DefaultCellStyle = dataGridViewCellStyle5;
            dataGridView5.Dock = DockStyle.Fill;
            dataGridView5.EnableHeadersVisualStyles = false;
            dataGridView5.GridColor = SystemColors.ButtonFace;
            dataGridView5.Location = new Point(0, 0);
            dataGridView5.Margin = new Padding(4);
            dataGridView5.Name = "dataGridView5";
            dataGridView5.ReadOnly = true;
            dataGridView5.RowHeadersVisible = false;
            dataGridView5.RowHeadersWidth = 51;
            dataGridView5.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView5.Size = new Size(695, 195);
            dataGridView5.TabIndex = 5;
            dataGridView5.CellClick += new DataGridViewCellEventHandler(dataGridView5_CellClick);
            dataGridView5.CellMouseDown += new DataGridViewCellMouseEventHandler(dataGridView5_CellMouseDown);
            // 
            // panel4
            // 
            panel4.BackColor = Color.FromArgb(24, 55, 80);
            panel4.Controls.Add(MusidLabel);
            panel4.Controls.Add(bakiyeLabel8);
            panel4.Controls.Add(bakiyeLabel);
            panel4.Controls.Add(MusteriAdiLabel);
            panel4.Controls.Add(panel7);
            panel4.Controls.Add(tableLayoutPanel1);
            panel4.Controls.Add(panel6);
            panel4.Dock = DockStyle.Right;
            panel4.Location = new Point(695, 0);
            panel4.Name = "panel4";
            panel4.Size = new Size(634, 195);
            panel4.TabIndex = 6;
            // 
            // MusidLabel
            // 
            MusidLabel.AutoSize = true;
            MusidLabel.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, (byte)162);
            MusidLabel.ForeColor = Color.White;
            MusidLabel.Location = new Point(312, 92);
            MusidLabel.Name = "MusidLabel";
            MusidLabel.Size = new Size(29, 25);
            MusidLabel.TabIndex = 30;
            MusidLabel.Text = "id";
            MusidLabel.Visible = false;
            // 
            // bakiyeLabel8
            // 
            bakiyeLabel8.AutoSize = true;
            bakiyeLabel8.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, (byte)162);
            bakiyeLabel8.ForeColor = Color.White;
            bakiyeLabel8.Location = new Point(109, 92);
            bakiyeLabel8.Name = "bakiyeLabel8";
            bakiyeLabel8.Size = new Size(24, 25);
            bakiyeLabel8.TabIndex = 29;
            bakiyeLabel8.Text = "0";
            // 
            // bakiyeLabel
            // 
            bakiyeLabel.AutoSize = true;
            bakiyeLabel.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, (byte)162);
            bakiyeLabel.ForeColor = Color.White;
            bakiyeLabel.Location = new Point(7, 92);
            bakiyeLabel.Name = "bakiyeLabel";
            bakiyeLabel.Size = new Size(96, 25);
            bakiyeLabel.TabIndex = 28;
            bakiyeLabel.Text = "Bakiye : ";
            // 
            // MusteriAdiLabel
            // 
            MusteriAdiLabel.AutoSize = true;
            MusteriAdiLabel.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, (byte)162);
            MusteriAdiLabel.ForeColor = Color.White;
            MusteriAdiLabel.Location = new Point(7, 60);
            MusteriAdiLabel.Name = "MusteriAdiLabel";
            MusteriAdiLabel.Size = new Size(183, 25);
            MusteriAdiLabel.TabIndex = 27;
            MusteriAdiLabel.Text = "Müşteri Seçilmedi";
            // 
            // panel7
            // 
            panel7.Controls.Add(button2);
            panel7.Controls.Add(button1);
            panel7.Controls.Add(NakitTextBox);
            panel7.Controls.Add(KartTextBox);
            panel7.Dock = DockStyle.Right;
            panel7.Location = new Point(386, 48);
            panel7.Name = "panel7";
            panel7.Size = new Size(248, 72);
            panel7.TabIndex = 26;
            // 
            // button2
            // 
            button2.BackColor = Color.FromArgb(44, 101, 135);
            button2.BackgroundImage = (Image)resources.GetObject("button2.BackgroundImage");
            button2.FlatAppearance.BorderSize = 0;
            button2.FlatAppearance.MouseOverBackColor = Color.DodgerBlue;
            button2.FlatStyle = FlatStyle.Flat;
            button2.Font = new Font("Calibri", 7.8F, FontStyle.Italic, GraphicsUnit.Point, (byte)0);
            button2.ForeColor = SystemColors.ButtonFace;
            button2.ImageAlign = ContentAlignment.TopRight;
            button2.Location = new Point(0, 38);
            button2.Margin = new Padding(1);
            button2.Name = "button2";
            button2.Size = new Size(70, 30);
            button2.TabIndex = 29;
            button2.Text = "Kart";
            button2.UseVisualStyleBackColor = false;
            button2.Click += new EventHandler(button2_Click);
            // 
            // button1
            // 
            button1.BackColor = Color.FromArgb(44, 101, 135);
            button1.BackgroundImage = (Image)resources.GetObject("button1.BackgroundImage");
            button1.FlatAppearance.BorderSize = 0;
            button1.FlatAppearance.MouseOverBackColor = Color.DodgerBlue;
            button1.FlatStyle = FlatStyle.Flat;
            button1.Font = new Font("Calibri", 7.8F, FontStyle.Italic);
            button1.ForeColor = SystemColors.ButtonFace;
            button1.ImageAlign = ContentAlignment.TopRight;
            button1.Location = new Point(0, 6);
            button1.Margin = new Padding(1);
            button1.Name = "button1";
            button1.Size = new Size(70, 30);
            button1.TabIndex = 28;
            button1.Text = "Nakit";
            button1.UseVisualStyleBackColor = false;
            button1.Click += new EventHandler(button1_Click_1);
            // 
            // NakitTextBox
            // 
            NakitTextBox.Location = new Point(74, 10);
            NakitTextBox.Name = "NakitTextBox";
            NakitTextBox.Size = new Size(168, 22);
            NakitTextBox.TabIndex = 4;
            NakitTextBox.Text = "0";
            // 
            // KartTextBox
            // 
            KartTextBox.Location = new Point(74, 44);
            KartTextBox.Name = "KartTextBox";
            KartTextBox.Size = new Size(168, 22);
            KartTextBox.TabIndex = 3;
            KartTextBox.Text = "0";
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 4;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel1.Controls.Add(SFiyat1Buton, 0, 0);
            tableLayoutPanel1.Controls.Add(SatisFiyat4Buton, 3, 0);
            tableLayoutPanel1.Controls.Add(SatisFiyat3Buton, 2, 0);
            tableLayoutPanel1.Controls.Add(SatisFiyat2Buton, 1, 0);
            tableLayoutPanel1.Dock = DockStyle.Top;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new Size(634, 48);
            tableLayoutPanel1.TabIndex = 25;
            // 
            // SFiyat1Buton
            // 
            SFiyat1Buton.BackColor = Color.FromArgb(44, 101, 135);
            SFiyat1Buton.BackgroundImage = (Image)resources.GetObject("SFiyat1Buton.BackgroundImage");
            SFiyat1Buton.Dock = DockStyle.Fill;
            SFiyat1Buton.FlatAppearance.BorderSize = 0;
            SFiyat1Buton.FlatAppearance.MouseOverBackColor = Color.DodgerBlue;
            SFiyat1Buton.FlatStyle = FlatStyle.Flat;
            SFiyat1Buton.Font = new Font("Franklin Gothic Medium", 8F, FontStyle.Regular, GraphicsUnit.Point, (byte)162);
            SFiyat1Buton.ForeColor = SystemColors.ButtonFace;
            SFiyat1Buton.Image = (Image)resources.GetObject("SFiyat1Buton.Image");
            SFiyat1Buton.ImageAlign = ContentAlignment.TopRight;
            SFiyat1Buton.Location = new Point(1, 1);
            SFiyat1Buton.Margin = new Padding(1);
            SFiyat1Buton.Name = "SFiyat1Buton";
            SFiyat1Buton.Size = new Size(156, 46);
            SFiyat1Buton.TabIndex = 21;
            SFiyat1Buton.Text = "\r\nFiyat 1";
            SFiyat1Buton.TextAlign = ContentAlignment.BottomLeft;
            SFiyat1Buton.UseVisualStyleBackColor = false;
            SFiyat1Buton.Click += new EventHandler(SFiyat1Buton_Click);
            // 
            // SatisFiyat4Buton
            // 
            SatisFiyat4Buton.BackColor = Color.FromArgb(44, 101, 135);
            SatisFiyat4Buton.BackgroundImage = (Image)resources.GetObject("SatisFiyat4Buton.BackgroundImage");
            SatisFiyat4Buton.Dock = DockStyle.Fill;
            SatisFiyat4Buton.FlatAppearance.BorderSize = 0;
            SatisFiyat4Buton.FlatAppearance.MouseOverBackColor = Color.DodgerBlue;
            SatisFiyat4Buton.FlatStyle = FlatStyle.Flat;
            SatisFiyat4Buton.Font = new Font("Franklin Gothic Medium", 8F, FontStyle.Regular, GraphicsUnit.Point, (byte)162);
            SatisFiyat4Buton.ForeColor = SystemColors.ButtonFace;
            SatisFiyat4Buton.Image = (Image)resources.GetObject("SatisFiyat4Buton.Image");
            SatisFiyat4Buton.ImageAlign = ContentAlignment.TopRight;
            SatisFiyat4Buton.Location = new Point(475, 1);
            SatisFiyat4Buton.Margin = new Padding(1);
            SatisFiyat4Buton.Name = "SatisFiyat4Buton";
            SatisFiyat4Buton.Size = new Size(158, 46);
            SatisFiyat4Buton.TabIndex = 24;
            SatisFiyat4Buton.Text = "Fiyat 4";
            SatisFiyat4Buton.TextAlign = ContentAlignment.BottomLeft;
            SatisFiyat4Buton.UseVisualStyleBackColor = false;
            SatisFiyat4Buton.Click += new EventHandler(SatisFiyat4Buton_Click);
            // 
            // SatisFiyat3Buton
            // 
            SatisFiyat3Buton.BackColor = Color.FromArgb(44, 101, 135);
            SatisFiyat3Buton.BackgroundImage = (Image)resources.GetObject("SatisFiyat3Buton.BackgroundImage");
            SatisFiyat3Buton.Dock = DockStyle.Fill;
            SatisFiyat3Buton.FlatAppearance.BorderSize = 0;
            SatisFiyat3Buton.FlatAppearance.MouseOverBackColor = Color.DodgerBlue;
            SatisFiyat3Buton.FlatStyle = FlatStyle.Flat;
            SatisFiyat3Buton.Font = new Font("Franklin Gothic Medium", 8F, FontStyle.Regular, GraphicsUnit.Point, (byte)162);
            SatisFiyat3Buton.ForeColor = SystemColors.ButtonFace;
            SatisFiyat3Buton.Image = (Image)resources.GetObject("SatisFiyat3Buton.Image");
            SatisFiyat3Buton.ImageAlign = ContentAlignment.TopRight;
            SatisFiyat3Buton.Location = new Point(317, 1);
            SatisFiyat3Buton.Margin = new Padding(1);
            SatisFiyat3Buton.Name = "SatisFiyat3Buton";
            SatisFiyat3Buton.Size = new Size(156, 46);
            SatisFiyat3Buton.TabIndex = 23;
            SatisFiyat3Buton.Text = "Fiyat 3";
            SatisFiyat3Buton.TextAlign = ContentAlignment.BottomLeft;
            SatisFiyat3Buton.UseVisualStyleBackColor = false;
            SatisFiyat3Buton.Click += new EventHandler(SatisFiyat3Buton_Click);
            // 
            // SatisFiyat2Buton
            // 
            SatisFiyat2Buton.BackColor = Color.FromArgb(44, 101, 135);
            SatisFiyat2Buton.BackgroundImage = (Image)resources.GetObject("SatisFiyat2Buton.BackgroundImage");
            SatisFiyat2Buton.Dock = DockStyle.Fill;
            SatisFiyat2Buton.FlatAppearance.BorderSize = 0;
            SatisFiyat2Buton.FlatAppearance.MouseOverBackColor = Color.DodgerBlue;
            SatisFiyat2Buton.FlatStyle = FlatStyle.Flat;
            SatisFiyat2Buton.Font = new Font("Franklin Gothic Medium", 8F, FontStyle.Regular, GraphicsUnit.Point, (byte)162);
            SatisFiyat2Buton.ForeColor = SystemColors.ButtonFace;
            SatisFiyat2Buton.Image = (Image)resources.GetObject("SatisFiyat2Buton.Image");
            SatisFiyat2Buton.ImageAlign = ContentAlignment.TopRight;
            SatisFiyat2Buton.Location = new Point(159, 1);
            SatisFiyat2Buton.Margin = new Padding(1);
            SatisFiyat2Buton.Name = "SatisFiyat2Buton";
            SatisFiyat2Buton.Size = new Size(156, 46);
            SatisFiyat2Buton.TabIndex = 22;
            SatisFiyat2Buton.Text = "\r\nFiyat 2";
            SatisFiyat2Buton.TextAlign = ContentAlignment.BottomLeft;
            SatisFiyat2Buton.UseVisualStyleBackColor = false;
            SatisFiyat2Buton.Click += new EventHandler(SatisFiyat2Buton_Click);
            // 
            // panel6
            // 
            panel6.Controls.Add(button13);
            panel6.Controls.Add(checkBoxKargo);
            panel6.Controls.Add(SatisLabel);
            panel6.Controls.Add(yazcheckBox);
            panel6.Controls.Add(FaturaKesCheckBox);
            panel6.Controls.Add(label6);
            panel6.Controls.Add(YaziciTuruComboBox);
            panel6.Controls.Add(SatisYapButton);
            panel6.Controls.Add(button8);
            panel6.Dock = DockStyle.Bottom;
            panel6.Location = new Point(0, 120);
            panel6.Name = "panel6";
            panel6.Padding = new Padding(6);
            panel6.Size = new Size(634, 75);
            panel6.TabIndex = 20;
            // 
            // button13
            // 
            button13.BackColor = Color.Yellow;
            button13.BackgroundImageLayout = ImageLayout.Stretch;
            button13.FlatAppearance.BorderColor = Color.FromArgb(53, 109, 134);
            button13.FlatAppearance.BorderSize = 2;
            button13.FlatAppearance.MouseOverBackColor = Color.DodgerBlue;
            button13.FlatStyle = FlatStyle.Flat;
            button13.Font = new Font("Franklin Gothic Medium", 10F, FontStyle.Regular, GraphicsUnit.Point, (byte)162);
            button13.ForeColor = SystemColors.ActiveCaptionText;
            button13.ImageAlign = ContentAlignment.MiddleLeft;
            button13.Location = new Point(5, 7);
            button13.Margin = new Padding(1);
            button13.Name = "button13";
            button13.Size = new Size(102, 34);
            button13.TabIndex = 43;
            button13.Text = "Yazdır";
            button13.TextAlign = ContentAlignment.MiddleRight;
            button13.UseVisualStyleBackColor = false;
            button13.Click += new EventHandler(button13_Click);
            // 
            // checkBoxKargo
            // 
            checkBoxKargo.AutoSize = true;
            checkBoxKargo.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Bold, GraphicsUnit.Point, (byte)162);
            checkBoxKargo.ForeColor = Color.White;
            checkBoxKargo.Location = new Point(325, 3);
            checkBoxKargo.Name = "checkBoxKargo";
            checkBoxKargo.Size = new Size(113, 20);
            checkBoxKargo.TabIndex = 42;
            checkBoxKargo.Text = "Kargo Etiket";
            checkBoxKargo.UseVisualStyleBackColor = true;
            // 
            // SatisLabel
            // 
            SatisLabel.AutoSize = true;
            SatisLabel.BackColor = Color.FromArgb(255, 128, 0);
            SatisLabel.BorderStyle = BorderStyle.FixedSingle;
            SatisLabel.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, (byte)162);
            SatisLabel.ForeColor = Color.White;
            SatisLabel.Location = new Point(475, 42);
            SatisLabel.Name = "SatisLabel";
            SatisLabel.Size = new Size(137, 27);
            SatisLabel.TabIndex = 41;
            SatisLabel.Text = "Satış Yapılıyor";
            SatisLabel.Visible = false;
            SatisLabel.Click += new EventHandler(SatisLabel_Click);
            // 
            // yazcheckBox
            // 
            yazcheckBox.AutoSize = true;
            yazcheckBox.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Bold, GraphicsUnit.Point, (byte)162);
            yazcheckBox.ForeColor = Color.White;
            yazcheckBox.Location = new Point(325, 55);
            yazcheckBox.Name = "yazcheckBox";
            yazcheckBox.Size = new Size(73, 20);
            yazcheckBox.TabIndex = 31;
            yazcheckBox.Text = "Yazdır";
            yazcheckBox.UseVisualStyleBackColor = true;
            // 
            // FaturaKesCheckBox
            // 
            FaturaKesCheckBox.AutoSize = true;
            FaturaKesCheckBox.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Bold, GraphicsUnit.Point, (byte)162);
            FaturaKesCheckBox.ForeColor = Color.White;
            FaturaKesCheckBox.Location = new Point(325, 29);
            FaturaKesCheckBox.Name = "FaturaKesCheckBox";
            FaturaKesCheckBox.Size = new Size(103, 20);
            FaturaKesCheckBox.TabIndex = 30;
            FaturaKesCheckBox.Text = "Fatura Kes";
            FaturaKesCheckBox.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Bold, GraphicsUnit.Point, (byte)162);
            label6.ForeColor = Color.White;
            label6.Location = new Point(7, 54);
            label6.Name = "label6";
            label6.Size = new Size(100, 17);
            label6.TabIndex = 29;
            label6.Text = "Yazıcı Türü :";
            // 
            // YaziciTuruComboBox
            // 
            YaziciTuruComboBox.BackColor = Color.Purple;
            YaziciTuruComboBox.ForeColor = Color.White;
            YaziciTuruComboBox.FormattingEnabled = true;
            YaziciTuruComboBox.Items.AddRange(new object[] { "A4", "Fiş" });
            YaziciTuruComboBox.Location = new Point(114, 51);
            YaziciTuruComboBox.Name = "YaziciTuruComboBox";
            YaziciTuruComboBox.Size = new Size(155, 24);
            YaziciTuruComboBox.TabIndex = 20;
            YaziciTuruComboBox.TextChanged += new EventHandler(YaziciTuruComboBox_TextChanged);
            // 
            // SatisYapButton
            // 
            SatisYapButton.BackColor = Color.FromArgb(255, 128, 0);
            SatisYapButton.BackgroundImageLayout = ImageLayout.Stretch;
            SatisYapButton.FlatAppearance.BorderColor = Color.FromArgb(53, 109, 134);
            SatisYapButton.FlatAppearance.BorderSize = 2;
            SatisYapButton.FlatAppearance.MouseOverBackColor = Color.DodgerBlue;
            SatisYapButton.FlatStyle = FlatStyle.Flat;
            SatisYapButton.Font = new Font("Franklin Gothic Medium", 12F, FontStyle.Regular, GraphicsUnit.Point, (byte)162);
            SatisYapButton.ForeColor = SystemColors.ButtonHighlight;
            SatisYapButton.Image = (Image)resources.GetObject("SatisYapButton.Image");
            SatisYapButton.ImageAlign = ContentAlignment.MiddleLeft;
            SatisYapButton.Location = new Point(460, -2);
            SatisYapButton.Margin = new Padding(1);
            SatisYapButton.Name = "SatisYapButton";
            SatisYapButton.Size = new Size(168, 76);
            SatisYapButton.TabIndex = 19;
            SatisYapButton.Text = "Satış Yap";
            SatisYapButton.TextAlign = ContentAlignment.BottomRight;
            SatisYapButton.UseVisualStyleBackColor = false;
            SatisYapButton.Click += new EventHandler(button1_Click);
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.ImageScalingSize = new Size(20, 20);
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] { siparişiİptalEtToolStripMenuItem, sepetiSpiarişeDönüştürToolStripMenuItem });
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new Size(241, 52);
            // 
            // siparişiİptalEtToolStripMenuItem
            // 
            siparişiİptalEtToolStripMenuItem.Name = "siparişiİptalEtToolStripMenuItem";
            siparişiİptalEtToolStripMenuItem.Size = new Size(240, 24);
            siparişiİptalEtToolStripMenuItem.Text = "Siparişi İptal Et";
            siparişiİptalEtToolStripMenuItem.Click += new EventHandler(siparişiİptalEtToolStripMenuItem_Click);
            // 
            // sepetiSpiarişeDönüştürToolStripMenuItem
            // 
            sepetiSpiarişeDönüştürToolStripMenuItem.Name = "sepetiSpiarişeDönüştürToolStripMenuItem";
            sepetiSpiarişeDönüştürToolStripMenuItem.Size = new Size(240, 24);
            sepetiSpiarişeDönüştürToolStripMenuItem.Text = "Sepeti Spiarişe Dönüştür";
            sepetiSpiarişeDönüştürToolStripMenuItem.Click += new EventHandler(sepetiSpiarişeDönüştürToolStripMenuItem_Click);
            // 
            // contextMenuStrip2
            // 
            contextMenuStrip2.ImageScalingSize = new Size(20, 20);
            contextMenuStrip2.Items.AddRange(new ToolStripItem[] { seçiliSatırıSilToolStripMenuItem });
            contextMenuStrip2.Name = "contextMenuStrip2";
            contextMenuStrip2.Size = new Size(172, 28);
            // 
            // seçiliSatırıSilToolStripMenuItem
            // 
            seçiliSatırıSilToolStripMenuItem.Name = "seçiliSatırıSilToolStripMenuItem";
            seçiliSatırıSilToolStripMenuItem.Size = new Size(171, 24);
            seçiliSatırıSilToolStripMenuItem.Text = "Seçili Satırı Sil";
            seçiliSatırıSilToolStripMenuItem.Click += new EventHandler(seçiliSatırıSilToolStripMenuItem_Click);
            // 
            // SepetListe
            // 
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(24, 55, 80);
            ClientSize = new Size(1349, 686);
            Controls.Add(splitContainer1);
            Name = "SepetListe";
            Padding = new Padding(10);
            Text = "SepetListe";
            Load += new EventHandler(SepetListe_Load);
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            panel8.ResumeLayout(false);
            panel8.PerformLayout();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel1.PerformLayout();
            splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            panel5.ResumeLayout(false);
            panel5.PerformLayout();
            panel1.ResumeLayout(false);
            ((ISupportInitialize)dataGridView1).EndInit();
            panel9.ResumeLayout(false);
            panel9.PerformLayout();
            panel10.ResumeLayout(false);
            panel10.PerformLayout();
            panel2.ResumeLayout(false);
            ((ISupportInitialize)dataGridView5).EndInit();
            panel4.ResumeLayout(false);
            panel4.PerformLayout();
            panel7.ResumeLayout(false);
            panel7.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            panel6.ResumeLayout(false);
            panel6.PerformLayout();
            contextMenuStrip1.ResumeLayout(false);
            contextMenuStrip2.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
