using ExcelDataReader;
using telmeTia.Properties;
using Microsoft.VisualBasic;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Media;
using System.Net.Http;
using System.Runtime.InteropServices.ComTypes;
using System.Threading.Tasks;
using System.Windows.Forms;
using Zen.Barcode;

namespace telmeTia
{
    public partial class WhatsappSiparis : Form
    {
        private string cookieFilePath = "whatsapp_cookies.txt";


        /// <summary>
        /// Filled by whatsapSiparisGonder; if it has not been called they are null and appear as
        /// empty text in the messages.
        /// </summary>
        string gonderimSekli;
        string siparisTarihi;
        public WhatsappSiparis()
        {
            InitializeComponent();
            
        }

        // Form yüklendiğinde WebView2'yi başlat
        private async void WhatsappSiparis_Load(object sender, EventArgs e)
        {

            try
            {
                // WebView2'yi başlat
                await webView21.EnsureCoreWebView2Async(null);

                // WhatsApp Web'i yükle
                string url = "https://web.whatsapp.com";
                webView21.CoreWebView2.Navigate(url);

                // QR kodu gösteren veya sayfa yüklendiğinde bir event handler ekleyin
                webView21.CoreWebView2.NavigationCompleted += WebView2_NavigationCompleted;


            }
            catch (Exception ex)
            {
                MessageBox.Show("WebView2 başlatılamadı: " + ex.Message);
            }
            // Parenting the label to the picture box lets the transparent background show the
            // image instead of the form.
            SFirmaLabel.Parent = pictureBox1;
            SFirmaLabel.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Call this before navigation completes, because firmalar reads both fields when building
        /// messages.
        /// </summary>
        public void whatsapSiparisGonder(string siparisTarih, string GonderimSekli)
        {
            gonderimSekli = GonderimSekli;
            siparisTarihi = siparisTarih;
        }





        private async void WebView2_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            // Not awaited; the handler returns while the supplier loop keeps running.
            firmalar();

        }


        /// <summary>
        /// firmalar awaits each send, then waits a fixed 2000 ms before the next one.
        /// </summary>
        private async Task SendMessage(string phoneNumber, string message)
        {


            webView21.Focus();//Kesin Sonuç:WebView2, WhatsApp Web'deki input alanına erişemiyor. Bu muhtemelen JavaScript focus() ile WebView2'nin arasında uyumsuzluk olmasından kaynaklanıyor.

            // The phone is embedded through JsonConvert so quotes are escaped into a valid
            // JavaScript string. Search box selectors are tried in order data-tab 3, 2, 1, then
            // any editable div.
            string selectPhoneScript = $@"
(async function() {{
    let searchBox = document.querySelector('div[contenteditable=""true""][data-tab=""3""]') ||
                    document.querySelector('div[contenteditable=""true""][data-tab=""2""]') ||
                    document.querySelector('div[contenteditable=""true""][data-tab=""1""]') ||
                    document.querySelector('div[contenteditable=""true""]'); 

    if (searchBox) {{
        searchBox.innerHTML = '';
        searchBox.focus();
        document.execCommand('insertText', false, {JsonConvert.SerializeObject(phoneNumber)});
        searchBox.dispatchEvent(new InputEvent('input', {{ bubbles: true }}));
        await new Promise(r => setTimeout(r, 300)); // 3 saniye bekle
        searchBox.dispatchEvent(new KeyboardEvent('keydown', {{ key: 'Enter', bubbles: true }}));
    }}
}})();
";


            // JavaScript'i WebView2'nin içindeki WhatsApp'ta çalıştır
            await webView21.CoreWebView2.ExecuteScriptAsync(selectPhoneScript);

            this.Focus();

            Console.WriteLine("a");
            // Gives the search results 300 ms to appear before checking whether the chat opened.
            await Task.Delay(300);

            webView21.Focus();
            // 1️⃣ **Sohbet açıldı mı kontrol et!**
            string checkChatOpenScript = @"
        (async function() {
            let chatTitle = document.querySelector('span[title=""' + CSS.escape(" + JsonConvert.SerializeObject(phoneNumber) + @") + '""]');
            if (chatTitle) {
                return true;
            } else {
                return false;
            }
        })();
    ";

            string chatOpen = await webView21.CoreWebView2.ExecuteScriptAsync(checkChatOpenScript);

            this.Focus();

            // Only the exact JSON text false stops here; any other result continues to the message
            // step.
            if (chatOpen == "false")
            {
                Console.WriteLine("❌ Sohbet açılamadı.");
                return;
            }

            Console.WriteLine("b");
            await Task.Delay(300);

            // Text is inserted with insertText plus an input event so the page's editor registers
            // it rather than just the DOM.
            string sendMessageScript = @"
        (function() {
            let messageBox = document.evaluate(
                ""//*[@id='main']//footer//div[@contenteditable='true']"",
                document, null, XPathResult.FIRST_ORDERED_NODE_TYPE, null
            ).singleNodeValue;

            if (messageBox) {
                messageBox.focus();
                document.execCommand('insertText', false, " + JsonConvert.SerializeObject(message) + @");
                messageBox.dispatchEvent(new Event('input', { bubbles: true }));
                return true;
            } else {
                return false;
            }
        })();
    ";

            string messageStatus = await webView21.CoreWebView2.ExecuteScriptAsync(sendMessageScript);
            if (messageStatus == "false")
            {
                Console.WriteLine("❌ Mesaj kutusu bulunamadı.");
                return;
            }
            // The message box shows only when logged in with a chat open, so from here on a later
            // navigation (a reload) no longer starts the supplier loop again.
            webView21.CoreWebView2.NavigationCompleted -= WebView2_NavigationCompleted;
            Console.WriteLine("c");



            await Task.Delay(300);

            // Sends by clicking the send icon rather than pressing Enter.
            string pressEnterScript = @"
        (function() {
            let sendButton = document.querySelector(""button span[data-icon='send']"");
            if (sendButton) {
                sendButton.click();
                return true;
            } else {
                return false;
            }
        })();
    ";

            string sendStatus = await webView21.CoreWebView2.ExecuteScriptAsync(pressEnterScript);

            if (sendStatus == "false")
            {
                Console.WriteLine("❌ Gönderme butonu bulunamadı.");
            }
            else
            {
                Console.WriteLine("✅ Mesaj başarıyla gönderildi.");
            }
        }

        private async void firmalar()
        {
            // Waits 10 seconds after navigation so WhatsApp Web has time to load before the first
            // search.
            await Task.Delay(10000);
            try
            {
                // Pending orders are read from the server database and supplier phones from the
                // local one.
                using (drasatro_prinovikDBEntities1 dbServer = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
                {
                    using (prinovikDBEntities db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                    {
                        List<string> firmalar = dbServer.StokGirisRaporUrunler
                            .Where(a => a.SiparisDurumu == 1 && !string.IsNullOrEmpty(a.FirmaAdiG1))
                            .Select(a => a.FirmaAdiG1)
                            .Distinct()
                            .ToList();

                        int index = 0;

                        string firmaListesi = "";

                        for (int i = 0; i < firmalar.Count; i++)
                        {
                            index++;
                            string firma = firmalar[i];

                            var sFirmaAdres = db.Firma.Where(a => a.FirmaAdi == firma).FirstOrDefault();

                            if (sFirmaAdres != null)
                            {
                                //Siparişleri alanların listelerine bakıyorum. b2b != 0 olanlar ile mesaj atmıyorum dikkat etmeli
                                //siparisweb.php siparişi veren siparişler için b2b=0

                                if (sFirmaAdres.b2b != 0) { continue; }
                                else
                                {
                                    // A phone stored as "0" is treated the same as no phone.
                                    if (!string.IsNullOrEmpty(sFirmaAdres?.FirmaTelefon) && sFirmaAdres.FirmaTelefon != "0")
                                    {
                                        // Each link is appended with trailing spaces so entries
                                        // are separated in the single summary message.
                                        firmaListesi = firmaListesi + "https://renrelix.com/siparisweb.php/" + Uri.EscapeDataString(firma) + " ,                                                                    ";

                                        //Siparişler buradan gönderiliyor
                                        string a = "Örnek Mağaza otomatik siparişimizdir, ürünleri " + gonderimSekli + " ile " + siparisTarihi + " de teslim alacağız. Siparişlerimiz için tıklayın: "
                                            + "https://renrelix.com/siparisweb.php/" + Uri.EscapeDataString(firma);
                                        string phoneNumber = sFirmaAdres.FirmaTelefon;

                                        SFirmaLabel.Text = firma + " Siparişi Veriliyor ..!";
                                        // Awaited, so the next send does not overwrite the
                                        // search box while this one is still running.
                                        await SendMessage(phoneNumber, a);
                                        await Task.Delay(2000);
                                    }
                                }
                            }




                            Console.WriteLine(index);
                        }
                        SFirmaLabel.Text = " Sipariş Verilen Firmaları size Whatsapp tan gönderiyorum !";
                        await Task.Delay(2000);

                        string message = " Sparişler " + gonderimSekli + " olacak şekilde " + siparisTarihi + " de teslim alacağınız firmalar : " + firmaListesi;
                        // The summary with every collected link goes to one fixed number after the
                        // loop.
                        await SendMessage("5550000000", message);

                        SFirmaLabel.Text = " Sipariş işlemleri Başarılı şekilde tamamlandı ... ";
                        Console.WriteLine("bitti");
                    }
                }
            }
            catch (Exception)
            {
            }

        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }
    }
}
