using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using System.Net.Http;
using System.Net.Mail;
using System.Text.Json;

namespace telmeTia
{
    public partial class webtara : Form
    {
        private string _kullaniciAdi;

        private string _sifre;

        private int kontrol = 0;

        private int currentStep = 0;

        private string MusteriEmail = "Yok";

        private string KurumsalMi = "Yok";

        private string VergiNo = "yok";

        private string MusAdi = "Yok";

        private string VD = "Yok";

        private string Sehir = "Yok";

        private string ilce = "Yok";

        private double ToplamTutar = 0.00;

        private string FaturaGonderenMail = "";

        private string FaturaGonderenSifre = "";

        private string SistemSahibiUnvan = "";

        private int gonderButon = 8;

        private List<Satis1> FaturaListesi;

        Form1 f = (Form1)Application.OpenForms["Form1"];

        public webtara()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads everything the page scripts need: the sale lines, the owner's title, the buyer,
        /// and the sender mail settings. It must run before the form is shown, because the Load
        /// handler reads these fields.
        /// </summary>
        public void GirisYap(string kullaniciAdi, string sifre,string vergino,string MusteriID, int FislemNo)
        {
            // f is taken from the open forms by name, so Form1 must be open, or f is null here.
            if (f.kullaniciLabel.Text != "MasterAdmin")
            {
                WindowState = FormWindowState.Minimized;
            }

            using (prinovikDBEntities dbContext = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                // Kullanıcı adı ve şifreyi sınıf değişkenlerine atayın
                this._kullaniciAdi = JsEscape(kullaniciAdi);
                this._sifre = JsEscape(sifre);

                // All lines of the sale are matched by the slip number stored as text in EvrakNo.
                FaturaListesi = (from fl in dbContext.Satis1
                                 where(fl.EvrakNo == FislemNo.ToString())
                                 select fl).ToList();

                var SistemSahibiBilgileri = (from ld in dbContext.Sabit
                                             where ld.Id == 1
                                             select ld).FirstOrDefault();

                if (SistemSahibiBilgileri != null)
                {
                    SistemSahibiUnvan = SistemSahibiBilgileri.Unvan;
                }

                var MusteriBilgileri = (from ld in dbContext.Musteriler
                                             where ld.musteriNo == MusteriID
                                             select ld).FirstOrDefault();

                // When no customer matches, every buyer field keeps its "Yok" or "yok" default.
                // VergiNo is taken from the parameter only in this case.
                if (MusteriBilgileri != null)
                {
                    MusteriEmail = MusteriBilgileri.email;
                    KurumsalMi = MusteriBilgileri.Unvan;
                    VergiNo = JsEscape(vergino);
                    MusAdi = JsEscape(MusteriBilgileri.MusteriAdi);
                    VD = JsEscape(MusteriBilgileri.VergiDairesi);
                    Sehir = JsEscape(MusteriBilgileri.Sehir);
                    ilce = JsEscape(MusteriBilgileri.ilce);
                }

                // The sender address is stored in BilgisayarGorev and its password in Aciklama of
                // this row.
                var MailSifreBilgileri = (from ld in dbContext.Bilgisayar
                                          where ld.BilgisayarAdi == "OrtakKontrol"
                                          select ld).FirstOrDefault();

                if (MailSifreBilgileri != null)
                {
                    FaturaGonderenMail = MailSifreBilgileri.BilgisayarGorev;
                    FaturaGonderenSifre = MailSifreBilgileri.Aciklama;
                }
            }
        }

        /// <summary>
        /// Runs when the form is shown, so GirisYap must already have filled the login and buyer
        /// fields that the scripts embed. The WebView2 core has to exist before CoreWebView2 can be
        /// used, hence the await first.
        /// </summary>
        private async void webtara_Load(object sender, EventArgs e)
        {
            await this.webView21.EnsureCoreWebView2Async();

            string url = "https://turmobefatura.luca.com.tr/account/login?ReturnUrl=%2f";

            webView21.CoreWebView2.Navigate(url);

            // NavigationCompleted olayını dinleyin
            this.webView21.CoreWebView2.NavigationCompleted += WebView2_NavigationCompleted;
        }

        /// <summary>
        /// Fires after every page load in the portal, not only the login page. Each call runs one
        /// more case of ExecuteStep, so currentStep moves the flow forward one page per navigation.
        /// </summary>
        private async void WebView2_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            // A new page starts with a fresh window object, so confirm and alert are replaced
            // again on every load. With confirm returning false and alert returning at once, no
            // native dialog can block the script calls that follow.
            string confirmScript = @"
            window.onbeforeunload = null;
            window.confirm = function() { return false; };
            window.alert = function() { return true; };
            ";
            await this.webView21.CoreWebView2.ExecuteScriptAsync(confirmScript);
            // The credentials were passed through JsEscape in GirisYap, so a quote in the user
            // name or password cannot close the JS string literal early.
            string loginScript = @"
            document.querySelector('#validation-email').value = '" + _kullaniciAdi + @"';
            document.querySelector('#validation-password').value = '" + _sifre + @"';
            document.querySelector('#form-validation > div:nth-child(4) > button').click();
            ";

            await this.webView21.CoreWebView2.ExecuteScriptAsync(loginScript);

            // Clears the clicked flags that the step scripts set on elements. A flag left on a
            // reused element would make the next step skip its click.
            string resetClickFlagScript = @"
            var buttons = document.querySelectorAll('button, a');
            buttons.forEach(function(button) {
                button.clicked = false;
            });
            ";
            await webView21.CoreWebView2.ExecuteScriptAsync(resetClickFlagScript);

            ExecuteStep();
        }

        /// <summary>
        /// A small state machine driven by currentStep. Cases 0 and 1 click something that loads a
        /// new page and then wait for NavigationCompleted to call back in. Cases 2 and 3 do not
        /// navigate, so they call ExecuteStep themselves to move on. Case 4 runs the rest of the
        /// flow and then only increments the counter. Any later navigation matches no case and does
        /// nothing.
        /// </summary>
        private async void ExecuteStep()
        {
            switch (currentStep)
            {
                case 0:
                    // The clicked flag keeps a second navigation from clicking the same element
                    // twice.
                    string formTamam = @"
                    var button = document.evaluate('/html/body/div[6]/div[9]', document, null, XPathResult.FIRST_ORDERED_NODE_TYPE, null).singleNodeValue;
                    if (button && !button.clicked) {
                        button.click();
                        button.clicked = true;  // Butonun tıklanıp tıklanmadığını kontrol etmek için bayrak ekle
                    }
                    ";
                    await this.webView21.CoreWebView2.ExecuteScriptAsync(formTamam);

                        Console.WriteLine("0 başarılı");
                    currentStep++;
                    await Task.Delay(2000);
                    break;
                case 1:
                    string faturaYonelt = @"
                    var createInvoiceLink = document.querySelector('#CreateInvoice > ul > li:nth-child(2) > a');
                    if (createInvoiceLink && !createInvoiceLink.clicked) {
                        createInvoiceLink.click();
                        createInvoiceLink.clicked = true;  // Tıklama bayrağını ekle
                    }
                    ";
                    await webView21.CoreWebView2.ExecuteScriptAsync(faturaYonelt);
                        Console.WriteLine("1 başarılı");

                        currentStep++;
                    await Task.Delay(2000);
                    break;
                case 2:
                    // Opening the recipient search does not reload the page, so the next step is
                    // called directly instead of waiting for a navigation.
                    string UserSearch = @"
                    var searchButton = document.querySelector('#SearchRecipient');
                    if (searchButton) {
                    searchButton.click();
                    }
                    ";
                    await webView21.CoreWebView2.ExecuteScriptAsync(UserSearch);
                        Console.WriteLine("2 başarılı");

                        currentStep++;
                    await Task.Delay(2000);
                    ExecuteStep();
                    break;
                case 3:
                    // The tax number is written into the search filter, and a bubbling input event
                    // is dispatched so the table filter reacts. Setting value alone raises no
                    // event.
                    string inputBoxyaz = @"
                 var inputBox = document.querySelector('#RecipientSearchTable_filter > label > input');
                 if (inputBox) {
                 //inputBox.focus();  // Önce odağı al
                 inputBox.value = '" + VergiNo + @"';  // VergiNo değerini ata
                 var inputEvent = new Event('input', { bubbles: true });  // Değerin işlenmesi için 'input' event tetikle
                 inputBox.dispatchEvent(inputEvent);
                     }
                     ";
                    await this.webView21.CoreWebView2.ExecuteScriptAsync(inputBoxyaz);
                     Console.WriteLine("3 başarılı");
                    currentStep++;
                    await Task.Delay(3000);
                    ExecuteStep();
                    break;
                case 4:
                        // A JS script returns the value of its last expression. ExecuteScriptAsync
                        // hands that value back as JSON, so the C# side receives the quoted word
                        // and checks it with Contains. If the table's first cell holds the
                        // empty-result text, the empty modal is closed and the new-recipient
                        // action is opened after a delay. Otherwise the recipient already exists.
                        string VNtextboxKontrol = @"
                var sonuc = document.querySelector('#RecipientSearchTable tbody tr td');
        if (sonuc && sonuc.textContent.includes('Gösterilecek Kayıt Bulunamadı')) {
            // EmptyModal kapatma butonuna tıklama
            var closeButton = document.evaluate('//*[@id=""EmptyModal""]/div/div/div[1]/button/span', document, null, XPathResult.FIRST_ORDERED_NODE_TYPE, null).singleNodeValue;
            if (closeButton) {
                closeButton.click();
            }

            // CustomerActions butonuna 1 saniye sonra tıklama
            setTimeout(function() {
                var element = document.evaluate('//*[@id=""CustomerActions""]', document, null, XPathResult.FIRST_ORDERED_NODE_TYPE, null).singleNodeValue;
                if (element) {
                    element.click();
                }
            }, 2000);  // 1 saniye gecikme (2000 ms)
            
            'KayitBulunamadi';  // İşlem tamamlandı bilgisi döndür
        } else {
            'KayitVar';  // Kayıt bulundu bilgisini döndür
        }
            ";
                    string VNtextboxSonuc = await this.webView21.CoreWebView2.ExecuteScriptAsync(VNtextboxKontrol);
                    await Task.Delay(2000);
                    // Registration branch. The recipient is created, and then the search is
                    // repeated so that KayitTamamislemeDevam finds the new row in the same way as
                    // the existing-recipient branch.
                    if (VNtextboxSonuc.Contains("KayitBulunamadi"))
                    {
                        await Task.Delay(1000);
                        // Focus, click, input and change are all dispatched because the form may
                        // react to any of them, for example to look up the tax number and fill the
                        // name field.
                        string VergiNoTextboxGir = @"
                        var vergiInput = document.evaluate('//*[@id=""VknTckn""]', document, null, XPathResult.FIRST_ORDERED_NODE_TYPE, null).singleNodeValue;
                        if (vergiInput) {
                           vergiInput.focus();  // Odağı al
                           vergiInput.click();  // Tıklama olayını tetikle
                           vergiInput.value = '" + VergiNo + @"';  // VergiNo değerini ata
        
                           var inputEvent = new Event('input', { bubbles: true });
                           var changeEvent = new Event('change', { bubbles: true });
                           vergiInput.dispatchEvent(inputEvent);
                           vergiInput.dispatchEvent(changeEvent);
                           } else {
                              console.log('VergiNo textbox bulunamadı.');
                           }
                         ";
                        Console.WriteLine(ilce);
                        await webView21.CoreWebView2.ExecuteScriptAsync(VergiNoTextboxGir);
                        await Task.Delay(2000);
                        // Ad textboxını kontrol etme kodu
                        string IsimtextboxKontrol = @"
                         try {
                             var textbox = document.evaluate('//*[@id=""GibUser""]', document, null, XPathResult.FIRST_ORDERED_NODE_TYPE, null).singleNodeValue;
                             if (textbox) {
                              // Textbox'ın yazılabilir olup olmadığını kontrol et
                             if (textbox.readOnly || textbox.disabled) {
                             'Yazilamaz'; // Yazılamaz durumda
                             } else {
                             'Yazilabilir'; // Yazılabilir durumda
                              }
                              } else {
                                      'Bulunamadi'; // Element bulunamadı
                                     }
                              } catch (e) {
                               'Hata'; // Bir hata meydana geldi
                              }
                         ";

                        string isimKontrolsonuc = await webView21.CoreWebView2.ExecuteScriptAsync(IsimtextboxKontrol);
                        await Task.Delay(2000);
                        if (isimKontrolsonuc.Contains("Yazilabilir"))
                        {
                        await Task.Delay(2000);

                        Console.WriteLine("Textbox yazılabilir durumda.");
                       // Fills title, city, district, tax office, buyer type and e-mail. District
                       // and tax office are set after a 2000 ms timeout, because their option
                       // lists load only after the city change event. A tax number of exactly 10
                       // characters selects the corporate button; any other length selects the
                       // individual one. When the e-mail is missing or still "Yok", a fixed
                       // placeholder address is entered instead.
                       string MusteriDolumKodu = @"
    try {

        // Ünvan alanını doldur
    var unvanInput = document.evaluate('//*[@id=""GibUser""]', document, null, XPathResult.FIRST_ORDERED_NODE_TYPE, null).singleNodeValue;
    if (unvanInput) {
        unvanInput.value = '" + MusAdi + @"';
        var inputEvent = new Event('input', { bubbles: true });
        unvanInput.dispatchEvent(inputEvent);
    }
        // Şehir ComboBox'u seç ve tıklanabilir yap
        var sehirComboBox = document.getElementById('CityId');
        if (sehirComboBox) {
            sehirComboBox.click();
            var sehirOptions = sehirComboBox.querySelectorAll('option');
            sehirOptions.forEach(option => {
                if (option.textContent.trim() === '" + Sehir + @"') {
                    option.selected = true;
                    var changeEvent = new Event('change', { bubbles: true });
                    sehirComboBox.dispatchEvent(changeEvent);
                }
            });
        }

         setTimeout(function() {
        var ilceComboBox = document.getElementById('Ilce');
        if (ilceComboBox) {
            ilceComboBox.click();
            var ilceOptions = ilceComboBox.querySelectorAll('option');
            ilceOptions.forEach(option => {
                if (option.textContent.trim() === '" + ilce + @"') {
                    option.selected = true;
                    var changeEvent = new Event('change', { bubbles: true });
                    ilceComboBox.dispatchEvent(changeEvent);
                }
            });
        }
        }, 2000);  // 2 saniye gecikme (2000 ms)

       setTimeout(function() {
        var VDComboBox = document.getElementById('VergiDairesi');
        if (VDComboBox) {
            VDComboBox.click();
            var VDOptions = VDComboBox.querySelectorAll('option');
            VDOptions.forEach(option => {
                if (option.textContent.trim() === '" + VD + @"') {
                    option.selected = true;
                    var changeEvent = new Event('change', { bubbles: true });
                    VDComboBox.dispatchEvent(changeEvent);
                }
            });
        }
        }, 2000);  // 1 saniye gecikme (2000 ms)

        // Kurumsal veya Bireysel seçimi
        if ('" + VergiNo + @"'.length === 10) {
            var kurumsalButton = document.querySelector('#divAliciTipi > div > label:nth-child(2)');
            if (kurumsalButton) {
                kurumsalButton.click();
            }
        } else {
            var bireyselButton = document.querySelector('#divAliciTipi > div > label:nth-child(1)');
            if (bireyselButton) {
                bireyselButton.click();
            }
        }

        // Email bilgisi gir
        var emailInput = document.getElementById('Email');
        if (emailInput) {
            if ('" + JsEscape(MusteriEmail) + @"' !== 'Yok' && '" + JsEscape(MusteriEmail) + @"'.trim() !== '') {
                emailInput.value = '" + JsEscape(MusteriEmail) + @"';
            } else {
                emailInput.value = 'adres.yok@posta.example';
            }
            var inputEvent = new Event('input', { bubbles: true });
            emailInput.dispatchEvent(inputEvent);
        }

        'IslemBasarili'; // İşlem tamamlandı bilgisi döndür
    } catch (e) {
        console.error('Bir hata oluştu:', e);
        'IslemHata';
    }
    ";
                    await webView21.CoreWebView2.ExecuteScriptAsync(MusteriDolumKodu);
                }
                else if (isimKontrolsonuc.Contains("Yazilamaz"))
                {
                    Console.WriteLine("Textbox yazılamaz");
                    // The same filling as above without the title field, which the portal had
                    // already set.
                    string MusteriDolumKoduVn = @"
    try {
        // Şehir ComboBox'u seç ve tıklanabilir yap
        var sehirComboBox = document.getElementById('CityId');
        if (sehirComboBox) {
            sehirComboBox.click();
            var sehirOptions = sehirComboBox.querySelectorAll('option');
            sehirOptions.forEach(option => {
                if (option.textContent.trim() === '" + Sehir + @"') {
                    option.selected = true;
                    var changeEvent = new Event('change', { bubbles: true });
                    sehirComboBox.dispatchEvent(changeEvent);
                }
            });
        }

         setTimeout(function() {
        var ilceComboBox = document.getElementById('Ilce');
        if (ilceComboBox) {
            ilceComboBox.click();
            var ilceOptions = ilceComboBox.querySelectorAll('option');
            ilceOptions.forEach(option => {
                if (option.textContent.trim() === '" + ilce + @"') {
                    option.selected = true;
                    var changeEvent = new Event('change', { bubbles: true });
                    ilceComboBox.dispatchEvent(changeEvent);
                }
            });
        }
        }, 2000);  // 1 saniye gecikme (2000 ms)

        // Kurumsal veya Bireysel seçimi
        if ('" + VergiNo + @"'.length === 10) {
            var kurumsalButton = document.querySelector('#divAliciTipi > div > label:nth-child(2)');
            if (kurumsalButton) {
                kurumsalButton.click();
            }
        } else {
            var bireyselButton = document.querySelector('#divAliciTipi > div > label:nth-child(1)');
            if (bireyselButton) {
                bireyselButton.click();
            }
        }

        // Email bilgisi gir
        var emailInput = document.getElementById('Email');
        if (emailInput) {
            if ('" + JsEscape(MusteriEmail) + @"' !== 'Yok' && '" + JsEscape(MusteriEmail) + @"'.trim() !== '') {
                emailInput.value = '" + JsEscape(MusteriEmail) + @"';
            } else {
                emailInput.value = 'adres.yok@posta.example';
            }
            var inputEvent = new Event('input', { bubbles: true });
            emailInput.dispatchEvent(inputEvent);
        }

        'IslemBasarili'; // İşlem tamamlandı bilgisi döndür
    } catch (e) {
        console.error('Bir hata oluştu:', e);
        'IslemHata';
    }
    ";
                    string MusteriDolumSonucuvn = await webView21.CoreWebView2.ExecuteScriptAsync(MusteriDolumKoduVn);
                            if (MusteriDolumSonucuvn.Contains("IslemBasarili"))
                    {
                        Console.WriteLine("Müşteri bilgileri başarıyla eklendi.");
                    }
                    else if (MusteriDolumSonucuvn.Contains("IslemHata"))
                    {
                        Console.WriteLine("Müşteri bilgileri eklenirken bir hata oluştu.");
                    }
                }
                else if (isimKontrolsonuc.Contains("Bulunamadi"))
                {
                    Console.WriteLine("Textbox bulunamadı.");
                }
                else if (isimKontrolsonuc.Contains("Hata"))
                {
                    Console.WriteLine("Bir hata oluştu.");
                }

                        // Picks the second send-mode option, and then waits 6000 ms before saving
                        // the recipient.
                        string EFaturaMuKontrol = @"
try {
    // GonderimSekliButton'u XPath ile bul
    var gonderimSekliButton = document.evaluate(
        '//*[@id=""divGonderimSekli""]/div/label[2]', // XPath ifadesi
        document,
        null,
        XPathResult.FIRST_ORDERED_NODE_TYPE,
        null
    ).singleNodeValue;

    // Eğer buton bulunduysa tıkla
    if (gonderimSekliButton) {
        gonderimSekliButton.click();
        console.log('GonderimSekliButton tıklandı.');
    } else {
        console.error('GonderimSekliButton bulunamadı.');
    }
} catch (e) {
    console.error('Bir hata oluştu:', e);
}

// 1 saniyelik gecikme (2000 ms)
setTimeout(function () {
    console.log('1 saniyelik gecikme tamamlandı.');
}, 2000);
";
                    await this.webView21.CoreWebView2.ExecuteScriptAsync(EFaturaMuKontrol);
                        await Task.Delay(6000);
                    // Saves the recipient, and 2000 ms later confirms the dialog with class
                    // "confirm". ExecuteScriptAsync returns before that timeout fires, so the 3000
                    // ms C# delay below must stay longer than it.
                    string KaydetButonuBasmaKodu = @"
try {
    // KaydetButton öğesini XPath ile bul
    var kaydetButton = document.evaluate(
        '//*[@id=""btnCreateRecipient""]', 
        document, 
        null, 
        XPathResult.FIRST_ORDERED_NODE_TYPE, 
        null
    ).singleNodeValue;

    // Eğer buton bulunduysa tıkla
    if (kaydetButton) {
        kaydetButton.click();
        console.log('KaydetButton tıklandı.');
    } else {
        console.error('KaydetButton bulunamadı.');
    }

    // 1 saniye gecikme
    setTimeout(function () {
        try {
            // confirm sınıfına sahip butonu bul ve tıkla
            var confirmButton = document.getElementsByClassName('confirm')[0];
            if (confirmButton) {
                confirmButton.click();
                console.log('Confirm button tıklandı.');
            } else {
                console.error('Confirm button bulunamadı.');
            }

        } catch (e) {
            console.error('Bir hata oluştu:', e);
        }
    }, 2000); // 1 saniyelik gecikme

} catch (e) {
    console.error('Başlangıçta bir hata oluştu:', e);
}
";
                    await this.webView21.CoreWebView2.ExecuteScriptAsync(KaydetButonuBasmaKodu);

                    await Task.Delay(3000);
                    string UyariMesajKapatJS = @"
setTimeout(function() {
    try {
        var sonrakiButton = document.evaluate('/html/body/div[7]/div[7]/div/button', document, null, XPathResult.FIRST_ORDERED_NODE_TYPE, null).singleNodeValue;

        if (sonrakiButton) {
            sonrakiButton.click();  // Öğeye tıkla
            console.log('Sonraki butona tıklandı.');
        } else {
            console.error('Sonraki buton bulunamadı.');
        }
    } catch (error) {
        console.error('Bir hata oluştu:', error.message);
    }
}, 2000);
";

                    await this.webView21.CoreWebView2.ExecuteScriptAsync(UyariMesajKapatJS);
                            await Task.Delay(3000);
                            string UserAra = @"
                    var searchButton = document.querySelector('#SearchRecipient');
                    if (searchButton) {
                    searchButton.click();
                    }
                    ";
                    await webView21.CoreWebView2.ExecuteScriptAsync(UserAra);
                    await Task.Delay(3000);
                    string AramatextBoxDoldur = @"
                 var inputBox = document.querySelector('#RecipientSearchTable_filter > label > input');
                 if (inputBox) {
                 inputBox.focus();  // Önce odağı al
                 inputBox.value = '" + VergiNo + @"';  // VergiNo değerini ata
                 var inputEvent = new Event('input', { bubbles: true });  // Değerin işlenmesi için 'input' event tetikle
                 inputBox.dispatchEvent(inputEvent);
                     }

                     ";
                    await this.webView21.CoreWebView2.ExecuteScriptAsync(AramatextBoxDoldur);
                    // Not awaited: the method is async void, so the code below continues at once,
                    // and currentStep is incremented while the invoice flow is still running.
                    KayitTamamislemeDevam();
                    }
                    else if (VNtextboxSonuc.Contains("KayitVar"))
                    {
                        KayitTamamislemeDevam();
                    }
                    else
                    {
                        Console.WriteLine("Tablo içeriği kontrol edilemedi.");
                    }

                    // Runs after either branch, and also when the result matched neither word, so
                    // no later navigation repeats step 4.
                    currentStep++;
                    break;
            }
        }

       /// <summary>
       /// Builds, saves and sends the invoice for the recipient found in the search table. Every
       /// page action is a JS timeout of about 2000 ms followed by a longer C# delay. Shortening a
       /// C# delay below its script's timeout lets the next action run on a page that is not ready
       /// yet.
       /// </summary>
       private async void KayitTamamislemeDevam()
        {
                    Console.WriteLine("Kayıt bulundu, işlem devam ediyor.");
        // Kayıt Bulundu Bilgisi Geldiğinde Yapılacak İşlemler

        string MüşteriSeçmeKodu = @"
        setTimeout(function () {
    
    const xpath = '//*[@id=""RecipientSearchTable""]/tbody/tr/td[2]';
    const element = document.evaluate(
        xpath,
        document,
        null,
        XPathResult.FIRST_ORDERED_NODE_TYPE,
        null
    ).singleNodeValue;

    if (element) {
        element.click();
        console.log('Belirtilen öğeye tıklandı.');
    } else {
        console.error('Belirtilen öğe bulunamadı.');
    }
}, 2000); // 1 saniye gecikme

    ";

        await this.webView21.CoreWebView2.ExecuteScriptAsync(MüşteriSeçmeKodu);
                    Console.WriteLine("Müşteri Seçildi");
                    await Task.Delay(3000);

        // Only the option whose trimmed text is exactly TICARIFATURA gets selected. The script's
        // own return value is the timer id of setTimeout, not a success flag.
        string senaruTicariFaturadegiştirme = @"
    setTimeout(function() {
       try {
    var senaryoComboBox = document.getElementById('SenaryoId');
    if (senaryoComboBox) {
        senaryoComboBox.click();  // Combobox'a tıklanır.
        var senaryoOptions = senaryoComboBox.querySelectorAll('option');
        var basarili = false;
        
        senaryoOptions.forEach(option => {
            if (option.textContent.trim() === 'TICARIFATURA') {
                option.selected = true;
                
                var changeEvent = new Event('change', { bubbles: true });
                senaryoComboBox.dispatchEvent(changeEvent);  // Değişiklik olayını tetikler
                console.log('Başarılı: TICARIFATURA seçildi.');
            }
        });

    } else {
        console.error('SenaryoId elementi bulunamadı.');
    }
} catch (error) {
    console.error('Hata oluştu:', error);
}
    }, 2000);  // 1 saniye gecikme (2000 ms)
";

        string senaryosonuc = await this.webView21.CoreWebView2.ExecuteScriptAsync(senaruTicariFaturadegiştirme);
                    Console.WriteLine("Başarılı oldu mu ? = " + senaryosonuc);
                    await Task.Delay(3000);
        string FaturaTipiSatisKodu = @"
    setTimeout(function() {
    var faturaTipiComboBox = document.getElementById('FaturaTipi');
    if (faturaTipiComboBox) {
        faturaTipiComboBox.click();  // Combobox'a tıklanır.
        var faturaTipiOptions = faturaTipiComboBox.querySelectorAll('option');
        
        faturaTipiOptions.forEach(option => {
            if (option.textContent.trim() === ""SATIS"") {
                option.selected = true;
                var changeEvent = new Event('change', { bubbles: true });
                faturaTipiComboBox.dispatchEvent(changeEvent);  // Değişiklik olayını tetikler
            }
        });
    }
}, 2000);  // 1 saniye gecikme (2000 ms)

";
        await this.webView21.CoreWebView2.ExecuteScriptAsync(FaturaTipiSatisKodu);
                    await Task.Delay(5000);
                    Console.WriteLine("fatura tipi Seçildi");
        string BasvurunuzaDevamEtmeKomutu = @"
setTimeout(function() {
    try {
        var sonrakiButton = document.querySelector('#invoice-wizard > div.actions.clearfix.actions-original > ul > li:nth-child(2) > a');

        if (sonrakiButton) {
            sonrakiButton.click();
            console.log('Sonraki butona tıklandı.');
        } else {
            console.error('Sonraki buton bulunamadı.');
        }
    } catch (error) {
        console.error('Bir hata oluştu:', error);
    }
}, 2000);
";
        await this.webView21.CoreWebView2.ExecuteScriptAsync(BasvurunuzaDevamEtmeKomutu);
                    Console.WriteLine("sonraki buton tıklandı");
                    await Task.Delay(3000);
        // Clicks the today button and then the same-day button, in that order.
        string TarihButonunaBas = @"
setTimeout(function() {
    try {
        // Tarih butonuna tıklanır
        var tarihButton = document.evaluate('//*[@id=""today""]', document, null, XPathResult.FIRST_ORDERED_NODE_TYPE, null).singleNodeValue;
        if (tarihButton) {
            tarihButton.click();  // Butona tıkla
            console.log(""Tarih butonuna tıklandı."");
        } else {
            console.error(""Tarih butonu bulunamadı."");
        }

        // Aynı gün butonuna tıklanır
        var ayniGunButton = document.evaluate('//*[@id=""day""]', document, null, XPathResult.FIRST_ORDERED_NODE_TYPE, null).singleNodeValue;
        if (ayniGunButton) {
            ayniGunButton.click();  // Butona tıkla
            console.log(""Aynı gün butonuna tıklandı."");
        } else {
            console.error(""Aynı gün butonu bulunamadı."");
        }
    } catch (error) {
        console.error(""Bir hata oluştu:"", error);
    }
}, 2000);  // 1 saniye gecikme (2000 ms)
";
        await this.webView21.CoreWebView2.ExecuteScriptAsync(TarihButonunaBas);
                Console.WriteLine("Tarih ve aynı gün butonlarına tıklandı.");
                await Task.Delay(3000);
        string BasvurunuzaDevamEtmeKomutu2 = @"
setTimeout(function() {
    try {
        var sonrakiButton = document.querySelector('#invoice-wizard > div.actions.clearfix.actions-original > ul > li:nth-child(2) > a');

        if (sonrakiButton) {
            sonrakiButton.click();
            console.log('Sonraki butona tıklandı.');
        } else {
            console.error('Sonraki buton bulunamadı.');
        }
    } catch (error) {
        console.error('Bir hata oluştu:', error);
    }
}, 2000);
";
        await this.webView21.CoreWebView2.ExecuteScriptAsync(BasvurunuzaDevamEtmeKomutu2);
                    await Task.Delay(3000);

                    //Fatura Da Kullanılacak Bilgilerin Hesaplanması ✅

                    int satir = 0;
                    // The portal names the first line's fields without a suffix and each later
                    // line with its zero-based index. For example, UrunAdi, UrunAdi1, UrunAdi2,
                    // and likewise for every other field.
                    string KdvTutariAlan = "KTutari";
                    // With an empty sale list the loop does not run, and no invoice lines are
                    // filled.
                    int listeUrunAdet = FaturaListesi.Count;
                    foreach (Satis1 SistemdekiUrun in FaturaListesi)
                    {
                    //Ürün Alanlarını Belirliyoruz 
                    string UAlan = "UrunAdi";
                    string UrunBirim = "MeasureUnit";
                    string UrunMiktar = "Miktar";
                    string UrunBirimFiyat = "BirimFiyat";
                    string KDVAlan = "KDV";
                    KdvTutariAlan = "KTutari";
                    string UrunMiktarInfo = SistemdekiUrun.Miktar.ToString();
                    string GonderimBirimi = "Adet";
                    // Running gross total used in the mail subject. A null quantity or price
                    // counts as 0. For example, lines 2×60 and 1×30 give 150.
                    ToplamTutar = ToplamTutar + (SistemdekiUrun.Miktar ?? 0.00) * (SistemdekiUrun.SatisFiyat ?? 0.00);

                    //Ürünler İlerlerken ID Bilgileri Güncellensin
                    if (satir != 0)
                    {
                    UAlan = UAlan + (satir.ToString());
                    UrunBirim = UrunBirim + (satir.ToString());
                    UrunMiktar = UrunMiktar + (satir.ToString());
                    UrunBirimFiyat = UrunBirimFiyat + (satir.ToString());
                    KDVAlan = KDVAlan + (satir.ToString());
                    KdvTutariAlan = KdvTutariAlan + (satir.ToString());
                    }

                    // Gerekli Hesaplamalar
                    double? KDVOrani = 20;
                    // The VAT rate is guessed from the stored VAT amount divided by the line
                    // total. Above 0.15 gives 20, and below 0.15 gives 10. For example, 20/120 is
                    // about 0.167, which gives 20, and 10/110 is about 0.091, which gives 10. A
                    // ratio of exactly 0.15 stays as 0.15. A null Toplam makes the ratio null, and
                    // both comparisons are then false. A missing or zero VAT amount gives 20.
                    if (SistemdekiUrun.KdvTutari != null && SistemdekiUrun.KdvTutari != 0)
                    {
                    double? Kdvorandesi = SistemdekiUrun.KdvTutari / SistemdekiUrun.Toplam;
                    KDVOrani = Kdvorandesi;
                    if (Kdvorandesi > 0.15)
                    {
                    KDVOrani = 20;
                    }
                    else if (Kdvorandesi < 0.15)
                    {
                        KDVOrani = 10;
                    }

                    }
                    else KDVOrani = 20;
                    // The sale price is treated as VAT-inclusive and reduced to a net unit price.
                    // For example, 120 at 20% becomes 120 / 1.2 = 100. ToString uses the current
                    // culture, so the decimal separator follows the machine's settings.
                    double? KdvsizFiyat = SistemdekiUrun.SatisFiyat;
                    double? KdvlibaremBirimFiyat = KDVOrani / 100 + 1;
                    double? hesaplananKDV = KdvsizFiyat / KdvlibaremBirimFiyat;
                    string BirimFiyatHesabiSonucu = hesaplananKDV.ToString();
                        //Hazırlanan Ürün Alanlarına Verileri yaz
                      try
                       {
                        // The product name is embedded in a JS string literal, so it must be
                        // escaped first.
                        SistemdekiUrun.UrunAd = JsEscape(SistemdekiUrun.UrunAd);
                        // In string.Format, literal JS braces are doubled so that only {0} to {9}
                        // are replaced. Input and change events are dispatched on the price and
                        // VAT fields so the page recalculates the line amounts.
                        string UrunBilgisiDolumKodu = string.Format(@"

                             
            // Urun Adi
            var urunAdiTextbox = document.getElementById(""{0}"");
            if (urunAdiTextbox) {{
                urunAdiTextbox.value = ""{1}"";
            }}

            // Birim ComboBox
            var BirimComboBox = document.getElementById(""{2}"");
           if (BirimComboBox) {{
            BirimComboBox.click(); // ComboBox'ı açmayı simüle eder.
     
           // Sadece BirimComboBox içindeki <option> elemanlarını seçiyoruz.
              var Boptions = BirimComboBox.querySelectorAll('option'); 
    
              Boptions.forEach(option => {{
        if (option.textContent.trim() === ""{3}"") {{
            option.selected = true; // Uygun seçeneği seç
            var changeEvent = new Event('change', {{ bubbles: true }}); // Değişim olayını oluştur
            BirimComboBox.dispatchEvent(changeEvent); // Olayı tetikle
                          }}
                  }});
            }}

            // Miktar
            var urunMiktarTextbox = document.getElementById(""{4}"");
            if (urunMiktarTextbox) {{
                urunMiktarTextbox.value = ""{5}"";
            }}

           // Birim Fiyat
    var BirimFiyatTextbox = document.getElementById(""{6}"");
  
    if (BirimFiyatTextbox) {{
        // Değer güncelleniyor
        BirimFiyatTextbox.value = ""{7}"";
        
        // 'input' olayını tetiklemek
        var inputEvent = new Event('input', {{ bubbles: true }});
        BirimFiyatTextbox.dispatchEvent(inputEvent);

        // Eğer 'change' olayını tetiklemek istiyorsanız, bunu da ekleyebilirsiniz
        var changeEvent = new Event('change', {{ bubbles: true }});
        BirimFiyatTextbox.dispatchEvent(changeEvent);
    }}

            // KDV
            var KDVTextbox = document.getElementById(""{8}"");
            if (KDVTextbox) {{
                KDVTextbox.value = ""{9}"";
                var event = new Event('input', {{ bubbles: true }}); // 'input' veya 'change' kullanılabilir
                KDVTextbox.dispatchEvent(event); 
            var changeEvent = new Event('change', {{ bubbles: true }});
                KDVTextbox.dispatchEvent(changeEvent);
            }}
            
            
                                ", UAlan, SistemdekiUrun.UrunAd, UrunBirim, GonderimBirimi, UrunMiktar, UrunMiktarInfo, UrunBirimFiyat, BirimFiyatHesabiSonucu, KDVAlan, KDVOrani);

                        await this.webView21.CoreWebView2.ExecuteScriptAsync(UrunBilgisiDolumKodu);
                       }
                      catch (Exception e)
                      {

                      }
                        //Yeni Satır Ekle !!

                        if (satir < (listeUrunAdet -1 ))
                       {
                        string YeniSatirKomutu = @"
                                        var YeniSatirEkleButton = document.querySelector(""#btnAddProduct"");
                if (YeniSatirEkleButton) {
                    YeniSatirEkleButton.click();
                }              ";
                    await this.webView21.CoreWebView2.ExecuteScriptAsync(YeniSatirKomutu);
                       }

                        satir++;
                        await Task.Delay(2000);
                    }
                    Console.WriteLine("Ürünler ve Fiyatları Faturaya eklendi");
                    // The mail is sent only when a sender password longer than 5 characters was
                    // loaded. It is sent at this point, before the invoice is saved and signed.
                    if (!string.IsNullOrEmpty(FaturaGonderenSifre) && FaturaGonderenSifre.Length > 5)
                    {
                    MailGonder();
                    }
                    
                    await Task.Delay(3000);

        string EFaturaAlanlari = @"
setTimeout(function() {
    try {
        var sonrakiButton = document.querySelector('#invoice-wizard > div.actions.clearfix.actions-original > ul > li:nth-child(2) > a');

        if (sonrakiButton) {
            sonrakiButton.click();
            console.log('Sonraki butona tıklandı.');
        } else {
            console.error('Sonraki buton bulunamadı.');
        }
    } catch (error) {
        console.error('Bir hata oluştu:', error);
    }
}, 2000);
";
                    await this.webView21.CoreWebView2.ExecuteScriptAsync(EFaturaAlanlari);
                    await Task.Delay(3000);

        string FaturaDetaylari = @"
setTimeout(function() {
    try {
        var sonrakiButton = document.querySelector('#invoice-wizard > div.actions.clearfix.actions-original > ul > li:nth-child(2) > a');

        if (sonrakiButton) {
            sonrakiButton.click();
            console.log('Sonraki butona tıklandı.');
        } else {
            console.error('Sonraki buton bulunamadı.');
        }
    } catch (error) {
        console.error('Bir hata oluştu:', error);
    }
}, 2000);
";
            await this.webView21.CoreWebView2.ExecuteScriptAsync(FaturaDetaylari);
                    await Task.Delay(3000);

            string sonrakitext = @"
setTimeout(function() {
    try {
        var sonrakiButton = document.querySelector('#invoice-wizard > div.actions.clearfix.actions-original > ul > li:nth-child(2) > a');

        if (sonrakiButton) {
            sonrakiButton.click();
            console.log('Sonraki butona tıklandı.');
        } else {
            console.error('Sonraki buton bulunamadı.');
        }
    } catch (error) {
        console.error('Bir hata oluştu:', error);
    }
}, 2000);
";
        await this.webView21.CoreWebView2.ExecuteScriptAsync(sonrakitext);
                    await Task.Delay(3000);
        // This clicks the third action in the top bar, not the Next button used in the earlier
        // steps.
        string faturaKaydetVeImzala = @"
setTimeout(function() {
    try {
        var hedefButton = document.querySelector('#invoice-wizard > div.actions.clearfix.actions-top > ul > li:nth-child(3) > a');

        if (hedefButton) {
            hedefButton.click();
            console.log('Butona tıklandı.');
        } else {
            console.error('Buton bulunamadı.');
        }
    } catch (error) {
        console.error('Bir hata oluştu:', error);
    }
}, 2000);
";
                    await this.webView21.CoreWebView2.ExecuteScriptAsync(faturaKaydetVeImzala);
                    await Task.Delay(2000);

        // Confirms the save dialog. The 7000 ms wait that follows covers saving and signing before
        // the drafts button is pressed.
        string KaydetbuttonKodu = @"
setTimeout(function() {
    try {
        var sonrakiButton = document.querySelector('body > div.sweet-alert.showSweetAlert.visible > div.sa-button-container > div > button');

        if (sonrakiButton) {
            sonrakiButton.click();
            console.log('Kaydet butonuna tıklandı.');
        } else {
            console.error('Buton bulunamadı.');
        }
    } catch (error) {
        console.error('Bir hata oluştu:', error.message);
    }
}, 2000);
";
                    await this.webView21.CoreWebView2.ExecuteScriptAsync(KaydetbuttonKodu);
                    await Task.Delay(7000);

            //İşlem Sonrası Yapılacak İşlemler ✅

         string taslaklaraGitButonu = @"
setTimeout(function() {
    try {
        var sonrakiButton = document.querySelector('body > div.sweet-alert.showSweetAlert.visible > div.sa-button-container > button');

        if (sonrakiButton) {
            sonrakiButton.click();
            console.log('Taslaklara Git butonuna tıklandı.');
        } else {
            console.error('Buton bulunamadı.');
        }
    } catch (error) {
        console.error('Bir hata oluştu:', error.message);
    }
}, 2000);
";
            await this.webView21.CoreWebView2.ExecuteScriptAsync(taslaklaraGitButonu);
            await Task.Delay(3000);

            string IlkSatiraTiklaKodu = @"
        setTimeout(function () {
    
    const xpath = '//*[@id=""StagingArchiveTable""]/tbody/tr/td[2]';
    const element = document.evaluate(
        xpath,
        document,
        null,
        XPathResult.FIRST_ORDERED_NODE_TYPE,
        null
    ).singleNodeValue;

    if (element) {
        element.click();
        console.log('Belirtilen öğeye tıklandı.');
    } else {
        console.error('Belirtilen öğe bulunamadı.');
    }
}, 2000); // 1 saniye gecikme

    ";

            await webView21.CoreWebView2.ExecuteScriptAsync(IlkSatiraTiklaKodu);
            await Task.Delay(3000);
            //Kesilen Evrak No yu Veriyor

            string GetEvrakNoKodu = @"
    (function() {
        const xpath = '/html/body/section/div/section/div[2]/div[3]/div/div/div/div[1]/table/tbody/tr/td[3]';
        const element = document.evaluate(
            xpath,
            document,
            null,
            XPathResult.FIRST_ORDERED_NODE_TYPE,
            null
        ).singleNodeValue;

        if (element) {
            return element.textContent.trim(); // Çekilen bilgiyi döndür
        } else {
            return 'Belirtilen öğe bulunamadı.'; // Hata mesajı döndür
        }
    })();
";

            // Kod çalıştırılıyor ve sonuç alınıyor
            string jsonResult = await webView21.CoreWebView2.ExecuteScriptAsync(GetEvrakNoKodu);

            // JSON sonucu düzeltiliyor
            string sonuc = JsonSerializer.Deserialize<string>(jsonResult);

            // Sonuç Label'a yazdırılıyor
            FaturaNoLabel.Text = sonuc;
                    await Task.Delay(8000);
        // Chooses button 8 when its text is Tümünü Seç, and otherwise falls back to button 6. The
        // result is returned as a string so the log shows which button was clicked.
        string ars = @"
(function() {
    // Önce 8. butonu al
    var btn8 = document.evaluate('//*[@id=""th-buttons""]/div/button[8]', document, null, XPathResult.FIRST_ORDERED_NODE_TYPE, null).singleNodeValue;
    var hedefButon = btn8;
    var metin = '';

    if (btn8) {
        metin = btn8.innerText.trim();
        // Eğer metin 'Tümünü Seç' değilse 6. butona geç
        if (metin !== 'Tümünü Seç') {
            var btn6 = document.evaluate('//*[@id=""th-buttons""]/div/button[6]', document, null, XPathResult.FIRST_ORDERED_NODE_TYPE, null).singleNodeValue;
            if (btn6) {
                hedefButon = btn6;
                metin = btn6.innerText.trim();
            }
        }
    }

    if (hedefButon) {
        hedefButon.click();
        return 'Butona tıklandı: ' + metin;
    } else {
        return 'Buton bulunamadı';
    }
})();
";

        string sonuctikla = await webView21.CoreWebView2.ExecuteScriptAsync(ars);
            Console.WriteLine("Sonuç: " + sonuctikla);

            await Task.Delay(3000);

        // Button 1 of the same toolbar is clicked next, and its confirmation dialog is answered
        // after 6000 ms.
        string gonderSecimKodu = @"
        (function() {
            var GonderButton = document.evaluate('//*[@id=""th-buttons""]/div/button[1]', document, null, XPathResult.FIRST_ORDERED_NODE_TYPE, null).singleNodeValue;
            if (GonderButton) {
                GonderButton.click();  // Butona tıkla
                console.log('GonderButton butonuna tıklandı.');
            } else {
                console.error('GonderButtonu bulunamadı.');
            }
        })();
    ";
        await this.webView21.CoreWebView2.ExecuteScriptAsync(gonderSecimKodu);

            await Task.Delay(6000);
        string gonderOnaytikla = @"
        setTimeout(function() {
            try {
                var GonderOnayButon = document.evaluate('/html/body/div[8]/div[7]/div/button', document, null, XPathResult.FIRST_ORDERED_NODE_TYPE, null).singleNodeValue;
                if (GonderOnayButon) {
                    GonderOnayButon.click();  // Öğeye tıkla
                    console.log('GonderOnayButon butona tıklandı.');
                } else {
                    console.error('GonderOnayButon buton bulunamadı.');
                }
            } catch (error) {
                console.error('Bir hata oluştu:', error.message);
            }
        }, 2000);
    ";

            await this.webView21.CoreWebView2.ExecuteScriptAsync(gonderOnaytikla);
                    await Task.Delay(9000);

                        // The form closes itself once sending is done. The invoice number shown in
                        // the label is visible only during the 9000 ms wait before this.
                        this.Close();
        }

        /// <summary>
        /// Makes text safe to place inside a single- or double-quoted JS literal. Backslashes are
        /// doubled first, so the backslashes added later are not doubled again. For example, a'b
        /// becomes a\'b. CR is dropped and LF becomes \n. Null or empty input returns "".
        /// </summary>
        private string JsEscape(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return "";
            }

            // JS için geçerli dize oluşturma
            return text
                .Replace("\\", "\\\\")  // Önce ters eğik çizgileri escape et
                .Replace("\"", "\\\"")  // Çift tırnakları escape et
                .Replace("'", "\\'")    // Tek tırnakları escape et
                .Replace("\r", "")      // Gereksiz satır sonu karakterini kaldır
                .Replace("\n", "\\n");   // Yeni satır karakterini escape et
        }

        /// <summary>
        /// Sends an informational mail from the account stored in the OrtakKontrol row to the buyer
        /// address. Any failure, such as an address that is still "Yok", is caught and only written
        /// to the console.
        /// </summary>
        public void MailGonder()
        {
            Console.WriteLine(FaturaGonderenMail);
            try
            {
                // SMTP sunucu ayarları
                MailMessage mail = new MailMessage();
                // Port 587 together with EnableSsl means SmtpClient upgrades the connection with
                // STARTTLS.
                SmtpClient smtp = new SmtpClient("smtp.gmail.com");  // SMTP sunucusu (Gmail için örnek)


                // E-posta ayarları
                mail.From = new MailAddress(FaturaGonderenMail);
                mail.To.Add(MusteriEmail); // Alıcı e-posta adresi
                // ToplamTutar is formatted with the current culture.
                mail.Subject = SistemSahibiUnvan + " Tarafından " +ToplamTutar.ToString() + " TL lik Faturanız oluşturuldu";
                mail.Body = "Bu mail bilgilendirme amaçlı gönderilmiştir. Fatura detayını GİB sisteminde gelen faturalar bölümünden görüntülenebilir. Sizinle Çalışmaktan mutlulukduyduk. İyi günler .";

                // SMTP sunucuya bağlanma
                smtp.Port = 587;  // SMTP sunucu portu (Gmail için örnek)
                smtp.Credentials = new System.Net.NetworkCredential(FaturaGonderenMail, FaturaGonderenSifre);  // E-posta ve şifre
                smtp.EnableSsl = true;  // SSL kullanımı

                // E-posta gönderme
                smtp.Send(mail);
                Console.WriteLine("Fatura Kesildi Maili Gönderildi");
            }
            catch (Exception e)
            {
                Console.WriteLine("Fatura Kesildi Maili Gönderirken Hata oluştu !");
            }
        }
    }
}
