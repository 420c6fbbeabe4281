/*
 * Handles the product card's picture upload, a grid context menu that turns a helper barcode into
 * a product of its own, recalculation of the four sale price tiers, a few settings toggles, and an
 * on-screen keyboard for touch use. A product picture is downloaded, shrunk and re-encoded as
 * JPEG, uploaded over FTPS under the product's barcode, and only then recorded on the local
 * product row. Most handlers open a short-lived local Entity Framework context; a few also write
 * the same change to the server database. The radio buttons set checkButon and pick which price
 * box is the base, and each price TextChanged handler recalculates the other tiers only while its
 * own radio button is checked.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Validation;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Media;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Zen.Barcode;

namespace telmeTia
{
    public partial class UrunKarti : Form
    {
        /// <summary>
        /// Downloads the image, converts it, uploads it, and only after all three succeed stores
        /// the file name on the product found by barcode. Errors are shown in message boxes and not
        /// rethrown, so an awaiting caller gets no exception from these steps.
        /// </summary>
        private async Task SaveUrlToDatabase(string barcode, string imageUrl)
        {
            // The target folder is fixed; the file name is appended below, and login values come
            // from the same object.
            string sunucu = "ftp://" + f.fttpip + "/httpdocs/uploads/urunresimleri/";
            string Kullanici = f.fttpUser;
            string Sifre = f.FttpSifre;

            try
            {
                using (WebClient webClient = new WebClient())
                {
                    // GetTempFileName creates an empty .tmp file on disk, and DownloadFile then
                    // overwrites it with the image bytes.
                    string tempFilePath = Path.GetTempFileName();
                    webClient.DownloadFile(imageUrl, tempFilePath);

                    // ChangeExtension only builds a sibling path, for example tmpA1.tmp becomes
                    // tmpA1.jpg. The downloaded file and the JPEG are two separate files, and both
                    // are deleted further down.
                    var jpgFilePath = Path.ChangeExtension(tempFilePath, ".jpg");
                    // Limits are 60000 bytes and 600 pixels on the longer side; see ConvertToJpg
                    // for how both are applied.
                    ConvertToJpg(tempFilePath, jpgFilePath, 60000, 600);

                    // The remote name depends only on the barcode, so a later upload for the same
                    // barcode goes to the same remote path.
                    string fileName = barcode + ".jpg";
                    string uploadUrl = sunucu + fileName;

                    try
                    {
                        using (FileStream fileStream = new FileStream(jpgFilePath, FileMode.Open, FileAccess.Read))
                        {
                            FtpWebRequest uploadRequest = (FtpWebRequest)WebRequest.Create(uploadUrl);
                            uploadRequest.Method = WebRequestMethods.Ftp.UploadFile;
                            uploadRequest.Credentials = new NetworkCredential(Kullanici, Sifre);
                            // Binary mode sends the JPEG bytes unchanged; ASCII mode could alter
                            // line-ending bytes.
                            uploadRequest.UseBinary = true;
                            uploadRequest.UsePassive = true;
                            // Credentials and file go over TLS (explicit FTPS).
                            uploadRequest.EnableSsl = true;
                            // KeepAlive false closes the control connection once this request
                            // ends, so no connection is reused between uploads.
                            uploadRequest.KeepAlive = false;

                            using (Stream ftpStream = await uploadRequest.GetRequestStreamAsync())
                            {
                                await fileStream.CopyToAsync(ftpStream);
                            }
                        }

                        // Both deletes run after the FileStream using block has closed, and
                        // ConvertToJpg has already disposed its image, so neither file is still
                        // open here.
                        File.Delete(tempFilePath);
                        File.Delete(jpgFilePath);
                        using (var db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                        {
                            // The lookup is by barcode, and only the bare file name is stored in
                            // ResimUrl, not the full FTP path.
                            var urun = db.Urunler.FirstOrDefault(u => u.UrunBarkod == barcode);
                            if (urun != null)
                            {
                                urun.ResimUrl = fileName; 
                                urun.islemTarih = DateTime.Now;
                                urun.EnSonGuncelleyenSube = "0";
                                db.SaveChanges();

                            }
                            else
                            {
                                // The file is already uploaded when this message appears; only the
                                // database record is skipped.
                                MessageBox.Show("Ürün bulunamadı.");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Covers the FTP upload, the deletes and the database update.
                        MessageBox.Show("Dosya yükleme hatası: " + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached for failures in the download or in ConvertToJpg, for example a missing
                // JPEG encoder or a file that is not an image.
                MessageBox.Show("Hata: " + ex.Message);
            }
        }

        // Resmi JPG'e çevirirken: önce boyutu küçült, sonra kaliteyi düşür.
        private static void ConvertToJpg(string inputPath, string outputPath, long maxBytes, int maxDim)
        {
            // Image.FromFile keeps the input file open until img is disposed at the end of this
            // using block.
            using (var img = System.Drawing.Image.FromFile(inputPath))
            {
                // Boyut indirme (en-boy oranını koru)
                int w = img.Width, h = img.Height;
                // Scaling keeps the aspect ratio by using the smaller of the two ratios. Example:
                // 1200×800 with maxDim 600 gives ratios 0.5 and 0.75, so scale is 0.5 and the
                // result is 600×400. Images already within maxDim keep their size.
                if (img.Width > maxDim || img.Height > maxDim)
                {
                    double scale = Math.Min((double)maxDim / img.Width, (double)maxDim / img.Height);
                    // Math.Max(1, ...) keeps a very thin image from rounding to zero pixels.
                    // Example: 6000×4 scales by 0.1 to 600×0.4, which rounds to 0 and is raised to
                    // 1.
                    w = Math.Max(1, (int)Math.Round(img.Width * scale));
                    h = Math.Max(1, (int)Math.Round(img.Height * scale));
                }

                // Gerekirse yeniden boyutlandır
                System.Drawing.Image work = img;
                try
                {
                    // A new bitmap is drawn only when the size changed; otherwise work stays the
                    // original img.
                    if (w != img.Width || h != img.Height)
                    {
                        // rz is not in a using block because it becomes work and is still needed
                        // for encoding. The finally block disposes it.
                        var rz = new System.Drawing.Bitmap(w, h);
                        rz.SetResolution(img.HorizontalResolution, img.VerticalResolution);
                        using (var g = System.Drawing.Graphics.FromImage(rz))
                        {
                            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                            // The canvas is cleared to white before drawing, so transparent areas
                            // of the source end up white in the JPEG, which has no alpha channel.
                            g.Clear(System.Drawing.Color.White);
                            g.DrawImage(img, new System.Drawing.Rectangle(0, 0, w, h));
                        }
                        work = rz;
                    }

                    // The encoder is chosen by MIME type. If none is found, the thrown exception
                    // reaches the caller's outer catch.
                    var enc = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders().FirstOrDefault(c => c.MimeType == "image/jpeg");
                    if (enc == null) throw new System.InvalidOperationException("JPEG encoder bulunamadı.");

                    // Hedef bayta yaklaşmak için kaliteyi aşamalı düşür
                    var qualitySteps = new long[] { 90, 85, 80, 75, 70, 65, 60, 55, 50, 45, 40, 35, 30, 25, 20 };
                    // Every attempt is written to outputPath plus .tmp, so the output path only
                    // ever receives a finished file.
                    string tmp = outputPath + ".tmp";
                    foreach (var q in qualitySteps)
                    {
                        var ep = new System.Drawing.Imaging.EncoderParameters(1);
                        ep.Param[0] = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, q);
                        // Each step encodes again from work, not from the previous JPEG, so
                        // quality losses do not build up from one step to the next.
                        using (var bmp = new System.Drawing.Bitmap(work))
                        {
                            bmp.SetResolution(work.HorizontalResolution, work.VerticalResolution);
                            bmp.Save(tmp, enc, ep);
                        }
                        var len = new System.IO.FileInfo(tmp).Length;
                        // The first quality whose file fits is kept. Example: 90 gives 75000 bytes
                        // and is deleted, then 85 gives 58000 bytes and is moved into place. If
                        // even quality 20 is over maxBytes, that file is still kept, so the output
                        // can be larger than maxBytes.
                        if (len <= maxBytes || q == qualitySteps.Last())
                        {
                            // File.Move throws when the destination exists, so any old output is
                            // removed first.
                            if (System.IO.File.Exists(outputPath)) System.IO.File.Delete(outputPath);
                            System.IO.File.Move(tmp, outputPath);
                            break;
                        }
                        System.IO.File.Delete(tmp);
                    }
                }
                finally
                {
                    // Only the resized copy is disposed here; img is disposed by its own using
                    // block.
                    if (!ReferenceEquals(work, img)) work.Dispose();
                }
            }
        }

        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {

        }

        private void YardimciGridView_MouseDown(object sender, MouseEventArgs e)
        {
            // HitTest uses the mouse position inside the grid. Headers and empty space give
            // RowIndex -1, and barcode then keeps the value "yok".
            var hitTestInfo = YardimciGridView.HitTest(e.X, e.Y);
            int selectedRowIndex = -1;
            string barcode = "yok";

            if (hitTestInfo.RowIndex >= 0)
            {
                selectedRowIndex = hitTestInfo.RowIndex;
            }
            if (selectedRowIndex != -1)
            {
                // The barcode is read from column index 1 of the row under the cursor, whichever
                // button was pressed.
                barcode = YardimciGridView.Rows[selectedRowIndex].Cells[1].Value.ToString();
            }

            // Only a right click builds the menu; other buttons just run the hit test above.
            if (e.Button == MouseButtons.Right)
            {
                // This context is used only for the islemTarih touch below. It is disposed as soon
                // as this handler returns, while the menu can stay open, so the button handler
                // opens its own contexts.
                using (var dbContext = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                {
                    // ContextMenuStrip oluşturun
                    System.Windows.Forms.ContextMenuStrip contextMenu = new System.Windows.Forms.ContextMenuStrip();

                    // Ürün Ayır butonu
                    System.Windows.Forms.ToolStripMenuItem uruneAyir = new System.Windows.Forms.ToolStripMenuItem("Ayrılacak Ürün Adını Girin!");

                    // Ürün Ayırma işleme
                    System.Windows.Forms.ToolStripTextBox textBox = new System.Windows.Forms.ToolStripTextBox();
                    textBox.TextBox.BorderStyle = BorderStyle.FixedSingle;
                    textBox.TextBox.BackColor = SystemColors.Window;

                    System.Windows.Forms.ToolStripButton button = new System.Windows.Forms.ToolStripButton("Ürünü Ayır");
                    button.BackColor = Color.Salmon;
                    button.ForeColor = Color.White;
                    // Runs when the menu button is clicked. It uses the barcode captured at
                    // right-click time and the text typed into the menu's text box at click time.
                    button.Click += async (s, args) =>
                    {
                        using (var sunucuDb = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
                        using (var db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString)) // Burada db, prinovikDBEntities'e karşılık geliyor
                        {
                            // Ürün adı TextBox'ından ürün adı alınacak.
                            if (!db.Urunler.Any(x => x.UrunBarkod == barcode))  // Aynı barkod yoksa ekle
                            {
                                // Barkodun zaten var olduğunu kontrol et ve varsa SİL ile başlat
                                var existingBarcode = sunucuDb.YardimciBarkod.Where(y => y.YBarkod == barcode).FirstOrDefault();
                                // The server helper-barcode row is renamed rather than deleted.
                                // Example: YBarkod 8690307140509 becomes Sil8690307140509,
                                // KontakBarkod gets the same prefix, and kayitKontrol is set to
                                // false. After that, a lookup by the plain barcode no longer finds
                                // the row.
                                if (existingBarcode != null)
                                {
                                    existingBarcode.YBarkod = "Sil" + barcode;
                                    var sb = existingBarcode.KontakBarkod;
                                    existingBarcode.KontakBarkod = "Sil" + sb;
                                    existingBarcode.kayitKontrol = false;
                                    sunucuDb.SaveChanges();
                                }

                                // The same rename is made on the local copy and saved separately,
                                // so either database can change without the other when only one of
                                // them has the row.
                                var existingBarcod = db.YardimciBarkod.Where(y => y.YBarkod == barcode).FirstOrDefault();
                                if (existingBarcod != null)
                                {
                                    existingBarcod.YBarkod = "Sil" + barcode;
                                    var sb = existingBarcod.KontakBarkod;
                                    existingBarcod.KontakBarkod = "Sil" + sb;
                                    existingBarcod.kayitKontrol = false;
                                    db.SaveChanges();
                                }

                                // The product name comes only from the menu's text box. All other
                                // fields are copied from the product card's entry controls.
                                string uruAdi = textBox.Text;

                                // Ürünü Ana ürün listesine ekle
                                Urunler urunler = new Urunler
                                {
                                    UrunBarkod = barcode,
                                    UrunAdi = uruAdi,  // Burada dışarıdan alınacak ürün adı kullanılıyor
                                    Birim = UrunEkleBirimComboBox.Text,
                                    KdvOrani = Convert.ToInt32(UrunEkleKDVComboBox.Text),
                                    KdvTutari = 0,
                                    AlisFiyati = Convert.ToDouble(UrunEkleAlisFiyatTextBox.Text),
                                    SatisFiyati1 = Convert.ToDouble(UrunEkleSatisFiyat1TextBox.Text),
                                    SatisFiyati2 = Convert.ToDouble(UrunEkleSatisFiyat2TextBox.Text),
                                    SatisFiyati3 = Convert.ToDouble(UrunEkleSatisFiyat3TextBox.Text),
                                    SatisFiyati4 = Convert.ToDouble(UrunEkleSatisFiyat4TextBox.Text),
                                    Grup1 = UrunEkleGrup1ComboBox.Text,
                                    Grup2 = UrunEkleGrup2ComboBox.Text.Trim().Replace(".", "").Replace(",", ""),
                                    Aciklama = " ",
                                    KritikSeviye = 1,
                                    MaximumSeviye = 12,
                                    Kullanici = f.kullaniciLabel.Text,
                                    Tarih = DateTime.Now,
                                    StokMiktari = 0,
                                    GirisTarihi = DateTime.Now,
                                    KarOrani = Convert.ToDouble(karOraniTextBox.Text),
                                    ResimUrl = "",
                                    kayitKontrol = true,
                                    islemTarih = DateTime.Now,
                                    EnSonGuncelleyenSube = f.SubeLabel.Text
                                };

                                // The renames above are already saved at this point. If a Convert
                                // call in the initializer throws on non-numeric price, KDV or kar
                                // text, the renames stay and no product is added.
                                db.Urunler.Add(urunler);
                                db.SaveChanges();

                                // The card's product is touched only when idlabel holds an
                                // integer id.
                                int urid;

                                // Güncelleme yap
                                var urlp = int.TryParse(idlabel.Text.Trim(), out urid)
                                    ? db.Urunler.Where(a => a.UrunId == urid)
                                                              .FirstOrDefault()
                                    : null;

                                if (urlp != null)
                                {
                                    urlp.islemTarih = DateTime.Now;
                                    db.SaveChanges();
                                }
                            }
                        }
                    };

                    // This runs on every right-click, before the menu is shown, and touches
                    // islemTarih of the product on the card. If the id is not valid or no product
                    // has that id, nothing is touched.
                    int urunid;
                    var urlpx = int.TryParse(idlabel.Text.Trim(), out urunid)
                        ? dbContext.Urunler.Where(a => a.UrunId == urunid)
                                                    .FirstOrDefault()
                        : null;
                    if (urlpx != null)
                    {
                        urlpx.islemTarih = DateTime.Now;
                        dbContext.SaveChanges();
                    }

                    // ContextMenu'ya butonları ekleyin
                    contextMenu.Items.Add(uruneAyir);
                    // Items appear in the order they are added: a label, then the name box, then
                    // the button.
                    contextMenu.Items.Add(textBox);
                    contextMenu.Items.Add(button);

                    // Menü göstermek
                    contextMenu.Show(System.Windows.Forms.Cursor.Position);
                }
            }
        }

        private void button2_Click_1(object sender, EventArgs e)
        {

            using (var dbContext = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                // This row is looked up by the barcode typed on the card. It is used only when the
                // generated barcode already exists as a helper barcode.
                var barkodKontrol = dbContext.YardimciBarkod
                                           .FirstOrDefault(y => y.YBarkod == UrunEkleBarkodTextBox.Text);
                // Builds a 13-character barcode from 869 and the time. Example: 7 March at
                // 14:05:09 gives 8690307140509. Two clicks within the same second produce the same
                // value.
                string guncelZaman = DateTime.Now.ToString("MMddHHmmss");

                // Barkod formatını oluştur (örneğin 869 + zaman)
                string olusanBarkod = "869" + guncelZaman;

                // olusanBarkod ile yardımcı barkodda arama
                if (dbContext.YardimciBarkod.Any(x => x.YBarkod == olusanBarkod))
                {
                    // When the generated value is taken, the KontakBarkod of the helper row found
                    // above is used instead.
                    olusanBarkod = barkodKontrol.KontakBarkod;
                }
                // A barcode already used by a product is refused, and the helper barcode box is
                // left unchanged.
                var kontrol = dbContext.Urunler.Any(a => a.UrunBarkod == olusanBarkod);
                if (kontrol == true)
                {
                    MessageBox.Show("Barkod Başka ürüne Tanımlıdır");
                    return;
                }

                // On success the barcode is placed in the helper barcode box, and focus moves to
                // the next field.
                textBoxYBarkod.Text = olusanBarkod;
                textBoxYBOzellik.Focus();
            }
        }

        private void UrunEkleGrup3ComboBox_DropDown(object sender, EventArgs e)
        {
            using (var dbContext = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                // The flag keeps the list from being reloaded on every drop-down. New Grup3 values
                // saved later do not appear until listeYuklendi is cleared.
                if (!listeYuklendi)
                {
                    // Null and empty groups are skipped, and duplicates are removed before
                    // sorting, so each group appears once and in alphabetical order.
                    var grup3Listesi = dbContext.Urunler
                                                .Where(x => x.Grup3 != null && x.Grup3 != "")
                                                .Select(x => x.Grup3)
                                                .Distinct()
                                                .OrderBy(x => x)
                                                .ToList();

                    UrunEkleGrup3ComboBox.Items.Clear();
                    UrunEkleGrup3ComboBox.Items.AddRange(grup3Listesi.ToArray());
                    // Autocomplete works on the loaded items, so it only suggests groups that
                    // already exist on some product.
                    UrunEkleGrup3ComboBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                    UrunEkleGrup3ComboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
                    listeYuklendi = true;
                }
            }
        }

        private void UrunEkleGrup3ComboBox_TextChanged(object sender, EventArgs e)
        {
            // Otomatik büyük harfe çevirme
            UrunEkleGrup3ComboBox.Text = UrunEkleGrup3ComboBox.Text.ToUpper();
            // Assigning Text moves the caret to the start, so it is put back at the end to allow
            // normal typing.
            UrunEkleGrup3ComboBox.Select(UrunEkleGrup3ComboBox.Text.Length, 0); // cursor sonuna getir
        }

        /// <summary>
        /// Clears Grup3 on the product whose UrunId equals urid, touches islemTarih, and empties
        /// the combo box to match.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {
            using (var dbContext = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                // SingleOrDefault throws when more than one row matches and returns null when none
                // does.
                var urlp = dbContext.Urunler.Where(a => a.UrunId == urid)
                                 .SingleOrDefault();
                urlp.Grup3 = "";
                urlp.islemTarih = DateTime.Now;
                dbContext.SaveChanges();
                UrunEkleGrup3ComboBox.Text = "";
            }
        }

        private void UrunEkleSatisFiyat4TextBox_TextChanged(object sender, EventArgs e)
        {
            if (radioButton4.Checked == true)
            {
                double ucret = 0, ucret2 = 0, ucret3 = 0;
                if (UrunEkleSatisFiyat4TextBox.Text != "")
                {
                    // When tier 4 is the base, tier 1 is tier 4 with the oranlabel4 markup taken
                    // back out, the inverse of the tier-1 handler. Tiers 2 and 3 are then built up
                    // from tier 1. Example: 120 with oranlabel4 = 20 gives tier 1 = 100. With
                    // oranlabel2 = 10 tier 2 is 110.
                    ucret = Convert.ToDouble(UrunEkleSatisFiyat4TextBox.Text) / (1 + Convert.ToInt32(oranlabel4.Text) / 100.0);
                    ucret2 = ucret * (1 + Convert.ToInt32(oranlabel2.Text) / 100.0);
                    ucret3 = ucret * (1 + Convert.ToInt32(oranlabel3.Text) / 100.0);
                }
                // Math.Round rounds halves to the nearest even number, so 102.5 becomes 102 and
                // 103.5 becomes 104. Empty text leaves all three values at 0, and the other boxes
                // are set to "0".
                int kturndurme = (int)Math.Round(ucret);
                int kturndurme2 = (int)Math.Round(ucret2);
                int kturndurme3 = (int)Math.Round(ucret3);

                // Sayıyı metne çevirin ve TextBox'a atayın
                UrunEkleSatisFiyat1TextBox.Text = Convert.ToString(kturndurme);
                UrunEkleSatisFiyat2TextBox.Text = Convert.ToString(kturndurme2);
                UrunEkleSatisFiyat3TextBox.Text = Convert.ToString(kturndurme3);
            }

        }

        private void panel2_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Same scheme as tier 4, with tier 3 as the base. Example: 110 with oranlabel3 = 10 gives
        /// tier 1 = 100. With oranlabel2 = 5 tier 2 is 105, and with oranlabel4 = 20 tier 4 is 120.
        /// </summary>
        private void UrunEkleSatisFiyat3TextBox_TextChanged(object sender, EventArgs e)
        {
            if (radioButton3.Checked == true)
            {
                double ucret = 0, ucret2 = 0, ucret4 = 0;
                if (UrunEkleSatisFiyat3TextBox.Text != "")
                {
                    // oranlabel values are read as whole percentages with Convert.ToInt32, so a
                    // label holding a decimal or other non-integer text throws here.
                    ucret = Convert.ToDouble(UrunEkleSatisFiyat3TextBox.Text) / (1 + Convert.ToInt32(oranlabel3.Text) / 100.0);
                    ucret2 = ucret * (1 + Convert.ToInt32(oranlabel2.Text) / 100.0);
                    ucret4 = ucret * (1 + Convert.ToInt32(oranlabel4.Text) / 100.0);
                }
                int kturndurme = (int)Math.Round(ucret);
                int kturndurme2 = (int)Math.Round(ucret2);
                int kturndurme4 = (int)Math.Round(ucret4);

                // Sayıyı metne çevirin ve TextBox'a atayın
                UrunEkleSatisFiyat1TextBox.Text = Convert.ToString(kturndurme);
                UrunEkleSatisFiyat2TextBox.Text = Convert.ToString(kturndurme2);
                UrunEkleSatisFiyat4TextBox.Text = Convert.ToString(kturndurme4);
            }

        }

        /// <summary>
        /// The checked radio button marks its price box in IndianRed as the base tier and stores
        /// its tier number in checkButon. The other three radio handlers follow the same pattern.
        /// </summary>
        private void radioButton4_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton4.Checked == true)
            {
                UrunEkleSatisFiyat3TextBox.BackColor = Color.White;
                UrunEkleSatisFiyat1TextBox.BackColor = Color.White;
                UrunEkleSatisFiyat2TextBox.BackColor = Color.White;
                UrunEkleSatisFiyat4TextBox.BackColor = Color.IndianRed;
                checkButon = 4;
            }
            else
            {
                UrunEkleSatisFiyat4TextBox.BackColor = Color.White;
                UrunEkleSatisFiyat3TextBox.BackColor = Color.White;
                UrunEkleSatisFiyat2TextBox.BackColor = Color.White;
                UrunEkleSatisFiyat1TextBox.BackColor = Color.White;
            }
        }

        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton3.Checked == true)
            {
                UrunEkleSatisFiyat4TextBox.BackColor = Color.White;
                UrunEkleSatisFiyat1TextBox.BackColor = Color.White;
                UrunEkleSatisFiyat2TextBox.BackColor = Color.White;
                UrunEkleSatisFiyat3TextBox.BackColor = Color.IndianRed;
                checkButon = 3;
            }
            else
            {
                UrunEkleSatisFiyat4TextBox.BackColor = Color.White;
                UrunEkleSatisFiyat3TextBox.BackColor = Color.White;
                UrunEkleSatisFiyat2TextBox.BackColor = Color.White;
                UrunEkleSatisFiyat1TextBox.BackColor = Color.White;
            }
        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton1.Checked == true)
            {
                UrunEkleSatisFiyat4TextBox.BackColor = Color.White;
                UrunEkleSatisFiyat3TextBox.BackColor = Color.White;
                UrunEkleSatisFiyat2TextBox.BackColor = Color.White;
                UrunEkleSatisFiyat1TextBox.BackColor = Color.IndianRed;
                checkButon = 1;
            }
            else
            {
                UrunEkleSatisFiyat4TextBox.BackColor = Color.White;
                UrunEkleSatisFiyat3TextBox.BackColor = Color.White;
                UrunEkleSatisFiyat2TextBox.BackColor = Color.White;
                UrunEkleSatisFiyat1TextBox.BackColor = Color.White;
            }
        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton2.Checked == true)
            {
                UrunEkleSatisFiyat4TextBox.BackColor = Color.White;
                UrunEkleSatisFiyat1TextBox.BackColor = Color.White;
                UrunEkleSatisFiyat3TextBox.BackColor = Color.White;
                UrunEkleSatisFiyat2TextBox.BackColor = Color.IndianRed;
                checkButon = 2;
            }
            else
            {
                UrunEkleSatisFiyat4TextBox.BackColor = Color.White;
                UrunEkleSatisFiyat3TextBox.BackColor = Color.White;
                UrunEkleSatisFiyat2TextBox.BackColor = Color.White;
                UrunEkleSatisFiyat1TextBox.BackColor = Color.White;
            }
        }

        /// <summary>
        /// Saves the discount setting as "1" or "0" in Fiyat1 of the SatisFiyatButon row with Id 2,
        /// first locally and then on the server.
        /// </summary>
        private void indirimcheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                using (var dbContext = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                {
                    var setup = dbContext.SatisFiyatButon.FirstOrDefault(a => a.Id == 2);
                    // If the row with Id 2 is missing, nothing is written; this handler does not
                    // insert one.
                    if (setup != null)
                    {
                        setup.Fiyat1 = indirimcheckBox.Checked ? "1" : "0";
                        dbContext.SaveChanges();
                    }
                }
                // Server errors are ignored, so the two databases can hold different values. Only
                // a local failure is reported to the user.
                try  // online update yapıyoruz
                {
                    using (var dbContext = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
                    {
                        var setup = dbContext.SatisFiyatButon.FirstOrDefault(a => a.Id == 2);
                        if (setup != null)
                        {
                            setup.Fiyat1 = indirimcheckBox.Checked ? "1" : "0";
                            dbContext.SaveChanges();
                        }
                    }
                }
                catch
                {

                }
            }
            catch (Exception)
            {
                MessageBox.Show("Fiyat politikası yerel veritabanına kaydedilirken hata oluştu!");
            }

            // On uncheck, the tier-1 highlight and the tier-1 text handler are run again with the
            // current values.
            if (indirimcheckBox.Checked == false)
            {
                radioButton1_CheckedChanged(sender, e);
                UrunEkleSatisFiyat1TextBox_TextChanged(sender, e);
            }

        }

        /// <summary>
        /// Opens the touch keyboard, or falls back to the classic on-screen keyboard osk.exe when
        /// TabTip.exe is not at the fixed path.
        /// </summary>
        private void DokunmatikKlavyeAc()
        {
            try
            {
                string tabTipPath = @"C:\Program Files\Common Files\microsoft shared\ink\TabTip.exe";



                // Önceki çalışan TabTip örneklerini temizle
                foreach (var p in System.Diagnostics.Process.GetProcessesByName("TabTip"))
                {
                    // Each running TabTip process is killed, and the code waits up to one second
                    // for it to exit. A failure on one process does not stop the others.
                    try { p.Kill(); p.WaitForExit(1000); } catch { /* yoksay */ }
                }
                // Küçük gecikme: temizlikten sonra başlat
                System.Threading.Thread.Sleep(300);

                // The sleep above and this start run on the calling thread, so the form does not
                // respond for at least 300 ms.
                if (File.Exists(tabTipPath))
                {
                    Process.Start(new ProcessStartInfo
                    {
                        FileName = tabTipPath,
                        UseShellExecute = true
                    });
                }
                else
                {
                    Process.Start(new ProcessStartInfo
                    {
                        FileName = "osk.exe",
                        UseShellExecute = true
                    });
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Klavye açılamadı: " + ex.Message);
            }
        }



        /// <summary>
        /// Stores the auto-calculation setting in Fiyat1 of the row with Id 3, inserting that row
        /// when it does not exist yet. A single SaveChanges covers both the update and the insert.
        /// </summary>
        private void checkBoxOtoHesap_CheckedChanged(object sender, EventArgs e)
        {
            using (var dbContext = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                var setting = dbContext.SatisFiyatButon.SingleOrDefault(a => a.Id == 3);
                string rakam1 = checkBoxOtoHesap.Checked ? "1" : "0";

                if (setting != null)
                {
                    setting.Fiyat1 = rakam1;
                }
                else
                {
                    SatisFiyatButon sf = new SatisFiyatButon();
                    sf.Id = 3;
                    sf.Fiyat1 = rakam1;
                    dbContext.SatisFiyatButon.Add(sf);
                }
                dbContext.SaveChanges();
            }
        }

        /// <summary>
        /// Each MouseDown handler below opens the keyboard only when f.dokunmatikmi equals 1;
        /// otherwise a click does nothing extra.
        /// </summary>
        private void UrunEkleUrunAdiTextBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (f.dokunmatikmi == 1)
            {
                DokunmatikKlavyeAc();
            }
        }

        private void UrunEkleAlisFiyatTextBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (f.dokunmatikmi == 1)
            {
                DokunmatikKlavyeAc();
            }
        }

        private void karOraniTextBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (f.dokunmatikmi == 1)
            {
                DokunmatikKlavyeAc();
            }
        }

        private void UrunEkleSatisFiyat1TextBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (f.dokunmatikmi == 1)
            {
                DokunmatikKlavyeAc();
            }
        }

        private void UrunEkleSatisFiyat2TextBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (f.dokunmatikmi == 1)
            {
                DokunmatikKlavyeAc();
            }
        }

        private void UrunEkleSatisFiyat3TextBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (f.dokunmatikmi == 1)
            {
                DokunmatikKlavyeAc();
            }
        }

        private void UrunEkleSatisFiyat4TextBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (f.dokunmatikmi == 1)
            {
                DokunmatikKlavyeAc();
            }
        }

        private void UrunEkleKritikSeviyeTextBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (f.dokunmatikmi == 1)
            {
                DokunmatikKlavyeAc();
            }
        }

        private void UrunEkleMaximumSeviyeTextBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (f.dokunmatikmi == 1)
            {
                DokunmatikKlavyeAc();
            }
        }

        private void miktarTextBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (f.dokunmatikmi == 1)
            {
                DokunmatikKlavyeAc();
            }
        }

        private void kutuiciAdetTextBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (f.dokunmatikmi == 1)
            {
                DokunmatikKlavyeAc();
            }
        }

        private void EtiketAdetTextBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (f.dokunmatikmi == 1)
            {
                DokunmatikKlavyeAc();
            }
        }

        /// <summary>
        /// Writes the discount-label setting to the Bilgisayar row named OrtakKontrol and to
        /// dnm.indirimliFiyatEtiketYazdir.
        /// </summary>
        private void checkBoxFiyat2_CheckedChanged(object sender, EventArgs e)
        {
            using (var dbContext = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                var bkkontrol = dbContext.Bilgisayar.FirstOrDefault(a => a.BilgisayarAdi == "OrtakKontrol");
                if (checkBoxFiyat2.Checked == true)
                {
                    // Only checking sets KurulumNo. Unchecking leaves KurulumNo at its last value
                    // and changes only the dnm field.
                    bkkontrol.KurulumNo = 1; // buton index değeri 1 olmalıdır.
                    dnm.indirimliFiyatEtiketYazdir = 1;
                }
                else
                {
                    dnm.indirimliFiyatEtiketYazdir = 0;
                    dnm.indirimliFiyatEtiketYazdir = 0;
                }
                dbContext.SaveChanges();
            }
        }

        /// <summary>
        /// Upper-casing with the tr-TR culture follows Turkish letter rules: i becomes İ and ı
        /// becomes I, which an invariant upper-casing would not do.
        /// </summary>
        private void textBoxYBarkod_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Türkçe kültüre göre büyük harfe çevir
            e.KeyChar = Char.ToUpper(e.KeyChar, new System.Globalization.CultureInfo("tr-TR"));
        }

        /// <summary>
        /// Disposes the form's components container, when there is one, before the base Form cleans
        /// up its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
