using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using static System.Net.WebRequestMethods;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using Microsoft.Web.WebView2.Core;

namespace telmeTia
{
    //Whatsapp mesajına mikrogörev eklemek için mikro görevleri göndermek için kullandığım kısım. Neticede mesaj atıyor. Mesaj atmanın çeşitli yolları var
    //Whatsap üzerinden gönderim için bende Selenium ile gönderim yapıyorum . Bunu WhatsappService ile yaptım. Ekrana gelen browerda bunun için sayfayı bırakmıyorum bilerek sonra kısa bir sezden sonra kapatıyorum
    public class WhatsAppService
    {
        /// <summary>
        /// Created anew on every SendMessage call and quit after the last supplier has been
        /// processed, or when sending ends early; left open for the QR code when not logged in.
        /// </summary>
        IWebDriver driver;
        drasatro_prinovikDBEntities1 dbWhatsp = new drasatro_prinovikDBEntities1();
        private prinovikDBEntities db = new prinovikDBEntities();

        //mesnajı belli formlar ile paketleyip belli kişilere göndermek için kullanıyorum.
        public void SendMessage(string message, string to)
        {

            ChromeOptions options = new ChromeOptions();

            // Varsayılan kullanıcı verilerini kullanmak için
            options.AddArgument(@"user-data-dir=C:\Users\demo\AppData\Local\Google\Chrome\User Data");
            options.AddArgument("profile-directory=Default"); // Varsayılan profil adı

            driver = new ChromeDriver("C:\\Users\\demo\\Desktop\\VS\\Yeni güncel 12.06.2024\\chromedriver-win64", options);
            driver.Navigate().GoToUrl("https://web.whatsapp.com");
            // WhatsApp Web'in yüklenmesini bekleyin
            Thread.Sleep(5000);

            // Oturum açma işlemini kontrol edin
            if (driver.Url.Contains("web.whatsapp.com"))
            {
                Console.WriteLine("WhatsApp Web'e giriş yapıldı.");

                // Mesaj gönderme işlemi
                try
                {
                    // Distinct supplier names that have rows with order status 1; rows with an
                    // empty or null name are skipped.
                    List<string> firmalar = dbWhatsp.StokGirisRaporUrunler.Where(a => a.SiparisDurumu == 1 && !string.IsNullOrEmpty(a.FirmaAdiG1)).Select(a => a.FirmaAdiG1).Distinct().ToList();
                    int firmacount = firmalar.Count;
                    int index = 0;


                    foreach (var firma in firmalar)
                    {
                        index++;
                        // Phone comes from the local database, matched on supplier name; no match
                        // gives null, which the null-conditional checks handle.
                        var sFirmaAdres = db.Firma.FirstOrDefault(a => a.FirmaAdi == firma);
                        Console.WriteLine("Firma: " + sFirmaAdres?.FirmaTelefon);
                        if (sFirmaAdres?.FirmaTelefon != null)
                        {
                            // The incoming to argument is replaced here, so each message goes to
                            // the supplier's stored phone.
                            to = sFirmaAdres.FirmaTelefon;
                            // Arama çubuğunu bulun ve tıklayın
                            IWebElement searchBox = driver.FindElement(By.XPath("//div[@contenteditable='true'][@data-tab='3']"));
                            searchBox.Click();
                            // Enter in the search box opens the first matching chat, which the
                            // message box lookup below depends on.
                            searchBox.SendKeys(to);
                            searchBox.SendKeys(Keys.Enter);

                            // Mesaj gönderme alanını bulun
                            IWebElement messageBox = driver.FindElement(By.XPath("//*[@id=\"main\"]/footer/div[1]/div/span/div/div[2]/div[1]/div/div[1]/p"));
                            messageBox.Click();
                            messageBox.SendKeys(message);
                            messageBox.SendKeys(Keys.Enter);

                            // Mesajı gönder ve mikro görev ekle
                            dbWhatsp.GorevlerDb.Add(new GorevlerDb { Kullanici = "Admin", FiyatKontrol = firma, ResimUrl = firma + ".jpg", Aciklama = "Firmadan Sipariş Teslim alınacak", Tarih = DateTime.Now });

                            // Saved per supplier, so tasks already logged stay stored if a later
                            // element lookup throws.
                            dbWhatsp.SaveChanges();

                            Console.WriteLine("Mesaj gönderildi.");
                        }
                        else
                        {
                            // A task is still logged for suppliers without a phone, so they appear
                            // in the follow-up list.
                            dbWhatsp.GorevlerDb.Add(new GorevlerDb { Kullanici = "Admin", FiyatKontrol = firma, ResimUrl = firma + ".jpg", Aciklama = "Telefon no Yok. Sipariş verilmedi", Tarih = DateTime.Now });
                            dbWhatsp.SaveChanges();
                        }
                        Thread.Sleep(1000);
                        // The browser is closed only when the counter reaches the list size.
                        if(index== firmacount)
                        {
                            driver.Quit();
                            driver = null;
                        }
                    }

                }
                catch (NoSuchElementException ex)
                {
                    // A missing element ends the sending; the error is written here and passed on,
                    // so the caller can show that the remaining suppliers got no message.
                    Console.WriteLine("Bir hata oluştu: " + ex.Message);
                    throw;
                }
                finally
                {
                    driver?.Quit();
                    driver = null;
                }
            }
            else
            {
                Console.WriteLine("WhatsApp Web'de giriş yapılmadı. Lütfen QR kodunu tarayın.");
            }
        }

    }
}
