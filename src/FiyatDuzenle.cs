using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;


namespace telmeTia
{
    public class FiyatDuzenle : Form
    {
        int subeNumarasi;
        string EtiketTuru;
        int digerSube;

        private System.ComponentModel.IContainer components = null;
        private Panel panel1;
        private Button Getir;
        public TextBox UrunlerUrunAdTextbox;
        private TextBox UrunlerBarkodTextBox;
        private Label label10;
        private Label label9;
        private Label UrunlerKatagorilabel;
        private ComboBox UrunlerKatagoriComboBox1;
        private Label label1;
        private ComboBox FirmaComboBox;
        private SplitContainer splitContainer1;
        private ContextMenuStrip contextMenuStrip1;
        private DataGridView dataGridView1;
        private DataGridViewImageColumn Resim;

        private string ResimAdi = "Yok";

        string bilgisayarAdi = Environment.MachineName;

        public FiyatDuzenle()
        {
            InitializeComponent();

        }

       

        private void FiyatDuzenle_Load(object sender, EventArgs e)
        {


            // The branch number and label type come from the Bilgisayar row matching this
            // machine's name. With no row, subeNumarasi stays 0 and is treated as branch 1's
            // counterpart, so digerSube becomes 1 and Getir_Click shows nothing.
            using (var db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                var sube = db.Bilgisayar
                   .Where(a => a.BilgisayarAdi == bilgisayarAdi)
                   .FirstOrDefault(); // İlk eşleşen öğeyi al

                if (sube != null)
                {
                    subeNumarasi = sube.KurulumNo;
                    EtiketTuru = sube.EtiketTuru.ToString();
                }

                // Only branches 1 and 2 exist, so the other branch is whichever number this one is
                // not.
                if (subeNumarasi == 1)
                {
                    digerSube = 2;
                }
                else
                {
                    digerSube = 1;
                }
                var frimalar = db.Firma.ToList();

                FirmaComboBox.DataSource = frimalar;
                FirmaComboBox.DisplayMember = "FirmaAdi";
                // Index -1 leaves the firm box empty so it does not filter the first search.
                FirmaComboBox.SelectedIndex = -1;

                // The image column fills lazily, with only the rows visible after a scroll loading
                // their pictures.
                dataGridView1.Scroll += DataGridView1_Scroll;
            }
        }
        private void DataGridView1_Scroll(object sender, ScrollEventArgs e)
        {
            // The returned task is not awaited, so several scrolls can start overlapping passes
            // over the same rows.
            LoadVisibleImages(); // Scroll olduğunda resimleri kontrol et
        }
        /// <summary>
        /// This loads a picture for every displayed row, one at a time in row order. A missing
        /// ResimUrl, a failed download or any error puts the "Resim Yok" placeholder in that cell
        /// instead.
        /// </summary>
        private async Task LoadVisibleImages()
        {
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                if (row.Displayed) // Sadece görünen satırlarda resmi yükle
                {
                    try
                    {
                        if (row.Cells["ResimUrl"].Value != null)
                        {
                            // ResimUrl holds only a file name, which is appended to the fixed
                            // upload folder.
                            string imageUrl = "https://urunresim.example/uploads/urunresimleri/" + row.Cells["ResimUrl"].Value.ToString();
                            Image img = await GetImageFromUrlAsync(imageUrl);

                            if (img != null)
                            {
                                row.Cells["Resim"].Value = img;
                            }
                            else
                            {
                                row.Cells["Resim"].Value = GetDefaultImage();
                            }
                        }
                        else
                        {
                            row.Cells["Resim"].Value = GetDefaultImage();
                        }
                    }
                    catch
                    {
                        row.Cells["Resim"].Value = GetDefaultImage();
                    }
                }
            }
        }

      

        private async void Getir_Click(object sender, EventArgs e)
        {
            using (var dbServer = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
            {
                try
                {
                    using (var db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                    {
                        // At least one of name, barcode or firm must be filled. The category box
                        // is not part of the filter.
                        if (UrunlerUrunAdTextbox.Text != "" || UrunlerBarkodTextBox.Text != "" || FirmaComboBox.Text != "")
                        {

                            if (dbServer != null)
                            {
                                dataGridView1.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 8);

                                string firman = FirmaComboBox.Text;

                                if (subeNumarasi == 1)
                                {
                                    // Each own-branch row is paired with the first other-branch
                                    // row that has the same barcode. Rows with no match show a
                                    // SubeFiyat of 0.
                                    var urunlerQuery = dbServer.Urunler
                                        .Where(a => a.UrunAdi != "Silinmiş Ürün")
                                        .Select(a => new
                                        {
                                            a.UrunId,
                                            a.UrunBarkod,
                                            a.UrunAdi,
                                            a.StokMiktari,
                                            a.Birim,
                                            a.AlisFiyati,
                                            a.Grup1,
                                            DigerSube = dbServer.Urunler2
                                                .Where(su => su.UrunBarkod == a.UrunBarkod)
                                                .Select(su => su.SatisFiyati1)
                                                .FirstOrDefault(),
                                            a.SatisFiyati1,
                                            a.islemTarih,
                                            a.ResimUrl
                                        })
                                        .ToList()
                                        .Select(x => new
                                        {
                                            x.UrunId,
                                            x.UrunBarkod,
                                            x.UrunAdi,
                                            x.StokMiktari,
                                            x.Birim,
                                            x.AlisFiyati,
                                            x.SatisFiyati1,
                                            x.Grup1,
                                            SubeNo = digerSube,
                                            SubeFiyat = x.DigerSube ?? 0,
                                            x.islemTarih,
                                            x.ResimUrl
                                        })
                                        .ToList();

                                    // FirmaComboBox.Text is matched exactly against Grup1. The
                                    // text is upper-cased as it is typed, so it matches only Grup1
                                    // values stored in upper case.
                                    if (!string.IsNullOrEmpty(firman))
                                    {
                                        urunlerQuery = urunlerQuery
                                            .Where(a => a.Grup1 == firman)
                                            .ToList();
                                    }

                                    if (!string.IsNullOrEmpty(UrunlerUrunAdTextbox.Text))
                                    {
                                        urunlerQuery = urunlerQuery
                                            .Where(a => a.UrunAdi.Contains(UrunlerUrunAdTextbox.Text))
                                            .ToList();
                                    }

                                    // A barcode found in YardimciBarkod is swapped for its
                                    // KontakBarkod, so scanning an auxiliary barcode finds the
                                    // main product. An unknown barcode is searched as typed.
                                    if (!string.IsNullOrEmpty(UrunlerBarkodTextBox.Text))
                                    {
                                        string UrunBarkod = UrunlerBarkodTextBox.Text.Trim();
                                        var barkodKontrol = dbServer.YardimciBarkod.Where(a => a.YBarkod == UrunBarkod).FirstOrDefault();
                                        if (barkodKontrol != null)
                                        {
                                            UrunBarkod = barkodKontrol.KontakBarkod;
                                        }

                                        urunlerQuery = urunlerQuery
                                            .Where(a => a.UrunBarkod == UrunBarkod)
                                            .ToList();
                                    }

                                    urunlerQuery = urunlerQuery
                                        .OrderByDescending(a => a.islemTarih)
                                        .ToList();

                                    if (!dataGridView1.Columns.Contains("Resim"))
                                    {
                                        DataGridViewImageColumn imgCol = new DataGridViewImageColumn
                                        {
                                            Name = "Resim",
                                            HeaderText = "Ürün Resmi",
                                            ImageLayout = DataGridViewImageCellLayout.Stretch
                                        };
                                        dataGridView1.Columns.Add(imgCol);
                                    }

                                    // At this point the rows are still those of the previous
                                    // result. The new rows get their images from LoadVisibleImages
                                    // after the DataSource is set.
                                    foreach (DataGridViewRow row in dataGridView1.Rows)
                                    {
                                        row.Cells["Resim"].Value = GetDefaultImage();
                                    }


                                    dataGridView1.DataSource = urunlerQuery;

                                    // Göze Görünen Resimleri Yüklemek İçin Kullan
                                    await LoadVisibleImages();


                                    // Sütun görünürlük ve formatlama ayarları
                                    dataGridView1.Visible = true;
                                    dataGridView1.Columns["UrunId"].Visible = false;
                                    dataGridView1.Columns["ResimUrl"].Visible = false;
                                    dataGridView1.Columns["islemTarih"].Visible = false;

                                    // Sütun formatlama ve renk ayarları
                                    dataGridView1.Columns["AlisFiyati"].DefaultCellStyle.Format = "C2";
                                    dataGridView1.Columns["AlisFiyati"].DefaultCellStyle.BackColor = Color.Orange;

                                    dataGridView1.Columns["SubeNo"].DefaultCellStyle.BackColor = Color.Yellow;

                                    dataGridView1.Columns["SubeFiyat"].DefaultCellStyle.Format = "C2";
                                    dataGridView1.Columns["SubeFiyat"].DefaultCellStyle.BackColor = Color.Yellow;

                                    dataGridView1.Columns["SatisFiyati1"].DefaultCellStyle.Format = "C2";
                                    dataGridView1.Columns["SatisFiyati1"].DefaultCellStyle.BackColor = Color.Salmon;



                                    // Genel ayarlar
                                    dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                                    dataGridView1.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                                    dataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

                                    foreach (DataGridViewColumn col in dataGridView1.Columns)
                                    {
                                        if (col.Name == "Resim")
                                        {
                                            col.Width = 190; // Resim sütununun genişliği
                                        }
                                    }


                                    foreach (DataGridViewRow row in dataGridView1.Rows)
                                    {
                                        row.Height = 150; // Satır yüksekliği
                                        ((DataGridViewImageCell)row.Cells["Resim"]).ImageLayout = DataGridViewImageCellLayout.Stretch; // Resmi hücre içine sığdır
                                    }
                                }

                                // This branch repeats the branch-1 query with the tables swapped,
                                // and it also sets fixed column widths.
                                if (subeNumarasi == 2)
                                {
                                    var urunlerQuery = dbServer.Urunler2
                                        .Where(a => a.UrunAdi != "Silinmiş Ürün")
                                        .Select(a => new
                                        {
                                            a.UrunId,
                                            a.UrunBarkod,
                                            a.UrunAdi,
                                            a.StokMiktari,
                                            a.Birim,
                                            a.AlisFiyati,
                                            a.Grup1,
                                            DigerSube = dbServer.Urunler
                                                .Where(su => su.UrunBarkod == a.UrunBarkod)
                                                .Select(su => su.SatisFiyati1)
                                                .FirstOrDefault(),
                                            a.SatisFiyati1,
                                            a.islemTarih,
                                            a.ResimUrl
                                        })
                                        .ToList()
                                        .Select(x => new
                                        {
                                            x.UrunId,
                                            x.UrunBarkod,
                                            x.UrunAdi,
                                            x.StokMiktari,
                                            x.Birim,
                                            x.AlisFiyati,
                                            x.SatisFiyati1,
                                            x.Grup1,
                                            SubeNo = digerSube,
                                            SubeFiyat = x.DigerSube ?? 0,
                                            x.islemTarih,
                                            x.ResimUrl
                                        })
                                        .ToList();

                                    if (!string.IsNullOrEmpty(firman))
                                    {
                                        urunlerQuery = urunlerQuery
                                            .Where(a => a.Grup1 == firman)
                                            .ToList();
                                    }

                                    if (!string.IsNullOrEmpty(UrunlerUrunAdTextbox.Text))
                                    {
                                        urunlerQuery = urunlerQuery
                                            .Where(a => a.UrunAdi.Contains(UrunlerUrunAdTextbox.Text))
                                            .ToList();
                                    }

                                    if (!string.IsNullOrEmpty(UrunlerBarkodTextBox.Text))
                                    {
                                        string UrunBarkod = UrunlerBarkodTextBox.Text.Trim();
                                        var barkodKontrol = dbServer.YardimciBarkod
                                            .Where(a => a.YBarkod == UrunBarkod)
                                            .FirstOrDefault();
                                        if (barkodKontrol != null)
                                        {
                                            UrunBarkod = barkodKontrol.KontakBarkod;
                                        }

                                        urunlerQuery = urunlerQuery
                                            .Where(a => a.UrunBarkod == UrunBarkod)
                                            .ToList();
                                    }

                                    urunlerQuery = urunlerQuery
                                        .OrderByDescending(a => a.islemTarih)
                                        .ToList();

                                    // The DataSource is set here and again after the "Resim"
                                    // values are reset, so the reset applies to the new rows
                                    // before the images load.
                                    dataGridView1.DataSource = urunlerQuery;

                                    if (!dataGridView1.Columns.Contains("Resim"))
                                    {
                                        DataGridViewImageColumn imgCol = new DataGridViewImageColumn
                                        {
                                            Name = "Resim",
                                            HeaderText = "Ürün Resmi",
                                            ImageLayout = DataGridViewImageCellLayout.Stretch
                                        };
                                        dataGridView1.Columns.Add(imgCol);
                                    }

                                    foreach (DataGridViewRow row in dataGridView1.Rows)
                                    {
                                        row.Cells["Resim"].Value = GetDefaultImage();
                                    }


                                    dataGridView1.DataSource = urunlerQuery;

                                    // Göze Görünen Resimleri Yüklemek İçin Kullan
                                    await LoadVisibleImages();



                                    dataGridView1.Columns["UrunId"].Width = 20;
                                    dataGridView1.Columns["UrunAdi"].Width = 300;
                                    dataGridView1.Columns["StokMiktari"].Width = 50;
                                    dataGridView1.Columns["Birim"].Width = 50;
                                    dataGridView1.Columns["AlisFiyati"].Width = 60;
                                    dataGridView1.Columns["AlisFiyati"].DefaultCellStyle.Format = "C2";
                                    dataGridView1.Columns["AlisFiyati"].DefaultCellStyle.BackColor = Color.Orange;
                                    dataGridView1.Columns["Grup1"].Width = 120;
                                    dataGridView1.Columns["SubeNo"].Width = 60;
                                    dataGridView1.Columns["SubeNo"].DefaultCellStyle.BackColor = Color.Yellow;
                                    dataGridView1.Columns["SubeFiyat"].Width = 80;
                                    dataGridView1.Columns["SubeFiyat"].DefaultCellStyle.Format = "C2";
                                    dataGridView1.Columns["SubeFiyat"].DefaultCellStyle.BackColor = Color.Yellow;
                                    dataGridView1.Columns["SatisFiyati1"].Width = 80;
                                    dataGridView1.Columns["SatisFiyati1"].DefaultCellStyle.Format = "C2";
                                    dataGridView1.Columns["SatisFiyati1"].DefaultCellStyle.BackColor = Color.Salmon;
                                    dataGridView1.Visible = true;
                                    dataGridView1.Columns["UrunId"].Visible = false;
                                    dataGridView1.Columns["ResimUrl"].Visible = false;
                                    dataGridView1.Columns["islemTarih"].Visible = false;

                                    // Genel ayarlar
                                    dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                                    dataGridView1.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                                    dataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

                                    foreach (DataGridViewColumn col in dataGridView1.Columns)
                                    {
                                        if (col.Name == "Resim")
                                        {
                                            col.Width = 190; // Resim sütununun genişliği
                                        }

                                    }


                                    foreach (DataGridViewRow row in dataGridView1.Rows)
                                    {
                                        row.Height = 150; // Satır yüksekliği
                                        ((DataGridViewImageCell)row.Cells["Resim"]).ImageLayout = DataGridViewImageCellLayout.Stretch; // Resmi hücre içine sığdır
                                    }
                                }
                            }
                            else
                            {
                                MessageBox.Show("İnternet bağlantısı Yok !!!");
                            }

                        }
                        else
                        {
                            MessageBox.Show("En az Bir veri Giriniz !");
                        }

                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show("Bir hata oluştu: " + ex.Message);
                }
            }
        }
        //-----------------------------------------------
        //Getir Sonu.
        //-----------------------------------------------
        //Fotoğraf Bloğu
        //-----------------------------------------------

        private async Task<Image> GetImageFromUrlAsync(string url)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    byte[] imageBytes = await client.DownloadDataTaskAsync(url);
                    // Image.FromStream needs its stream kept open for the image's lifetime, so a
                    // Bitmap copy is returned before the stream is disposed.
                    using (MemoryStream ms = new MemoryStream(imageBytes))
                    using (Image gelenResim = Image.FromStream(ms))
                    {
                        return new Bitmap(gelenResim);
                    }
                }
            }
            catch
            {
                return null;
            }
        }

        // "Resim Yok" görseli döndüren metod
        private Image GetDefaultImage()
        {
            try
            {
                System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(150, 150);
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp))
                {
                    g.Clear(System.Drawing.Color.Gray);
                    g.DrawString("Resim Yok", new System.Drawing.Font("Arial", 20), System.Drawing.Brushes.White, new System.Drawing.PointF(10, 60));
                }
                return bmp;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        // Resim URL'den Image nesnesi döndüren fonksiyon
        private Image GetImageFromUrl(string url)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    byte[] imageBytes = client.DownloadData(url);
                    using (MemoryStream ms = new MemoryStream(imageBytes))
                    using (Image gelenResim = Image.FromStream(ms))
                    {
                        return new Bitmap(gelenResim);
                    }
                }
            }
            catch
            {
                // Hata oluşursa null döndür.
                return null;
            }
        }
        //-----------------------------------------------
        //Fotoğraf Bloğu Sonu
        //-----------------------------------------------

        private void dataGridView1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Column index 7 is the own-branch SatisFiyati1 column, counted in the grid's column
            // order. That order is the designer "Resim" column first, then the query's fields with
            // UrunId at 0. Adding, removing or reordering fields in the Getir_Click projection
            // shifts this index and the Cells[2] and Cells[3] reads below.
            if (e.RowIndex >= 0 && e.ColumnIndex == 7 && e.Button == MouseButtons.Right)
            {
                dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = false;
                // Cells[2] is read as the barcode and Cells[3] as the product name. Both rely on
                // the same column order as the index 7 check above.
                string Griddekibarkod = dataGridView1.Rows[e.RowIndex].Cells[2].Value.ToString();

                DataGridViewCell clickedCell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex];

                ContextMenuStrip cn = new ContextMenuStrip();
                cn.BackColor = Color.WhiteSmoke;



                // Başlık ekliyoruz
                ToolStripMenuItem title = new ToolStripMenuItem("Yeni Fiyat");
                title.Enabled = false;  // Başlık tıklanabilir olmasın
                cn.Items.Add(title);

                ToolStripTextBox textBox = new ToolStripTextBox();
                cn.Items.Add(textBox);

                ToolStripButton toolStripButton = new ToolStripButton("Güncelle");
                toolStripButton.BackColor = Color.Salmon;
                toolStripButton.ForeColor = Color.White;
                cn.Items.Add(toolStripButton);

                // The price text is parsed with the machine's current culture, so the decimal
                // separator must match the Windows settings. Text that does not parse shows
                // "Geçerli bir fiyat girin."
                toolStripButton.Click += (s, args) =>
                {
                    string newName = textBox.Text;

                    try
                    {
                        using (var db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                        {
                            double newSatisFiyati = Convert.ToDouble(newName);

                            // Yeni veri ekleme işlemi
                            var urun = db.Urunler.FirstOrDefault(a => a.UrunBarkod == Griddekibarkod);
                            if (urun != null)
                            {
                                // When the two prices are equal, all four price levels take the
                                // new price. Two null prices also compare equal here, so a product
                                // with no price at all takes this branch.
                                if (urun.SatisFiyati1 == urun.SatisFiyati2)
                                {
                                    urun.SatisFiyati1 = newSatisFiyati;
                                    urun.SatisFiyati2 = newSatisFiyati;
                                    urun.SatisFiyati3 = newSatisFiyati;
                                    urun.SatisFiyati4 = newSatisFiyati;
                                    urun.islemTarih = DateTime.Now;
                                    // The price is saved before the label row is added. If the
                                    // label save fails, the new price stays and only the error
                                    // message shows.
                                    db.SaveChanges();

                                    dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = false;
                                    DataGridViewCellStyle newStyleLocal = new DataGridViewCellStyle
                                    {
                                        BackColor = Color.LightGreen, // Hücreyi yeşil yap
                                        Font = new Font(dataGridView1.Font, FontStyle.Bold) // Kalın font
                                    };
                                    dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style = newStyleLocal;
                                    dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = newSatisFiyati.ToString();


                                    // Etiketdb'ye Kaydet ve Etiket Çıktır
                                    Etiketdb dbones = new Etiketdb();

                                    dbones.Barkod = Griddekibarkod;
                                    dbones.YazdirmaDurumu = EtiketTuru;
                                    dbones.EtiketAdet = 1;
                                    dbones.Urunadi = dataGridView1.Rows[e.RowIndex].Cells[3].Value.ToString();
                                    // When the prices were equal, both label prices are
                                    // SatisFiyati1.
                                    dbones.Fiyat1 = urun.SatisFiyati1;
                                    dbones.Fiyat2 = urun.SatisFiyati1;
                                    dbones.islemTarih = DateTime.Now;
                                    dbones.YaziciNo = subeNumarasi.ToString();
                                    dbones.Sube = subeNumarasi.ToString();
                                    db.Etiketdb.Add(dbones);
                                    db.SaveChanges();

                                }
                                else
                                {
                                    // Satış fiyatlarını oranla
                                    double sp1 = urun.SatisFiyati1 ?? 1;
                                    double sp2 = urun.SatisFiyati2 ?? sp1;
                                    // When the two prices differ, their ratio is kept: with
                                    // SatisFiyati1 = 12 and SatisFiyati2 = 10, the ratio is 1.2,
                                    // so a new price of 24 gives SatisFiyati2 = 20. A null
                                    // SatisFiyati2 counts as SatisFiyati1, so it takes the new
                                    // price; a null SatisFiyati1 counts as 1.
                                    double orantı = sp1 / sp2;
                                    urun.SatisFiyati1 = newSatisFiyati;
                                    urun.SatisFiyati2 = newSatisFiyati / orantı;
                                    urun.SatisFiyati3 = newSatisFiyati;
                                    urun.SatisFiyati4 = newSatisFiyati;
                                    urun.islemTarih = DateTime.Now;
                                    db.SaveChanges();


                                    dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = newSatisFiyati.ToString();
                                    dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = Color.LightGreen; // İstediğiniz rengi atayın

                                    // Etiketdb'ye Kaydet ve Etiket Çıktır
                                    Etiketdb dbones = new Etiketdb();

                                    dbones.Barkod = Griddekibarkod;
                                    dbones.YazdirmaDurumu = EtiketTuru;
                                    dbones.EtiketAdet = 1;
                                    dbones.Urunadi = dataGridView1.Rows[e.RowIndex].Cells[3].Value.ToString();
                                    dbones.Fiyat1 = urun.SatisFiyati1;
                                    dbones.Fiyat2 = urun.SatisFiyati2;
                                    dbones.islemTarih = DateTime.Now;
                                    dbones.YaziciNo = subeNumarasi.ToString();
                                    dbones.Sube = subeNumarasi.ToString();
                                    db.Etiketdb.Add(dbones);
                                    db.SaveChanges();
                                }
                            }
                            else
                            {
                                MessageBox.Show("Ürün bulunamadı.");
                            }
                        }
                    }
                    catch (FormatException)
                    {
                        MessageBox.Show("Geçerli bir fiyat girin.");
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Bir hata oluştu: " + ex.Message);
                    }
                };

                // Hücreye ContextMenuStrip'i ata
                clickedCell.ContextMenuStrip = cn;
                cn.Show(Cursor.Position);
            }

            // Column index 10 is SubeFiyat, the other branch's price. A change here is written to
            // the other branch's server table, not to the local database.
            if (e.RowIndex >= 0 && e.ColumnIndex == 10 && e.Button == MouseButtons.Right)
            {
                dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = false;
                string Griddekibarkod = dataGridView1.Rows[e.RowIndex].Cells[2].Value.ToString();

                DataGridViewCell clickedCell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex];

                ContextMenuStrip cn = new ContextMenuStrip();
                cn.BackColor = Color.WhiteSmoke;



                // Başlık ekliyoruz
                ToolStripMenuItem title = new ToolStripMenuItem("Yeni Fiyat");
                title.Enabled = false;  // Başlık tıklanabilir olmasın
                cn.Items.Add(title);

                ToolStripTextBox textBox = new ToolStripTextBox();
                cn.Items.Add(textBox);

                ToolStripButton toolStripButton = new ToolStripButton("Güncelle");
                toolStripButton.BackColor = Color.Salmon;
                toolStripButton.ForeColor = Color.White;
                cn.Items.Add(toolStripButton);
                toolStripButton.Click += (s, args) =>
                {
                    string barkod = textBox.Text;

                    try
                    {
                        double newSatisFiyati = Convert.ToDouble(barkod);

                        // This shows the grid barcode before any update is made.
                        MessageBox.Show(Griddekibarkod);

                        // On branch 1 the other branch's products live in Urunler2, and on branch
                        // 2 they live in Urunler. This mirrors the table choice in Getir_Click.
                        if (subeNumarasi == 1)
                        {
                            using (var dbServer = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
                            {
                                var urun = dbServer.Urunler2
                                        .Where(a => a.UrunBarkod == Griddekibarkod)
                                        .FirstOrDefault();
                                if (urun != null)
                                {
                                    if (urun.SatisFiyati1 == urun.SatisFiyati2)
                                    {
                                        urun.SatisFiyati1 = newSatisFiyati;
                                        urun.SatisFiyati2 = newSatisFiyati;
                                        urun.SatisFiyati3 = newSatisFiyati;
                                        urun.SatisFiyati4 = newSatisFiyati;
                                        urun.islemTarih = DateTime.Now;
                                        dbServer.SaveChanges();

                                        dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = false;
                                        DataGridViewCellStyle serverstyle = new DataGridViewCellStyle
                                        {
                                            BackColor = Color.LightGreen, // Hücreyi yeşil yap
                                            Font = new Font(dataGridView1.Font, FontStyle.Bold) // Kalın font
                                        };
                                        dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style = serverstyle;
                                        dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = newSatisFiyati.ToString();


                                        // Etiketdb'ye Kaydet ve Etiket Çıktır
                                        Etiketdb dbones = new Etiketdb();

                                        dbones.Barkod = Griddekibarkod;
                                        dbones.YazdirmaDurumu = EtiketTuru;
                                        dbones.EtiketAdet = 1;
                                        dbones.Urunadi = dataGridView1.Rows[e.RowIndex].Cells[3].Value.ToString();
                                        dbones.Fiyat1 = urun.SatisFiyati1;
                                        dbones.Fiyat2 = urun.SatisFiyati1;
                                        dbones.islemTarih = DateTime.Now;
                                        // The label for the other branch's product is queued with
                                        // that branch's printer number and branch, so that branch's
                                        // Deneme prints it.
                                        dbones.YaziciNo = digerSube.ToString();
                                        dbones.Sube = digerSube.ToString();
                                        dbServer.Etiketdb.Add(dbones);
                                        dbServer.SaveChanges();
                                    }
                                    else
                                {
                                    // Satış fiyatlarını oranla
                                    double sp1 = urun.SatisFiyati1 ?? 1;
                                    double sp2 = urun.SatisFiyati2 ?? sp1;
                                    // This ratio works the same way as in the local branch. With
                                    // 12 and 10 stored, a new price of 24 gives 20 for
                                    // SatisFiyati2; a null SatisFiyati2 takes the new price.
                                    double orantı = sp1 / sp2;
                                    urun.SatisFiyati1 = newSatisFiyati;
                                    urun.SatisFiyati2 = newSatisFiyati / orantı;
                                     urun.SatisFiyati3 = newSatisFiyati;
                                    urun.SatisFiyati4 = newSatisFiyati;
                                        urun.islemTarih = DateTime.Now;
                                        dbServer.SaveChanges();

                                        dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = newSatisFiyati.ToString();
                                        dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = Color.LightGreen; // İstediğiniz rengi atayın

                                        // Etiketdb'ye Kaydet ve Etiket Çıktır
                                        Etiketdb dbones = new Etiketdb();

                                        dbones.Barkod = Griddekibarkod;
                                        dbones.YazdirmaDurumu = EtiketTuru;
                                        dbones.EtiketAdet = 1;
                                        dbones.Urunadi = dataGridView1.Rows[e.RowIndex].Cells[3].Value.ToString();
                                        dbones.Fiyat1 = urun.SatisFiyati1;
                                        dbones.Fiyat2 = urun.SatisFiyati2;
                                        dbones.islemTarih = DateTime.Now;
                                        dbones.YaziciNo = digerSube.ToString();
                                        dbones.Sube = digerSube.ToString();
                                        dbServer.Etiketdb.Add(dbones);
                                        dbServer.SaveChanges();
                                    }

                                    // After the other branch's price changes, a price-check task
                                    // is queued for that branch. The task is added only when the
                                    // product was found.
                                    var kaydetler = new GorevlerDb();
                                    if (urun.UrunAdi != null)
                                    {
                                        // The stored name is cut to 49 characters whenever it is
                                        // longer than 50, so a 51-character name keeps only its
                                        // first 49.
                                        if (urun.UrunAdi.Length > 50)
                                        {
                                            kaydetler.FiyatKontrol = urun.UrunAdi.Substring(0, 49);

                                        }
                                        else
                                        {
                                            kaydetler.FiyatKontrol = urun.UrunAdi;
                                        }
                                    }
                                    else
                                    {
                                        // A null name is replaced before the second length check
                                        // below, which would otherwise dereference null. The
                                        // replacement is saved to the product row by the
                                        // SaveChanges that follows.
                                        urun.UrunAdi = "AD HATALI";
                                    }

                                    // This repeats the truncation after the null fallback, so
                                    // FiyatKontrol is always set, including for "AD HATALI".
                                    if (urun.UrunAdi.Length > 50)
                                    {
                                        kaydetler.FiyatKontrol = urun.UrunAdi.Substring(0, 49);

                                    }
                                    else
                                    {
                                        kaydetler.FiyatKontrol = urun.UrunAdi;
                                    }

                                    kaydetler.Kullanici = "Reyon Görevlisi";
                                    kaydetler.G1 = urun.ResimUrl;
                                    kaydetler.G2 = urun.UrunBarkod;
                                    kaydetler.G3 = Convert.ToString(urun.SatisFiyati1);
                                    kaydetler.G4 = Convert.ToString(urun.SatisFiyati2);
                                    // The task goes to branch "2" because this block runs only
                                    // when the screen belongs to branch 1.
                                    kaydetler.Sube = "2";
                                    urun.Aciklama = "Etiket Çıktı";
                                    kaydetler.Tarih = DateTime.Now;
                                    kaydetler.Drum = "0";
                                    dbServer.GorevlerDb.Add(kaydetler);
                                    dbServer.SaveChanges();

                                }
                                else
                                {
                                    MessageBox.Show("Ürün bulunamadı.");
                                }
                            }
                        }

                        if (subeNumarasi == 2)
                        {
                            using (var dbServer = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
                            {
                                var urun = dbServer.Urunler.FirstOrDefault(a => a.UrunBarkod == Griddekibarkod);
                                if (urun != null)
                                {
                                    if (urun.SatisFiyati1 == urun.SatisFiyati2)
                                    {
                                        urun.SatisFiyati1 = newSatisFiyati;
                                        urun.SatisFiyati2 = newSatisFiyati;
                                        urun.SatisFiyati3 = newSatisFiyati;
                                        urun.SatisFiyati4 = newSatisFiyati;
                                        urun.islemTarih = DateTime.Now;
                                        dbServer.SaveChanges();

                                        dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = false;
                                        DataGridViewCellStyle serverstyle = new DataGridViewCellStyle
                                        {
                                            BackColor = Color.LightGreen, // Hücreyi yeşil yap
                                            Font = new Font(dataGridView1.Font, FontStyle.Bold) // Kalın font
                                        };
                                        dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style = serverstyle;
                                        dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = newSatisFiyati.ToString();


                                        // Etiketdb'ye Kaydet ve Etiket Çıktır
                                        Etiketdb dbones = new Etiketdb();

                                        dbones.Barkod = Griddekibarkod;
                                        dbones.YazdirmaDurumu = EtiketTuru;
                                        dbones.EtiketAdet = 1;
                                        dbones.Urunadi = dataGridView1.Rows[e.RowIndex].Cells[3].Value.ToString();
                                        dbones.Fiyat1 = urun.SatisFiyati1;
                                        dbones.Fiyat2 = urun.SatisFiyati1;
                                        dbones.islemTarih = DateTime.Now;
                                        dbones.YaziciNo = digerSube.ToString();
                                        dbones.Sube = digerSube.ToString();
                                        dbServer.Etiketdb.Add(dbones);
                                        dbServer.SaveChanges();
                                    }
                                    else
                                {
                                    // Satış fiyatlarını oranla
                                    double sp1 = urun.SatisFiyati1 ?? 1;
                                    double sp2 = urun.SatisFiyati2 ?? sp1;
                                    // This ratio works the same way as in the local branch. With
                                    // 12 and 10 stored, a new price of 24 gives 20 for
                                    // SatisFiyati2; a null SatisFiyati2 takes the new price.
                                    double orantı = sp1 / sp2;
                                    urun.SatisFiyati1 = newSatisFiyati;
                                    urun.SatisFiyati2 = newSatisFiyati / orantı;
                                        urun.SatisFiyati3 = newSatisFiyati;
                                        urun.SatisFiyati4 = newSatisFiyati;
                                        urun.islemTarih = DateTime.Now;
                                        dbServer.SaveChanges();

                                        dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = newSatisFiyati.ToString();
                                        dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = Color.LightGreen; // İstediğiniz rengi atayın

                                        // Etiketdb'ye Kaydet ve Etiket Çıktır
                                        Etiketdb dbones = new Etiketdb();

                                        dbones.Barkod = Griddekibarkod;
                                        dbones.YazdirmaDurumu = EtiketTuru;
                                        dbones.EtiketAdet = 1;
                                        dbones.Urunadi = dataGridView1.Rows[e.RowIndex].Cells[3].Value.ToString();
                                        dbones.Fiyat1 = urun.SatisFiyati1;
                                        dbones.Fiyat2 = urun.SatisFiyati2;
                                        dbones.islemTarih = DateTime.Now;
                                        dbones.YaziciNo = digerSube.ToString();
                                        dbones.Sube = digerSube.ToString();
                                        dbServer.Etiketdb.Add(dbones);
                                        dbServer.SaveChanges();
                                    }

                                    var kaydetler = new GorevlerDb();
                                    if (urun.UrunAdi != null)
                                    {
                                        if (urun.UrunAdi.Length > 50)
                                        {
                                            kaydetler.FiyatKontrol = urun.UrunAdi.Substring(0, 49);

                                        }
                                        else
                                        {
                                            kaydetler.FiyatKontrol = urun.UrunAdi;
                                        }
                                    }
                                    else
                                    {
                                        urun.UrunAdi = "AD HATALI";
                                    }

                                    if (urun.UrunAdi.Length > 50)
                                    {
                                        kaydetler.FiyatKontrol = urun.UrunAdi.Substring(0, 49);

                                    }
                                    else
                                    {
                                        kaydetler.FiyatKontrol = urun.UrunAdi;
                                    }

                                    kaydetler.Kullanici = "Reyon Görevlisi";
                                    kaydetler.G1 = urun.ResimUrl;
                                    kaydetler.G2 = urun.UrunBarkod;
                                    kaydetler.G3 = Convert.ToString(urun.SatisFiyati1);
                                    kaydetler.G4 = Convert.ToString(urun.SatisFiyati2);
                                    // The task goes to branch "1" because this block runs only
                                    // when the screen belongs to branch 2.
                                    kaydetler.Sube = "1";
                                    urun.Aciklama = "Etiket Çıktı";
                                    kaydetler.Tarih = DateTime.Now;
                                    kaydetler.Drum = "0";
                                    dbServer.GorevlerDb.Add(kaydetler);
                                    dbServer.SaveChanges();
                                }
                                else
                                {
                                    MessageBox.Show("Ürün bulunamadı.");
                                }
                            }
                        }

                    }
                    catch (FormatException)
                    {
                        MessageBox.Show("Geçerli bir fiyat girin.");
                    }
                    catch (Exception ex)
                    {
                        // Errors from other-branch updates, other than a bad number, are shown
                        // to the user in a message.
                        MessageBox.Show("Bir hata oluştu: " + ex.Message);
                    }
                };

                // Hücreye ContextMenuStrip'i ata
                clickedCell.ContextMenuStrip = cn;
                cn.Show(Cursor.Position);
            }
        }

        /// <summary>
        /// Upper-casing the text re-raises TextChanged once, and the second pass leaves the text
        /// unchanged. The caret position is restored because assigning Text moves it to the start.
        /// </summary>
        private void UrunlerUrunAdTextbox_TextChanged(object sender, EventArgs e)
        {
            // İmleç pozisyonunu geçici olarak kaydediyoruz.
            int selectionStart = UrunlerUrunAdTextbox.SelectionStart;

            // Metni büyük harfe çeviriyoruz.
            UrunlerUrunAdTextbox.Text = UrunlerUrunAdTextbox.Text.ToUpper();

            // İmleç pozisyonunu tekrar ayarlıyoruz.
            UrunlerUrunAdTextbox.SelectionStart = selectionStart;
            UrunlerUrunAdTextbox.SelectionLength = 0; // Metnin tamamı seçili olmasın.

        }

        private void UrunlerBarkodTextBox_TextChanged(object sender, EventArgs e)
        {
            // İmleç pozisyonunu geçici olarak kaydediyoruz.
            int selectionStart = UrunlerBarkodTextBox.SelectionStart;

            // Metni büyük harfe çeviriyoruz.
            UrunlerBarkodTextBox.Text = UrunlerBarkodTextBox.Text.ToUpper();

            // İmleç pozisyonunu tekrar ayarlıyoruz.
            UrunlerBarkodTextBox.SelectionStart = selectionStart;
            UrunlerBarkodTextBox.SelectionLength = 0; // Metnin tamamı seçili olmasın.

        }

        private void FirmaComboBox_TextChanged(object sender, EventArgs e)
        {
            // İmleç pozisyonunu geçici olarak kaydediyoruz.
            int selectionStart = FirmaComboBox.SelectionStart;

            // Metni büyük harfe çeviriyoruz.
            FirmaComboBox.Text = FirmaComboBox.Text.ToUpper();

            // İmleç pozisyonunu tekrar ayarlıyoruz.
            FirmaComboBox.SelectionStart = selectionStart;
            FirmaComboBox.SelectionLength = 0; // Metnin tamamı seçili olmasın.

        }

        private void UrunlerKatagoriComboBox1_TextChanged(object sender, EventArgs e)
        {

            // İmleç pozisyonunu geçici olarak kaydediyoruz.
            int selectionStart = UrunlerKatagoriComboBox1.SelectionStart;

            // Metni büyük harfe çeviriyoruz.
            UrunlerKatagoriComboBox1.Text = UrunlerKatagoriComboBox1.Text.ToUpper();

            // İmleç pozisyonunu tekrar ayarlıyoruz.
            UrunlerKatagoriComboBox1.SelectionStart = selectionStart;
            // This clears the selection on FirmaComboBox, not on the category box.
            FirmaComboBox.SelectionLength = 0;
        }

        private void UrunlerBarkodTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Key value 106 is the numeric keypad '*'. It runs the search by barcode alone and
            // clears the name box first so the name does not filter the result. A text of "0" or
            // an empty text is ignored.
            if (UrunlerBarkodTextBox.Text != "0" && UrunlerBarkodTextBox.Text != ""
                       && e.KeyValue == 106)
            {
                UrunlerUrunAdTextbox.Clear();
                // Getir_Click is async void, so the search continues after this handler returns.
                Getir_Click(sender, e);

            }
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FiyatDuzenle));
            this.panel1 = new Panel();
            this.Getir = new Button();
            this.UrunlerUrunAdTextbox = new TextBox();
            this.UrunlerBarkodTextBox = new TextBox();
            this.label10 = new Label();
            this.label9 = new Label();
            this.UrunlerKatagorilabel = new Label();
            this.UrunlerKatagoriComboBox1 = new ComboBox();
            this.label1 = new Label();
            this.FirmaComboBox = new ComboBox();
            this.splitContainer1 = new SplitContainer();
            this.dataGridView1 = new DataGridView();
            this.Resim = new DataGridViewImageColumn();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.Transparent;
            this.panel1.Controls.Add(this.Getir);
            this.panel1.Dock = DockStyle.Right;
            this.panel1.Location = new Point(1558, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(210, 90);
            this.panel1.TabIndex = 55;
            // 
            // Getir
            // 
            this.Getir.BackColor = Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(101)))), ((int)(((byte)(134)))));
            this.Getir.BackgroundImageLayout = ImageLayout.Stretch;
            this.Getir.FlatAppearance.BorderColor = Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(109)))), ((int)(((byte)(134)))));
            this.Getir.FlatAppearance.BorderSize = 2;
            this.Getir.FlatAppearance.MouseOverBackColor = Color.Goldenrod;
            this.Getir.FlatStyle = FlatStyle.Flat;
            this.Getir.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            this.Getir.ForeColor = SystemColors.ButtonFace;
            this.Getir.Image = ((Image)(resources.GetObject("Getir.Image")));
            this.Getir.ImageAlign = ContentAlignment.MiddleLeft;
            this.Getir.Location = new Point(24, 40);
            this.Getir.Margin = new Padding(1);
            this.Getir.Name = "Getir";
            this.Getir.Size = new Size(152, 34);
            this.Getir.TabIndex = 30;
            this.Getir.Text = "Getir";
            this.Getir.TextAlign = ContentAlignment.MiddleRight;
            this.Getir.UseVisualStyleBackColor = false;
            this.Getir.Click += new EventHandler(this.Getir_Click);
            // 
            // UrunlerUrunAdTextbox
            // 
            this.UrunlerUrunAdTextbox.Font = new Font("Franklin Gothic Medium", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            this.UrunlerUrunAdTextbox.ForeColor = Color.Black;
            this.UrunlerUrunAdTextbox.Location = new Point(26, 46);
            this.UrunlerUrunAdTextbox.Margin = new Padding(4);
            this.UrunlerUrunAdTextbox.Name = "UrunlerUrunAdTextbox";
            this.UrunlerUrunAdTextbox.Size = new Size(312, 29);
            this.UrunlerUrunAdTextbox.TabIndex = 51;
            this.UrunlerUrunAdTextbox.TextChanged += new EventHandler(this.UrunlerUrunAdTextbox_TextChanged);
            // 
            // UrunlerBarkodTextBox
            // 
            this.UrunlerBarkodTextBox.Font = new Font("Franklin Gothic Medium", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            this.UrunlerBarkodTextBox.ForeColor = Color.Black;
            this.UrunlerBarkodTextBox.Location = new Point(391, 46);
            this.UrunlerBarkodTextBox.Margin = new Padding(4);
            this.UrunlerBarkodTextBox.Name = "UrunlerBarkodTextBox";
            this.UrunlerBarkodTextBox.Size = new Size(169, 29);
            this.UrunlerBarkodTextBox.TabIndex = 52;
            this.UrunlerBarkodTextBox.TextChanged += new EventHandler(this.UrunlerBarkodTextBox_TextChanged);
            this.UrunlerBarkodTextBox.KeyDown += new KeyEventHandler(this.UrunlerBarkodTextBox_KeyDown);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = Color.Transparent;
            this.label10.Font = new Font("Franklin Gothic Medium", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            this.label10.ForeColor = Color.White;
            this.label10.Location = new Point(26, 14);
            this.label10.Margin = new Padding(4, 0, 4, 0);
            this.label10.Name = "label10";
            this.label10.Size = new Size(71, 21);
            this.label10.TabIndex = 53;
            this.label10.Text = "Ürün Adı";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = Color.Transparent;
            this.label9.Font = new Font("Franklin Gothic Medium", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            this.label9.ForeColor = Color.White;
            this.label9.Location = new Point(379, 14);
            this.label9.Margin = new Padding(4, 0, 4, 0);
            this.label9.Name = "label9";
            this.label9.Size = new Size(62, 21);
            this.label9.TabIndex = 54;
            this.label9.Text = "Barkod";
            // 
            // UrunlerKatagorilabel
            // 
            this.UrunlerKatagorilabel.AutoSize = true;
            this.UrunlerKatagorilabel.BackColor = Color.Transparent;
            this.UrunlerKatagorilabel.Font = new Font("Franklin Gothic Medium", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            this.UrunlerKatagorilabel.ForeColor = Color.White;
            this.UrunlerKatagorilabel.Location = new Point(847, 14);
            this.UrunlerKatagorilabel.Margin = new Padding(4, 0, 4, 0);
            this.UrunlerKatagorilabel.Name = "UrunlerKatagorilabel";
            this.UrunlerKatagorilabel.Size = new Size(71, 21);
            this.UrunlerKatagorilabel.TabIndex = 50;
            this.UrunlerKatagorilabel.Text = "Katagori";
            // 
            // UrunlerKatagoriComboBox1
            // 
            this.UrunlerKatagoriComboBox1.Font = new Font("Franklin Gothic Medium", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            this.UrunlerKatagoriComboBox1.ForeColor = Color.Black;
            this.UrunlerKatagoriComboBox1.FormattingEnabled = true;
            this.UrunlerKatagoriComboBox1.Location = new Point(875, 46);
            this.UrunlerKatagoriComboBox1.Margin = new Padding(4);
            this.UrunlerKatagoriComboBox1.Name = "UrunlerKatagoriComboBox1";
            this.UrunlerKatagoriComboBox1.Size = new Size(145, 29);
            this.UrunlerKatagoriComboBox1.TabIndex = 49;
            this.UrunlerKatagoriComboBox1.TextChanged += new EventHandler(this.UrunlerKatagoriComboBox1_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.label1.ForeColor = SystemColors.ButtonHighlight;
            this.label1.Location = new Point(600, 17);
            this.label1.Name = "label1";
            this.label1.Size = new Size(64, 18);
            this.label1.TabIndex = 29;
            this.label1.Text = "Fimalar";
            // 
            // FirmaComboBox
            // 
            this.FirmaComboBox.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            this.FirmaComboBox.FormattingEnabled = true;
            this.FirmaComboBox.Location = new Point(619, 47);
            this.FirmaComboBox.Margin = new Padding(3, 2, 3, 2);
            this.FirmaComboBox.Name = "FirmaComboBox";
            this.FirmaComboBox.Size = new Size(202, 28);
            this.FirmaComboBox.TabIndex = 28;
            this.FirmaComboBox.TextChanged += new EventHandler(this.FirmaComboBox_TextChanged);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(55)))), ((int)(((byte)(80)))));
            this.splitContainer1.Panel1.BackgroundImage = ((Image)(resources.GetObject("splitContainer1.Panel1.BackgroundImage")));
            this.splitContainer1.Panel1.BackgroundImageLayout = ImageLayout.Stretch;
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            this.splitContainer1.Panel1.Controls.Add(this.UrunlerUrunAdTextbox);
            this.splitContainer1.Panel1.Controls.Add(this.UrunlerBarkodTextBox);
            this.splitContainer1.Panel1.Controls.Add(this.label10);
            this.splitContainer1.Panel1.Controls.Add(this.label9);
            this.splitContainer1.Panel1.Controls.Add(this.UrunlerKatagorilabel);
            this.splitContainer1.Panel1.Controls.Add(this.UrunlerKatagoriComboBox1);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            this.splitContainer1.Panel1.Controls.Add(this.FirmaComboBox);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(55)))), ((int)(((byte)(80)))));
            this.splitContainer1.Panel2.Controls.Add(this.dataGridView1);
            this.splitContainer1.Size = new Size(1768, 828);
            this.splitContainer1.SplitterDistance = 90;
            this.splitContainer1.TabIndex = 1;
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.Resim});
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.Location = new Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersWidth = 51;
            this.dataGridView1.RowTemplate.Height = 24;
            this.dataGridView1.Size = new Size(1768, 734);
            this.dataGridView1.TabIndex = 3;
            this.dataGridView1.Visible = false;
            this.dataGridView1.CellMouseClick += new DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseClick);
            // 
            // Resim
            // 
            this.Resim.HeaderText = "Resim";
            this.Resim.MinimumWidth = 6;
            this.Resim.Name = "Resim";
            this.Resim.Width = 125;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new Size(20, 20);
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(61, 4);
            // 
            // FiyatDuzenle
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1768, 828);
            this.Controls.Add(this.splitContainer1);
            this.Name = "FiyatDuzenle";
            this.Text = "FiyatDuzenle";
            this.Load += new EventHandler(this.FiyatDuzenle_Load);
            this.panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
