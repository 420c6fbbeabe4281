using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace telmeTia
{
    /// <summary>
    /// Drives one embedded WebView2 through a web image search and reads the large image links out
    /// of the rendered page.
    /// </summary>
    internal class ResimAraRobot
    {
        /// <summary>
        /// Set by AramaYapAsync; GetImageUrlsAsync uses it and fails with a null reference if no
        /// search has started.
        /// </summary>
        private static WebView2 webViewUrunResimAra;

        public static async Task AramaYapAsync(string gelenBarkod, WebView2 webView)
        {
            webViewUrunResimAra = webView;
            string googleUrl = "https://www.google.com/search?tbm=isch&q=" + Uri.EscapeDataString(gelenBarkod);

            // The core must be ready before Source is set and before scripts run, or CoreWebView2
            // is null.
            await webViewUrunResimAra.EnsureCoreWebView2Async();
            webViewUrunResimAra.Source = new Uri(googleUrl);
        }
        public static async Task<List<string>> GetImageUrlsAsync()
        {
            List<string> imageUrls = new List<string>();

            // Sırayla resimlere tıkla ve büyük resmi aç
            for (int i = 1; i <= 8; i++)
            {

                // The XPaths are tied to the current page layout; if the layout changes, no node
                // matches and the loop returns an empty list without error.
                string clickScript = $@"(function() {{
                let result = document.evaluate(""//*[@id='rso']/div/div/div[1]/div/div/div[{i}]/div[2]//img"", 
                                               document, null, XPathResult.FIRST_ORDERED_NODE_TYPE, null);
                let firstImage = result.singleNodeValue;
                if (firstImage) {{
                    firstImage.click();
                    return true;
                }}
                return false;
            }})();";

                // ExecuteScriptAsync returns JSON text, so the result arrives as "true" or "false"
                // and is checked as text.
                string clickResult = await webViewUrunResimAra.CoreWebView2.ExecuteScriptAsync(clickScript);
                if (!clickResult.ToLower().Contains("false"))
                {
                    // The large preview opens after the click; reading it at once would return the
                    // previous image or none.
                    await Task.Delay(500);

                    // Açılan resmi al
                    string getImageScript = @"(function() {
                let result = document.evaluate(""//*[@id='Sva75c']/div[2]/div[2]/div/div[2]/c-wiz/div/div[3]/div[1]/a/img[1]"", 
                                               document, null, XPathResult.FIRST_ORDERED_NODE_TYPE, null);
                let bigImage = result.singleNodeValue;
                return bigImage ? bigImage.src : null;
            })();";

                    string resultJson = await webViewUrunResimAra.CoreWebView2.ExecuteScriptAsync(getImageScript);
                    // A null result from the script arrives as the JSON literal null and is
                    // deserialized to a null string, which the next check skips.
                    string imageUrl = JsonConvert.DeserializeObject<string>(resultJson);

                    // The same link can be added twice if the preview does not change between
                    // clicks, and duplicates are not removed.
                    if (!string.IsNullOrEmpty(imageUrl))
                    {
                        imageUrls.Add(imageUrl);
                    }
                }
            }

            return imageUrls;
        }

        public static void OpenInBrowser(string query)
        {
            if (!string.IsNullOrEmpty(query))
            {
                string searchUrl = "https://www.google.com/search?tbm=isch&q=" + Uri.EscapeDataString(query);
                var psi = new System.Diagnostics.ProcessStartInfo
                {
                    FileName = "chrome.exe",
                    Arguments = "-new-window " + searchUrl
                };
                System.Diagnostics.Process.Start(psi);
            }
        }

        /// <summary>
        /// Downloads the image, converts it to JPEG, uploads it over FTP as "&lt;barcode&gt;.jpg",
        /// and then records that file name on the matching product. Returns false when the product
        /// is missing or any step throws.
        /// </summary>
        public static async Task<bool> SaveUrlToDatabase(string barcode, string imageUrl)
        {
            // Expects Form1 to be open; if it is not, the cast gives null and the next line throws
            // outside the try.
            Form1 frm1 = (Form1)Application.OpenForms["Form1"];
            string ftpUrl = "ftp://" + frm1.fttpip + "/httpdocs/uploads/urunresimleri/";
            string ftpUser = frm1.fttpUser;
            string ftpPass = frm1.FttpSifre;

            try
            {
                using (var webClient = new WebClient())
                {
                    // Geçici dosyaya indir
                    string tempFilePath = Path.GetTempFileName();
                    webClient.DownloadFile(imageUrl, tempFilePath);

                    // JPG formatına çevir
                    string jpgFilePath = Path.ChangeExtension(tempFilePath, ".jpg");
                    ConvertToJpg(tempFilePath, jpgFilePath);

                    // FTP'ye yükleme işlemi
                    string fileName = barcode + ".jpg";
                    string ftpFilePath = ftpUrl + fileName;

                    // The JPEG is only read here, so ConvertToJpg must have closed its handle on
                    // the file first.
                    using (FileStream fileStream = new FileStream(jpgFilePath, FileMode.Open, FileAccess.Read))
                    {
                        FtpWebRequest request = (FtpWebRequest)WebRequest.Create(ftpFilePath);
                        request.Method = WebRequestMethods.Ftp.UploadFile;
                        request.Credentials = new NetworkCredential(ftpUser, ftpPass);
                        request.UseBinary = true;
                        request.UsePassive = true;
                        // Credentials and file go over TLS (explicit FTPS).
                        request.EnableSsl = true;
                        request.KeepAlive = false;

                        // The upload finishes when the request stream is disposed; no
                        // FtpWebResponse is read.
                        using (var requestStream = await request.GetRequestStreamAsync())
                        {
                            await fileStream.CopyToAsync(requestStream);
                        }
                    }

                    // Temp dosyaları ve yüklenen dosyayı sil
                    File.Delete(tempFilePath);
                    File.Delete(jpgFilePath);

                    // The product row is updated only after the upload has succeeded, so the
                    // record never points to a file that was not sent.
                    using (var context = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                    {
                        Urunler urun = context.Urunler.FirstOrDefault(u => u.UrunBarkod == barcode);
                        if (urun != null)
                        {
                            urun.ResimUrl = fileName;
                            urun.islemTarih = DateTime.Now;
                            urun.EnSonGuncelleyenSube = "0";
                            context.SaveChanges();
                            return true;
                        }
                        else
                        {
                            MessageBox.Show("Ürün bulunamadı.");
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Hata: " + ex.Message);
                return false;
            }
        }

        // Resmi JPG formatına çevirme yardımcı fonksiyonu
        private static void ConvertToJpg(string inputPath, string outputPath)
        {
            // Image.FromFile keeps the source file locked until it is disposed, so the using block
            // must end before the temporary file is deleted.
            using (System.Drawing.Image image = System.Drawing.Image.FromFile(inputPath))
            {
                image.Save(outputPath, ImageFormat.Jpeg); // JPG olarak kaydediyoruz
            }
        }



    }
}
