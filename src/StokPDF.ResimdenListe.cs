using ExcelDataReader;
using Google.Cloud.Vision.V1;
using telmeTia;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace telmeTia
{
    public partial class StokPDF : Form
    {
        private void comboBoxFirma_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.comboBoxFirma.Text = this.comboBoxFirma.Text.ToUpper();
            this.comboBoxFirma.Select(this.comboBoxFirma.Text.Length, 0);
        }

        /// <summary>
        /// This flag lets the markup lookup run only after the user has opened the list, not when
        /// the text is set from code.
        /// </summary>
        private void comboBoxFirma_Click(object sender, EventArgs e)
        {
            this.labelTrue.Text = "true";
        }

        private void comboBoxFirma_SelectedValueChanged(object sender, EventArgs e)
        {
            if (this.labelTrue.Text == "true")
            {
                using (prinovikDBEntities prinovikDBEntities = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                {
                    string firmaAd = this.comboBoxFirma.Text;
                    Firma firma = prinovikDBEntities.Firma.Where((Firma a) => a.FirmaAdi == firmaAd).SingleOrDefault<Firma>();
                    if (firma != null)
                    {
                        if (firmaAd == "")
                        {
                            this.FirmaKarOranitextBox7.Text = "";
                            return;
                        }
                        // The firm's markup is stored as a multiplier and shown as a percent. For
                        // example, 1.25 shows as 25.
                        this.FirmaKarOranitextBox7.Text = Convert.ToString((Convert.ToDouble(firma.FirmaKarOrani) - 1.0) * 100.0);
                    }
                }
            }
        }

        private void comboBoxFirma_TextChanged(object sender, EventArgs e)
        {
            // Setting Text inside this handler raises TextChanged again, and the flag stops that
            // nested call from repeating the work.
            if (this._comboFirmaDuzenleniyor)
            {
                return;
            }
            try
            {
                this._comboFirmaDuzenleniyor = true;
                string text = this.comboBoxFirma.Text?.ToUpper();
                if (this.comboBoxFirma.Text != text)
                {
                    this.comboBoxFirma.Text = text;
                    this.comboBoxFirma.SelectionStart = this.comboBoxFirma.Text.Length;
                }
            }
            finally
            {
                this._comboFirmaDuzenleniyor = false;
            }
            this.comboBoxFirma.Text = this.comboBoxFirma.Text.ToUpper();
            this.comboBoxFirma.Select(this.comboBoxFirma.Text.Length, 0);
        }

        private void buttonSelectImage_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Image Files|*.png;*.jpg;*.jpeg;*.gif;*.bmp";
            openFileDialog.Title = "Select an Image";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                this.imagePath = openFileDialog.FileName;
                this.originalImage = new Bitmap(this.imagePath);
                this.pictureBox1.Image = this.originalImage;
                this.textBox1.Text = this.imagePath;
            }
        }

        private void ResimSec_Click(object sender, EventArgs e)
        {
            if (this.GirilenListeCheckBox.Checked)
            {
                this.serverResimGirilenListe();
                return;
            }
            this.serverResimYukle();
        }

        public void serverResimYukle()
        {
            using (drasatro_prinovikDBEntities1 drasatro_prinovikDBEntities = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
            {
                string selectedFirm = this.magazaAdi + "_" + this.comboBoxFirma.Text.ToLower();
                secilenResim = selectedFirm;

                // The image list is queried only when the firm changes. After that, each call
                // shows the next image and wraps to the first at the end.
                if (currentFirm != selectedFirm)
                {
                    currentImageIndex = 0;
                    currentFirm = selectedFirm;

                    currentFirmImages = drasatro_prinovikDBEntities.FirmaResimBilgiler
                        .Where(r => r.ResimUrl.ToLower().Contains(selectedFirm) && r.List != "Girildi")
                        .Select(r => r.ResimUrl)
                        .ToList();
                }

                if (currentFirmImages.Count == 0)
                {
                    pictureBox1.Image = null;
                    MessageBox.Show("Bu firmaya ait resim yok.");
                    return;
                }

                string imageUrl = "https://renrelix.com/" + currentFirmImages[currentImageIndex];
                islemYapilanListe = currentFirmImages[currentImageIndex];

                using (WebClient webClient = new WebClient())
                {
                    try
                    {
                        using (MemoryStream memoryStream = new MemoryStream(webClient.DownloadData(imageUrl)))
                        {
                            System.Drawing.Image image = System.Drawing.Image.FromStream(memoryStream);
                            originalImage = new Bitmap(image);
                            pictureBox1.Image = originalImage;
                        }
                    }
                    catch (Exception)
                    {
                        FirmaResimBilgiler firmaResimBilgiler = drasatro_prinovikDBEntities.FirmaResimBilgiler
                            .FirstOrDefault(r => r.ResimUrl == islemYapilanListe);

                        if (firmaResimBilgiler != null)
                        {
                            firmaResimBilgiler.List = "Girildi";
                            drasatro_prinovikDBEntities.SaveChanges();
                        }
                    }
                }

                currentImageIndex++;
                if (currentImageIndex >= currentFirmImages.Count)
                {
                    currentImageIndex = 0;
                }

                // This marks that the current image came from the server.
                ServerListeResim = 1;
            }
        }

        public void serverResimGirilenListe()
        {
            using (drasatro_prinovikDBEntities1 drasatro_prinovikDBEntities = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
            {
                string selectedFirm = this.magazaAdi + "_" + this.comboBoxFirma.Text.ToLower();
                secilenResim = selectedFirm;

                if (currentFirm != selectedFirm)
                {
                    currentImageIndex = 0;
                    currentFirm = selectedFirm;

                    currentFirmImages = drasatro_prinovikDBEntities.FirmaResimBilgiler
                        .Where(r => r.ResimUrl.ToLower().Contains(selectedFirm) && r.List == "Girildi")
                        .Select(r => r.ResimUrl)
                        .ToList();
                }

                if (currentFirmImages.Count == 0)
                {
                    pictureBox1.Image = null;
                    MessageBox.Show("Bu firmaya ait Girilen Liste Yok.");
                    return;
                }

                string imageUrl = "https://renrelix.com/" + currentFirmImages[currentImageIndex];
                islemYapilanListe = currentFirmImages[currentImageIndex];

                using (WebClient webClient = new WebClient())
                {
                    try
                    {
                        using (MemoryStream memoryStream = new MemoryStream(webClient.DownloadData(imageUrl)))
                        {
                            System.Drawing.Image image = System.Drawing.Image.FromStream(memoryStream);
                            originalImage = new Bitmap(image);
                            pictureBox1.Image = originalImage;
                        }
                    }
                    catch (Exception)
                    {
                        FirmaResimBilgiler firmaResimBilgiler = drasatro_prinovikDBEntities.FirmaResimBilgiler
                            .FirstOrDefault(r => r.ResimUrl == islemYapilanListe);

                        if (firmaResimBilgiler != null)
                        {
                            firmaResimBilgiler.List = "Girildi";
                            drasatro_prinovikDBEntities.SaveChanges();
                        }
                    }
                }

                currentImageIndex++;
                if (currentImageIndex >= currentFirmImages.Count)
                {
                    currentImageIndex = 0;
                }

                ServerListeResim = 1;
            }
        }

        public void syc()
        {
            this.sayac++;
        }

        private void buttonCropImage_Click(object sender, EventArgs e)
        {
            // Cropping needs a loaded image and a rectangle that is not empty.
            if (this.originalImage == null || this.cropRect.Width <= 0 || this.cropRect.Height <= 0)
            {
                MessageBox.Show("Please select an image and draw a crop rectangle.");
                return;
            }
            Rectangle imageRectangleInPictureBox = this.GetImageRectangleInPictureBox(this.pictureBox1);
            // The scale factors map box pixels back to image pixels. For example, a
            // 2000-pixel-wide image drawn 500 wide gives 4, so a crop edge 100 pixels right of the
            // image's left edge becomes X = 400 in the original.
            float num = (float)this.originalImage.Width / (float)imageRectangleInPictureBox.Width;
            float num2 = (float)this.originalImage.Height / (float)imageRectangleInPictureBox.Height;
            // The crop origin is measured from the drawn image, not from the box, so the letterbox
            // offset is subtracted first. A rectangle dragged partly into the empty margin gives a
            // negative X or Y here.
            Rectangle rectangle = new Rectangle
            {
                X = (int)((float)(this.cropRect.Left - imageRectangleInPictureBox.Left) * num),
                Y = (int)((float)(this.cropRect.Top - imageRectangleInPictureBox.Top) * num2),
                Width = Math.Max(1, (int)((float)this.cropRect.Width * num)),
                Height = Math.Max(1, (int)((float)this.cropRect.Height * num2))
            };
            this.croppedImage = new Bitmap(rectangle.Width, rectangle.Height);
            using (Graphics graphics = Graphics.FromImage(this.croppedImage))
            {
                graphics.DrawImage(this.originalImage, new Rectangle(0, 0, this.croppedImage.Width, this.croppedImage.Height), rectangle, GraphicsUnit.Pixel);
            }
            this.pictureBox2.Image = this.croppedImage;
        }

        private Rectangle GetImageRectangleInPictureBox(PictureBox pb)
        {
            System.Drawing.Image image = pb.Image;
            if (image == null)
            {
                return Rectangle.Empty;
            }
            // The image is drawn scaled to fit with its aspect ratio kept, so it fills one side of
            // the box and is centred on the other. For example, a 2000x1000 image in a 500x500 box
            // gives a ratio of 2 against 1, so it is drawn 500x250 with a top offset of
            // (500-250)/2 = 125.
            float num = (float)image.Width / (float)image.Height;
            float num2 = (float)pb.Width / (float)pb.Height;
            int width;
            int height;
            int x;
            int y;
            if (num > num2)
            {
                width = pb.Width;
                height = (int)((float)pb.Width / num);
                x = 0;
                y = (pb.Height - height) / 2;
            }
            else
            {
                width = (int)((float)pb.Height * num);
                height = pb.Height;
                x = (pb.Width - width) / 2;
                y = 0;
            }
            return new Rectangle(x, y, width, height);
        }

        public void SaveImageFromPictureBox()
        {
            if (this.pictureBox2.Image != null)
            {
                string text = "C:\\telmeTia\\KırpılmışResimler";
                if (!Directory.Exists(text))
                {
                    Directory.CreateDirectory(text);
                }
                // The name has one-second resolution, so two saves in the same second write to the
                // same file.
                string text2 = "Resim_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".png";
                string text3 = Path.Combine(text, text2);
                this.pictureBox2.Image.Save(text3, ImageFormat.Png);
                this.resimPath.Text = text3;
                // MiktarBirim 0 fills barcodes and prices. Any other value fills quantities and
                // units.
                if (this.MiktarBirim == 0)
                {
                    dataDoldur();
                    return;
                }
                this.dataDoldurMiktar();
                return;
            }
            MessageBox.Show("Lütfen önce bir resim seçin.");
        }

        public void dataDoldur()
        {
            int insicator = Convert.ToInt16(this.sutun.Text);

            string imagePath = resimPath.Text;

            string credentialsPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "your-service-account-key.json");
            // The credentials path must be in the environment before Create, since the client
            // reads it at creation.
            Environment.SetEnvironmentVariable("GOOGLE_APPLICATION_CREDENTIALS", credentialsPath);

            ImageAnnotatorClient client = ImageAnnotatorClient.Create();
            System.Drawing.Image image = System.Drawing.Image.FromFile(imagePath);

            Google.Cloud.Vision.V1.Image visionImage;

            // The image is re-encoded as PNG in memory. The position is reset to 0 because the
            // save leaves the stream at its end.
            using (MemoryStream ms = new MemoryStream())
            {
                image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                ms.Position = 0;
                visionImage = Google.Cloud.Vision.V1.Image.FromStream(ms);
            }

            // The file is released here because Image.FromFile holds it open, and
            // DeleteSpecificImage removes it at the end.
            image.Dispose();
            var response = client.DetectDocumentText(visionImage, null, null);

            TextAnnotation textAnnotation = response;

            string[] array;
            if (textAnnotation != null && !string.IsNullOrEmpty(textAnnotation.Text))
            {
                // Blank lines are dropped, so each grid row lines up with a line that has text. An
                // empty result leaves the loop with nothing to do, and the total shows 0.00.
                array = textAnnotation.Text.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            }
            else
            {
                array = Array.Empty<string>();
            }

            this.FisTutari = 0.0;
            var rowCount = 0;
            string[] array2 = array;
            foreach (string text in array2)
            {
                int num = dataGridView1.Rows.Count;
                string text2 = text.ToUpper();
                // Only one fill mode runs per pass: barcode, price, or otherwise the selected
                // column only. Both flags are cleared at the end of the method.
                if (barkodButonClik == 1)
                {
                    List<string> list;

                    string text4;
                    if (this.BarkodYokCheckBox.Checked)
                    {
                        list = new List<string>();
                        string[] array3 = text.Split(new char[] { ' ' });
                        foreach (string text3 in array3)
                        {
                            int num2 = 0;
                            string text4_local = text3;
                            foreach (char c in text4_local)
                            {
                                num2 += (int)c;
                            }
                            list.Add(num2.ToString());
                        }
                        text4 = string.Join("", list);
                        if (text4.Length > 13)
                        {
                            text4 = text4.Substring(0, 13);
                        }

                        // A grid row is added only while the grid has no more rows than there are
                        // recognised lines. rowCount then indexes the rows in line order, so
                        // existing rows from an earlier pass are filled rather than appended to.
                        if (num <= array.Length)
                        {
                            this.dataGridView1.Rows.Add();
                        }

                        this.dataGridView1.Rows[rowCount].Cells[insicator].Value = string.Join(", ", new string[]
                        {
                            text4
                        });
                        this.dataGridView1.Rows[rowCount].Cells[1].Value = text2;
                        rowCount++;
                    }
                    else
                    {

                        if (num <= array.Length)
                        {
                            this.dataGridView1.Rows.Add();
                        }

                        this.dataGridView1.Rows[rowCount].Cells[insicator].Value = text2;
                        rowCount++;
                    }
                }
                else if (fiyatButonClik == 1)
                {

                    if (num <= array.Length)
                    {
                        this.dataGridView1.Rows.Add();
                    }
                    // When the second-to-last character is a dot, it becomes a comma, so "12.5"
                    // becomes "12,5". The single-separator step below then reads it as a decimal.
                    if (text2.Length >= 2 && text2.Substring(text2.Length - 2, 1) == ".")
                    {
                        text2 = text2.Remove(text2.Length - 2, 1).Insert(text2.Length - 2, ",");
                    }


                    // 1. Tüm sayısal olmayan karakterleri temizle
                    string cleanedText = System.Text.RegularExpressions.Regex.Replace(text2, @"[^0-9.,]", "");

                    // 2. Sayı içeriğini normalize et
                    int dotCommaCount = cleanedText.Count(c => c == '.' || c == ',');

                    // A single dot or comma is taken as the decimal mark and padded or cut to two
                    // digits. For example, "12,5" becomes "12.50", "1234," becomes "1234.00", ",5"
                    // becomes "0.50" and "3.456" becomes "3.45".
                    if (dotCommaCount == 1)
                    {
                        // Tek nokta/virgül: kuruş olarak kabul et
                        int sepIndex = cleanedText.IndexOf('.');
                        if (sepIndex < 0) sepIndex = cleanedText.IndexOf(',');

                        string before = sepIndex > 0 ? cleanedText.Substring(0, sepIndex) : "0";
                        string after = sepIndex < cleanedText.Length - 1 ? cleanedText.Substring(sepIndex + 1) : "";
                        string after2 = after.Length >= 2 ? after.Substring(0, 2) :
                                        after.Length == 1 ? after + "0" : "00";

                        cleanedText = before + "." + after2;
                    }

                    // With several separators, only the last one is the decimal mark and all
                    // earlier ones are thousands marks. For example, "1.234,56" becomes "1234.56"
                    // and "1,234.5" becomes "1234.50".
                    if (dotCommaCount > 1)
                    {
                        // Birden fazla nokta/virgül: binlik ayırıcı mantığı
                        int lastSep = Math.Max(cleanedText.LastIndexOf('.'), cleanedText.LastIndexOf(','));
                        string beforeSep = cleanedText.Substring(0, lastSep);
                        string afterSep = cleanedText.Substring(lastSep + 1);

                        // Binlik ayırıcıları kaldır
                        string intPart = beforeSep.Replace(".", "").Replace(",", "");

                        // Kuruşu 2 haneye tamamla
                        string afterSep2 = afterSep.Length >= 2 ? afterSep.Substring(0, 2) :
                                           afterSep.Length == 1 ? afterSep + "0" : "00";

                        cleanedText = intPart + "." + afterSep2;
                    }

                    // 3. Türkçe formatında biçimlendir
                    if (double.TryParse(cleanedText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out double parsedValue))
                    {
                        // The value is formatted in Turkish style with dot thousands and a comma
                        // decimal, so 1234.56 becomes "1.234,56". The parse after the currency
                        // step undoes this.
                        text2 = parsedValue.ToString("N2", System.Globalization.CultureInfo.GetCultureInfo("tr-TR"));
                    }
                    else
                    {
                        // Okunamazsa sadece tam sayı al
                        string tamSayiTemizle = System.Text.RegularExpressions.Regex.Replace(text2, @"[^0-9.,]", "")
                                      .Replace(".", "")
                                      .Replace(",", ".");

                        if (double.TryParse(tamSayiTemizle, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out double parsedValue2))
                        {
                            text2 = ((int)Math.Floor(parsedValue2)).ToString();
                        }
                    }



                    // The rate is 1 unless the dollar box is checked. Then the read price is
                    // multiplied by the entered rate and rounded to two places. For example, 10.50
                    // at a rate of 32 gives "336.00".
                    double dolarVarmi = 1d;
                    if (DolarCheckBox.Checked)
                    {
                        dolarVarmi = Convert.ToDouble(DolarTextBox.Text);
                    }
                    else
                    {
                        dolarVarmi = 1d;
                    }

                    double result;
                    // This turns the Turkish text back into an invariant number by dropping the
                    // dot thousands and turning the comma into a dot. For example, "1.234,56"
                    // becomes 1234.56. Text that cannot be read becomes "0", so the row gets a
                    // price of zero rather than throwing.
                    if (double.TryParse(text2.Replace(".", "").Replace(",", "."), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out result))
                    {
                        text2 = result.ToString();
                    }
                    else
                    {
                        text2 = "0";
                    }



                    text2 = Math.Round(dolarVarmi * Convert.ToDouble(text2), 2).ToString("0.00");

                    this.dataGridView1.Rows[rowCount].Cells[insicator].Value = text2;
                    if (this.dataGridView1.Rows[rowCount].Cells[2].Value != null)
                    {
                        // Only digits, dots and commas are kept from the quantity. The part before
                        // the last comma loses its dots as thousands marks, so "1.200,5" becomes
                        // "1200,5".
                        string text5 = new string(this.dataGridView1.Rows[rowCount].Cells[2].Value
                            .ToString().Where(c => char.IsDigit(c) || c == '.' || c == ',').ToArray<char>());
                        if (!string.IsNullOrEmpty(text5))
                        {
                            int num3 = text5.LastIndexOf(',');
                            string text6 = (num3 != -1) ? text5.Substring(0, num3) : text5;
                            string text7 = (num3 != -1) ? text5.Substring(num3) : string.Empty;
                            if (text6.Contains('.'))
                            {
                                text6 = text6.Replace(".", "");
                            }
                            if (!string.IsNullOrEmpty(text7) && text7.Contains('.'))
                            {
                                text7 = text7.Replace('.', ',');
                            }
                            text5 = text6 + text7;
                            this.dataGridView1.Rows[rowCount].Cells[2].Value = text5;
                            if (text2.Length >= 2 && text2.Substring(text2.Length - 2, 1) == ".")
                            {
                                text2 = text2.Remove(text2.Length - 2, 1).Insert(text2.Length - 2, ",");
                            }
                            this.dataGridView1.Rows[rowCount].Cells[5].Value = Convert.ToDouble(text5) * Convert.ToDouble(text2);
                            if (this.dataGridView1.Rows[rowCount].Cells[6].Value != null)
                            {
                                if (comboBoxYuvarla.Text == "5TL ve Katları")
                                {
                                    // The sale price is computed as (1 + markup/100) × price ×
                                    // (100 − column 8)/100 × (1 + column 9/100), and then rounded
                                    // by the chosen rule. For example, markup 25, price 10, column
                                    // 8 = 10 and column 9 = 20 give 1.25×10×0.9×1.2 = 13.5 before
                                    // rounding.
                                    dataGridView1.Rows[rowCount].Cells[7].Value =
                                    (islemler.Yuvarla5inKatlari(Convert.ToString((Convert.ToDouble(this.FirmaKarOranitextBox7.Text) / 100.0 + 1.0) *
                                        (Convert.ToDouble(text2) *
                                            ((100.0 - Convert.ToDouble(this.dataGridView1.Rows[rowCount].Cells[8].Value ?? 0)) / 100.0))
                                            * (1.0 + Convert.ToDouble(this.dataGridView1.Rows[rowCount].Cells[9].Value ?? 0) / 100.0))));
                                }
                                else
                                {
                                    dataGridView1.Rows[rowCount].Cells[7].Value =
                                    (islemler.tamsayiyayuvarla(Convert.ToString((Convert.ToDouble(this.FirmaKarOranitextBox7.Text) / 100.0 + 1.0) *
                                        (Convert.ToDouble(text2) *
                                        ((100.0 - Convert.ToDouble(this.dataGridView1.Rows[rowCount].Cells[8].Value ?? 0)) / 100.0))
                                        * (1.0 + Convert.ToDouble(this.dataGridView1.Rows[rowCount].Cells[9].Value ?? 0) / 100.0))));
                                }

                                // The cell turns blue when the marked-up price, with neither
                                // column 8 nor column 9 applied, rounds to below 5.
                                if (5.0 > islemler.tamsayiyayuvarla(
                                    Convert.ToString((Convert.ToDouble(this.FirmaKarOranitextBox7.Text) / 100.0 + 1.0) * Convert.ToDouble(text2))))
                                {
                                    dataGridView1.Rows[rowCount].Cells[7].Style.BackColor = System.Drawing.Color.Blue;
                                }
                            }
                            else
                            {
                                // A row reaching pricing with an empty box-count cell gets a count
                                // of 1 and zero for columns 8 and 9, so the same formula applies
                                // with no adjustments.
                                dataGridView1.Rows[rowCount].Cells[6].Value = 1;
                                dataGridView1.Rows[rowCount].Cells[8].Value = 0;
                                dataGridView1.Rows[rowCount].Cells[9].Value = 0;

                                if (comboBoxYuvarla.Text == "5TL ve Katları")
                                {
                                    dataGridView1.Rows[rowCount].Cells[7].Value =
                                    (islemler.Yuvarla5inKatlari(Convert.ToString((Convert.ToDouble(this.FirmaKarOranitextBox7.Text) / 100.0 + 1.0) *
                                        (Convert.ToDouble(text2) *
                                            ((100.0 - Convert.ToDouble(this.dataGridView1.Rows[rowCount].Cells[8].Value ?? 0)) / 100.0))
                                            * (1.0 + Convert.ToDouble(this.dataGridView1.Rows[rowCount].Cells[9].Value ?? 0) / 100.0))));
                                }
                                else
                                {
                                    dataGridView1.Rows[rowCount].Cells[7].Value =
                                    (islemler.tamsayiyayuvarla(Convert.ToString((Convert.ToDouble(this.FirmaKarOranitextBox7.Text) / 100.0 + 1.0) *
                                        (Convert.ToDouble(text2) *
                                        ((100.0 - Convert.ToDouble(this.dataGridView1.Rows[rowCount].Cells[8].Value ?? 0)) / 100.0))
                                        * (1.0 + Convert.ToDouble(this.dataGridView1.Rows[rowCount].Cells[9].Value ?? 0) / 100.0))));
                                }

                                if (5.0 > islemler.tamsayiyayuvarla(
                                    Convert.ToString((Convert.ToDouble(this.FirmaKarOranitextBox7.Text) / 100.0 + 1.0) * Convert.ToDouble(text2))))
                                {
                                    dataGridView1.Rows[rowCount].Cells[7].Style.BackColor = System.Drawing.Color.Blue;
                                }

                            }

                            // The receipt total adds quantity × unit price per row. The piece
                            // count adds quantity × box count.
                            this.FisTutari += Convert.ToDouble(text5) * Convert.ToDouble(text2);
                            if (this.dataGridView1.Rows[rowCount].Cells[6].Value != null)
                            {
                                this.ToplamAdet += Convert.ToDouble(text5) * Convert.ToDouble(this.dataGridView1.Rows[rowCount].Cells[6].Value);
                            }
                        }
                    }
                    rowCount++;
                }
                else
                {
                    if (num <= array.Length)
                    {
                        this.dataGridView1.Rows.Add();
                    }

                    this.dataGridView1.Rows[rowCount].Cells[insicator].Value = text2;
                    // A row whose barcode cell holds "BOS" gets a code derived from this line's
                    // text, in the same way as the no-barcode branch.
                    if (this.dataGridView1.Rows[rowCount].Cells[0].Value != null && this.dataGridView1.Rows[rowCount].Cells[0].Value.ToString() == "BOS")
                    {
                        List<string> list = new List<string>();
                        string[] array3 = text.Split(new char[] { ' ' });
                        foreach (string text3 in array3)
                        {
                            int num2 = 0;
                            string text4 = text3;
                            foreach (char c in text4)
                            {
                                num2 += (int)c;
                            }
                            list.Add(num2.ToString());
                        }
                        string text5 = string.Join("", list);
                        if (text5.Length > 13)
                        {
                            text5 = text5.Substring(0, 13);
                        }
                        this.dataGridView1.Rows[rowCount].Cells[0].Value = string.Join(", ", new string[]
                        {
                            text5
                        });
                    }
                    rowCount++;
                }
            }

            this.FisTutarTextBox.Text = this.FisTutari.ToString("0.00");
            // The running total is carried over only when the same firm is still selected, or when
            // none was set yet ("Bos"). Otherwise the receipt total is reset.
            if (this.ListeGirFirma == this.comboBoxFirma.Text || this.ListeGirFirma == "Bos")
            {
                this.ToplamTextBox.Text = (this.TTutar + Convert.ToDouble(this.FisTutarTextBox.Text)).ToString("0.00");
            }
            else
            {
                this.f.FisToplam = 0d;
            }
            this.DeleteSpecificImage();
            this.barkodButonClik = 0;
            this.fiyatButonClik = 0;
        }

        public async void dataDoldurMiktar()
        {
            using (prinovikDBEntities prinovikDBEntities = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                try
                {
                    string imagePath = resimPath.Text;
                    string credentialsPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "your-service-account-key.json");
                    Environment.SetEnvironmentVariable("GOOGLE_APPLICATION_CREDENTIALS", credentialsPath);

                    ImageAnnotatorClient client = ImageAnnotatorClient.Create();
                    System.Drawing.Image image = System.Drawing.Image.FromFile(imagePath);

                    Google.Cloud.Vision.V1.Image visionImage;
                    using (MemoryStream ms = new MemoryStream())
                    {
                        image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                        ms.Position = 0;
                        visionImage = Google.Cloud.Vision.V1.Image.FromStream(ms);
                    }
                    image.Dispose();

                    TextAnnotation response = client.DetectDocumentText(visionImage);

                    if (response != null)
                    {
                        string[] lines = response.Text.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                        currentRow = 0;

                        // 1) Tüm satırları okuyup miktar (cells[2]) gibi dolduruluyor
                        string[] array = lines;
                        for (int i = 0; i < array.Length; i++)
                        {
                            string line = array[i];
                            if (currentRow >= dataGridView1.Rows.Count)
                            {
                                break;
                            }
                            string onlyNumbers = new string(
                                line.Select((c, index) =>
                                {
                                    // A dot within the last four characters counts as a decimal
                                    // mark and becomes a comma. An earlier dot is turned into '\0'
                                    // and dropped by the filter below. For example, "12.5 AD"
                                    // becomes "125" and "3.5" becomes "3,5".
                                    int indexTersten = line.Length - index;

                                    if (c == '.' && indexTersten <= 4)
                                        return ',';

                                    if (c == '.' && indexTersten > 4)
                                        return '\0'; // nokta kaldırılacak

                                    return c;
                                })

                                .Where(c => char.IsDigit(c) || c == ',')                                       // yalnızca rakam ve virgül
                                .ToArray());

                            // Only the whole part before the first comma is kept as the quantity,
                            // so "3,5" gives 3.
                            string[] sayiParcalari = onlyNumbers.Split(',');

                            onlyNumbers = sayiParcalari[0];
                            if (int.TryParse(onlyNumbers, out int number))
                            {
                                // Quantities below 3 are marked green. Lines without a readable
                                // number are marked red.
                                if (number < 3)
                                    dataGridView1.Rows[currentRow].Cells[2].Style.BackColor = System.Drawing.Color.Green;

                                dataGridView1.Rows[currentRow].Cells[2].Value = onlyNumbers;
                            }
                            else
                            {
                                dataGridView1.Rows[currentRow].Cells[2].Style.BackColor = System.Drawing.Color.Red;
                                dataGridView1.Rows[currentRow].Cells[2].Value = 0;
                            }

                            // The digit string is written again whatever the parse gave, so a red
                            // cell still shows what was read.
                            dataGridView1.Rows[currentRow].Cells[2].Value = onlyNumbers;

                            // The row moves on only when digits were found, so lines without a
                            // number do not use up a row.
                            if (dataGridView1.Rows[currentRow].Cells[2].Value.ToString() != "")
                            {
                                currentRow++;
                            }
                        }

                        // 2) Barkod + KutuiciAdet + SatisFiyati1
                        currentRow = 0;
                        foreach (string text in lines)
                        {
                            string text2 = text.ToUpper();

                            // The second pass needs the rows that the barcode pass made. It stops
                            // when lines outnumber rows.
                            if (currentRow >= dataGridView1.Rows.Count)
                            {
                                MessageBox.Show("İlk Barkod verilerini girin");
                                break;
                            }

                            // The letters of the line are taken as the unit. Any spelling of
                            // "dozen" sets the box count to 12.
                            string currentCell = new string(text2.Where(char.IsLetter).ToArray());
                            dataGridView1.Rows[currentRow].Cells[3].Value = currentCell;

                            if (currentCell == "DZ" || currentCell == "DÜZİNE" || currentCell == "DUZ" || currentCell == "DÜZ" || currentCell == "DUZINE")
                            {
                                if (dataGridView1.Rows[currentRow].Cells[0].Value != null)
                                {
                                    dataGridView1.Rows[currentRow].Cells[6].Value = 12;
                                    dataGridView1.Rows[currentRow].Cells[8].Value = 0;
                                    dataGridView1.Rows[currentRow].Cells[9].Value = 0;
                                }
                            }
                            else if (dataGridView1.Rows[currentRow].Cells[0].Value != null)
                            {
                                String Barkodu = dataGridView1.Rows[currentRow].Cells[0].Value.ToString();

                                // An alternate barcode is first mapped to its main barcode, and
                                // then the product is looked up.
                                YardimciBarkod yardimci = prinovikDBEntities.YardimciBarkod
                                    .FirstOrDefault(x => x.YBarkod == Barkodu);

                                if (yardimci != null)
                                {
                                    Barkodu = yardimci.KontakBarkod;
                                }

                                Urunler urun = prinovikDBEntities.Urunler
                                    .FirstOrDefault(x => x.UrunBarkod == Barkodu);

                                if (urun != null)
                                {
                                    dataGridView1.Rows[currentRow].Cells[6].Value = Convert.ToDouble(urun.KutuiciAdet) > 0 ? (object)urun.KutuiciAdet : 1;
                                    dataGridView1.Rows[currentRow].Cells[10].Value = urun.SatisFiyati1;
                                }
                                else
                                {
                                    dataGridView1.Rows[currentRow].Cells[6].Value = 1;
                                }

                                dataGridView1.Rows[currentRow].Cells[8].Value = 0;
                                dataGridView1.Rows[currentRow].Cells[9].Value = 0;
                            }
                            else if (BarkodBosuyari == 0)
                            {
                                BarkodBosuyari = 1;
                            }

                            // The row moves on only when the line held letters, so lines of digits
                            // alone do not use up a row.
                            if (!string.IsNullOrWhiteSpace(dataGridView1.Rows[currentRow].Cells[3].Value?.ToString()))
                            {
                                currentRow++;
                            }
                        }

                        currentRow = 0;
                        DeleteSpecificImage();
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show(" Stok bilgilerinde okunamayan veriler var , Stok Adetlerini Kontrol edin ve el ile düzeltin !");
                }
            }
        }

        private void DeleteSpecificImage()
        {
            string imagePath = this.resimPath.Text;

            // A missing file is reported instead of being deleted.
            if (File.Exists(imagePath))
            {
                try
                {
                    File.Delete(imagePath);
                }
                catch (Exception ex)
                {
                    // Hata oluştuğunda hata mesajını yazdır
                    Console.WriteLine("Dosya silinirken hata oluştu: " + ex.Message);
                    MessageBox.Show("Dosya silinirken hata oluştu: " + ex.Message);
                }
            }
            else
            {
                MessageBox.Show("Dosya bulunamadı: " + imagePath);
            }
        }

        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.pictureBox1.Image != null)
            {
                this.isDragging = true;
                this.startPoint = e.Location;
                // A drag starts as an empty rectangle, and nothing is drawn until the mouse moves.
                this.cropRect = new Rectangle(e.X, e.Y, 0, 0);
            }
        }

        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            if (!this.isDragging)
            {
                return;
            }
            Point location = e.Location;
            // Min and Abs keep the rectangle valid when the drag goes left or up.
            this.cropRect = new Rectangle(Math.Min(this.startPoint.X, location.X), Math.Min(this.startPoint.Y, location.Y), Math.Abs(this.startPoint.X - location.X), Math.Abs(this.startPoint.Y - location.Y));
            this.pictureBox1.Invalidate();
        }

        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            this.isDragging = false;
        }

        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            if (this.pictureBox1.Image != null && this.cropRect.Width > 0 && this.cropRect.Height > 0)
            {
                using (Pen pen = new Pen(Color.Red, 1f))
                {
                    e.Graphics.DrawRectangle(pen, this.cropRect);
                }
            }
        }

        private void button4_Click(object sender, EventArgs e)
        {
            this.dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;
            this.panel6.Visible = false;
            this.SaveImageFromPictureBox();
            ListeResimKontrol listeResimKontrol = new ListeResimKontrol();
            listeResimKontrol.ShowImage(this.croppedImage);
            listeResimKontrol.Show();
        }

        private void buttoniptal_Click(object sender, EventArgs e)
        {
            this.barkodButonClik = 0;
            this.panel6.Visible = false;
        }
    }
}
