using telmeTia;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using System.Threading;

namespace telmeTia
{
    class otoB2B
    {
        private IWebDriver driver;
        drasatro_prinovikDBEntities1 dbserv = new drasatro_prinovikDBEntities1();
        prinovikDBEntities dB = new prinovikDBEntities();
        Form1 f = (Form1)Application.OpenForms["Form1"];
        String uzanti = "yok";

        /// /////////////////////////// FIRMA BİLGİLERİ ///////////////////////////////

        string XpatURL;
        string Xpatusername;
        string Xpatpassword;
        string XpatGirisButon;
        string FirmaAdi;
        double FirmaKarOrani;
        string siparisTamamlaNot;
        string XpatArama;
        string XpatUrunKartTextbox;
        string XpatUrunKartFiyatLabel;
        string XpatUrunkartSepeteEkleButon;
        string XpatSepeteGitButon;
        string XpatSiparisTamamlaButon;
        string XpatSiparisAdresChekBox;
        string XpatSiparisAdresOnayButon;
        string XpatSiparisAciklamaTextBox;
        string XpatSiparisMesafeliSozlesmeOnay;
        string username;
        string password;


        public otoB2B()
        {
            // Tüm açık Chrome ve ChromeDriver süreçlerini kapat
            KillChromeProcesses();

            // ChromeOptions ayarları
            var chromeOptions = new ChromeOptions();
            // Reusing the local profile keeps cookies and any saved session between runs.
            chromeOptions.AddArgument(@"user-data-dir=C:\Users\posuser\AppData\Local\Google\Chrome\User Data");
            chromeOptions.AddArgument("profile-directory=Default");

            try
            {
                // ChromeDriver nesnesini oluştur
                driver = new ChromeDriver(@"C:\Users\posuser\Desktop\VS\Yeni güncel 12.06.2024\chromedriver-win64", chromeOptions);

                // Yeni bir URL açmayı deneyin
                driver.Navigate().GoToUrl("https://www.google.com");
            }
            catch (Exception ex)
            {
                // If startup fails, driver stays null and every later call throws a
                // NullReferenceException.
                Console.WriteLine("Hata: " + ex.Message);
            }
        }

        // Tüm açık Chrome ve ChromeDriver süreçlerini kapatan fonksiyon
        private void KillChromeProcesses()
        {
            try
            {
                // Tüm Chrome süreçlerini kapat
                foreach (var process in System.Diagnostics.Process.GetProcessesByName("chrome"))
                {
                    process.Kill();
                }

                // Tüm ChromeDriver süreçlerini kapat
                foreach (var process in System.Diagnostics.Process.GetProcessesByName("chromedriver"))
                {
                    process.Kill();
                }
            }
            catch (Exception ex)
            {
                // The first process that fails to end stops the rest of both loops.
                Console.WriteLine("İşlem kapatılırken hata oluştu: " + ex.Message);
            }
        }

        public void LoginToB2B(String firma)
        {



            try
            {
                // An unknown company name makes fi null, and the next line throws, which the
                // general catch writes to the console and shows to the user.
                Firma fi = dbserv.Firma.Where(a => a.FirmaAdi == firma).FirstOrDefault();

                XpatURL = fi.XpatURL;
                Xpatusername = fi.Xpatusername;
                Xpatpassword = fi.Xpatpassword;
                XpatGirisButon = fi.XpatGirisButon;
                FirmaAdi = fi.FirmaAdi;
                // The margin is a multiplier: 1.35 adds 35% to the supplier price.
                FirmaKarOrani = Convert.ToDouble(fi.FirmaKarOrani);
                siparisTamamlaNot = fi.siparisTamamlaNot;
                XpatArama = fi.XpatArama;
                XpatUrunKartTextbox = fi.XpatUrunKartTextbox;
                XpatUrunKartFiyatLabel = fi.XpatUrunKartFiyatLabel;
                XpatUrunkartSepeteEkleButon = fi.XpatUrunkartSepeteEkleButon;
                XpatSepeteGitButon = fi.XpatSepeteGitButon;
                XpatSiparisTamamlaButon = fi.XpatSiparisTamamlaButon;
                XpatSiparisAdresChekBox = fi.XpatSiparisAdresChekBox;
                XpatSiparisAdresOnayButon = fi.XpatSiparisAdresOnayButon;
                XpatSiparisAciklamaTextBox = fi.XpatSiparisAciklamaTextBox;
                XpatSiparisMesafeliSozlesmeOnay = fi.XpatSiparisMesafeliSozlesmeOnay;
                username = fi.b2bKullanici;
                password = fi.b2bsifre;

                driver.Navigate().GoToUrl(XpatURL);
                // Fixed pauses give the page time to load; on a slower site FindElement throws
                // before the page is ready.
                System.Threading.Thread.Sleep(2000);

                driver.FindElement(By.Id(Xpatusername)).SendKeys(username);
                driver.FindElement(By.Id(Xpatpassword)).SendKeys(password);

                System.Threading.Thread.Sleep(2000);

                driver.FindElement(By.XPath(XpatGirisButon.Trim())).Click();
                System.Threading.Thread.Sleep(2000);

                SiparisListesiniAl();
            }
            catch (NoSuchElementException)
            {
                Console.WriteLine("Gerekli element bulunamadı.");
                MessageBox.Show("Gerekli element bulunamadı.");
            }
            catch (Exception e)
            {
                Console.WriteLine("Hata oluştu: " + e.Message);
                MessageBox.Show("Hata oluştu: " + e.Message);
            }
        }

        /// <summary>
        /// Takes the open order lines for this company, adds each to the supplier's cart at the
        /// quantity given, saves the price read from the site, and then walks through checkout.
        /// </summary>
        private void SiparisListesiniAl()
        {
            var stokgirisRaporlari = dbserv.StokGirisRaporUrunler
            .Where(a => a.SiparisDurumu == 1 && a.SiparisOnay != 2 && a.FirmaAdiG1 == FirmaAdi)
            .ToList();

            foreach (var tek in stokgirisRaporlari)
            {
                string miktar = tek.Miktar.ToString();
                String kelimeAra = tek.Barkod;
                driver.Navigate().GoToUrl(XpatArama + kelimeAra);
                System.Threading.Thread.Sleep(3000);
                System.Collections.ObjectModel.ReadOnlyCollection<IWebElement> elements = driver.FindElements(By.XPath(XpatUrunKartTextbox));

                if (elements.Count > 0)
                {
                    System.Threading.Thread.Sleep(2000);
                    string fiyat = driver.FindElement(By.XPath(XpatUrunKartFiyatLabel)).Text;

                    fiyat = fiyat.Replace("TL", "").Trim();
                    // The tr-TR culture reads the comma as the decimal separator and the dot as
                    // thousands, so "1.234,50" becomes 1234.5; text left over after removing "TL"
                    // makes this throw.
                    double fiyatson = Convert.ToDouble(fiyat, new CultureInfo("tr-TR"));

                    tek.YeniAlisFiyat = Convert.ToDouble(fiyatson);
                    // Worked example: a supplier price of 10,50 with FirmaKarOrani 1.35 gives
                    // 14.175 before islemler.tamsayiyayuvarla rounds it.
                    tek.Fiyat = islemler.tamsayiyayuvarla(Convert.ToString(Convert.ToDouble(fiyatson) * FirmaKarOrani));
                    // SiparisOnay 2 is what the query in SiparisListesiniAl excludes, so once
                    // saved this row is not picked up by a later run.
                    tek.SiparisOnay = 2;

                    Console.WriteLine("Fiyat: " + fiyat);

                    System.Threading.Thread.Sleep(3000);
                    if (tek.ResimUrl == null)
                    {
                        // This image XPath is fixed in code rather than read from the Firma row
                        // like the other selectors.
                        var element7 = driver.FindElement(By.XPath("//*[@id=\"f19b29i1tr\"]/div[3]/div[2]/div[2]/div[1]/div[1]/a/img"));
                        string imgUrl = element7.GetAttribute("src");
                        SaveUrlToDatabase(kelimeAra, imgUrl);
                        // uzanti keeps the previous image's extension if SaveUrlToDatabase finds
                        // no match, and stays "yok" until the first match, so the stored name can
                        // carry "yok" or a wrong extension.
                        tek.ResimUrl = kelimeAra + uzanti;
                    }
                    System.Threading.Thread.Sleep(3000);

                    IWebElement element = elements[0];
                    element.Clear();
                    element.SendKeys(miktar);

                    System.Threading.Thread.Sleep(2000);
                    driver.FindElement(By.XPath(XpatUrunkartSepeteEkleButon)).Click();

                    // Saving after each item keeps the prices and status already written even if a
                    // later lookup throws and ends the loop.
                    dbserv.SaveChanges();
                }
                else
                {
                    // Alternate barcodes are tried only when the main barcode gave no product
                    // card; only the first match is added to the cart and the rest are skipped.
                    var ybks = dB.YardimciBarkod.Where(a => a.KontakBarkod == kelimeAra).ToList();
                    foreach (var yrdm in ybks)
                    {
                        string yrdmBarkod = yrdm.YBarkod;
                        driver.Navigate().GoToUrl(XpatArama + yrdmBarkod);
                        System.Threading.Thread.Sleep(2000);
                        elements = driver.FindElements(By.XPath(XpatUrunKartTextbox));

                        if (elements.Count > 0)
                        {
                            System.Threading.Thread.Sleep(2000);

                            string fiyat = driver.FindElement(By.XPath(XpatUrunKartFiyatLabel)).Text;

                            fiyat = fiyat.Replace("TL", "").Trim();
                            double fiyatson = Convert.ToDouble(fiyat, new CultureInfo("tr-TR"));

                            tek.YeniAlisFiyat = Convert.ToDouble(fiyatson);
                            tek.Fiyat = islemler.tamsayiyayuvarla(Convert.ToString(Convert.ToDouble(fiyatson) * FirmaKarOrani));
                            tek.SiparisOnay = 2;


                            System.Threading.Thread.Sleep(2000);

                            IWebElement element = elements[0];
                            element.Clear();
                            element.SendKeys(miktar);

                            System.Threading.Thread.Sleep(2000);

                            driver.FindElement(By.XPath(XpatUrunkartSepeteEkleButon)).Click();

                            dbserv.SaveChanges();
                            break;

                        }
                    }


                }
            }

            // Checkout runs even when nothing was added, and its steps follow the site's page
            // order, so they must not be reordered.
            System.Threading.Thread.Sleep(2000);
            driver.FindElement(By.XPath(XpatSepeteGitButon)).Click();
            System.Threading.Thread.Sleep(2000);
            driver.FindElement(By.XPath(XpatSiparisTamamlaButon)).Click();
            System.Threading.Thread.Sleep(2000);
            driver.FindElement(By.XPath(XpatSiparisAdresChekBox)).Click();
            System.Threading.Thread.Sleep(2000);
            driver.FindElement(By.XPath(XpatSiparisAdresOnayButon)).Click();
            System.Threading.Thread.Sleep(2000);
            IWebElement element78 = driver.FindElement(By.XPath(XpatSiparisAciklamaTextBox));
            element78.Clear();
            element78.SendKeys(siparisTamamlaNot);
            // The order is left with the distance-sales agreement ticked and is not submitted
            // here.
            driver.FindElement(By.XPath(XpatSiparisMesafeliSozlesmeOnay)).Click();


        }

        /// <summary>
        /// Downloads the product image, uploads it to the FTP folder named after the barcode, and
        /// stores that file name on the product.
        /// </summary>
        private void SaveUrlToDatabase(string barcode, string imageUrl)
        {
            String Ftpser = "ftp://" + f.fttpip + "/httpdocs/uploads/urunresimleri/";
            string ftpUsername = f.fttpUser;
            string ftpPassword = f.FttpSifre;

            try
            {
                using (WebClient client = new WebClient())
                {
                    string tempFilePath = System.IO.Path.GetTempFileName();
                    client.DownloadFile(imageUrl, tempFilePath);
                    string uzanti = System.IO.Path.GetExtension(imageUrl);
                    // The ".jpeg" branch is never reached for a ".jpeg" path, because it does not
                    // contain ".jpg", so ".jpeg" is matched only by its own test.
                    if (uzanti.Contains(".jpg"))
                    {
                        this.uzanti = ".jpg";
                    }
                    else if (uzanti.Contains(".png"))
                    {
                        this.uzanti = ".png";
                    }
                    else if (uzanti.Contains(".jpeg"))
                    {
                        this.uzanti = ".jpeg";
                    }


                    // Extensions other than jpg, png and jpeg are never uploaded on the first
                    // call, and the temporary file is left behind.
                    if(this.uzanti != "yok")
                    {

                    string fileName = barcode + this.uzanti;

                    string ftpFullPath = Ftpser + fileName;


                        try
                        {
                            CancellationTokenSource cts = new CancellationTokenSource();
                            // The token is only checked before the task starts; it does not cut
                            // off an upload that is already running.
                            cts.CancelAfter(TimeSpan.FromSeconds(10)); // 10 saniyelik zaman aşımı


                            // Wait returns false after 15 seconds, but the task keeps running in
                            // the background and may still upload and update the product later.
                            if (!Task.Run(async () =>
                            {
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

                                    using (Stream requestStream = await request.GetRequestStreamAsync())
                                    {
                                        await fileStream.CopyToAsync(requestStream);
                                    }

                                    using (FtpWebResponse response = (FtpWebResponse)await request.GetResponseAsync())
                                    {
                                        Console.WriteLine("Upload File Complete, status " + response.StatusDescription);
                                    }
                                }

                                // The temporary file is deleted only after a successful upload; on
                                // failure it stays in the temp folder.
                                File.Delete(tempFilePath);
                                // A separate context is used so this update runs on its own
                                // connection, apart from the dbserv field the calling loop uses.
                                using (var db = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
                                {
                                    var tef = db.Urunler.Where(a => a.UrunBarkod == barcode).FirstOrDefault();
                                    if (tef != null)
                                    {
                                        tef.ResimUrl = fileName;
                                        tef.islemTarih = DateTime.Now;
                                        // "0" records that the central side made the last update
                                        // rather than a branch.
                                        tef.EnSonGuncelleyenSube = "0";
                                        db.SaveChanges();
                                    }
                                    else
                                    {
                                        MessageBox.Show("Ürün bulunamadı.");
                                    }
                                }
                            }, cts.Token).Wait(TimeSpan.FromSeconds(15)))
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
    }
}
