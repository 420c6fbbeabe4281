using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using OpenQA.Selenium.Support.UI;

namespace telmeTia
{
    class otoRobotFatura
    {

        private IWebDriver driver;

        /// <summary>
        /// Every Chrome and chromedriver process on the machine is ended first, including browser
        /// windows the user opened by hand. If ChromeDriver fails to start, the error is only
        /// logged and driver stays null, so a later LoginToB2B call fails inside its outer catch.
        /// </summary>
        public otoRobotFatura()
        {
            
            // Önceden açık Chrome ve Chromedriver örneklerini sonlandır
            KillChromeProcesses();

            // Chromedriver seçenekleri
            ChromeOptions options = new ChromeOptions();
            options.AddArgument("--start-maximized"); // Tam ekran aç
            // This switch stops Chrome from exposing the flag that marks the page as driven by
            // automation.
            options.AddArgument("--disable-blink-features=AutomationControlled"); // Bot algılamayı azaltır

            // Tarayıcı sürücüsünü başlat
            try
            {
                driver = new ChromeDriver(options);
                Console.WriteLine("Tarayıcı başlatıldı.");
            }
            catch (Exception ex)
            {
                Console.WriteLine("Hata: " + ex.Message);
            }
        }

        
        /// <summary>
        /// This method signs in, opens a new invoice, and selects the buyer by tax number,
        /// registering the buyer from the customer record if needed. It then enters one product row
        /// per Satis1 record whose EvrakNo equals FislemNo. Every failure ends in a console
        /// message; nothing is thrown to the caller.
        /// </summary>
        public void LoginToB2B(string kullaniciAdi, string sifre, string vergino,string MusteriID, int FislemNo)
        {
            // "Yok" marks a value the customer record did not supply. The email check further down
            // tests for this exact text.
            string faturaMail = "Yok";
            string MusteriVergiNo = "Yok";
            string MusteriIsmi = "Yok";
            string MusteriVergiDairesi = "Yok";
            string MusteriSehir = "Yok";
            string Mustriİlce = "Yok";

            try
            {
                using (var db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                {
                    // EvrakNo is compared as text, so FislemNo 42 matches only "42" and not "042".
                    // The rows are read before the browser work starts and are entered in the
                    // order the query returns them.
                    var FaturaSatirlar = db.Satis1.Where(a => a.EvrakNo == FislemNo.ToString()).ToList();

                    var MusteriVeri = db.Musteriler.Where(a => a.musteriNo == MusteriID).FirstOrDefault();



                    // If no customer matches MusteriID, every field stays "Yok". A registration
                    // form would then receive "Yok" as the tax number, and its length of 3 picks
                    // the first recipient-type label.
                    if (MusteriVeri != null)
                        {
                        faturaMail = MusteriVeri.email ?? "Yok";
                        var faturaUnvan = MusteriVeri.Unvan;
                         MusteriVergiNo = MusteriVeri.VergiNumarasi;
                         MusteriIsmi = MusteriVeri.MusteriAdi;
                         MusteriVergiDairesi = MusteriVeri.VergiDairesi;
                         MusteriSehir = MusteriVeri.Sehir;
                         Mustriİlce = MusteriVeri.ilce;

                    }
                    // 1. URL'ye git
                    string baseUrl = "https://turmobefatura.luca.com.tr/account/login?ReturnUrl=%2f";
                   
                    driver.Navigate().GoToUrl(baseUrl);

                    // 2. Kullanıcı adı ve şifre alanlarını bul ve doldur
                    var username = driver.FindElement(By.XPath("//*[@id='validation-email']"));
                    var password = driver.FindElement(By.XPath("//*[@id='validation-password']"));


                    // Kullanıcı adı ve şifreyi gir
                    username.SendKeys(kullaniciAdi);
                    password.SendKeys(sifre);

                    // Giriş butonuna tıklayın
                    var loginButton = driver.FindElement(By.XPath("//*[@id='form-validation']/div[4]/button"));
                    loginButton.Click();
                

                    // The 10-second wait covers page loads. The 2-second waits further down are
                    // for controls that are already on the page.
                    var wait = new WebDriverWait(driver, TimeSpan.FromSeconds(10));
                    try {
                        // This closes a popup that only sometimes appears, so a timeout is
                        // ignored. The same pattern is used for every absolute /html/body/div[...]
                        // click below.
                        wait.Until(ExpectedConditions.ElementToBeClickable(By.XPath("/html/body/div[6]/div[9]"))).Click();
                    } catch { }
                    var FaturaLink = wait.Until(ExpectedConditions.ElementToBeClickable(By.XPath("//*[@id=\"CreateInvoice\"]/a")));
                    FaturaLink.Click();

                    var FaturaYazdir = wait.Until(ExpectedConditions.ElementToBeClickable(By.XPath("//*[@id='CreateInvoice']/ul/li[2]/a")));
                    FaturaYazdir.Click();

                    try
                    {
                        wait.Until(ExpectedConditions.ElementToBeClickable(By.XPath("/html/body/div[5]/div[9]"))).Click();
                    }
                    catch { }

                    var AliciAra = wait.Until(ExpectedConditions.ElementToBeClickable(By.XPath("//*[@id=\"SearchRecipient\"]")));
                    AliciAra.Click();
                    // 1) Hızlı bekleme objesi
                    var fastWait = new WebDriverWait(driver, TimeSpan.FromSeconds(2));

                    // 2) Arama kutusunu bul, temizle, VKN’u gir
                    var searchInput = wait.Until(ExpectedConditions
                        .ElementIsVisible(By.CssSelector("input[aria-controls='RecipientSearchTable']")));
                    searchInput.Clear();
                    searchInput.SendKeys(vergino);

                    // 4) Tablodaki ilk satırı bul ve tıkla
                    Thread.Sleep(1000);
                    // The one-second sleep gives the table time to filter on the typed tax number.
                    // With no matching row, the whole invoice block is skipped and nothing is
                    // entered.
                    var rows = fastWait
                        .Until(ExpectedConditions
                            .ElementIsVisible(By.XPath("//*[@id='RecipientSearchTable']/tbody")))
                        .FindElements(By.TagName("tr"));

                    if (rows.Count > 0)
                    {
                        // satır varsa tıkla
                        rows[0].Click();
                        var fastWait2 = new WebDriverWait(driver, TimeSpan.FromSeconds(2));

                        // Any failure while setting the scenario or invoice type is taken to mean
                        // the recipient is not registered. The catch block then closes the dialog
                        // and fills the new-recipient form instead.
                        try
                        {
                            // 0) Senaryoyu seç
                            try
                            {
                                fastWait2
                                    .Until(ExpectedConditions.ElementExists(By.Id("SenaryoId")))
                                    .Click();
                                fastWait2
                                    .Until(ExpectedConditions.ElementIsVisible(By.XPath("//select[@id='SenaryoId']/option")));
                                // This picks the third scenario option and the second invoice-type
                                // option by position, so a change to the option order on the
                                // portal changes what gets selected.
                                driver
                                    .FindElements(By.XPath("//select[@id='SenaryoId']/option"))[2]
                                    .Click();
                            }
                            catch { }

                            // 1) Fatura Tipi dropdown’ını aç
                            fastWait2
                                .Until(ExpectedConditions.ElementExists(By.Id("FaturaTipi")))
                                .Click();

                            // 2) Seçenekler DOM’a gelir…
                            fastWait2
                                .Until(ExpectedConditions.ElementIsVisible(By.XPath("//select[@id='FaturaTipi']/option")));

                            // 3) 2. option’u (index=1) tıkla
                            driver
                                .FindElements(By.XPath("//select[@id='FaturaTipi']/option"))[1]
                                .Click();
                        }
                        catch
                        {

                            wait.Until(ExpectedConditions.ElementToBeClickable(By.XPath("//*[@id='EmptyModal']/div/div/div[1]/button/span"))).Click();
                            var CariAkt = wait.Until(ExpectedConditions.ElementToBeClickable(By.XPath("//*[@id=\"CustomerActions\"]")));
                            CariAkt.Click();

                            var cariWait = new WebDriverWait(driver, TimeSpan.FromSeconds(2));

                            // The form takes MusteriVergiNo from the customer record, while the
                            // search below uses the vergino parameter. The new recipient is only
                            // found if the two match.
                            cariWait.Until(ExpectedConditions.ElementToBeClickable(By.XPath("//*[@id=\"VknTckn\"]"))).SendKeys(MusteriVergiNo);
                            var GibUser = cariWait.Until(ExpectedConditions.ElementToBeClickable(By.XPath("//*[@id='GibUser']"))); //GIB E FATURA
                            GibUser.Click();
                            // This pause gives the portal time to react to the tax number and
                            // possibly fill in the company details on its own.
                            Thread.Sleep(2000);
                            // If the name field will not take input,
                            // ElementNotInteractableException sends control to the catch block.
                            // That path fills only city, district, recipient type and email, and
                            // does not set the tax office.
                            try
                            {
                                GibUser.SendKeys(MusteriIsmi);
                                cariWait
                                .Until(ExpectedConditions.ElementExists(By.Id("CityId"))).Click();

                                cariWait
                                    .Until(ExpectedConditions
                                        .ElementIsVisible(By.XPath("//select[@id='CityId']/option")));
                                var cityOptions = driver.FindElements(By.XPath("//select[@id='CityId']/option"));

                                // 3) Hedef şehir adıyla eşleşeni bul ve tıkla
                                foreach (var opt in cityOptions)
                                {
                                    // The option text must match exactly, including case. With no
                                    // match, the select keeps its current value and no error is
                                    // raised.
                                    if (opt.Text.Equals(MusteriSehir))
                                    {
                                        opt.Click();
                                        break;
                                    }
                                }

                                // --- İLÇE SEÇİMİ ---

                                // 1) Ilçe select’i aç
                                cariWait
                                    .Until(ExpectedConditions.ElementExists(By.Id("Ilce"))).Click();

                                // 2) İlçe seçenekleri DOM’a gelsin
                                cariWait
                                    .Until(ExpectedConditions
                                        .ElementIsVisible(By.XPath("//select[@id='Ilce']/option")));
                                var ilceOptions = driver.FindElements(By.XPath("//select[@id='Ilce']/option"));

                                // 3) Hedef ilçe adıyla eşleşeni bul ve tıkla
                                foreach (var opt in ilceOptions)
                                {
                                    if (opt.Text.Equals(Mustriİlce))
                                    {
                                        opt.Click();
                                        break;
                                    }
                                }

                                // --- VERGİ DAİRESİ SEÇİMİ ---

                                // 1) VD select’i aç
                                cariWait
                                    .Until(ExpectedConditions.ElementExists(By.Id("VergiDairesi"))).Click();

                                // 2) VD seçenekleri DOM’a gelsin
                                cariWait
                                    .Until(ExpectedConditions
                                        .ElementIsVisible(By.XPath("//select[@id='VergiDairesi']/option")));
                                var vdOptions = driver.FindElements(By.XPath("//select[@id='VergiDairesi']/option"));

                                // 3) Hedef VD adıyla eşleşeni bul ve tıkla
                                foreach (var opt in vdOptions)
                                {
                                    if (opt.Text.Equals(MusteriVergiDairesi))
                                    {
                                        opt.Click();
                                        break;
                                    }
                                }
                                // A 10-digit number is a company tax number (VKN) and selects the
                                // second recipient-type label. Any other length, such as an
                                // 11-digit national ID, selects the first label.
                                if (MusteriVergiNo.Length == 10)
                                {
                                    cariWait
                                        .Until(ExpectedConditions.ElementToBeClickable(By.XPath("//*[@id=\"divAliciTipi\"]/div/label[2]")))
                                        .Click();
                                }
                                else
                                {
                                    cariWait
                                        .Until(ExpectedConditions.ElementToBeClickable(By.XPath("//*[@id=\"divAliciTipi\"]/div/label[1]")))
                                        .Click();
                                }


                                // A missing or empty email is replaced by a fixed placeholder
                                // address so the form can be submitted.
                                if (faturaMail != "Yok" && faturaMail != "")
                                {
                                    cariWait.Until(ExpectedConditions.ElementToBeClickable(By.XPath("//*[@id=\"Email\"]"))).SendKeys(faturaMail);
                                }
                                else
                                {
                                    cariWait.Until(ExpectedConditions.ElementToBeClickable(By.XPath("//*[@id=\"Email\"]"))).SendKeys("mailadresigirilmemis@mail.example");
                                }
                                Console.WriteLine("Yeni Firma bilgiler otomatik gelmedi");
                            }
                            catch (ElementNotInteractableException)

                            {

                                try
                                {
                                    var wait3 = new WebDriverWait(driver, TimeSpan.FromSeconds(2));

                                    wait3
                                            .Until(ExpectedConditions.ElementExists(By.Id("CityId"))).Click();

                                    wait3
                                        .Until(ExpectedConditions
                                            .ElementIsVisible(By.XPath("//select[@id='CityId']/option")));
                                    var cityOptions = driver.FindElements(By.XPath("//select[@id='CityId']/option"));

                                    // 3) Hedef şehir adıyla eşleşeni bul ve tıkla
                                    foreach (var opt in cityOptions)
                                    {
                                        if (opt.Text.Equals(MusteriSehir))
                                        {
                                            opt.Click();
                                            break;
                                        }
                                    }

                                    // --- İLÇE SEÇİMİ ---

                                    // 1) Ilçe select’i aç
                                    wait3
                                        .Until(ExpectedConditions.ElementExists(By.Id("Ilce"))).Click();

                                    // 2) İlçe seçenekleri DOM’a gelsin
                                    wait3
                                        .Until(ExpectedConditions
                                            .ElementIsVisible(By.XPath("//select[@id='Ilce']/option")));
                                    var ilceOptions = driver.FindElements(By.XPath("//select[@id='Ilce']/option"));

                                    // 3) Hedef ilçe adıyla eşleşeni bul ve tıkla
                                    foreach (var opt in ilceOptions)
                                    {
                                        if (opt.Text.Equals(Mustriİlce))
                                        {
                                            opt.Click();
                                            break;
                                        }
                                    }

                                    if (MusteriVergiNo.Length == 10)
                                    {
                                        wait3
                                            .Until(ExpectedConditions.ElementToBeClickable(By.XPath("//*[@id=\"divAliciTipi\"]/div/label[2]")))
                                            .Click();
                                    }
                                    else
                                    {
                                        wait3
                                            .Until(ExpectedConditions.ElementToBeClickable(By.XPath("//*[@id=\"divAliciTipi\"]/div/label[1]")))
                                            .Click();
                                    }


                                    if (faturaMail != "Yok" && faturaMail != "")
                                    {
                                        wait3.Until(ExpectedConditions.ElementToBeClickable(By.XPath("//*[@id=\"Email\"]"))).SendKeys(faturaMail);
                                    }
                                    else
                                    {
                                        wait3.Until(ExpectedConditions.ElementToBeClickable(By.XPath("//*[@id=\"Email\"]"))).SendKeys("mailadresigirilmemis@mail.example");
                                    }
                                    Console.WriteLine("Yeni Firma bilgiler otomatik geldi");
                                }
                                catch (Exception ex)
                                {
                                    Console.WriteLine("HATA yenifirma otomatik doldur satırı: " + ex.Message);
                                }
                            }
                            var wait4 = new WebDriverWait(driver, TimeSpan.FromSeconds(2));
                            try
                            {
                                // This selects the second delivery-method option when it is
                                // present and ignores a timeout when it is not.
                                wait4.Until(ExpectedConditions.ElementToBeClickable(By.XPath("//*[@id=\"divGonderimSekli\"]/div/label[2]"))).Click();
                            }
                            catch {



                            }

                            Thread.Sleep(1000);
                            wait4.Until(ExpectedConditions.ElementToBeClickable(By.XPath("//*[@id=\"btnCreateRecipient\"]"))).Click(); //KAYDET
                            Thread.Sleep(1000);
                            try
                            {
                                // This accepts the save confirmation and then closes the follow-up
                                // message. A failure is only logged, and the flow goes on to
                                // search again.
                                wait4.Until(ExpectedConditions.VisibilityOfAllElementsLocatedBy(By.ClassName("confirm")))[0].Click();
                                wait4.Until(ExpectedConditions.ElementToBeClickable(By.XPath("/html/body/div[7]/div[7]/div/button"))).Click();

                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine("341 Hata oluştu: " + ex.Message);
                            }

                            Thread.Sleep(1000);
                            var wait5 = new WebDriverWait(driver, TimeSpan.FromSeconds(2));

                            wait5.Until(ExpectedConditions.ElementToBeClickable(By.XPath("//*[@id=\"SearchRecipient\"]"))).Click();

                            var x = wait5.Until(ExpectedConditions
                            .ElementIsVisible(By.CssSelector("input[aria-controls='RecipientSearchTable']")));
                            x.Clear();
                            x.SendKeys(vergino);
                            // The 10-second pause gives the table time to show the newly saved
                            // recipient.
                            Thread.Sleep(10000);



                            var aliciSatir = new WebDriverWait(driver, TimeSpan.FromSeconds(2))
                                .Until(ExpectedConditions.ElementIsVisible(By.XPath("//*[@id='RecipientSearchTable']/tbody")))
                                .FindElements(By.TagName("tr"));

                            // This takes the first row without checking the count. With an empty
                            // table, the index error is caught by the outer handler and logged as
                            // a login error.
                            aliciSatir[0].Click();
                            Console.WriteLine("mÜŞTERİ OLUŞTURULDU VE SEÇİLDİ");
                        }


                        // The tutorial overlay is closed twice because it can show up again after
                        // the first close.
                        try
                        {
                            fastWait2.Until(ExpectedConditions.ElementToBeClickable(By.XPath("/html/body/div[6]/div[9]"))).Click();
                        }
                        catch
                        {
                            Console.WriteLine("ÖĞRETİCİ BULUNAMADI");
                        }

                        Thread.Sleep(1000);
                        WebDriverWait wait2 = new WebDriverWait(driver, TimeSpan.FromSeconds(2));
                       


                        try
                        {
                            fastWait2.Until(ExpectedConditions.ElementToBeClickable(By.XPath("/html/body/div[6]/div[9]"))).Click();
                        }
                        catch
                        {
                            Console.WriteLine("ÖĞRETİCİ BULUNAMADI");
                        }
                        Thread.Sleep(1000);
                        IWebElement urunBilgileriButon = wait2.Until(ExpectedConditions.ElementToBeClickable(By.XPath("//*[@id=\"invoice-wizard\"]/div[3]/ul/li[2]/a")));
                        urunBilgileriButon.Click();
                        try
                        {
                            wait2.Until(ExpectedConditions.ElementToBeClickable(By.XPath("/html/body/div[6]/div[9]"))).Click();
                        }
                        catch { }


                        // The date is set to today through the "today" and "day" controls. The
                        // product tab is then clicked again, because the date picker is in the way
                        // of the first click.
                        wait2.Until(ExpectedConditions.ElementToBeClickable(By.XPath("//*[@id=\"today\"]"))).Click();
                        try
                        {
                            wait2.Until(ExpectedConditions.ElementToBeClickable(By.XPath("/html/body/div[8]/div[7]"))).Click();
                        }
                        catch { }
                        wait2.Until(ExpectedConditions.ElementToBeClickable(By.XPath("//*[@id=\"day\"]"))).Click();
                      
                        urunBilgileriButon.Click();
                        Thread.Sleep(1000);
                        try
                        {
                            wait2.Until(ExpectedConditions.ElementToBeClickable(By.XPath("/html/body/div[6]/div[9]"))).Click();
                        }
                        catch
                        {
                            Console.WriteLine("ÖĞRETİCİ kapatılamadı 1");
                        }


                        var toplamID = "KTutari";
                        int sayac = 0;

                        // The first product row's fields carry bare ids, such as UrunAdi. Each
                        // added row gets a suffix from its index: the second row is UrunAdi1, the
                        // third is UrunAdi2, and so on.
                        foreach (var item in FaturaSatirlar)
                        {
                            var UrunAdi = "UrunAdi";
                            var Miktarbirim = "MeasureUnit";
                            var Miktar = "Miktar";
                            var BirimFiyat = "BirimFiyat";
                            var KDV = "KDV";
                            toplamID = "KTutari";
                            if (sayac != 0)
                            {
                                UrunAdi = UrunAdi + sayac;
                                Miktarbirim = Miktarbirim + sayac;
                                Miktar = Miktar + sayac;
                                BirimFiyat = BirimFiyat + sayac;
                                KDV = KDV + sayac;
                                toplamID = toplamID + sayac;
                            }


                            try
                            {
                                var urunadi = wait2.Until(ExpectedConditions.ElementIsVisible(By.Id(UrunAdi)));
                                urunadi.Clear();
                                urunadi.SendKeys(item.UrunAd);

                            }
                            catch
                            {
                                // If a field cannot be reached, the overlay is closed and the same
                                // field is tried once more. A second failure ends the whole method
                                // through the outer catch.
                                wait2.Until(ExpectedConditions.ElementToBeClickable(By.XPath("/html/body/div[8]/div[9]"))).Click();
                                var urunadi2= wait2.Until(ExpectedConditions.ElementIsVisible(By.Id(UrunAdi)));
                                urunadi2.Clear();
                                urunadi2.SendKeys(item.UrunAd);
                            }
                            try
                            {
                                var birim = wait2.Until(ExpectedConditions.ElementIsVisible(By.Id(Miktarbirim))); //birim seçimi
                                birim.Click();
                                wait2
                                        .Until(ExpectedConditions
                                            .ElementIsVisible(By.XPath("//select[@id='" + Miktarbirim + "']/option")));
                                // The fourth unit option is picked by position for every row,
                                // whatever the record's unit is.
                                driver
                                    .FindElements(By.XPath("//select[@id='" + Miktarbirim + "']/option"))[3]
                                    .Click();
                            }
                            catch {
                                wait2.Until(ExpectedConditions.ElementToBeClickable(By.XPath("/html/body/div[8]/div[9]"))).Click();
                                var birim = wait2.Until(ExpectedConditions.ElementIsVisible(By.Id(Miktarbirim))); //birim seçimi
                                birim.Click();
                                wait2
                                        .Until(ExpectedConditions
                                            .ElementIsVisible(By.XPath("//select[@id='" + Miktarbirim + "']/option")));
                                driver
                                    .FindElements(By.XPath("//select[@id='" + Miktarbirim + "']/option"))[3]
                                    .Click();
                            }
                            try
                            {
                                var Miktar1 = wait2.Until(ExpectedConditions.ElementIsVisible(By.Id(Miktar))); // miktar
                                Miktar1.Clear();
                                // The quantity is typed with the current culture's ToString, so a
                                // Turkish locale writes 2,5 where another locale writes 2.5.
                                Miktar1.SendKeys(item.Miktar.ToString());
                            }
                            catch {
                                wait2.Until(ExpectedConditions.ElementToBeClickable(By.XPath("/html/body/div[8]/div[9]"))).Click();
                                var Miktar2 = wait2.Until(ExpectedConditions.ElementIsVisible(By.Id(Miktar))); // miktar
                                Miktar2.Clear();
                                Miktar2.SendKeys(item.Miktar.ToString());
                            }

                            var BirimFyt = wait2.Until(ExpectedConditions.ElementIsVisible(By.Id(BirimFiyat)));
                            BirimFyt.Clear();
                            // Without a VAT amount the rate defaults to 20. Otherwise the ratio of
                            // VAT to total decides: above 0.15 becomes 20 and below 0.15 becomes
                            // 10. For example, 18 / 100 = 0.18 gives 20, and 8 / 100 = 0.08 gives
                            // 10. A ratio of exactly 0.15 is kept as 0.15. A zero Toplam with a
                            // nonzero VAT gives an infinite ratio, and a positive infinity maps to
                            // 20.
                            double kdv = 20;
                            if (item.KdvTutari != null && item.KdvTutari!=0)
                            {
                                kdv = (double) item.KdvTutari / (double) item.Toplam;//kdv hesapla
                                if (kdv > 0.15)
                                {
                                    kdv = 20;
                                }
                                else if (kdv < 0.15)
                                {
                                    kdv = 10;
                                }
                            }

                            // This converts the VAT-inclusive SatisFiyat into a net unit price.
                            // For example, 120 at a rate of 20 gives 120 / 1.2 = 100. The price is
                            // typed unrounded and in the current culture's number format, so 10 /
                            // 1.2 becomes 8,33333333333333 on a Turkish locale.
                            double data = (double) item.SatisFiyat / ((double) kdv/100+ (double) 1);
                            BirimFyt.SendKeys(data.ToString()); //KDVsiz FİYAT SATIR FİYATI/(1+KDV/100)
                            var VergiOrani = wait2.Until(ExpectedConditions.ElementIsVisible(By.Id(KDV))); // vergi 
                            VergiOrani.Clear();
                            VergiOrani.SendKeys(kdv.ToString());
                            // A new product row is added only between items, so the last item does
                            // not leave an empty row behind. When there are no sale rows, the loop
                            // does nothing.
                            if (sayac < FaturaSatirlar.Count - 1)
                            {
                                wait2.Until(ExpectedConditions.ElementToBeClickable(By.XPath("//*[@id=\"btnAddProduct\"]"))).Click();
                            }
                            sayac++;
                        }

                        // After the loop, toplamID holds the last row's total id; with no rows it
                        // stays "KTutari". Clicking that field makes the portal recalculate the
                        // totals.
                        driver.FindElement(By.XPath("//*[@id='" + toplamID + "']")).Click();//Tutarı HESAPLA GÜNCELLE
                        // This tries the product tab up to three times. Between tries it closes an
                        // overlay that may be covering the tab, and each try's errors are ignored.
                        try
                        {
                            urunBilgileriButon.Click();
                        }
                        catch
                        {
                            try
                            {
                                var wait4 = new WebDriverWait(driver, TimeSpan.FromSeconds(2));
                                wait4.Until(ExpectedConditions.ElementToBeClickable(By.XPath("/html/body/div[6]/div[9]"))).Click();
                                urunBilgileriButon.Click();
                            }
                            catch { }
                        }
                        try
                        {
                            wait2.Until(ExpectedConditions.ElementToBeClickable(By.XPath("/html/body/div[6]/div[9]"))).Click();
                        }
                        catch { }
                        try
                        {
                            urunBilgileriButon.Click();
                        }
                        catch
                        {
                            try
                            {
                                var wait4 = new WebDriverWait(driver, TimeSpan.FromSeconds(2));
                                wait4.Until(ExpectedConditions.ElementToBeClickable(By.XPath("/html/body/div[6]/div[9]"))).Click();
                                urunBilgileriButon.Click();
                            }
                            catch { }
                        }
                        try
                        {
                            wait2.Until(ExpectedConditions.ElementToBeClickable(By.XPath("/html/body/div[6]/div[9]"))).Click();
                        }
                        catch { }
                        try
                        {
                            urunBilgileriButon.Click();
                        }
                        catch
                        {
                            try
                            {
                                var wait4 = new WebDriverWait(driver, TimeSpan.FromSeconds(2));
                                wait4.Until(ExpectedConditions.ElementToBeClickable(By.XPath("/html/body/div[6]/div[9]"))).Click();
                                urunBilgileriButon.Click();
                            }
                            catch { }
                        }
                        try
                        {
                            wait2.Until(ExpectedConditions.ElementToBeClickable(By.XPath("/html/body/div[6]/div[9]"))).Click();
                        }
                        catch { }

                        try
                        {
                            // This moves to the third wizard step and closes the message that
                            // follows. A failure here is ignored, so the invoice is left in
                            // whatever state was reached.
                            wait2.Until(ExpectedConditions.ElementToBeClickable(By.XPath("//*[@id=\"invoice-wizard\"]/div[3]/ul/li[3]/a"))).Click();
                            Thread.Sleep(1000);
                            wait2.Until(ExpectedConditions.ElementToBeClickable(By.XPath("/html/body/div[7]/div[7]/div/button"))).Click();
                        }
                        catch
                        {

                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Login hata: " + ex.Message);
            }


        }

        private void KillChromeProcesses()
        {
            try
            {
                // This ends both the browser and the driver processes. Each Kill is followed by a
                // wait, so the processes are gone before a new ChromeDriver starts. If one Kill
                // throws, for example because access is denied, the remaining processes are
                // skipped and only a message is logged.
                var procs = Process.GetProcessesByName("chrome")
                              .Concat(Process.GetProcessesByName("chromedriver"));

                foreach (var p in procs)
                {
                    if (!p.HasExited)
                    {
                        p.Kill();
                        p.WaitForExit();
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("İşlem kapatılırken hata oluştu: " + ex.Message);
            }
        }

    }

}
