/*
 * Looks up a product's price on a wholesaler's website by driving an embedded WebView2 browser
 * with injected JavaScript, and turns that price into a suggested selling price in the public
 * field yFiyat. The constructor checks the server Firma table for the firm, then starts
 * SayfayiYukle. SayfayiYukle is a looping state machine: step 0 opens the site, 1 opens the login
 * page, 2 enters credentials, 3 searches, 4 reads the price, 5 computes and records it, and 6
 * estimates it from stored data. Steps hand over through islemAdimi and the islemTamam flags. The
 * Load handler pings a host, starts a three-minute close timer and subscribes to
 * NavigationCompleted, which sets the sayfaYuklendi flag that the steps poll. When no web price is
 * found, yFiyat falls back to the stored price raised by a tenth of a percent for each day since
 * the product's date.
 */
using Microsoft.Web.WebView2.Core;
using System;
using System.Globalization;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using ZXing.OneD;



namespace telmeTia
{
    /// <summary>
    /// Form holding one WebView2 that runs a single price query per instance. It is built from a
    /// product code, a firm name and a mode number, and the outcome is left in yFiyat.
    /// </summary>
    public class ToptanciWebFiyatKontrol : Form
    {
        /// <summary>
        /// gelenDeger and GelenBarkod keep the code passed in and are used for the database
        /// lookups; aramaBilgisi starts with the same value but is what gets typed into the search
        /// box.
        /// </summary>
        private string gelenDeger;
        private int subeNumarasi;
        private string bilgisayarAdi = Environment.MachineName;
        private string kontrolAdi = "webView21";
        private string domain;
        private string aramaCubuguLabelXpat;
        private string aramaButonXpat;
        /// <summary>
        /// Replaced in step 4 by the product name and then by auxiliary barcodes when a search
        /// finds no price, so later searches use the new text.
        /// </summary>
        private string aramaBilgisi;
        private string fiyatXPath;

        private double iskonto;
        private string usernameXPath;
        private string passwordXPath;
        private string loginButtonXPath;
        private string KullaniciSayfaGirisxpath;
        private string kullanici;
        private string sifre;
        private string firma;
        private string GelenBarkod;
        private System.Windows.Forms.Timer autoCloseTimer;
        /// <summary>
        /// Result of the query, left at its default of 0 when no path sets it.
        /// </summary>
        public double yFiyat;
        /// <summary>
        /// Mode number. A value of 3 makes step 0 skip the login steps and go straight to the
        /// search. Step 5 writes a task only when the value is 1. Step 3 sets it to 0 after failed
        /// searches.
        /// </summary>
        private int GorevKayit = 0;
        private string fiyat;
        /// <summary>
        /// Kept as a field, so failed login-page clicks add up across page reloads; step 1 resets
        /// it only when it reaches 10.
        /// </summary>
        private int denemeSayisi = 0;
        /// <summary>
        /// Only ever set to true in this class, so after the first completed navigation every later
        /// wait on it ends at once.
        /// </summary>
        private bool sayfaYuklendi = false;
        /// <summary>
        /// Counts navigations started in step 0. At 3, step 0 moves on even if the page never
        /// reported being loaded.
        /// </summary>
        private int kullaniciBilgileriOtoKayitmiDeneme = 0;
        /// <summary>
        /// 0 means the first missing price triggers a search by product name; 1 means further
        /// misses move on to the auxiliary barcodes.
        /// </summary>
        private int UrunFiyatsorgu = 0;
        /// <summary>
        /// Index of the next auxiliary barcode to try.
        /// </summary>
        private int YbarkodSorgu = 0;
        /// <summary>
        /// Upper bound for YbarkodSorgu. It starts at 10 only so that the first auxiliary lookup
        /// passes the check, and is then set to the number of matches, capped at 2.
        /// </summary>
        private int YBkactane = 10;
        private bool yenileme = true;
        /// <summary>
        /// Step flags: a step's loop runs only while its flag is 1, the step sets it to 2 when done
        /// and sets the next step's flag to 1, and step 1 resets them to 0 before a reload.
        /// </summary>
        private int islemTamam = 0;
        private int islemTamam1 = 0;
        private int islemTamam2 = 0;
        private int islemTamam3 = 0;
        private int islemTamam4 = 0;
        private int islemTamam5 = 0;
        private int islemTamam6 = 0;
        /// <summary>
        /// Counts the reloads started from step 1; the fourth one sends the run to the step 6
        /// estimate.
        /// </summary>
        private int BasarisizSayfaYenileme = 0;
        private System.ComponentModel.IContainer components = null;
        private Microsoft.Web.WebView2.WinForms.WebView2 webViewToptanci;

        /// <summary>
        /// Taken by name from Application.OpenForms when the instance is created; this class writes
        /// its intKontrol and reads its subeNo.
        /// </summary>
        Form1 f = (Form1)Application.OpenForms["Form1"];
        /// <summary>
        /// Checks whether the firm has a non-blank XpatURL on the server. If it has none, the
        /// product's local price is aged and the form is set to close six seconds after Load. The
        /// constructor then returns before InitializeComponent, so no browser is created and
        /// ToptanciWebFiyatKontrol_Load is never wired. If the server query throws, f.intKontrol
        /// becomes 0 and the web run starts anyway.
        /// </summary>
        public ToptanciWebFiyatKontrol(string urunKodu, string firmaAdi, int Gorev)
        {
            gelenDeger = urunKodu;
            GorevKayit = Gorev;
            firma = firmaAdi;
            aramaBilgisi = urunKodu;
            GelenBarkod = urunKodu;
            using (prinovikDBEntities db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            using (drasatro_prinovikDBEntities1 dbServer = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
            {
                try
                {
                    // Trims XpatURL here, while step 0 only requires it to be non-null, so a blank
                    // URL takes this early path.
                    var bagliMi = dbServer.Firma
                   .Where(x => x.XpatURL != null && x.XpatURL.Trim() != "" && x.FirmaAdi == firma)
                   .FirstOrDefault();
                    if(bagliMi == null)
                    {
                    try
                    {
                      // Local lookup by barcode. A missing product or a missing date leaves yFiyat
                      // at 0.
                      Urunler ok = db.Urunler.FirstOrDefault(x => x.UrunBarkod == gelenDeger);
                        if (ok != null)
                        {
                            if (ok.Tarih.HasValue)
                            {
                                System.DateTime urunTarih = (System.DateTime)ok.Tarih;
                                double gunFarki = (System.DateTime.Now.Date - urunTarih.Date).Days; // kaç gün geçmiş
                                // Worked example: 200 days since the date give oran 1.2, so a
                                // SatisFiyati1 of 50 becomes 60 after rounding.
                                double oran = 1 + ((gunFarki / 1000.0));
                               // A null SatisFiyati1 makes .Value throw, which is shown by the
                               // message box below.
                               yFiyat = Math.Round(((double)ok.SatisFiyati1.Value) * oran); ;
                            }
                        }
                        // The null-conditional keeps this log line from throwing when the product
                        // was not found.
                        Console.WriteLine(ok?.Tarih.ToString()+"1.fk");
                      }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Son kontrol adımında hata: " + ex.Message);
                    }

                        // Formun yükleneceği event handler ile 6 saniye bekleyip kapanması
                        this.Load += async (s, e) =>
                        {
                            await System.Threading.Tasks.Task.Delay(6000);
                            this.Close();
                        };
                        // Leaves the form without controls; it only shows until the delayed Close
                        // runs.
                        return;
                    }
                }
                catch 
                {
                    // A database failure clears f.intKontrol and lets the web query go ahead.
                    f.intKontrol = 0;
                }
            }
            // Must run before SayfayiYukle, because step 0 tests webViewToptanci for null and sets
            // its Source.
            InitializeComponent();
            // SayfayiYukle is async void, so it runs inside this constructor until its first
            // await; step 0's server query and the setting of Source happen here. Its exceptions
            // end in its own empty catch instead of reaching the caller.
            SayfayiYukle(firmaAdi);
            
        }


        /// <summary>
        /// Runs once the form loads: it stops everything when the reachability check fails, caps
        /// the form's life at three minutes, and connects the navigation flag.
        /// </summary>
        private void ToptanciWebFiyatKontrol_Load(object sender, EventArgs e)
        {
            
            // On failure f.intKontrol is set to 0; on success it is raised to 1 only when it was
            // 0, and any other value is left alone.
            if (!ServerUlasilabilirMi())
            {
                f.intKontrol = 0;
                Close();
                return;
            }
            else if (f.intKontrol == 0)
            {
                // Marks the check as passed for the form f, only when it was still 0.
                f.intKontrol = 1;
            }
            

            // 3 dakika sonra formu kapat
            autoCloseTimer = new Timer();
            // The timer closes the form after three minutes, whatever step SayfayiYukle has
            // reached.
            autoCloseTimer.Interval = 180000; // 180.000 ms = 3 dakika
            autoCloseTimer.Tick += (s, args) =>
            {
                // Stopping the timer first makes the tick close the form only once.
                autoCloseTimer.Stop();
                this.Close();
            };
            autoCloseTimer.Start();

            // WebView2 yüklenince sayfa tamamlandığında tetiklenir
            webViewToptanci.NavigationCompleted += WebViewToptanci_NavigationCompleted;
        }
        /// <summary>
        /// Sends one ICMP ping with the default timeout and counts the host as reachable only on
        /// success within 300 ms; a round trip of 320 ms counts as unreachable. Any exception, such
        /// as a name that cannot be resolved, gives false.
        /// </summary>
        private bool ServerUlasilabilirMi()
        {
            try
            {
                using (Ping ping = new Ping())
                {
                    PingReply reply = ping.Send("www.renrelix.com");

                    return reply.Status == IPStatus.Success && reply.RoundtripTime <= 300;
                }
            }
            catch
            {
                return false;
            }
        }
        // Navigasyon tamamlandığında sayfaYuklendi = true
        private void WebViewToptanci_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            // A failed navigation leaves the flag as it was, so it does not clear a success from
            // earlier.
            if (e.IsSuccess)
            {
                sayfaYuklendi = true;
                Console.WriteLine("✅ Sayfa tamamen yüklendi.");
            }
            else
            {
                Console.WriteLine("❌ Sayfa yüklenemedi.");
            }
        }

        private bool IsXPath(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return false;

            // XPath olduğunu gösteren bazı yaygın ifadeler
            return value.StartsWith("/") || value.Contains("//") || value.Contains("@") || value.Contains("text()") || value.Contains("contains(");
        }

        // Script içine yazılacak metni JavaScript dizgisi olarak kaçışlar
        private static string JsMetni(string deger)
        {
            // Null becomes an empty JavaScript string, so a missing user name or password is typed
            // as nothing.
            if (deger == null)
                return "";
            // Backslashes are doubled first so the backslashes added for quotes are not doubled
            // again. For example, O'Neil becomes O\'Neil, and a line break becomes \n, which keeps
            // the quoted JavaScript literal on one line.
            return deger.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        /// <summary>
        /// Runs the steps in one while loop whose switch always re-dispatches on islemAdimi. The
        /// loop ends when devamEt is cleared, through the return in step 3, through a step number
        /// outside 0–6, or through an exception caught by the empty catch at the end. Steps can
        /// move backwards (3 to 1, 1 to 0, 4 to 3), so the same step may run many times in one
        /// call.
        /// </summary>
        private async void SayfayiYukle(string firmaAdi)
        {

            using (drasatro_prinovikDBEntities1 dbServer = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
            using (prinovikDBEntities db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                try
                {
                    // Current step number; it starts at 0 on every call, including calls started
                    // again from step 3.
                    int islemAdimi = 0;
                    bool devamEt = true;
                    while (devamEt)
                    {
                        // Steps 1-4 need the browser; without it (no WebView2 runtime) they would
                        // repeat without pause, so the run ends as a failure instead.
                        if (islemAdimi >= 1 && islemAdimi <= 4 && webViewToptanci?.CoreWebView2 == null)
                        {
                            f.intKontrol = 0;
                            System.Console.WriteLine("WebView bileşeni bulunamadı.");
                            devamEt = false;
                            break;
                        }
                        // Each case ends with a break out of the switch, so the next pass of the
                        // while loop picks the step that was just stored.
                        switch (islemAdimi)
                        {
                            case 0: // Sayfa yükleme ve firma bilgilerini alma
                                // Takes the first Firma row with a non-null XpatURL for this name;
                                // the row supplies every locator, the discount and the login pair
                                // used by later steps.
                                var firmaKaydi = dbServer.Firma.FirstOrDefault(x => x.XpatURL != null && x.FirmaAdi == firmaAdi);

                                if (firmaKaydi != null)
                                {
                                    domain = firmaKaydi.XpatURL;
                                    aramaCubuguLabelXpat = firmaKaydi.XpatArama;
                                    aramaButonXpat = firmaKaydi.Xpat1; // Arama butonu XPath
                                    fiyatXPath = firmaKaydi.XpatUrunKartFiyatLabel;
                                    // Throws for text that cannot be converted, which ends the run
                                    // through the outer catch.
                                    this.iskonto = Convert.ToDouble(firmaKaydi.FirmaWebAdres);
                                    usernameXPath = firmaKaydi.Xpatusername;
                                    passwordXPath = firmaKaydi.Xpatpassword;
                                    loginButtonXPath = firmaKaydi.XpatGirisButon;
                                    KullaniciSayfaGirisxpath = firmaKaydi.Xpat2;
                                    kullanici = firmaKaydi.b2bKullanici;
                                    sifre = firmaKaydi.b2bsifre;

                                    Console.WriteLine("Giriş " + islemTamam.ToString() + " görev : " + GorevKayit.ToString());
                                    // Navigates only when islemTamam is 0, that is on the first
                                    // entry or after step 1 has reset the flags.
                                    if (webViewToptanci != null && islemTamam == 0)
                                    {

                                        if (islemTamam == 0)
                                        {
                                            // Guards against a form that was closed, for example
                                            // by the three-minute timer, while this loop was still
                                            // awaiting.
                                            if (this.IsDisposed || webViewToptanci == null || webViewToptanci.IsDisposed)
                                            {
                                                // Kaynaklar gitmiş bile, cancel edilmiş task başlatma
                                                devamEt = false;
                                                break;
                                            }
                                            kullaniciBilgileriOtoKayitmiDeneme = kullaniciBilgileriOtoKayitmiDeneme + 1;
                                            // Setting Source starts the navigation and makes the
                                            // WebView2 create its CoreWebView2, which later steps
                                            // test before running scripts.
                                            webViewToptanci.Source = new Uri($"https://www.{domain}");
                                            Console.WriteLine("Giriş " + domain);
                                            int bekleme = 0;
                                            // Polls up to 20 times at 500 ms, so it gives up after
                                            // 10 seconds.
                                            while (!sayfaYuklendi && bekleme < 20)
                                            {
                                                await System.Threading.Tasks.Task.Delay(500);
                                                bekleme++;
                                            }

                                            if (sayfaYuklendi)
                                            {
                                                // Gives the page's own scripts time to build the
                                                // login and search elements after navigation
                                                // completes.
                                                await System.Threading.Tasks.Task.Delay(3000); // küçük bir ek bekleme

                                                System.Console.WriteLine("➡️ Ana Sayfa yükleme durumu: " + sayfaYuklendi);
                                                islemTamam = 1;
                                                islemTamam1 = 1;
                                                    // Mode 3 skips the login steps and goes straight to
                                                    // the product search.
                                                    if (GorevKayit == 3)
                                                    {
                                                    islemTamam3 = 1;

                                                    islemAdimi = 3;

                                               }
                                               else
                                               {
                                                   islemTamam1 = 1;
                                                 islemAdimi = 1;
                                                 
                                                   
                                               }

                                            }
                                            // On the third navigation attempt the run moves on
                                            // whether or not the page reported being loaded;
                                            // otherwise islemAdimi stays 0 and the site is opened
                                            // again.
                                            if (kullaniciBilgileriOtoKayitmiDeneme == 3)
                                            {

                                                if (GorevKayit == 3)
                                                {

                                                    islemTamam3 = 1;

                                                    islemAdimi = 3;

                                                }
                                                else
                                                {
                                                    islemTamam1 = 1;
                                                    islemAdimi = 1;


                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        System.Console.WriteLine("WebView bileşeni bulunamadı.");
                                        devamEt = false;
                                    }
                                }
                                else
                                {
                                    System.Console.WriteLine("Firma için gerekli bilgiler bulunamadı.");
                                    
                                    // Without a firm record there is nothing to search, so the run
                                    // goes straight to the estimate from stored data.
                                    islemTamam6 = 1;
                                    islemAdimi = 6;
                                }
                                break;

                            case 1: // Kullanıcı giriş sayfasına yönlendirme
                                bool girisBasarili = false; // Giriş işlemi başarılı olup olmadığını kontrol etmek için değişken

                                // Runs only while step 1's flag is 1; the counter is the field
                                // denemeSayisi, so it can start above zero after a reload.
                                while (denemeSayisi < 11 && !girisBasarili && islemTamam1 == 1) // 11 denemeyle sınırlandırma
                                {
                                    System.Console.WriteLine("case1 : " + denemeSayisi.ToString());
                                    int bekleme = 0;
                                    try
                                    {
                                        string scriptTiklama = "";

                                        // The same locator is used either as an XPath expression
                                        // or as a CSS selector, chosen by IsXPath.
                                        if (IsXPath(KullaniciSayfaGirisxpath))
                                        {
                                            // The script clicks the first matching node and
                                            // returns true or false; ExecuteScriptAsync hands this
                                            // back as the JSON text "true" or "false".
                                            scriptTiklama = $@"
                    (function() {{
                        var xpath = ""{KullaniciSayfaGirisxpath}"";
                        var element = document.evaluate(xpath, document, null, XPathResult.FIRST_ORDERED_NODE_TYPE, null).singleNodeValue;
                        if (element) {{
                            element.click();
                            return true;
                        }} else {{
                            return false;
                        }}
                    }})();";
                                        }
                                        else
                                        {
                                            scriptTiklama = $@"
                    (function() {{
                        var element = document.querySelector(""{KullaniciSayfaGirisxpath}"");
                        if (element) {{
                            element.click();
                            return true;
                        }} else {{
                            return false;
                        }}
                    }})();";
                                        }

                                        // Leaves only this inner loop. The check at the top of the
                                        // outer loop then ends the run.
                                        if (webViewToptanci?.CoreWebView2 == null) break;

                                        // Giriş butonuna tıklama işlemi
                                        string result = await webViewToptanci.ExecuteScriptAsync(scriptTiklama);

                                        // Lowercases the JSON result and treats any text
                                        // containing "false" as a missed click.
                                        if (result.ToLower().Contains("false"))
                                        {
                                            // Tıklama başarısız → bekle, tekrar dene
                                            await System.Threading.Tasks.Task.Delay(1000);
                                            denemeSayisi++;
                                            islemAdimi = 1;
                                        }
                                        else if (islemTamam1 == 1)
                                        {
                                            // Hands over to step 2 by closing step 1's flag and
                                            // opening step 2's.
                                            islemTamam1 = 2;
                                            islemTamam2 = 1;
                                            Console.WriteLine("Giriş butonu tıklandı.");
                                            // Gives the login form two seconds to appear before
                                            // step 2 looks for its fields.
                                            await System.Threading.Tasks.Task.Delay(2000);
                                            islemAdimi = 2;

                                            girisBasarili = true;
                                            break;

                                        }
                                    }
                                    catch
                                    {
                                        // Thrown attempts are only flagged here and counted below,
                                        // so they take part in the same thresholds as missed
                                        // clicks.
                                        bekleme = 1;
                                    }


                                    if (bekleme == 1)
                                    {
                                        denemeSayisi++;
                                        await System.Threading.Tasks.Task.Delay(1000);
                                    }
                                    // Worked example: failures 1 and 2 simply retry, failures 3
                                    // and 6 reload the site from step 0, and failure 10 resets the
                                    // counter and goes to the search without logging in.
                                    if (denemeSayisi == 3 || denemeSayisi == 6 || denemeSayisi == 10)
                                    {
                                        if (denemeSayisi == 10)
                                        {
                                            denemeSayisi = 0;
                                            islemTamam3 = 1;
                                            islemAdimi = 3;
                                            
                                            break;
                                        }

                                        Console.WriteLine("Giriş butonuna tıklama denemeleri başarısız oldu. Sayfa yenileniyor.");
                                        // Clearing the flags makes step 0 navigate again. The
                                        // continue below re-tests the while condition, and because
                                        // islemTamam1 is now 0 the inner loop ends and the outer
                                        // loop dispatches to step 0.
                                        islemTamam = 0;
                                        islemTamam1 = 0;
                                        islemTamam2 = 0;
                                        islemTamam3 = 0;
                                        islemTamam4 = 0;
                                        islemAdimi = 0;
                                        BasarisizSayfaYenileme = BasarisizSayfaYenileme + 1;
                                        // The fourth reload from this step gives up on the website
                                        // and sends the run to step 6.
                                        if (BasarisizSayfaYenileme == 4)
                                        {
                                            islemTamam6 = 1;
                                            islemAdimi = 6;

                                            break;

                                        }
                                        continue;

                                    }
                                }
                                break;

                            case 2: // Kullanıcı bilgilerini girme
                                // Local variable, so every entry into step 2 starts counting from
                                // zero again.
                                int denemeSayisi2 = 0; // Deneme sayısını sıfırlıyoruz
                                bool girisYapildi = false;
                                while (denemeSayisi2 < 10 && !girisYapildi && islemTamam2 == 1)
                                {
                                    int bekleme = 0;
                                    try
                                    {

                            

                                        // The choice between the two modes depends only on
                                        // passwordXPath; the username and login-button locators
                                        // are used in the same mode.
                                        if (IsXPath(passwordXPath))
                                        {
                                            if (usernameXPath != null)
                                            {
                                                // Sets the field's value and fires a bubbling input
                                                // event so that page scripts listening for input
                                                // notice the typed text.
                                                string scriptRead = $@"
                        (function() {{
                            var usernameField = document.evaluate(""{usernameXPath}"", document, null, XPathResult.FIRST_ORDERED_NODE_TYPE, null).singleNodeValue;
                            if (usernameField) {{
                                usernameField.focus();
                                usernameField.value = '{JsMetni(kullanici)}';
                                usernameField.dispatchEvent(new Event('input', {{ bubbles: true }}));
                            }}
                        }})();";
                                                if (webViewToptanci?.CoreWebView2 == null) break;
                                                await webViewToptanci.ExecuteScriptAsync(scriptRead);
                                            }

                                            // Waits two seconds between filling the user name and
                                            // filling the password.
                                            await System.Threading.Tasks.Task.Delay(2000);

                                            // Fills the password and clicks the login button only
                                            // when both nodes exist, and returns whether they did.
                                            string scriptPass = $@"
                    (function() {{
                        var passwordField = document.evaluate(""{passwordXPath}"", document, null, XPathResult.FIRST_ORDERED_NODE_TYPE, null).singleNodeValue;
                        var loginButton = document.evaluate(""{loginButtonXPath}"", document, null, XPathResult.FIRST_ORDERED_NODE_TYPE, null).singleNodeValue;
                        if (passwordField && loginButton) {{
                            passwordField.focus();
                            passwordField.value = '{JsMetni(sifre)}';
                            passwordField.dispatchEvent(new Event('input', {{ bubbles: true }}));
                            passwordField.dispatchEvent(new Event('change', {{ bubbles: true }}));
                            loginButton.click();
                        }}
                        return !!(passwordField && loginButton);
                    }})();";
                                            if (webViewToptanci?.CoreWebView2 == null) break;
                                            // A false result counts as a failed try; the continue
                                            // re-tests the loop, which fills both fields again.
                                            if ((await webViewToptanci.ExecuteScriptAsync(scriptPass)).ToLower().Contains("false"))
                                            {
                                                denemeSayisi2 = denemeSayisi2 + 1;
                                                await System.Threading.Tasks.Task.Delay(1000);
                                                Console.WriteLine("kullanıcı girişi yapılamadı.");
                                                continue;
                                            }
                                            else
                                            {
                                                Console.WriteLine("kullanıcı bilgileri tamam.");
                                                // This mode goes to the search right away, without
                                                // waiting for the page that follows the login.
                                                islemTamam3 = 1;
                                                islemAdimi = 3;

                                                girisYapildi = true;
                                                islemTamam2 = 2;
                                                continue;
                                            }

                                        }
                                        else
                                        {
                                            if (usernameXPath != null)
                                            {
                                                // This mode looks inside the first iframe on the
                                                // page if there is one, and otherwise in the
                                                // document itself.
                                                string scriptRead = $@"
                        (async function() {{
                            var iframe = document.querySelector('iframe');
                            var doc = iframe ? (iframe.contentDocument || iframe.contentWindow.document) : document;
                            var usernameField = doc.querySelector('{usernameXPath}');
                            if (usernameField) {{
                                usernameField.focus();
                                usernameField.click();
                                usernameField.value = '{JsMetni(kullanici)}';
                                usernameField.dispatchEvent(new Event('input', {{ bubbles: true }}));
                            }}
                        }})();";
                                                if (webViewToptanci?.CoreWebView2 == null) break;
                                                await webViewToptanci.ExecuteScriptAsync(scriptRead);
                                            }
                                            await System.Threading.Tasks.Task.Delay(2000);

                                            // Unlike the XPath mode, this script fills the
                                            // password and clicks the button independently, but
                                            // still reports true only when both were found.
                                            string scriptPass = $@"
                    (function() {{
                        var iframe = document.querySelector('iframe');
                        var doc = iframe ? (iframe.contentDocument || iframe.contentWindow.document) : document;
                        var passwordField = doc.querySelector('{passwordXPath}');
                        var loginButton = doc.querySelector('{loginButtonXPath}');
                        if (passwordField) {{
                            passwordField.focus();
                            passwordField.value = '{JsMetni(sifre)}';
                            passwordField.dispatchEvent(new Event('input', {{ bubbles: true }}));
                            passwordField.dispatchEvent(new Event('change', {{ bubbles: true }}));
                        }}
                        if (loginButton) {{
                            loginButton.click();
                        }}
                        return !!(passwordField && loginButton);
                    }})();";

                                            if (webViewToptanci?.CoreWebView2 == null) break;
                                            if ((await webViewToptanci.ExecuteScriptAsync(scriptPass)).ToLower().Contains("false"))
                                            {
                                                Console.WriteLine("Kullanıcı bilgileri girilmedi");
                                                denemeSayisi2 = denemeSayisi2 + 1;
                                                await System.Threading.Tasks.Task.Delay(1000);
                                                continue;
                                            }
                                            else
                                            {
                                                Console.WriteLine("Kullanıcı bilgileri girildi");
                                                int bekleme2 = 0;
                                                // Waits up to 10 seconds for the navigation flag. If
                                                // it never becomes true, the loop repeats and the
                                                // credentials are entered again.
                                                while (!sayfaYuklendi && bekleme2 < 20)
                                                {
                                                    await System.Threading.Tasks.Task.Delay(500);
                                                    bekleme2++;
                                                }
                                                if (sayfaYuklendi)
                                                {
                                                    Console.WriteLine("➡️ Kullanıcı Sayfa yükleme durumu: " + sayfaYuklendi);
                                                    islemTamam3 = 1;
                                                    islemAdimi = 3;
                                                    girisYapildi = true;
                                                    islemTamam2 = 2;

                                                    break;
                                                }
                                            }
                                        }





                                    }
                                    catch
                                    {
                                        bekleme = 1;

                                    }

                                    // Only exceptions reach this counter. At 10 of them the whole
                                    // run stops without step 6, leaving yFiyat unchanged.
                                    if (bekleme == 1)
                                    {

                                        denemeSayisi2 = denemeSayisi2 + 1;
                                        await System.Threading.Tasks.Task.Delay(1000);
                                        if (denemeSayisi2 == 10)
                                        {
                                            Console.WriteLine("Giriş işlemi denemeleri başarısız oldu.");
                                            devamEt = false;
                                            break;
                                        }


                                    }
                                }
                                break;
                            case 3: // Ürün arama
                                try
                                {
                                    // Replaces the page's alert, confirm and prompt so that
                                    // dialogs do not block the injected scripts; confirm answers
                                    // true. The replacement lasts only until the page navigates.
                                    string alertBlockScript = @"
            (function() {
                try {
                    window.alert = function() { return true; };
                    window.confirm = function() { return true; };
                    window.prompt = function() { return ''; };
                } catch (e) { }
            })();
        ";
                                    if (webViewToptanci?.CoreWebView2 == null) break;
                                    await webViewToptanci.ExecuteScriptAsync(alertBlockScript);
                                    Console.WriteLine("Uyarılar otomatik kapatıldı.");
                                }
                                catch (Exception ex)
                                {
                                    Console.WriteLine("Uyarı kapatma scriptinde hata: " + ex.Message);
                                }
                                // Local counter, so each entry into step 3 allows up to 10 tries.
                                int denemeSayisi1 = 0; // Deneme sayısını sıfırlıyoruz
                                bool basariliMi = false; // Giriş işlemi başarılı olup olmadığını kontrol etmek için değişken
                                   yenileme = false;
                                while (denemeSayisi1 < 10 && !basariliMi && islemTamam3 == 1)
                                {


                                    // Each try first waits three seconds for the result or login
                                    // page to settle.
                                    await System.Threading.Tasks.Task.Delay(3000); // 3 saniye bekle, sayfanın yüklenmesini sağla

                                    try
                                    {
                                        string script = "";
                                        string result = "";
                                        if (IsXPath(aramaCubuguLabelXpat))
                                        {
                                            // The search text passes through JsMetni before it
                                            // goes between single quotes; the two locators are
                                            // inserted as they are.
                                            script = $@"
        (function() {{
            var result = {{
                searchFieldSet: false,
                buttonClicked: false
            }};

            var searchField = document.evaluate('{aramaCubuguLabelXpat}', document, null, XPathResult.FIRST_ORDERED_NODE_TYPE, null).singleNodeValue;
            if (searchField) {{
                searchField.value = '{JsMetni(aramaBilgisi)}';
                searchField.dispatchEvent(new Event('input', {{ bubbles: true }}));
                result.searchFieldSet = (searchField.value === '{JsMetni(aramaBilgisi)}');
            }}

            var searchButton = document.evaluate('{aramaButonXpat}', document, null, XPathResult.FIRST_ORDERED_NODE_TYPE, null).singleNodeValue;
            if (searchButton) {{
                searchButton.click();
                result.buttonClicked = true;
            }}

            return JSON.stringify(result);
        }})();";
                                            if (webViewToptanci?.CoreWebView2 == null) break;
                                            result = await webViewToptanci.ExecuteScriptAsync(script);
                                            Console.WriteLine("3+1" + result);
                                        }
                                        else
                                        {
                                            script = $@"
        (function() {{
            var result = {{
                searchFieldSet: false,
                buttonClicked: false
            }};

            var searchField = document.querySelector('{aramaCubuguLabelXpat}');
            if (searchField) {{
                searchField.value = '{JsMetni(aramaBilgisi)}';
                searchField.dispatchEvent(new Event('input', {{ bubbles: true }}));
                result.searchFieldSet = (searchField.value === '{JsMetni(aramaBilgisi)}');
            }}

            var searchButton = document.querySelector('{aramaButonXpat}');
            if (searchButton) {{
                searchButton.click();
                result.buttonClicked = true;
            }}

            return JSON.stringify(result);
        }})();";
                                            if (webViewToptanci?.CoreWebView2 == null) break;
                                            result = await webViewToptanci.ExecuteScriptAsync(script);
                                            Console.WriteLine("45: " + basariliMi);
                                        }
                                        // The result is the JSON-encoded string of the stringified
                                        // object, for example containing searchFieldSet false and
                                        // buttonClicked true. Contains("true") therefore counts
                                        // the try as successful when either part succeeded.
                                        basariliMi = result.Contains("true");
                                        Console.WriteLine("başarılı mı : " + basariliMi);

                                        if (!basariliMi)
                                        {
                                            // In mode 3 a failed search switches the mode to 0 and
                                            // starts another SayfayiYukle run. That run is not
                                            // awaited, so it continues alongside this loop and
                                            // shares every field with it.
                                            if (GorevKayit == 3)
                                            {
                                                GorevKayit = 0;
                                                islemTamam = 0;

                                                SayfayiYukle(firma);
                                            }
                                            else
                                            {
                                                // Stores step 1 as the next step, but the while loop
                                                // keeps retrying the search; this step number takes
                                                // effect only if all 10 tries fail.
                                                islemTamam = 1;
                                                islemTamam1 = 1;
                                                islemAdimi = 1;


                                            }
                                            Console.WriteLine("Arama Çubuğu başarısız , yeniden deneniyor");
                                            await System.Threading.Tasks.Task.Delay(1000);
                                            denemeSayisi1++;
                                        }
                                        else
                                        {
                                            Console.WriteLine("urun arama çubuk başarılı ! ");
                                            await System.Threading.Tasks.Task.Delay(1000);
                                            islemTamam4 = 1;
                                            islemAdimi = 4;
                                            islemTamam3 = 2;
                                            basariliMi = true;
                                        }
                                        // The third failed try starts another run from step 0 in
                                        // any mode, also not awaited.
                                        if (denemeSayisi1 == 3)
                                        {
                                            GorevKayit = 0;
                                            islemTamam = 0;


                                            SayfayiYukle(firma);
                                        }
                                        // The sixth failed try gives up. It ages the price of the
                                        // product's server record, not the local one, schedules a
                                        // close on Load and returns, which skips step 6.
                                        if (denemeSayisi1 == 6)
                                        {
                                            Console.WriteLine(" Sayfa Görüntülenemedi ! ");

                                            try
                                            {
                                                var fytKontrol = dbServer.Urunler.FirstOrDefault(x => x.UrunBarkod == gelenDeger);
                                                if (fytKontrol != null)
                                                {
                                                    if (fytKontrol.Tarih.HasValue)
                                                    {
                                                        System.DateTime fytTarih = (System.DateTime)fytKontrol.Tarih;
                                                        double fytgunFarki = (System.DateTime.Now.Date - fytTarih.Date).Days; // kaç gün geçmiş
                                                        double fytoran = 1 + ((fytgunFarki / 1000.0));
                                                        yFiyat = Math.Round(((double)fytKontrol.SatisFiyati1.Value) * fytoran);
                                                    }
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                MessageBox.Show("Sayfa Görüntülenemedi  hata : " + ex.Message);
                                            }

                                            // Formun yükleneceği event handler ile 6 saniye bekleyip kapanması
                                            this.Load += async (s, e) =>
                                            {
                                                await System.Threading.Tasks.Task.Delay(6000);
                                                this.Close();
                                            };
                                            return;


                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // An exception while searching stops the whole run,
                                        // leaving yFiyat as it was.
                                        Console.WriteLine("Arama komutu gönderilirken hata oluştu: " + ex.Message);
                                        devamEt = false;
                                        break;
                                    }
                                }
                                break;
                            case 4: // Ürün fiyatını alma

                                // Runs only when step 3 handed over with islemTamam4 set to 1.
                                if (islemTamam4 == 1)
                                {
                                    await System.Threading.Tasks.Task.Delay(1000); // 1 saniye bekle, sayfanın yüklenmesini sağla
                                    if (IsXPath(fiyatXPath))
                                    {
                                        // Returns the first line of the element's text or the
                                        // sentinel 'Fiyat bulunamadı'; the C# comparison below
                                        // depends on this exact sentinel text.
                                        string fiyatJs = $@"
                        (function() {{
                         var el = document.evaluate('{fiyatXPath}', document, null, XPathResult.FIRST_ORDERED_NODE_TYPE, null).singleNodeValue;
                         return el ? el.innerText.split('\n')[0].trim() : 'Fiyat bulunamadı';
                       }})();";
                                        if (webViewToptanci?.CoreWebView2 == null) break;
                                        string fiyatResult = await webViewToptanci.ExecuteScriptAsync(fiyatJs);
                                        fiyat = fiyatResult;
                                    }
                                    else
                                    {
                                        string fiyatJs = $@"
    (function() {{
        var el = document.querySelector('{fiyatXPath}');
        return el ? el.innerText.split('\n')[0].trim() : 'Fiyat bulunamadı';
    }})();";
                                        if (webViewToptanci?.CoreWebView2 == null) break;
                                        string fiyatResult = await webViewToptanci.ExecuteScriptAsync(fiyatJs);
                                        fiyat = fiyatResult;
                                    }

                                    // ExecuteScriptAsync returns a JSON string literal, so the
                                    // surrounding quotes are trimmed. For example, "1.234,56 TL"
                                    // with its quotes becomes 1.234,56 TL.
                                    fiyat = fiyat.Trim('"').Trim(); // Tırnakları kaldır
                                    await System.Threading.Tasks.Task.Delay(1000);
                                    Console.WriteLine(" bbbb : " + fiyat);
                                    // A missing price first retries the search by product name,
                                    // then by up to two auxiliary barcodes, and finally falls back
                                    // to the step 6 estimate.
                                    if (fiyat == "Fiyat bulunamadı")
                                    {
                                        if (UrunFiyatsorgu == 0)
                                        {
                                            Console.WriteLine(" ana barkod sorgu yapıyor : " + fiyat);
                                            // The product name comes from the local Urunler table.
                                            // If the barcode is not there, reading UrunAdi throws
                                            // and the outer empty catch ends the run.
                                            var fytKontroll = db.Urunler.Where(x => x.UrunBarkod == aramaBilgisi).FirstOrDefault();
                                            aramaBilgisi = fytKontroll.UrunAdi;
                                            UrunFiyatsorgu = 1;
                                            islemTamam3 = 1;
                                            islemAdimi = 3;
                                        }
                                        else if (UrunFiyatsorgu == 1 && YbarkodSorgu < YBkactane)
                                        {
                                            Console.WriteLine(" yb sorgu yapıyor  " + fiyat);
                                            // Auxiliary barcodes linked to the original code,
                                            // keeping only those longer than 8 characters.
                                            var fytKontroll = db.YardimciBarkod.Where(x => x.KontakBarkod == GelenBarkod && x.YBarkod.Length > 8).ToList();
                                            if (fytKontroll != null && fytKontroll.Count > YbarkodSorgu)
                                            {
                                                // Worked example: with 5 matches the limit becomes
                                                // 2, so indexes 0 and 1 are tried and the third miss
                                                // goes to step 6. With 1 match only index 0 is
                                                // tried, and with none the run goes straight to step
                                                // 6.
                                                if (fytKontroll.Count > 2) { YBkactane = 2; } else { YBkactane = fytKontroll.Count; }
                                                var yardimciBarkod = fytKontroll[YbarkodSorgu];
                                                aramaBilgisi = yardimciBarkod.YBarkod;
                                                YbarkodSorgu = YbarkodSorgu + 1;
                                                islemTamam3 = 1;
                                                islemAdimi = 3;
                                            }
                                            else
                                            {
                                                islemTamam6 = 1;
                                                islemAdimi = 6;
                                            }
                                        }
                                        else
                                        {
                                            islemTamam6 = 1;
                                            islemAdimi = 6;
                                        }
                                    }
                                    else
                                    {
                                        await System.Threading.Tasks.Task.Delay(1000); // 1 saniye bekle, sayfanın yüklenmesini sağla
                                        islemTamam4 = 2;
                                        islemTamam5 = 1;
                                        // A price was read, so step 5 takes over with the raw text
                                        // still in fiyat.
                                        islemAdimi = 5;

                                    }
                                }
                                break;

                            case 5: // Fiyatı işleme

                                if (islemTamam5 == 1)
                                {
                                    // Keeps the first non-empty line. A text with no lines left
                                    // becomes empty and is not read as a price.
                                    fiyat = fiyat.Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault() ?? "";
                                    // Keeps only digits, commas and dots. For example, "₺1.234,56
                                    // KDV" becomes "1.234,56".
                                    fiyat = System.Text.RegularExpressions.Regex.Replace(fiyat, @"[^0-9,\.]", "").Trim();
                                    Console.WriteLine(fiyat);

                                    double FiyatDonusturulen;
                                    // A price that can't be read, or a product missing here, goes
                                    // on to step 6.
                                    islemTamam6 = 1;
                                    islemAdimi = 6;
                                    // Fiyat değerini düzgün şekilde çözümleyin
                                    if (double.TryParse(fiyat, NumberStyles.Number, new CultureInfo("tr-TR"), out FiyatDonusturulen))
                                    {
                                        // The product must exist in the local table; otherwise the
                                        // step 6 estimate already chosen above runs.
                                        var fytKontrol = db.Urunler.FirstOrDefault(x => x.UrunBarkod == gelenDeger);
                                        if (fytKontrol != null)
                                        {

                                            // Multiplies the scraped price by iskonto and then by
                                            // one plus KarOrani over 100. For example, 100 × 0.8 =
                                            // 80, and a factor of 1.25 gives 100 after rounding.
                                            yFiyat = (double)(FiyatDonusturulen * iskonto) * (double)(((fytKontrol.KarOrani / 100) + 1));
                                            yFiyat = Math.Round(yFiyat);
                                            // A task is written only when the new price is more
                                            // than 5% above SatisFiyati1. For example, 100 gives a
                                            // threshold of 105, so a yFiyat of 110 records a task
                                            // and 104 does not.
                                            double satisFiyati = (double)fytKontrol.SatisFiyati1 * 1.05;
                                            Console.WriteLine("Fiyat : " + satisFiyati.ToString() + " toptancı Satılması gereken fiyat : " + yFiyat.ToString() + " çekilen fiyat : " + FiyatDonusturulen.ToString());
                                            if (satisFiyati < yFiyat && GorevKayit == 1)
                                            {
                                                // An open task is one whose G2 equals the barcode
                                                // and whose Drum is "0"; it is updated in place
                                                // instead of adding a second one.
                                                var gorevbilgileri = dbServer.GorevlerDb.
                                                    Where(x => x.G2 == fytKontrol.UrunBarkod && x.Drum == "0").FirstOrDefault();
                                                // The server product row supplies the UrunId stored
                                                // in Faturaislemleri; a missing row makes that line
                                                // throw into the outer catch.
                                                var urnKyd = dbServer.Urunler.
                                                    Where(x => x.UrunBarkod == fytKontrol.UrunBarkod).FirstOrDefault();
                                                if (gorevbilgileri != null)
                                                {
                                                    // Casting a null Tarih throws here, and the outer
                                                    // empty catch ends the run before SaveChanges.
                                                    System.DateTime fytTarihh = (System.DateTime)fytKontrol.Tarih;
                                                    double fytgunFarkii = (System.DateTime.Now.Date - fytTarihh.Date).Days; // kaç gün geçmiş
                                                    double fytoraqn = 1 + ((fytgunFarkii / 1000.0));

                                                    gorevbilgileri.G3 = fytKontrol.SatisFiyati1.ToString();
                                                    gorevbilgileri.G4 = (fytKontrol.SatisFiyati2 ?? 0).ToString();
                                                    gorevbilgileri.UrunSparis = fytKontrol.StokMiktari.ToString();
                                                    // Stored with two decimals in the current culture's
                                                    // format.
                                                    gorevbilgileri.EtiketKontrol = yFiyat.ToString("F2");
                                                    gorevbilgileri.Aciklama = "Ürün Fiyatı Toptancıda Değişti";
                                                    gorevbilgileri.Faturaislemleri = urnKyd.UrunId.ToString();
                                                    gorevbilgileri.Drum = "0";
                                                    gorevbilgileri.Tarih = DateTime.Now;
                                                    dbServer.SaveChanges();
                                                    this.Close();
                                                }
                                                else
                                                {

                                                    // Otherwise a new open task is created with the
                                                    // shelf prices, stock, suggested label price and the
                                                    // branch taken from f.subeNo.
                                                    GorevlerDb sc = new GorevlerDb
                                                    {
                                                        G3 = fytKontrol.SatisFiyati1.ToString(),
                                                        G4 = (fytKontrol.SatisFiyati2 ?? 0).ToString(),
                                                        FiyatKontrol = fytKontrol.UrunAdi.Length > 50 ? fytKontrol.UrunAdi.Substring(0, 49) : fytKontrol.UrunAdi,
                                                        Sube = f.subeNo,
                                                        Kullanici = "Reyon Görevlisi",
                                                        G1 = fytKontrol.UrunBarkod + ".jpg",
                                                        G2 = fytKontrol.UrunBarkod,
                                                        Faturaislemleri = urnKyd.UrunId.ToString(),
                                                        UrunSparis = fytKontrol.StokMiktari.ToString(),
                                                        EtiketKontrol = islemler.tamsayiyayuvarla(yFiyat.ToString()).ToString("F2"),
                                                        Aciklama = "Ürün Fiyatı Toptancıda Değişti",
                                                        Tarih = DateTime.Now,
                                                        Drum = "0"
                                                    };
                                                    dbServer.GorevlerDb.Add(sc);
                                                    dbServer.SaveChanges();
                                                    this.Close();
                                                }
                                            }
                                            // All paths end the loop through devamEt here. Close
                                            // is only a request here, so the step still runs to
                                            // its end.
                                            fiyat = "0";
                                            FiyatDonusturulen = 0;
                                            this.Close();
                                            devamEt = false;
                                        }
                                    }
                                }
                                break;

                            case 6: // Sonlandırma

                                // Runs only when a step handed over with islemTamam6 set to 1.
                                if (islemTamam6 == 1)
                                {
                                    try
                                    {
                                        // The estimate uses the local product row, the same table
                                        // as the constructor's fallback.
                                        var fytKontrol = db.Urunler.FirstOrDefault(x => x.UrunBarkod == gelenDeger);
                                        if (fytKontrol != null)
                                        {
                                            if (fytKontrol.Tarih.HasValue)
                                            {
                                                // A zero price sets yFiyat to 0.1 in the else branch
                                                // below. A null SatisFiyati1 also passes this test,
                                                // and .Value then throws into the catch below.
                                                if (fytKontrol.SatisFiyati1 != 0)
                                                {
                                                    System.DateTime fytTarih = (System.DateTime)fytKontrol.Tarih;
                                                    double fytgunFarki = (System.DateTime.Now.Date - fytTarih.Date).Days;
                                                    double fytoran = 1 + ((fytgunFarki / 1000.0));
                                                    yFiyat = Math.Round(((double)fytKontrol.SatisFiyati1.Value) * fytoran);
                                                    this.Close();
                                                }
                                                else { yFiyat = 0.1; this.Close(); }
                                            }
                                        }
                                        // A product missing here has nothing to estimate from, so
                                        // the caller gets 0 at once.
                                        else { this.Close(); }
                                        // devamEt is cleared after every outcome in this try, so
                                        // step 6 always ends the loop.
                                        Console.WriteLine("oran ile hesap : "+ yFiyat.ToString());
                                        devamEt = false;
                                    }
                                    catch (Exception ex)
                                    {
                                        // Any failure during the estimate is shown to the user,
                                        // and the run ends with the form closing.
                                        MessageBox.Show("Son kontrol adımında hata: " + ex.Message);
                                        devamEt = false;
                                        this.Close();
                                    }
                                }
                                break;

                            default:
                                // A step number outside 0–6 ends the loop.
                                devamEt = false;
                                break;
                        }

                    }
                }
                catch { }
            }
        }

        // Belleği temizlemek için Dispose override et
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when it has been set.
            if (disposing && (components != null))
            {
                components.Dispose(); // Kendi bileşenlerini serbest bırakırken framework tarafından oluşturulan bileşenleri de serbest bırakır.
            }
            // The base Control.Dispose also disposes the child controls, including the WebView2
            // added in InitializeComponent.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the WebView2 filling the 526×341 client area, using default creation properties,
        /// and wires the Load handler. Both SayfayiYukle and the Load handler depend on this having
        /// run.
        /// </summary>
        private void InitializeComponent()
        {
            webViewToptanci = new Microsoft.Web.WebView2.WinForms.WebView2();
            ((System.ComponentModel.ISupportInitialize)(webViewToptanci)).BeginInit();
            SuspendLayout();
            // 
            // webViewToptanci
            // 
            webViewToptanci.AllowExternalDrop = true;
            webViewToptanci.CreationProperties = null;
            webViewToptanci.DefaultBackgroundColor = System.Drawing.Color.White;
            webViewToptanci.Dock = System.Windows.Forms.DockStyle.Fill;
            webViewToptanci.Location = new System.Drawing.Point(0, 0);
            webViewToptanci.Name = "webViewToptanci";
            webViewToptanci.Size = new System.Drawing.Size(526, 341);
            webViewToptanci.TabIndex = 0;
            webViewToptanci.ZoomFactor = 1D;
            // 
            // ToptanciWebFiyatKontrol
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(526, 341);
            Controls.Add(webViewToptanci);
            Name = "ToptanciWebFiyatKontrol";
            Text = "ToptanciWebFiyatKontrol";
            Load += ToptanciWebFiyatKontrol_Load;
            ((System.ComponentModel.ISupportInitialize)(webViewToptanci)).EndInit();
            ResumeLayout(false);

        }


    }

}
