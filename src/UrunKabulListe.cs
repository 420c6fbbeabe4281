using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Policy;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using Color = System.Drawing.Color;
using DataTable = System.Data.DataTable;
using Image = System.Drawing.Image;
using Point = System.Drawing.Point;


namespace telmeTia
{
    public partial class UrunKabulListe : Form
    {
        private int subeNumarasi;
        private string barkod;
        private string ListeSecilenUrunBarkod;
        private string ListedekiSatisFiyati;
        private string ResimAdi = "Yok";
        string bilgisayarAdi = Environment.MachineName;
        Form1 f = (Form1)Application.OpenForms["Form1"];
        string Uk = "0";
        private Timer _aramaTimer;
        private int etiketTuru = 0;
        private int orginalBarkodDegil = 0;
   
        private bool _firmaYukleniyor = false;
        public UrunKabulListe()
        {
            InitializeComponent();
            SpariSdataGridView.MouseWheel += SpariSdataGridView_MouseWheel;
            SpariSdataGridView.CellMouseClick += SpariSdataGridView_CellMouseClick;
        }
        private string FirmaBilgisi;

        private void UrunKabulListe_Load(object sender, EventArgs e)
        {
            try
            {
              
                
                using (var db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))

                {
                    // The settings row is found by machine name. Without a match, subeNumarasi and
                    // etiketTuru stay 0 and FirmaBilgisi stays null.
                    var bilgisayar = db.Bilgisayar.Where(a => a.BilgisayarAdi == bilgisayarAdi).FirstOrDefault();
                    if (bilgisayar != null)
                    {
                        subeNumarasi = bilgisayar.KurulumNo;
                        FirmaBilgisi = bilgisayar.YerelBaglanti;
                        etiketTuru = bilgisayar.EtiketTuru;
                    }
                  
                    // The row with Id 2 supplies the percentage markups for price tiers 2 to 4.
                    // Without it, the oran fields stay empty strings.
                    var satisFiyat = db.SatisFiyatButon.Where(a=> a.Id == 2).SingleOrDefault();
                    if(satisFiyat != null)
                    {
                        oran2=satisFiyat.Fiyat2;
                        oran3=satisFiyat.Fiyat3;
                        oran4=satisFiyat.Fiyat4;
                    }
                }

                FirmaComboBox.DisplayMember = "FirmaAdi";
                FirmaComboBox.SelectedIndex = -1;
                UrunleriListele();
                _aramaTimer = new Timer();
                _aramaTimer.Interval = 300; // Yaklaşık 300 ms bekleme
                _aramaTimer.Tick += AramaTimer_Tick;
                SpariSdataGridView.MultiSelect = false;
                SpariSdataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                SpariSdataGridView.ReadOnly = true;
                SpariSdataGridView.RowHeadersVisible = false;

                UrunlerBarkodTextBox.Focus();
            }
            catch (Exception ex)
            {
                MessageBox.Show("İnternet Bağlantınızı kontrol edin..:" + "\n" + ex.Message);
            }


        }

        private async Task<Image> GetImageCachedAsync(string resimUrl)
        {
            if (string.IsNullOrWhiteSpace(resimUrl))
                return GetDefaultImage();

            // 1) Cache’te varsa onu dön
            lock (_imgLock)
            {
                // A cached entry may be the placeholder image. A failed URL therefore stays on the
                // placeholder for the life of the form and is never tried again.
                if (_imageCache.TryGetValue(resimUrl, out var cached) && cached != null)
                    return cached;

                // Aynı URL zaten iniyorsa, çift indirme yapma
                if (_imageLoading.Contains(resimUrl))
                    return null;

                _imageLoading.Add(resimUrl);
            }

            // 2) Arka planda indir
            Image img;
            try
            {
                // The download runs on a worker thread. A null result or an exception is replaced
                // with the placeholder, so a cached entry is never null.
                img = await Task.Run(() => GetImageFromUrl(resimUrl)) ?? GetDefaultImage();
            }
            catch
            {
                img = GetDefaultImage();
            }

            // 3) Cache’e yaz
            lock (_imgLock)
            {
                _imageCache[resimUrl] = img;
                _imageLoading.Remove(resimUrl);
            }

            return img;
        }
        private async Task GridResimleriYukleAsync()
        {
            foreach (DataGridViewRow row in SpariSdataGridView.Rows)
            {
                // Every row gets the placeholder first, so rows without a ResimUrl or with a
                // download still in flight never show an empty cell.
                row.Cells["Resim"].Value = GetDefaultImage();
            }

            foreach (DataGridViewRow row in SpariSdataGridView.Rows)
            {
                if (row.IsNewRow) continue;

                var resimAdi = row.Cells["ResimUrl"].Value?.ToString();
                if (string.IsNullOrWhiteSpace(resimAdi)) continue;

                var url = $"https://renrelix.com/uploads/urunresimleri/{resimAdi}";
                var img = await GetImageCachedAsync(url);

                if (img != null)
                {
                    // The grid can be rebound or disposed during the await. A row removed from the
                    // grid reports Index -1, so it is skipped.
                    if (SpariSdataGridView.IsDisposed == false
                        && row.Index >= 0
                        && row.Index < SpariSdataGridView.Rows.Count)
                    {
                        SpariSdataGridView.Rows[row.Index].Cells["Resim"].Value = img;
                    }

                    // Yields once per image so the UI stays responsive while a long list loads.
                    await Task.Delay(1);
                }
            }
        }

        private void ListeyiYukle()
        {
            using (var dbServer = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
            {
                // Selecting "Giriş Bekleyenler" loads rows with UrunKabul "0". Any other selection
                // loads rows with "1".
                string Uk = (UrunKabulComboBox.Text == "Giriş Bekleyenler") ? "0" : "1";
                _tumListe = dbServer.StokGirisRaporUrunler
        .Where(a =>  a.UrunKabul == Uk)

        // Görsel binding => navigation yok
        .Select(a => new StokGirisDto
        {
            Barkod = a.Barkod,
            Ad = a.Ad,
            Miktar = a.Miktar,
            Birim = a.Birim,
            Fiyat = a.Fiyat,
            FirmaAdiG1 = a.FirmaAdiG1,

            islemTarih = a.islemTarih,

            // Resim ham değer
            ResimUrl = a.ResimUrl
        })
        .ToList();
            }
        }

        private void Getir_Click(object sender, EventArgs e)
        {
            barkod = "";
            _tumListe = null;
            UrunleriListele();
        }

        private void UrunleriListele()
        {

            using (var dbServer = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
            {

                if (dbServer != null)
                {
                    SpariSdataGridView.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 8);

                    // 1) Cache boşsa çek (Getir empties it, so it fetches again)
                    if (_tumListe == null || !_tumListe.Any())
                        ListeyiYukle();

                    // 2) Sadece cache üzerinde filtrele
                    IEnumerable<StokGirisDto> query = _tumListe.AsEnumerable();

                    if (!string.IsNullOrEmpty(FirmaComboBox.Text) && FirmaComboBox.Text != "TÜM Listeler")
                    {
                        string firma = FirmaComboBox.Text.Trim();
                        query = query.Where(a => a.FirmaAdiG1 == firma);
                    }
                    if (!string.IsNullOrEmpty(UrunlerBarkodTextBox.Text))
                    {
                        // This filters on the text currently in the barcode box.
                        string barkodMetni = UrunlerBarkodTextBox.Text.Trim();
                        query = query.Where(a => a.Barkod == barkodMetni);
                    }
                    // The name filter applies only while the barcode box is empty, so a barcode
                    // entry always takes precedence.
                    if (!string.IsNullOrEmpty(UrunlerUrunAdTextbox.Text) &&  string.IsNullOrEmpty(UrunlerBarkodTextBox.Text))
                    {
                        string urunAd = UrunlerUrunAdTextbox.Text.Trim().ToLower();
                        query = query.Where(a => a.Ad != null && a.Ad.ToLower().Contains(urunAd));
                    }
                    query = query.OrderByDescending(a => a.islemTarih);

                    // 3) DataGrid’e bas (artık query IEnumerable<StokGirisDto>)
                    SpariSdataGridView.DataSource = query.ToList();
                    SpariSdataGridView.ClearSelection();
                    SpariSdataGridView.CurrentCell = null;

                    // Resim kolonu yoksa ekle
                    if (!SpariSdataGridView.Columns.Contains("Resim"))
                    {
                        var imageCol = new DataGridViewImageColumn
                        {
                            Name = "Resim",
                            HeaderText = "Ürün Resmi",
                            ImageLayout = DataGridViewImageCellLayout.Stretch
                        };
                        SpariSdataGridView.Columns.Add(imageCol);
                    }

                    // This call is not awaited. Images keep filling in on the UI thread after this
                    // method returns, and a later rebind can replace the rows mid-way.
                    GridResimleriYukleAsync();

                    // Kolon/row ayarları
                    SpariSdataGridView.Columns["Ad"].Width = 300;
                    SpariSdataGridView.Columns["Miktar"].Width = 50;
                    SpariSdataGridView.Columns["Birim"].Width = 50;
                    SpariSdataGridView.Columns["Fiyat"].Width = 90;
                    SpariSdataGridView.Columns["FirmaAdiG1"].Width = 120;
                    SpariSdataGridView.Columns["Fiyat"].DefaultCellStyle.Format = "C2";

                    SpariSdataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                    SpariSdataGridView.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    SpariSdataGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

                    foreach (DataGridViewColumn column in SpariSdataGridView.Columns)
                    {
                        if (column.Name == "Resim") column.Width = 190;
                    }

                    foreach (DataGridViewRow row in SpariSdataGridView.Rows)
                    {
                        row.Height = 150;
                        ((DataGridViewImageCell)row.Cells["Resim"]).ImageLayout = DataGridViewImageCellLayout.Stretch;
                    }

                    return;
                }

                MessageBox.Show("İnternet bağlantısı Yok !!!");
            }
        }
        private Image GetImageFromUrl(string url)
        {
            try
            {
                using (var webClient = new WebClient())
                using (var ms = new MemoryStream(webClient.DownloadData(url)))
                using (var gelenResim = Image.FromStream(ms))
                {
                    return new Bitmap(gelenResim);
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// A new 150×150 gray bitmap is built on every call. Callers that assign it to cells get
        /// separate instances.
        /// </summary>
        private Image GetDefaultImage()
        {
            Bitmap bmp = new Bitmap(150, 150);
            try
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.Gray);
                    g.DrawString("Resim Yok", new Font("Arial", 20), Brushes.White, new PointF(10, 60));
                }
            }
            catch
            {
            }
            return bmp;
        }

        /// <summary>
        /// This is the edit distance with insert, delete and substitute each costing 1. For
        /// example, "KITAP" to "KITAB" is 1. An empty string is at a distance equal to the other
        /// string's length.
        /// </summary>
        public static int ComputeLevenshteinDistance(string source, string target)
        {
            if (string.IsNullOrEmpty(source))
            {
                return string.IsNullOrEmpty(target) ? 0 : target.Length;
            }

            if (string.IsNullOrEmpty(target))
            {
                return source.Length;
            }

            int sourceLength = source.Length;
            int targetLength = target.Length;

            int[,] distance = new int[sourceLength + 1, targetLength + 1];

            // The first column and first row hold the cost of deleting or inserting a whole
            // prefix: 0, 1, 2 and so on.
            for (int i = 0; i <= sourceLength; distance[i, 0] = i++) ;
            for (int j = 0; j <= targetLength; distance[0, j] = j++) ;

            for (int i = 1; i <= sourceLength; i++)
            {
                for (int j = 1; j <= targetLength; j++)
                {
                    int cost = (target[j - 1] == source[i - 1]) ? 0 : 1;

                    distance[i, j] = Math.Min(
                        Math.Min(distance[i - 1, j] + 1, distance[i, j - 1] + 1),
                        distance[i - 1, j - 1] + cost);
                }
            }

            return distance[sourceLength, targetLength];
        }
        /// <summary>
        /// The default wheel scroll is suppressed so that each notch moves exactly one 150-pixel
        /// row.
        /// </summary>
        private void SpariSdataGridView_MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
            if (e.Delta > 0 && SpariSdataGridView.FirstDisplayedScrollingRowIndex > 0)
            {
                SpariSdataGridView.FirstDisplayedScrollingRowIndex--;
            }
            else if (e.Delta < 0 && SpariSdataGridView.FirstDisplayedScrollingRowIndex < SpariSdataGridView.RowCount - 1)
            {
                SpariSdataGridView.FirstDisplayedScrollingRowIndex++;
            }
        }

        private void SpariSdataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column indexes depend on the designer's "Resim" column sitting at 0, followed by the
            // StokGirisDto properties in order: 1 Barkod, 2 Ad, 3 Miktar, 4 Birim, 5 Fiyat, 6
            // FirmaAdiG1.
            if (e.ColumnIndex == 0)
            {
                int Rowindex = SpariSdataGridView.CurrentCell.RowIndex;
                string barcode = SpariSdataGridView.Rows[Rowindex].Cells[1].Value.ToString();
                using (var form = new webOtoResimBul(barcode))
                {
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        // Both dialog outcomes point ResimAdi at barcode + ".JPG", so the image is
                        // re-downloaded whichever button closes the dialog.
                        ResimAdi = barcode + ".JPG";
                    }
                    else
                    {
                        ResimAdi = barcode + ".JPG";
                    }

                    var rowResim = SpariSdataGridView.Rows[Rowindex];
                    if (ResimAdi != "Yok")
                    {
                        string imageUrl = "https://renrelix.com/uploads/urunresimleri/" + ResimAdi;
                        var img = GetImageFromUrl(imageUrl);
                        if (img != null)
                        {
                            rowResim.Cells["Resim"].Value = img;
                        }
                        else
                        {
                            rowResim.Cells["Resim"].Value = GetDefaultImage();
                        }
                        // ResimAdi goes back to the "Yok" sentinel, so the next double-click
                        // starts from no image.
                        ResimAdi = "Yok";
                    }
                }
            }
            else if (e.ColumnIndex == 6)
            {
                DataGridViewCell cell = SpariSdataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];

                // ContextMenuStrip oluştur
                ContextMenuStrip menu = new ContextMenuStrip();

                // "Firma Seçin" öğesini ekle
                var firmaSecin = new ToolStripMenuItem("Firma Seçin")
                {
                    Enabled = false
                };

                // ComboBox'ı ContextMenuStrip'e ekleyin
                ToolStripComboBox comboBox = new ToolStripComboBox
                {
                    DropDownStyle = ComboBoxStyle.DropDown // Kullanıcının serbest metin girebilmesi için
                };

                // Firmaları veritabanından çekin ve comboBox'a ekleyin
                using (var db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                {
                    var firmalar = db.Firma
                                     .Where(f => f.FirmaAdi != null)
                                     .Select(f => f.FirmaAdi)
                                     .ToList();
                    if (firmalar.Any())
                    {
                        comboBox.Items.AddRange(firmalar.ToArray());
                    }
                }

                // TextBox'ın büyük harfe çevrilmesi için TextChanged olayı ekleyin
                comboBox.TextChanged += (s, args) =>
                {
                    int selectionStart = comboBox.SelectionStart;
                    comboBox.Text = comboBox.Text.ToUpper();
                    comboBox.SelectionStart = selectionStart;
                    comboBox.SelectionLength = 0;
                };

                // "Kaydet" düğmesi ekleme
                var saveButton = new ToolStripButton("Kaydet")
                {
                    BackColor = Color.Salmon,
                    ForeColor = Color.White
                };
                saveButton.Click += (s, args) =>
                {
                    // ComboBox'taki seçilen metni alın
                    string selectedText = comboBox.Text;

                    if (!string.IsNullOrEmpty(selectedText))
                    {
                        // The row is taken from CurrentCell when Save is pressed, not from the row
                        // that was double-clicked.
                        int Rowindex = SpariSdataGridView.CurrentCell.RowIndex;
                        string barcode = SpariSdataGridView.Rows[Rowindex].Cells[1].Value.ToString();
                        // Hücrenin içeriğini yeni metin ile güncelleme işlemleri

                        SpariSdataGridView.Rows[Rowindex].Cells[e.ColumnIndex].Value = selectedText;
                        MessageBox.Show(selectedText);
                        // Veritabanına kaydetme işlemleri
                        SaveFirmaToDatabase(barcode, selectedText);
                    }
                    else
                    {
                        MessageBox.Show("Lütfen bir firma seçin.");
                    }
                };

                // ToolStripMenuItem'ları ve ToolStripComboBox'ı ContextMenuStrip'e ekle
                menu.Items.Add(firmaSecin);
                menu.Items.Add(comboBox);
                menu.Items.Add(saveButton);

                // Menüyü hücreye bağla ve göster
                cell.ContextMenuStrip = menu;
                menu.Show(Cursor.Position);
            }
            else if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                string barcode = SpariSdataGridView.Rows[e.RowIndex].Cells[1].Value.ToString();
                // Cell 5 holds the displayed price text, which can include the currency symbol
                // added by the "C2" format.
                string ListedekiSatisFiyati = SpariSdataGridView.Rows[e.RowIndex].Cells[5].Value.ToString();

                // **"₺" işaretini veya herhangi bir metin kalıntısını temizle**
                ListedekiSatisFiyati = Regex.Replace(ListedekiSatisFiyati, @"[^0-9,\.]", ""); // Sayı, nokta ve virgül dışındaki her şeyi temizle

                if (!string.IsNullOrEmpty(barcode))
                {
                    ListeSecilenUrunBarkod = barcode;
                    this.ListedekiSatisFiyati = ListedekiSatisFiyati;
                }

                if (string.IsNullOrEmpty(UrunlerBarkodTextBox.Text))
                {
                    UrunlerBarkodTextBox.Text = barcode;
                    // This flag marks that the barcode box was filled from the list rather than
                    // scanned. UrunlerUrunAdTextbox_KeyDown clears the box again only when this
                    // flag is 1.
                    orginalBarkodDegil = 1;
                }

                using (var dbLocal = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                {
                    // Yardımcı barkod kontrolü
                    var yardimciBarkod = dbLocal.YardimciBarkod.Where(a => a.YBarkod == barcode).FirstOrDefault();
                    if (yardimciBarkod != null)
                    {
                        // An auxiliary barcode (YBarkod) is replaced by its main barcode
                        // (KontakBarkod) before the product table is looked up.
                        barcode = yardimciBarkod.KontakBarkod;
                    }

                    // Yerel Urunler tablosundan fiyat bilgisi alma
                    var urunl = dbLocal.Urunler.Where(a => a.UrunBarkod == barcode).FirstOrDefault();
                    if (urunl != null)
                    {
                        textBoxGelisFiyat.Text = (urunl.AlisFiyati).ToString();
                    }
                }

                UrunlerUrunAdTextbox.Text = SpariSdataGridView.Rows[e.RowIndex].Cells[2].Value.ToString();
                textBoxMiktar.Text = SpariSdataGridView.Rows[e.RowIndex].Cells[3].Value.ToString();
                comboBoxBirim.Text = SpariSdataGridView.Rows[e.RowIndex].Cells[4].Value.ToString();
                satisText.Text = SpariSdataGridView.Rows[e.RowIndex].Cells[5].Value.ToString();
            }
        }

        private void SaveFirmaToDatabase(string barkod, string firmaAdi)
        {
            using (var dbServer = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
            {
         
                var urun = dbServer.Urunler.Where(a => a.UrunBarkod == barkod ).FirstOrDefault();
                // The branch number is compared as a string, because SubeNo is matched against
                // subeNumarasi.ToString().
                var urunGiris = dbServer.StokGirisRaporUrunler.Where(a => a.Barkod == barkod && a.SubeNo == subeNumarasi.ToString()).FirstOrDefault();
                if (urun != null)
                {
                    urun.Grup1 = firmaAdi;
                    urun.islemTarih = DateTime.Now;
                    if (urunGiris != null)
                    {
                        urunGiris.FirmaAdiG1 = firmaAdi;
                    }
                    dbServer.SaveChanges();

                    
                }
            }
        }

        private void SaveUrlToDatabase(string barcode, string imageUrl)
        {
            // The FTP host and credentials come from the open Form1 instance captured when this
            // form was created.
            string ftpServer = "ftp://" + f.fttpip + "/httpdocs/uploads/urunresimleri/";
            string ftpUsername = f.fttpUser;
            string ftpPassword = f.FttpSifre;

            try
            {
                using (WebClient client = new WebClient())
                {
                    // İnternetten resmi geçici bir dosyaya indir
                    string tempFilePath = Path.GetTempFileName();
                    client.DownloadFile(imageUrl, tempFilePath);

                    string imageUrlExtension = Path.GetExtension(imageUrl); // Örneğin .jpg, .png, .gif gibi
                    string imageUrlExtensionControl = "yok";
                    if (imageUrlExtension.Contains(".jpg"))
                    {
                        imageUrlExtensionControl = ".jpg";
                    }
                    else if (imageUrlExtension.Contains(".png"))
                    {
                        imageUrlExtensionControl = ".png";
                    }
                    else if (imageUrlExtension.Contains(".jpeg"))
                    {
                        imageUrlExtensionControl = ".jpeg";
                    }
                    else
                    {
                        MessageBox.Show("Lütfen , JPG veya PNG uzantılı resim seçin");
                    }

                    if (imageUrlExtensionControl != "yok")
                    {
                        string fileName = barcode  + imageUrlExtensionControl;
                        string ftpFullPath = ftpServer + fileName;

                        try
                        {
                            // 10 saniye sonra iptal edilecek belirteç
                            var iptalKaynagi = new System.Threading.CancellationTokenSource();
                            // A token passed to Task.Run only stops the task from starting. Once
                            // the upload is running, the 15-second Wait below is what bounds how
                            // long the caller waits.
                            iptalKaynagi.CancelAfter(TimeSpan.FromSeconds(10));

                            // Dosya yükleme işlemini gerçekleştir
                            var uploadTask = Task.Run(async () =>
                            {
                                // FTP bağlantı isteğini oluştur ve aç
                                using (var fileStream = new FileStream(tempFilePath, FileMode.Open, FileAccess.Read))
                                {
                                    FtpWebRequest request = (FtpWebRequest)WebRequest.Create(ftpFullPath);
                                    request.Method = WebRequestMethods.Ftp.UploadFile;
                                    request.Credentials = new NetworkCredential(ftpUsername, ftpPassword);
                                    request.UseBinary = true;
                                    request.UsePassive = true;
                                    // Credentials and file go over TLS (explicit FTPS).
                                    request.EnableSsl = true;
                                    request.KeepAlive = false;

                                    // Resim verisini FTP sunucusuna gönder
                                    using (var requestStream = await request.GetRequestStreamAsync())
                                    {
                                        await fileStream.CopyToAsync(requestStream);
                                    }

                                    // FTP sunucusundan yanıt al
                                    using (FtpWebResponse response = (FtpWebResponse)await request.GetResponseAsync())
                                    {

                                        Console.WriteLine($"Upload File Complete, status {response.StatusDescription}");
                                    }
                                }

                                // Geçici dosyayı sil
                                File.Delete(tempFilePath);

                                // URL kaydetme işlemi
                                using (var db = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))

                                {
                                    var urun = db.Urunler.Where(a => a.UrunBarkod == barcode).FirstOrDefault();
                                    if (urun != null)
                                    {
                                        var urunGiris = db.StokGirisRaporUrunler.Where(a => a.Barkod == barcode).FirstOrDefault();
                                        urun.ResimUrl = fileName;
                                        urun.islemTarih = DateTime.Now;
                                        urun.EnSonGuncelleyenSube = "0";
                                        if (urunGiris != null)
                                        {
                                            urunGiris.ResimUrl = fileName;
                                            db.SaveChanges();
                                        }
                                        db.SaveChanges();
                                        ResimAdi = fileName;
                                    }
                                    else
                                    {
                                        MessageBox.Show("Ürün bulunamadı.");
                                    }
                                }
                            }, iptalKaynagi.Token);

                            // 15 saniyelik zaman aşımını kontrol et
                            if (!uploadTask.Wait(TimeSpan.FromSeconds(15)))
                            {
                                MessageBox.Show("Dosya yükleme işlemi 15 saniyeyi aştı ve başarısız oldu.");
                            }
                        }
                        catch (OperationCanceledException)
                        {
                            MessageBox.Show("Dosya yükleme işlemi zaman aşımına uğradı.");
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Bir hata oluştu: " + ex.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Hata: " + ex.Message);
            }
        }


        private void SpariSdataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A right-click selects the row under the cursor first, because listedenKaldır acts on
            // SelectedRows[0].
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                SpariSdataGridView.ClearSelection();
                SpariSdataGridView.Rows[e.RowIndex].Selected = true;
                contextMenuStrip1.Show(Cursor.Position);
            }
        }

        private void UrunKabulComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            FirmaComboBox.SelectedIndex = -1;
            UrunlerBarkodTextBox.Clear();
            UrunlerUrunAdTextbox.Clear();
            Getir_Click(sender, e);
        }

        private void listedenKaldırToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (SpariSdataGridView.SelectedRows.Count == 0) return;

            DataGridViewRow row = SpariSdataGridView.SelectedRows[0];
            string Secilibarkod = row.Cells[1].Value?.ToString();

            using (var dbServer = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))

            {
                // Only a pending row ("0") is flipped to "1". A row already at "1" shows the
                // already-removed message instead.
                var urun = dbServer.StokGirisRaporUrunler.FirstOrDefault(a => (a.Barkod == Secilibarkod) && a.UrunKabul == "0");

                if (urun != null)
                {
                    // Arka plan güncelle
                    urun.UrunKabul = "1";
                    dbServer.SaveChanges();

                    // Taktğın renkler
                    row.DefaultCellStyle.BackColor = Color.Purple;
                    row.DefaultCellStyle.ForeColor = Color.Black;
                }
                else
                {
                    MessageBox.Show("Ürün zaten listeden kaldırılmış durumda.");
                }

            }
        }
        private void button2_Click(object sender, EventArgs e)
        {
            using (var dbServer = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
            {
                var tarihButonu = DateTime.Now;
                // The window is 30 days, despite the variable name.
                var onGunOnce = tarihButonu.AddDays(-30);
                // Son 30 günlük gelen ürünleri al
                var gelenUrunler = dbServer.UrunKabul
                    .Where(u => u.islemTarih >= onGunOnce)
                    .ToList();

                foreach (var gelenUrun in gelenUrunler)
                {
                    // Marks as received every pending row whose barcode matches a ListedekiBarkod
                    // from the last 30 days of UrunKabul. Only the first pending match per record
                    // is updated, and each match is saved separately.
                    var eslesenUrun = dbServer.StokGirisRaporUrunler
                        .FirstOrDefault(a => a.Barkod == gelenUrun.ListedekiBarkod && a.UrunKabul != "1");
                    if (eslesenUrun != null)
                    {
                        eslesenUrun.UrunKabul = "1";
                        dbServer.SaveChanges();
                    }
                }
                // Eşleşen ürünleri bul ve "UrunKabul" alanını güncelle

                MessageBox.Show("Kontrol İşlemi Yapıldı , İşlem yapılan kayıtlar Kaldırıldı");
            }
        }
        private void UrunlerBarkodTextBox_KeyDown(object sender, KeyEventArgs e)
        {

            int sayac = 0;
            if (e.KeyCode == Keys.Return)
            {
                if (UrunlerBarkodTextBox.Text != "")
                {
                    using (var dbServer = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
                    {
                        barkod = UrunlerBarkodTextBox.Text;
                        if (_tumListe != null)
                        {
                            if (_tumListe.Any(a => a.Barkod == barkod))
                            {
                                var sonuc = _tumListe.Where(a => a.Barkod == barkod).FirstOrDefault();
                                SpariSdataGridView.DataSource = null;
                                SpariSdataGridView.DataSource = new List<StokGirisDto> { sonuc };


                                // The auxiliary-barcode lookup happens after the list match, so
                                // the product price fields come from the main barcode while the
                                // grid row stays the scanned one.
                                var yardimciBarkod = dbServer.YardimciBarkod.Where(a => a.YBarkod == barkod).FirstOrDefault();
                                if (yardimciBarkod != null)
                                {
                                    barkod = yardimciBarkod.KontakBarkod;
                                }
                                var urunl = dbServer.Urunler.Where(a => a.UrunBarkod == barkod).FirstOrDefault();
                                var sonuc2 = _tumListe.Where(a => a.Barkod == barkod).FirstOrDefault() ?? sonuc;
                                if (urunl != null)
                                {
                                    textBoxGelisFiyat.Text = (urunl.AlisFiyati).ToString();
                                    UrunlerUrunAdTextbox.Text = sonuc.Ad;
                                    comboBoxBirim.Text = urunl.Birim.ToString();
                                    textBoxMiktar.Text = sonuc2.Miktar.ToString();
                                    satisText.Text = sonuc2.Fiyat.ToString();
                                    textBoxMiktar.Focus();
                                    ListeSecilenUrunBarkod = sonuc2.Barkod;
                                    sayac++;
                                }
                            }
                            else
                            {
                                // ilk makes sure the KontakBarkod fallback is tried only for the
                                // first auxiliary record that doesn't match directly.
                                int ilk = 0;
                                var yardimciBarkodlar = dbServer.YardimciBarkod.Where(a => a.YBarkod == barkod).ToList();
                                foreach (var yardimciBarkod in yardimciBarkodlar)
                                {

                                    // The query filtered on YBarkod == barkod, so this assignment
                                    // keeps the scanned value.
                                    barkod = yardimciBarkod.YBarkod;

                                    if (_tumListe.Any(a => a.Barkod == barkod))
                                    {
                                        var sonuc = _tumListe.Where(a => a.Barkod == barkod).FirstOrDefault();


                                        var urunl = dbServer.Urunler.Where(a => a.UrunBarkod == yardimciBarkod.KontakBarkod).FirstOrDefault();
                                        if (urunl != null)
                                        {
                                            textBoxGelisFiyat.Text = (urunl.AlisFiyati).ToString();
                                            UrunlerUrunAdTextbox.Text = sonuc.Ad;
                                            comboBoxBirim.Text = urunl.Birim.ToString();
                                            textBoxMiktar.Text = sonuc.Miktar.ToString();
                                            satisText.Text = sonuc.Fiyat.ToString();
                                            textBoxMiktar.Focus();
                                            ListeSecilenUrunBarkod = sonuc.Barkod;
                                            sayac++;
                                        }
                                        SpariSdataGridView.DataSource = null;
                                        SpariSdataGridView.DataSource = new List<StokGirisDto> { sonuc };
                                    }
                                    else if (ilk == 0)
                                    {
                                        if (_tumListe.Any(a => a.Barkod == yardimciBarkod.KontakBarkod))
                                        {
                                            barkod = yardimciBarkod.KontakBarkod;
                                            var sonuc = _tumListe.Where(a => a.Barkod == barkod).FirstOrDefault();

                                            var urunl = dbServer.Urunler.Where(a => a.UrunBarkod == yardimciBarkod.KontakBarkod).FirstOrDefault();
                                            if (urunl != null)
                                            {
                                                textBoxGelisFiyat.Text = (urunl.AlisFiyati).ToString();
                                                UrunlerUrunAdTextbox.Text = sonuc.Ad;
                                                comboBoxBirim.Text = urunl.Birim.ToString();
                                                textBoxMiktar.Text = sonuc.Miktar.ToString();
                                                satisText.Text = sonuc.Fiyat.ToString();
                                                textBoxMiktar.Focus();
                                                ListeSecilenUrunBarkod = sonuc.Barkod;
                                                sayac++;
                                            }
                                            SpariSdataGridView.DataSource = null;
                                            SpariSdataGridView.DataSource = new List<StokGirisDto> { sonuc };


                                        }
                                        ilk = 1;
                                    }

                                }

                            }
                            // When no product was filled in, focus moves to the name box so the
                            // user can search by name instead.
                            if (sayac == 0)
                            {
                                UrunlerUrunAdTextbox.Focus();
                            }
                        }
                    }
                }
                else
                {
                    UrunlerUrunAdTextbox.Focus();
                }
            }
        }

        private void FirmaComboBox_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            // "TÜM Listeler" is a sentinel entry inserted by FirmaComboBox_MouseClick. Clearing
            // the text removes the supplier filter.
            if (FirmaComboBox.SelectedItem != null && FirmaComboBox.SelectedItem.ToString() == "TÜM Listeler")
            {
                FirmaComboBox.Text = ""; // Boş olarak ataıyoruz
            }
            UrunleriListele();
        }
        private async void button3_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(UrunlerBarkodTextBox.Text) &&
                    !string.IsNullOrWhiteSpace(UrunlerUrunAdTextbox.Text) &&
        !string.IsNullOrWhiteSpace(satisText.Text) &&
        !string.IsNullOrWhiteSpace(textBoxMiktar.Text) &&
        !string.IsNullOrWhiteSpace(textBoxGelisFiyat.Text))                {
                try
                {

                    using (var dbServer = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
                    using (var db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))

                    {
                        using (HttpClient client = new HttpClient())
                        {


                            string urunBarkod = ListeSecilenUrunBarkod;
                            var yardimciBarkod = db.YardimciBarkod.Where(a => a.YBarkod == ListeSecilenUrunBarkod).FirstOrDefault();
                            if (yardimciBarkod != null)
                            {
                                urunBarkod = yardimciBarkod.KontakBarkod;
                            }
                            var urunler = db.Urunler.Where(a => a.UrunBarkod == urunBarkod).FirstOrDefault();
                            var urunlerb = dbServer.Urunler.Where(a => a.UrunBarkod == urunBarkod).FirstOrDefault();
                            satisText.Text = Regex.Replace(satisText.Text, @"[^0-9,\.]", "");
                            if (urunler != null)
                            {
                                urunler.SatisFiyati1 = Convert.ToDouble(satisText.Text);
                                // Each tier price is the base price raised by a whole-number
                                // percentage read from the SatisFiyatButon row. For example, a
                                // base of 10 with oran2 "15" gives 10 × 1.15 = 11.50. The result
                                // is rounded to two decimals.
                                urunler.SatisFiyati2 = Math.Round(Convert.ToDouble(satisText.Text) * (1 + (Convert.ToInt32(oran2) / 100.0)), 2);
                                urunler.SatisFiyati3 = Math.Round(Convert.ToDouble(satisText.Text) * (1 + (Convert.ToInt32(oran3) / 100.0)), 2);
                                urunler.SatisFiyati4 = Math.Round(Convert.ToDouble(satisText.Text) * (1 + (Convert.ToInt32(oran4) / 100.0)), 2);
                                if (urunlerb != null)
                                {
                                    urunlerb.SatisFiyati1 = urunler.SatisFiyati1;
                                    urunlerb.SatisFiyati2 = urunler.SatisFiyati2;
                                    urunlerb.SatisFiyati3 = urunler.SatisFiyati3;
                                    urunlerb.SatisFiyati4 = urunler.SatisFiyati4;
                                    // Server prices are saved here, before the web service call.
                                    dbServer.SaveChanges();
                                }
                            }
                            // The shelf label uses the label type stored for this computer in
                            // Bilgisayar. It is queued only when a local product exists.
                            if (checkBoxYazici.Checked && urunler != null)
                            {
                                Etiketdb etiket = new Etiketdb();
                                etiket.Urunadi = UrunlerUrunAdTextbox.Text;
                                etiket.Barkod = urunBarkod;
                                etiket.Fiyat1 = urunler.SatisFiyati1;
                                etiket.Fiyat2 = urunler.SatisFiyati2;
                                etiket.YaziciNo = f.subeNo;
                                etiket.YazdirmaDurumu = etiketTuru.ToString();
                                etiket.Sube = f.subeNo;
                                etiket.EtiketAdet = 1;
                                etiket.islemTarih = DateTime.Now;
                                db.Etiketdb.Add(etiket);
                            }
                            // The label type code follows the combo text: "Tekli" gives 1,
                            // "Fiyatsız Tekli" gives 10, and anything else, including the 4-up
                            // option, gives 5. The count box is reset to "0" afterwards.
                            if ((textBoxEtiketAdet.Text != "0") && (textBoxEtiketAdet.Text != "") && urunler != null)
                            {
                                int etiketturu = 0;
                                Etiketdb etiket = new Etiketdb();
                                etiket.Urunadi = UrunlerUrunAdTextbox.Text;
                                etiket.Barkod = urunBarkod;
                                etiket.Fiyat1 = urunler.SatisFiyati1;
                                etiket.Fiyat2 = urunler.SatisFiyati2;
                                etiket.YaziciNo = f.subeNo;
                                etiket.Sube = f.subeNo;
                                etiket.EtiketAdet = Convert.ToInt32(textBoxEtiketAdet.Text);
                                if (comboBoxEtiketTuru.Text == "Tekli Barkod Etiket")
                                {
                                    etiketturu = 1;
                                }
                                else if (comboBoxEtiketTuru.Text == "Fiyatsız Tekli Barkod Etiket")
                                {
                                    etiketturu = 10;
                                }
                                else
                                {
                                    etiketturu = 5;
                                }

                                etiket.YazdirmaDurumu = etiketturu.ToString();
                                etiket.islemTarih = DateTime.Now;
                                db.Etiketdb.Add(etiket);
                                textBoxEtiketAdet.Text = "0";
                            }


                            // The local prices and label rows are saved before the web
                            // service call too, so a failed POST leaves both sides updated.
                            db.SaveChanges();

                            // Sunucu adresi ve API endpoint'i
                            string url = "https://renrelix.com/UrunKabul_barkod_eslestir.php";

                            var content = new FormUrlEncodedContent(new Dictionary<string, string>
                {
                    { "ListedekiBarkod", ListeSecilenUrunBarkod },
                    { "UrunUstundekiBarkod", UrunlerBarkodTextBox.Text.Trim() },
                    { "Uk1", "BilgiSayardan Oto Stok Giriş" },
                    { "Uk2", "1" },
                    { "Sube", f.subeNo },
                    { "SayilanMiktar", textBoxMiktar.Text.Trim() },
                    { "Yazici", "0" },
                    { "Firma", FirmaBilgisi}
                });

                            var response = await client.PostAsync(url, content);
                            var responseString = await response.Content.ReadAsStringAsync();

                            // Yanıtı JSON formatında alın    
                            dynamic jsonResponse = JsonConvert.DeserializeObject(responseString);
                        }
                    }
                    UrunlerBarkodTextBox.Clear();
                    UrunlerUrunAdTextbox.Clear();
                    satisText.Clear();
                    textBoxMiktar.Clear();
                    textBoxGelisFiyat.Clear();
                    // The received item is dropped from the in-memory list. UrunleriListele
                    // reloads from the server only when that list is empty, so without this the
                    // item would reappear.
                    _tumListe.RemoveAll(x => x.Barkod == ListeSecilenUrunBarkod);
                    UrunlerBarkodTextBox.Focus();
                    UrunleriListele();
                }

                catch (Exception ex)
                {
                    MessageBox.Show("API Hatası: " + ex.Message);
                }
            }
            else
            {
                MessageBox.Show(" Ürün bilgilerini Eksiksiz Girin !");
            }
        }

        private void AramaTimer_Tick(object sender, EventArgs e)
        {
            // Timer tetiklendiğinde bir kez kontrol yapılacak
            _aramaTimer.Stop();

            var arama = UrunlerUrunAdTextbox.Text.Trim();
            // The search needs at least three characters, and the same text as the previous search
            // is ignored.
            if (arama.Length < 3) return; // En az 3 harf yazılsın
            if (_sonAramaMetni == arama) return; // Aynı arama metni için tekrar kontrol yapmaya gerek yok
            _sonAramaMetni = arama;
             var sonuc = _tumListe
             .Where(x => x.Ad != null && x.Ad.IndexOf(arama, StringComparison.CurrentCultureIgnoreCase) >= 0)
             .ToList();

            // Grid veya listeye basmacı olarak sonuc kullan
            SpariSdataGridView.DataSource = null;
            SpariSdataGridView.DataSource = sonuc;
            GridResimleriYukleAsync();
            if (!SpariSdataGridView.Columns.Contains("Resim"))
            {
                var imageCol = new DataGridViewImageColumn
                {
                    Name = "Resim",
                    HeaderText = "Ürün Resmi",
                    ImageLayout = DataGridViewImageCellLayout.Stretch
                };
                SpariSdataGridView.Columns.Add(imageCol);
            }

            foreach (DataGridViewColumn column in SpariSdataGridView.Columns)
            {
                if (column.Name == "Resim") column.Width = 190;
            }

            foreach (DataGridViewRow row in SpariSdataGridView.Rows)
            {
                row.Height = 150;
                ((DataGridViewImageCell)row.Cells["Resim"]).ImageLayout = DataGridViewImageCellLayout.Stretch;
            }
        }

        private void UrunlerUrunAdTextbox_TextChanged(object sender, EventArgs e)
        {
            // Restarting the 300 ms timer on every keystroke delays the search until typing
            // pauses.
            _aramaTimer.Stop();
            _aramaTimer.Start();
            // The text is forced to upper case and the caret is moved to the end. Assigning an
            // unchanged value does not fire TextChanged again.
            UrunlerUrunAdTextbox.Text = UrunlerUrunAdTextbox.Text.ToUpper();
            UrunlerUrunAdTextbox.Select(UrunlerUrunAdTextbox.Text.Length, 0);
            
        }

        private void UrunlerUrunAdTextbox_KeyDown(object sender, KeyEventArgs e)
        {
            if (SpariSdataGridView.Rows.Count == 0)
                return;

            // Arama metni uzunluk kontrolü
            if (UrunlerUrunAdTextbox.Text.Trim().Length > 2)
            {
                // Seçili hücre yoksa ilk görünür satırı otomatik seç
                if (SpariSdataGridView.CurrentCell == null)
                {
                    // With no current cell, the first visible row becomes current, so the arrow
                    // keys always have a start point.
                    int firstVisibleRow = SpariSdataGridView.FirstDisplayedScrollingRowIndex;
                    if (firstVisibleRow < 0)
                        firstVisibleRow = 0; // Grid'de görünür bir satır yoksa sıfırdan başla

                    SpariSdataGridView.ClearSelection();
                    SpariSdataGridView.Rows[firstVisibleRow].Selected = true;
                    SpariSdataGridView.CurrentCell = SpariSdataGridView.Rows[firstVisibleRow].Cells[0];
                }

                // Şu anki satır index’ini al
                int rowIndex = SpariSdataGridView.CurrentCell.RowIndex;

                // YUKARI / AŞAĞI OK TUŞLARINDAN BİRİ BASILDIYSA:
                if (e.KeyCode == Keys.Down)
                {
                    // Satır indeksini bir aşağı çek ama sınırı aşma
                    int nextRow = Math.Min(rowIndex + 1, SpariSdataGridView.Rows.Count - 1);
                    MoveSelectionToRow(nextRow);

                    // Bas tıklamanın textBox'ı hareket ettirmesini engelle
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    return;
                }
                else if (e.KeyCode == Keys.Up)
                {
                    // Satır indeksini bir yukarı çek ama sınırı aşma
                    int prevRow = Math.Max(rowIndex - 1, 0);
                    MoveSelectionToRow(prevRow);

                    // Bas tıklamanın textBox'ı hareket ettirmesini engelle
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    return;
                }

                // ENTER TUŞU
                if (e.KeyCode == Keys.Return)
                {
                    if (SpariSdataGridView.Rows.Count == 0 ||
                        SpariSdataGridView.CurrentRow == null ||
                        SpariSdataGridView.CurrentCell == null)
                    {
                        MessageBox.Show("Listede seçilecek ürün yok.");
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                        return;
                    }

                    int rowIndexx = SpariSdataGridView.CurrentCell.RowIndex;

                    // Barkod ve Ürün Adı
                    var selectedBarcode = SpariSdataGridView.Rows[rowIndexx].Cells[1].Value;
                    var selectedProductName = SpariSdataGridView.Rows[rowIndexx].Cells[2].Value;

                    if (selectedProductName != null)
                    {
                        string productName = selectedProductName.ToString();
                        // The product name is cut to 40 characters. For example, a 55-character
                        // name keeps its first 40 characters.
                        UrunlerUrunAdTextbox.Text = productName.Length > 40
                            ? productName.Substring(0, 40)
                            : productName;
                    }

                    if (String.IsNullOrEmpty(UrunlerBarkodTextBox.Text))
                    {
                        UrunlerBarkodTextBox.Text =
                            SpariSdataGridView.Rows[rowIndexx].Cells[1].Value?.ToString() ?? "";
                        orginalBarkodDegil = 1;
                    }

                    // Local DB'den fiyat vb.
                    using (var dbLocal = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                    {
                        var urn = dbLocal.Urunler.FirstOrDefault(a => a.UrunBarkod == barkod);
                        if (urn != null)
                        {
                            textBoxGelisFiyat.Text = urn.AlisFiyati.ToString();
                        }
                    }

                    // Miktar, birim, satış fiyatı
                    textBoxMiktar.Text =
                        SpariSdataGridView.Rows[rowIndexx].Cells[3].Value?.ToString() ?? "";
                    comboBoxBirim.Text =
                        SpariSdataGridView.Rows[rowIndexx].Cells[4].Value?.ToString() ?? "";
                    satisText.Text =
                        SpariSdataGridView.Rows[rowIndexx].Cells[5].Value?.ToString() ?? "";

                    // “Listede se­çili barkod” ve “satış fiyat” düzenlemesi
                    string ugunBarkod = selectedBarcode.ToString();
                    string satisFiyat = satisText.Text;

                    // Fiyattaki TL vb. temizliği
                    satisFiyat = Regex.Replace(satisFiyat, @"[^0-9,\.]", "");

                    if (!string.IsNullOrEmpty(ugunBarkod) && selectedBarcode != null)
                    {
                        ListeSecilenUrunBarkod = ugunBarkod;
                        ListedekiSatisFiyati = satisFiyat;
                    }

                    using (var dbLocal = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                    {
                        var ybarkod = dbLocal.YardimciBarkod
                            .Where(a => a.YBarkod == ugunBarkod)
                            .FirstOrDefault();

                        if (ybarkod != null)
                        {
                            ugunBarkod = ybarkod.KontakBarkod;
                        }

                        var urunBir = dbLocal.Urunler
                            .Where(a => a.UrunBarkod == ugunBarkod)
                            .FirstOrDefault();

                        if (urunBir != null)
                        {
                            textBoxGelisFiyat.Text = urunBir.AlisFiyati.ToString();
                        }
                    }

                    // Tuşun arama kutusuna aktarılmasını engelle
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    textBoxMiktar.Focus();

                    return;
                }
            }
            else
            {
                // Örneğin barkod otomatik dolmuşsa temizle
                if (orginalBarkodDegil == 1)
                {
                    UrunlerBarkodTextBox.Clear();
                    orginalBarkodDegil = 0;
                }

                satisText.Clear();
                textBoxMiktar.Clear();
                textBoxGelisFiyat.Clear();
            }
        }

        // Seçili satırı taşımak için yardımcı fonksiyon
        private void MoveSelectionToRow(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= SpariSdataGridView.Rows.Count)
                return;

            SpariSdataGridView.ClearSelection();
            var row = SpariSdataGridView.Rows[rowIndex];
            row.Selected = true;
            SpariSdataGridView.CurrentCell = row.Cells[0];

            // Satır daha önce listede yukarda kalmışsa veya aşağısındaysa yukarı/aşağı kaydır
            int cur = SpariSdataGridView.FirstDisplayedScrollingRowIndex;
            int displayedCount = SpariSdataGridView.DisplayedRowCount(false);
            // This is the index of the last fully visible row.
            int last = cur + displayedCount - 1;

            if (rowIndex < cur)
            {
                SpariSdataGridView.FirstDisplayedScrollingRowIndex = rowIndex;
            }
            else if (rowIndex > last)
            {
                // Scrolls so the target becomes the bottom visible row. For example, with 4 rows
                // shown and a target of 10, the first displayed row becomes 7.
                SpariSdataGridView.FirstDisplayedScrollingRowIndex = rowIndex - displayedCount + 1;
            }
        }
        

        private void textBoxMiktar_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Quantities shorter than five characters move on to the price box. Longer ones
                // are cut to their first five characters and left selected for correction.
                if (textBoxMiktar.Text.Length < 5) 
                {
                    satisText.Focus();
                  
                }else  // Sayılan miktar 5 haneyi geçmesin
                {
                    textBoxMiktar.Text = textBoxMiktar.Text.Substring(0, 5);
                    textBoxMiktar.Focus();
                    textBoxMiktar.SelectAll();
                }
            }
        
        }

        private void satisText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                button3_Click(sender, e);
            }
        }

        private void button4_Click(object sender, EventArgs e)
        {

            using (var db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))

            {
                DateTime now = DateTime.Now;
                // Zaman bilgilerini dize biçiminde al
                string zamanDamgasi = now.ToString("MMddHHmmss");

                // 13 haneli barkod oluştur
                string olusanBarkod = $"869{zamanDamgasi}";
                bool yardimciBarkodVarmi = !db.YardimciBarkod.Any(x => x.YBarkod == olusanBarkod);
                if (yardimciBarkodVarmi == true)
                {

                    bool urunVarmi = !db.Urunler.Any(a => a.UrunBarkod == olusanBarkod);
                    if (urunVarmi == true)
                    {
                        UrunlerBarkodTextBox.Text = olusanBarkod;
                        return;
                    }
                }

                // If the code is already used as an auxiliary or main barcode, this tries again
                // with a new timestamp. A new code appears only once the seconds change.
                button4_Click(sender, e);
            }
        }

        private void FirmaComboBox_MouseClick(object sender, MouseEventArgs e)
        {
            // This guard stops a second click from reloading the list while one load is running.
            if (_firmaYukleniyor)
            {
                return;
            }

            _firmaYukleniyor = true;

            try
            {
                using (var dbServer = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
                {
                    var firmalar = dbServer.StokGirisRaporUrunler
                        .Where(a => a.UrunKabul == "0" && a.FirmaAdiG1 != null)
                        .Select(a => a.FirmaAdiG1)
                        .Distinct()
                        .OrderBy(a => a)
                        .ToList();

                    firmalar.Insert(0, "TÜM Listeler");

                    // The handler is detached while the data source is set, so binding and
                    // selecting index 0 don't trigger a reload of the list.
                    FirmaComboBox.SelectedIndexChanged -= FirmaComboBox_SelectedIndexChanged_1;  // Olayı kaldırıyoruz
                    FirmaComboBox.DataSource = firmalar;
                    FirmaComboBox.SelectedIndex = 0;
                    FirmaComboBox.SelectedIndexChanged += FirmaComboBox_SelectedIndexChanged_1;  // Olayı tekrar ekliyoruz

                }
            }
            finally
            {
                _firmaYukleniyor = false;
            }
        }

        private void UrunlerBarkodTextBox_TextChanged(object sender, EventArgs e)
        {
            UrunlerBarkodTextBox.Text = UrunlerBarkodTextBox.Text.ToUpper();
            UrunlerBarkodTextBox.Select(UrunlerBarkodTextBox.Text.Length, 0);
        }

        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        private void ürünKartınıAçToolStripMenuItem_Click(object sender, EventArgs e)
        {
           


        }

     
        private void textBoxEtiketAdet_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and Backspace are accepted in the label count.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
            }
        }

        private void splitContainer1_Panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void GetirButon_Click(object sender, EventArgs e)
        {
  
            UrunlerBarkodTextBox.Clear();
            UrunleriListele();
        }
        /// <summary>
        /// This is a flat copy of the server row without navigation properties, so it stays
        /// readable after the server context is disposed.
        /// </summary>
        public class StokGirisDto
        {
            public string Barkod { get; set; }
            public string Ad { get; set; }
            public decimal? Miktar { get; set; }
            public string Birim { get; set; }
            public double? Fiyat { get; set; }
            public string FirmaAdiG1 { get; set; }
            public DateTime? islemTarih { get; set; }
            public string ResimUrl { get; set; } // sadece resim url/dosya adı
        }
        /// <summary>
        /// URLs are compared case-insensitively, so names that differ only in ".JPG" or ".jpg"
        /// share one cache entry.
        /// </summary>
        private readonly Dictionary<string, Image> _imageCache = new Dictionary<string, Image>(StringComparer.OrdinalIgnoreCase);
        private readonly object _imgLock = new object();
        private readonly HashSet<string> _imageLoading = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        // İndirilmiş tüm liste (ilk sefer bir kez çekilir)
        private List<StokGirisDto> _tumListe = new List<StokGirisDto>();
        private string _sonAramaMetni = "";
        private string oran2 = "";
        private string oran3 = "";
        private string oran4 = "";
    }
}
