using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ExcelDataReader;
using System.Data;

namespace telmeTia
{
    public class googleResimYukle : Form
    {
        private IContainer components;

        private DataGridView dataGridView1;

        private List<string> imageUrls = new List<string>();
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






        public googleResimYukle()
        {
            InitializeComponent();


        }
        private void googleResimYukle_Load(object sender, EventArgs e)
        {
            try
            {
                string excelKlasor = @"C:\DATA\EXCEL";
                SonExceliBulVeGridDoldur(excelKlasor);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Excel aktarım hatası:\n" + ex.Message);
            }
        }
        /// <summary>
        /// Picks the most recently written file matching *.xls*, so both .xls and .xlsx qualify.
        /// </summary>
        private void SonExceliBulVeGridDoldur(string klasor)
        {
            if (!System.IO.Directory.Exists(klasor))
            {
                MessageBox.Show("Klasör bulunamadı: " + klasor);
                return;
            }

            var dizin = new System.IO.DirectoryInfo(klasor);
            // If two files share the same write time, which one wins is not defined.
            var sonExcel = dizin.GetFiles("*.xls*")
                                .OrderByDescending(f => f.LastWriteTime)
                                .FirstOrDefault();

            if (sonExcel == null)
            {
                MessageBox.Show("Klasörde Excel yok: " + klasor);
                return;
            }

            KartalSablon_ExceldenGridDoldur(sonExcel.FullName);
        }
        /// <summary>
        /// Reads the first sheet of the given workbook into the grid, replacing any rows already
        /// shown.
        /// </summary>
        private void KartalSablon_ExceldenGridDoldur(string excelPath)
        {
            if (!System.IO.File.Exists(excelPath))
            {
                MessageBox.Show("Excel bulunamadı: " + excelPath);
                return;
            }

            // Registers the legacy code pages that ExcelDataReader needs to decode older .xls
            // files.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

            dataGridView1.Rows.Clear();

            // FileShare.ReadWrite lets the file be read while another program still has it open.
            using (var stream = System.IO.File.Open(excelPath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
            using (var reader = ExcelReaderFactory.CreateReader(stream))
            {
                // Headers are off, so row and column indexes are raw sheet positions starting at
                // zero.
                var ds = reader.AsDataSet(new ExcelDataSetConfiguration
                {
                    ConfigureDataTable = _ => new ExcelDataTableConfiguration
                    {
                        UseHeaderRow = false
                    }
                });

                if (ds.Tables.Count == 0)
                {
                    MessageBox.Show("Excel sayfası bulunamadı.");
                    return;
                }

                var dt = ds.Tables[0];

                // Product lines start at sheet row index 9; anything above it is skipped.
                for (int r = 9; r < dt.Rows.Count; r++)
                {
                    string c1 = GetStr(dt.Rows[r][0]);

                    // A first cell starting with "Sat", in any case, ends the item list.
                    if (c1.StartsWith("Sat", StringComparison.OrdinalIgnoreCase))
                        break;

                    string barkod = GetStr(dt.Rows[r][1]);
                    // An empty barcode also ends the list, so a blank row in the middle drops
                    // every row after it.
                    if (string.IsNullOrWhiteSpace(barkod))
                        break;

                    decimal miktar = GetDec(dt.Rows[r][2]);
                    string birim = GetStr(dt.Rows[r][3]);
                    string urunAdi = GetStr(dt.Rows[r][4]);
                    decimal fiyat = GetDec(dt.Rows[r][6]);
                    decimal satisfiyat = GetDec(dt.Rows[r][7]);
                    decimal IskontoSatisYuzdesi = GetDec(dt.Rows[r][8]);

                    // Percent difference between the two prices, kept at two decimals; 0 when
                    // fiyat is zero or negative, which avoids dividing by zero. Example: fiyat
                    // 200, satisfiyat 150 gives 25.00.
                    decimal I = 0m;
                    if (fiyat > 0)
                        I = Math.Round((fiyat - satisfiyat) / fiyat * 100, 2);

                    int idx = dataGridView1.Rows.Add();
                    var row = dataGridView1.Rows[idx];

                    row.Cells[0].Value = barkod;
                    row.Cells[1].Value = urunAdi;
                    row.Cells[2].Value = miktar;
                    row.Cells[3].Value = birim;
                    // Cell 4 sits under the purchase price header but receives satisfiyat.
                    row.Cells[4].Value = satisfiyat;
                }
            }
        }

        /// <summary>
        /// Never returns null; a null cell becomes an empty string and other values are trimmed.
        /// </summary>
        private string GetStr(object o)
        {
            return (o == null ? "" : o.ToString() ?? "").Trim();
        }

        /// <summary>
        /// Never throws on bad input; null, blank or unparsable values all give 0.
        /// </summary>
        private decimal GetDec(object o)
        {
            if (o == null) return 0m;

            // numeric ise direkt
            if (o is double d) return Convert.ToDecimal(d);
            if (o is float f) return Convert.ToDecimal(f);
            if (o is decimal m) return m;
            if (o is int i) return i;

            // metinse senin format
            var s = (o.ToString() ?? "").Trim();
            if (string.IsNullOrWhiteSpace(s)) return 0m;

            // 1.234,56 => 1234.56 gibi
            var tr = System.Globalization.CultureInfo.GetCultureInfo("tr-TR");
            // NumberStyles.Any with Turkish culture reads "." as thousands and "," as decimal, so
            // "1.234,56" gives 1234.56.
            if (decimal.TryParse(s, System.Globalization.NumberStyles.Any, tr, out var v)) return v;

            // bazen "1234.56" gibi gelirse
            var inv = System.Globalization.CultureInfo.InvariantCulture;
            // Only reached when the Turkish parse fails.
            if (decimal.TryParse(s, System.Globalization.NumberStyles.Any, inv, out v)) return v;

            return 0m;
        }







        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Barkod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UrunAdi = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Miktar = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Birim = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Fiyat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Toplam = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.KatSayi = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SatisFiyat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.iskontoOran = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.KDV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.DodgerBlue;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Barkod,
            this.UrunAdi,
            this.Miktar,
            this.Birim,
            this.Fiyat,
            this.Toplam,
            this.KatSayi,
            this.SatisFiyat,
            this.iskontoOran,
            this.KDV});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Red;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dataGridView1.Location = new System.Drawing.Point(0, 96);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersWidth = 51;
            this.dataGridView1.RowTemplate.Height = 24;
            this.dataGridView1.Size = new System.Drawing.Size(1463, 482);
            this.dataGridView1.TabIndex = 3;


            // 
            // Barkod
            // 
            this.Barkod.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Barkod.HeaderText = "Barkod";
            this.Barkod.MinimumWidth = 6;
            this.Barkod.Name = "Barkod";
            this.Barkod.Width = 200;
            // 
            // UrunAdi
            // 
            this.UrunAdi.HeaderText = "Ürün Adı";
            this.UrunAdi.MinimumWidth = 6;
            this.UrunAdi.Name = "UrunAdi";
            this.UrunAdi.Width = 537;
            // 
            // Miktar
            // 
            this.Miktar.HeaderText = "Miktar";
            this.Miktar.MinimumWidth = 6;
            this.Miktar.Name = "Miktar";
            this.Miktar.Width = 80;
            // 
            // Birim
            // 
            this.Birim.HeaderText = "Birim";
            this.Birim.MinimumWidth = 6;
            this.Birim.Name = "Birim";
            this.Birim.Width = 76;
            // 
            // Fiyat
            // 
            this.Fiyat.HeaderText = "Alış Fiyatı";
            this.Fiyat.MinimumWidth = 6;
            this.Fiyat.Name = "Fiyat";
            this.Fiyat.Width = 117;
            // 
            // Toplam
            // 
            this.Toplam.HeaderText = "Toplam Tutar";
            this.Toplam.MinimumWidth = 6;
            this.Toplam.Name = "Toplam";
            this.Toplam.Width = 110;
            // 
            // KatSayi
            // 
            this.KatSayi.HeaderText = "Paket içi Adet";
            this.KatSayi.MinimumWidth = 6;
            this.KatSayi.Name = "KatSayi";
            this.KatSayi.Width = 110;
            // 
            // SatisFiyat
            // 
            this.SatisFiyat.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.SatisFiyat.HeaderText = "Satış Fiyatı";
            this.SatisFiyat.MinimumWidth = 6;
            this.SatisFiyat.Name = "SatisFiyat";
            // 
            // iskontoOran
            // 
            this.iskontoOran.HeaderText = "iskonto Oranı";
            this.iskontoOran.MinimumWidth = 6;
            this.iskontoOran.Name = "iskontoOran";
            this.iskontoOran.Width = 60;
            // 
            // KDV
            // 
            this.KDV.HeaderText = "+ KDV";
            this.KDV.MinimumWidth = 6;
            this.KDV.Name = "KDV";
            this.KDV.Width = 50;


            
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1463, 578);
            this.Controls.Add(this.dataGridView1);
            this.Name = "googleResimYukle";
            this.Text = "googleResimYukle";
            Load += new System.EventHandler(googleResimYukle_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
