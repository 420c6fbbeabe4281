using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using telmeTia; // Yeni SQL Class'ının bulunduğu namespace


namespace telmeTia
{
    public class webOtoResimBul : Form
    {
        Random rnd = new Random();
        Form1 f = (Form1)Application.OpenForms["Form1"];

        // ===================================================================
        //  Arama başlığıyla gönderilecek istek HTTP client
        // ===================================================================
        private static readonly HttpClient _client = CreateSecureHttpClient();

        private string aramaKelimesi;
        private string barkod;
        private bool aramaYapildi = false;

        private System.Windows.Forms.Timer autoCloseTimer;
        private string bigImageRootSelector;

        // Denenen arama motorlarını takip edelim
        private readonly List<string> _denenenMotorlar = new List<string>();
        private string _aktifAramaMotoru = null;

        private readonly string[] _aramaMotorlari = new[]
        {
            "google",
            "yandex",
            "bing"
        };

        private System.ComponentModel.IContainer components = null;
        private WebView2 webGoruntule;

        private static HttpClient CreateSecureHttpClient()
        {
            var h = new HttpClientHandler
            {
                AutomaticDecompression = System.Net.DecompressionMethods.GZip
                                       | System.Net.DecompressionMethods.Deflate
            };
            var c = new HttpClient(h);
            // This timeout applies to every download made through the shared client, including
            // reading the body of large images.
            c.Timeout = TimeSpan.FromSeconds(20);
            return c;
        }
        public webOtoResimBul(string GelenBarkod)
        {
            // The local database is checked first, and the server database only when the barcode
            // is not found locally. When the barcode is in neither, aramaKelimesi stays null,
            // Load starts no search and the form closes itself once it is shown.
            using (var localSqlTest = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
            using (var localSql = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                var searchInfoLocalSql = localSql.Urunler.FirstOrDefault(x => x.UrunBarkod == GelenBarkod);
                if (searchInfoLocalSql != null)
                {
                    aramaKelimesi = searchInfoLocalSql.UrunAdi;
                    barkod = GelenBarkod;
                }
                else
                {
                    var searchInfo = localSqlTest.Urunler.FirstOrDefault(x => x.UrunBarkod == GelenBarkod);
                    if (searchInfo != null)
                    {
                        aramaKelimesi = searchInfo.UrunAdi;
                        barkod = GelenBarkod;
                    }
                    else
                    {
                        Load += (s, args) => BeginInvoke(new Action(Close));
                    }
                }
            }
            InitializeComponent();
        }

        private async void webOtoResimBul_Load(object sender, EventArgs e)
        {
            autoCloseTimer = new System.Windows.Forms.Timer();
            // 180000 ms is 3 minutes. After that the form closes whatever state the search is in.
            autoCloseTimer.Interval = 180000;
            autoCloseTimer.Tick += (s, args) =>
            {
                autoCloseTimer.Stop();
                Close();
            };
            autoCloseTimer.Start();

            bigImageRootSelector = f.ResimAraRobotXpatGoogle;

            try
            {
                await webGoruntule.EnsureCoreWebView2Async();
                var core = webGoruntule.CoreWebView2;
                if (core == null)
                {
                    Console.WriteLine("WebView2 başlatılamadı.");
                    return;
                }
                // Pages that try to open a popup are marked handled, so no second window appears.
                core.NewWindowRequested += (s2, e2) => { e2.Handled = true; };
                // The handler is removed before it is added, so running this setup again cannot
                // attach it twice.
                core.NavigationCompleted -= CoreWebView2_NavigationCompleted;
                core.NavigationCompleted += CoreWebView2_NavigationCompleted;
            }
            catch (Exception ex)
            {
                Console.WriteLine("webOtoResimBul WebView başlatılırken hata:\n" + ex.Message);
                return;
            }

            // The search starts only when the constructor found a product name, and only once per
            // form.
            if (!string.IsNullOrEmpty(aramaKelimesi) && !aramaYapildi)
            {
                aramaYapildi = true;
                AramaYap(aramaKelimesi);
            }

            // For every user other than MasterAdmin, the form is placed below and to the right of
            // the primary screen's working area, kept out of the taskbar and made nearly
            // transparent. The search still runs, but out of sight.
            if (f.kullaniciLabel.Text != "MasterAdmin")
            {
                ShowInTaskbar = false;
                StartPosition = FormStartPosition.Manual;
                this.Location = new System.Drawing.Point(Screen.PrimaryScreen.WorkingArea.Right + 50, Screen.PrimaryScreen.WorkingArea.Bottom + 50);
                this.Opacity = 0.01;
            }
        }

        private void AramaYap(string urunAdiAra)
        {
            // The tried list is reset for each new search, so every engine becomes available
            // again.
            _denenenMotorlar.Clear();

            // Google, Yandex, Bing karışık sırada denensin
            var karisikMotorlar = new[]
            {
                "google",
                "yandex",
                "bing"
            };

            // Only the first engine is chosen at random. Later engines are drawn at random from
            // those not yet tried.
            var ilkMotor = karisikMotorlar[rnd.Next(karisikMotorlar.Length)];

            AramaMotorunuAc(ilkMotor, urunAdiAra);
        }

        private void AramaMotorunuAc(string motor, string urunAdiAra)
        {
            _aktifAramaMotoru = motor;

            if (!_denenenMotorlar.Contains(motor))
                _denenenMotorlar.Add(motor);

            string url;
            // The product name is percent-encoded so that spaces, ampersands and non-ASCII letters
            // survive as a single query value.
            var encoded = Uri.EscapeDataString(urunAdiAra);

            switch (motor)
            {
                case "yandex":
                    url = "https://yandex.com/images/search?text=" + encoded;
                    break;

                case "bing":
                    url = "https://www.bing.com/images/search?q=" + encoded;
                    break;

                default:
                    // Any unrecognised name falls back to Google and is recorded as the active
                    // engine. The extraction switch and the Referer header both key off
                    // _aktifAramaMotoru.
                    _aktifAramaMotoru = "google";
                    url = "https://www.google.com/search?tbm=isch&q=" + encoded;
                    break;
            }

            System.Console.WriteLine($"Resim arama motoru => {_aktifAramaMotoru} | Denenen: {string.Join(", ", _denenenMotorlar)}");
            webGoruntule.Source = new Uri(url);
        }

        private bool SonrakiAramaMotorunuDene()
        {
            // The list of engines still to try comes from the fixed array, minus those already in
            // _denenenMotorlar. With three engines there are at most three searches per barcode.
            var kalanlar = _aramaMotorlari
                .Where(x => !_denenenMotorlar.Contains(x))
                .ToList();

            if (kalanlar.Count == 0)
            {
                Console.WriteLine("Google, Yandex ve Bing'in tamamı denendi. Resim bulunamadı.");
                return false;
            }

            var sonraki = kalanlar[rnd.Next(kalanlar.Count)];
            Console.WriteLine("Sonraki arama motoruna geçiliyor => " + sonraki);

            // The flag is cleared before the next engine is opened, so the NavigationCompleted
            // from that navigation can start a new pass. The handler that called this then
            // returns, and its finally block clears the flag again.
            _busy = false;
            AramaMotorunuAc(sonraki, aramaKelimesi);

            return true;
        }
        private bool _busy = false;
        private async void CoreWebView2_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            // NavigationCompleted fires for every navigation, including ones triggered by the
            // clicks below. The flag lets only one extraction pass run at a time and drops the
            // events that arrive while it is running.
            if (_busy) return;
            _busy = true;

            try
            {
                // This wait gives the results page time to render its thumbnails before any script
                // looks at it.
                await Task.Delay(1800);

                string imgUrl = null;

                Console.WriteLine("Arama yapılıyor => " + _aktifAramaMotoru);

                switch (_aktifAramaMotoru)
                {
                    case "google":
                        imgUrl = await TryExtractFromGoogleAsync();
                        break;

                    case "yandex":
                        imgUrl = await TryExtractFromYandexAsync();
                        break;

                    case "bing":
                        imgUrl = await TryExtractFromBingAsync();
                        break;
                }

                if (string.IsNullOrWhiteSpace(imgUrl))
                {
                    System.Console.WriteLine(_aktifAramaMotoru + " => uygun resim bulunamadı.");

                    // An empty URL from one engine moves on to an engine not yet tried. Only when
                    // all three have been tried is the operation flagged as cancelled on Form1 and
                    // this form closed.
                    if (SonrakiAramaMotorunuDene())
                        return;

                    Console.WriteLine("Tüm arama motorları denendi. İşlem iptal.");
                    f.islemIptalEdilsin = true;
                    Close();
                    return;
                }

                Console.WriteLine(_aktifAramaMotoru + " => resim URL bulundu: " + imgUrl);

                using (var img = await DownloadImage(imgUrl))
                {
                    if (img == null)
                    {
                        Console.WriteLine(_aktifAramaMotoru + " => resim indirilemedi.");

                        // A download that fails, or returns a format that is refused, is handled
                        // like a missing URL: the next engine is tried, and when none remain the
                        // operation is cancelled.
                        if (SonrakiAramaMotorunuDene())
                            return;

                        Console.WriteLine("Tüm motorlar denendi fakat indirilebilir resim bulunamadı.");
                        f.islemIptalEdilsin = true;
                        Close();
                        return;
                    }

                    Console.WriteLine(_aktifAramaMotoru + " => resim başarıyla indirildi.");

                    // On success this call closes the form itself, after its upload and database
                    // write.
                    await SaveImageToFtpAndDb(barkod, img);

                    Console.WriteLine("Resim başarıyla FTP'ye yüklendi.");
                    return;
                }
            }
            catch (Exception hata)
            {
                Console.WriteLine($"{_aktifAramaMotoru} motorunda hata:\n{hata.Message}");

                // Any exception from extraction, download, FTP or the database also moves on to
                // the next engine. So a failure after the upload can still lead to a search on
                // another engine.
                if (SonrakiAramaMotorunuDene())
                    return;

                f.islemIptalEdilsin = true;
                System.Console.WriteLine("Tüm arama motorları başarısız oldu.");
                Close();
            }
            finally
            {
                _busy = false;
            }
        }

        private async Task<string> TryExtractFromGoogleAsync()
        {
            if (webGoruntule?.CoreWebView2 == null)
                return null;

            await Task.Delay(1800);

            // İlk 5 görseli dene
            for (int i = 1; i <= 5; i++)
            {
                string clickResultScript =
                    $@"
(function(){{
    try {{

        let thumbs = Array.from(document.images)
            .filter(img => img && img.width >= 90 && img.height >= 90);

        if(thumbs.length === 0)
            return false;

        let idx = Math.min({i}-1, thumbs.length-1);

        let img = thumbs[idx];

        if(!img)
            return false;

        img.scrollIntoView({{
            behavior:'instant',
            block:'center'
        }});

        img.click();

        return true;

    }} catch(e) {{
        return false;
    }}
}})();";

                string clickResult = await webGoruntule.CoreWebView2.ExecuteScriptAsync(clickResultScript);

                // ExecuteScriptAsync returns the script result as JSON text, so a failed click
                // comes back as the string "false".
                if (string.IsNullOrEmpty(clickResult) || clickResult.ToLower().Contains("false"))
                    continue;

                await Task.Delay(rnd.Next(1200, 2200));

                const string getImageScript = @"
(function() {

    try {

        function isValid(src) {

            if(!src)
                return false;

            if(!src.startsWith('http'))
                return false;

            if(src.includes('gstatic.com'))
                return false;

            if(src.includes('encrypted-tbn'))
                return false;

            if(src.includes('googlelogo'))
                return false;

            return true;
        }

        let imgs = Array.from(
            document.querySelectorAll(
                'img.n3VNCb, img.sFlh5c, img.YQ4gaf'
            )
        );

        let best = null;
        let bestArea = 0;

        for(let img of imgs) {

            let src = img.currentSrc || img.src;

            let w = img.naturalWidth || 0;
            let h = img.naturalHeight || 0;

            if(!isValid(src))
                continue;

            if(w < 300 || h < 300)
                continue;

            let area = w * h;

            if(area > bestArea) {

                bestArea = area;
                best = src;
            }
        }

        if(!best) {

            let dialog =
                document.querySelector('[role=""dialog""]')
                || document;

            let allImgs =
                Array.from(
                    dialog.querySelectorAll('img')
                );

            for(let img of allImgs) {

                let src =
                    img.currentSrc || img.src;

                let w =
                    img.naturalWidth || 0;

                let h =
                    img.naturalHeight || 0;

                if(!isValid(src))
                    continue;

                if(w < 300 || h < 300)
                    continue;

                let area = w * h;

                if(area > bestArea) {

                    bestArea = area;
                    best = src;
                }
            }
        }

        return best;

    }
    catch(e) {

        return null;
    }

})();";
                string directUrl = null;

                // The preview may still be loading after a click, so the URL is polled up to 10
                // times, about 3.5 to 7.5 seconds in all, before the next thumbnail is tried.
                for (int tryCount = 0; tryCount < 10; tryCount++)
                {
                    await Task.Delay(rnd.Next(350, 750));

                    string imgUrl = await webGoruntule.CoreWebView2.ExecuteScriptAsync(getImageScript);

                    try
                    {
                        // The script result is JSON. null deserialises to null, and a string comes
                        // back without its quotes.
                        directUrl = Newtonsoft.Json.JsonConvert.DeserializeObject<string>(imgUrl);
                    }
                    catch { directUrl = null; }

                    if (!string.IsNullOrWhiteSpace(directUrl))
                        return directUrl;
                }
            }
            return null;
        }
        private async Task<string> TryExtractFromYandexAsync()
        {
            if (webGoruntule?.CoreWebView2 == null)
                return null;

            string imgUrl = null;
            int maxTry = 10;

            // Up to 10 results are tried. The index i is clamped to the last result on pages with
            // fewer items.
            for (int i = 0; i < maxTry; i++)
            {
                string imgGridSelector =
                    $@"
(function(){{
    try {{

        let items = Array.from(
            document.querySelectorAll(
                '.serp-item, .serp-item__link, a.serp-item__link'
            )
        );

        if(items.length === 0) {{

            let imgs = Array.from(document.images)
                .filter(x => x.width >= 90 && x.height >= 90);

            if(imgs.length === 0)
                return false;

            let idx = Math.min({i}, imgs.length-1);

            imgs[idx].scrollIntoView({{
                behavior:'instant',
                block:'center'
            }});

            imgs[idx].click();

            return true;
        }}

        let idx =
            Math.min({i}, items.length-1);

        let el = items[idx];

        let a =
            el.closest('a.serp-item__link') ||
            el.querySelector('a.serp-item__link') ||
            el;

        a.scrollIntoView({{
            behavior:'instant',
            block:'center'
        }});

        a.click();

        return true;

    }} catch(e) {{

        return false;
    }}
}})();";

                string clickResult =
                    await webGoruntule.CoreWebView2.ExecuteScriptAsync(imgGridSelector);

                // A null result from ExecuteScriptAsync is treated as a successful click. Only a
                // result containing "false" skips reading the viewer.
                if (clickResult == null || !clickResult.Contains("false"))
                {
                    await Task.Delay(rnd.Next(2200, 5200));

                    const string getBigImageUrlScript = @"
(function(){

    try {

        const candidates = [

            'img.MMImage-Origin',
            '.MMImage-Origin img',
            'img.ImageViewer-Image',
            '.ImageViewer img',
            '.Modal img.Image',
            '[role=""dialog""] img',
            '.MediaViewer img'
        ];

        for(const sel of candidates) {

            const el =
                document.querySelector(sel);

            if(!el)
                continue;

            const src =
                el.currentSrc ||
                el.src ||
                '';

            const w =
                el.naturalWidth ||
                el.width ||
                0;

            const h =
                el.naturalHeight ||
                el.height ||
                0;

            if(
                src &&
                src.startsWith('http') &&
                w >= 250 &&
                h >= 250
            ) {
                return src;
            }
        }

        let dialog =
            document.querySelector('[role=""dialog""]') ||
            document.querySelector('.Modal') ||
            document;

        let imgs =
            Array.from(
                dialog.querySelectorAll('img')
            );

        let best = null;
        let bestArea = 0;

        for(let img of imgs) {

            let src =
                img.currentSrc ||
                img.src ||
                '';

            if(!src)
                continue;

            if(!src.startsWith('http'))
                continue;

            if(src.startsWith('data:'))
                continue;

            if(/favicon|sprite|logo/i.test(src))
                continue;

            let w =
                img.naturalWidth ||
                img.width ||
                0;

            let h =
                img.naturalHeight ||
                img.height ||
                0;

            if(w < 250 || h < 250)
                continue;

            let area = w * h;

            if(area > bestArea) {

                bestArea = area;
                best = src;
            }
        }

        return best ? best : null;

    }
    catch(e) {

        return null;
    }

})();";

                    string bigImageJson =
                        await webGoruntule.CoreWebView2.ExecuteScriptAsync(getBigImageUrlScript);

                    try
                    {
                        imgUrl = JsonConvert.DeserializeObject<string>(bigImageJson);
                    }
                    catch
                    {
                        imgUrl = null;
                    }

                    if (!string.IsNullOrWhiteSpace(imgUrl))
                        return imgUrl;

                    await Task.Delay(rnd.Next(800, 1500));
                }
            }

            return null;
        }


        private async Task BingOnayiKabulEtAsync()
        {
            if (webGoruntule?.CoreWebView2 == null)
                return;

            try
            {
                await Task.Delay(1000);

                string bingOnayScript = @"
(function() {
    try {

        let buttons = Array.from(
            document.querySelectorAll(
                'button, input[type=""button""], input[type=""submit""], a'
            )
        );

        let kabul = buttons.find(x => {

            let text =
                (x.innerText ||
                 x.value ||
                 x.getAttribute('aria-label') ||
                 '').trim().toLowerCase();

            return (
                text === 'accept' ||
                text.includes('accept all') ||
                text.includes('kabul et') ||
                text.includes('tümünü kabul') ||
                text.includes('i agree') ||
                text.includes('agree'));
        });

        if(kabul) {
            kabul.click();
            return true;
        }

        // Bing/Microsoft cookie butonları için olası ID'ler
        let ids = [
            'bnp_btn_accept',
            'acceptButton',
            'onetrust-accept-btn-handler'
        ];

        for(let id of ids) {

            let el = document.getElementById(id);

            if(el) {
                el.click();
                return true;
            }
        }

        return false;

    } catch(e) {
        return false;
    }
})();";

                string result =
                    await webGoruntule.CoreWebView2.ExecuteScriptAsync(bingOnayScript);

                Console.WriteLine("Bing onay sonucu => " + result);

                await Task.Delay(800);
            }
            catch (Exception err)
            {
                Console.WriteLine("Bing onay hatası => " + err.Message);
            }
        }

        private async Task<string> TryExtractFromBingAsync()
        {
            if (webGoruntule?.CoreWebView2 == null)
                return null;

            // A consent dialog could cover the result grid. Accepting it first lets the clicks
            // below reach the thumbnails. Failures here are only logged.
            await BingOnayiKabulEtAsync();

            string imgUrl = null;
            int maxTry = 10;

            for (int i = 0; i < maxTry; i++)
            {
                string imgGridSelector =
                    $@"
(function(){{
    try {{

        let items =
            Array.from(
                document.querySelectorAll(
                    'a.iusc, .iusc'
                )
            );

        if(items.length === 0) {{

            let imgs =
                Array.from(document.images)
                    .filter(
                        x => x.width >= 90 &&
                             x.height >= 90
                    );

            if(imgs.length === 0)
                return false;

            let idx =
                Math.min(
                    {i},
                    imgs.length-1
                );

            imgs[idx].scrollIntoView({{
                behavior:'instant',
                block:'center'
            }});

            imgs[idx].click();

            return true;
        }}

        let idx =
            Math.min(
                {i},
                items.length-1
            );

        let el = items[idx];

        el.scrollIntoView({{
            behavior:'instant',
            block:'center'
        }});

        if(el.click)
            el.click();

        return true;

    }}
    catch(e) {{

        return false;
    }}

}})();";

                string clickResult =
                    await webGoruntule.CoreWebView2.ExecuteScriptAsync(imgGridSelector);

                if (clickResult == null || !clickResult.Contains("false"))
                {
                    await Task.Delay(rnd.Next(1800, 3600));

                    const string getBigImageUrlScript = @"
(function(){

    try {

        const candidates = [

            'img.nofocus',
            'img.mimg',
            '.imgContainer img',
            '[role=""dialog""] img',
            '.b_overlay img',
            '.b_modal img'
        ];

        for(const sel of candidates) {

            const els =
                Array.from(
                    document.querySelectorAll(sel)
                );

            for(const el of els) {

                const src =
                    el.currentSrc ||
                    el.src ||
                    '';

                const w =
                    el.naturalWidth ||
                    el.width ||
                    0;

                const h =
                    el.naturalHeight ||
                    el.height ||
                    0;

                if(!src ||
                   !src.startsWith('http'))
                    continue;

                if(src.includes('th.bing.com'))
                    continue;

                if(src.startsWith('data:'))
                    continue;

                if(w >= 350 && h >= 350)
                    return src;
            }
        }

        let chosen =
            document.querySelector(
                'a.iusc[aria-selected=""true""]'
            ) ||
            document.querySelector(
                'a.iusc'
            ) ||
            document.querySelector(
                '.iusc'
            );

        if(chosen) {

            let m =
                chosen.getAttribute('m');

            if(m) {

                try {

                    let obj =
                        JSON.parse(m);

                    if(
                        obj &&
                        obj.murl &&
                        typeof obj.murl === 'string' &&
                        obj.murl.startsWith('http')
                    ) {
                        return obj.murl;
                    }

                }
                catch(e) {}
            }
        }

        return null;

    }
    catch(e) {

        return null;
    }

})();";

                    string bigImageJson =
                        await webGoruntule.CoreWebView2.ExecuteScriptAsync(
                            getBigImageUrlScript
                        );

                    try
                    {
                        imgUrl =
                            JsonConvert.DeserializeObject<string>(
                                bigImageJson
                            );
                    }
                    catch
                    {
                        imgUrl = null;
                    }

                    if (!string.IsNullOrWhiteSpace(imgUrl))
                        return imgUrl;

                    await Task.Delay(rnd.Next(600, 1200));
                }
            }

            return null;
        }
        /* ----------------------------------------------------------
           5) URL'den resmi indir
        ---------------------------------------------------------- */
        private async Task<Image> DownloadImage(string url)
        {
            // Önce tarayıcı başlıklarıyla dene
            Image bmp = await DownloadImage_Internal(url, sendReferer: false);
            if (bmp != null) return bmp;

            // Olmadıysa Referer ile bir daha dene
            bmp = await DownloadImage_Internal(url, sendReferer: true);
            return bmp;     // null olabilir
        }

        private async Task<Image> DownloadImage_Internal(string url, bool sendReferer)
        {
            try
            {
                using (var req = new HttpRequestMessage(HttpMethod.Get, url))
                {
                    req.Headers.TryAddWithoutValidation(
                        "User-Agent",
                        "Mozilla/5.0");

                    req.Headers.TryAddWithoutValidation(
                        "Accept",
                        "image/jpeg,image/png,image/*;q=0.8,*/*;q=0.5"
                    );

                    if (sendReferer)
                    {
                        string refererValue =
                            _aktifAramaMotoru == "yandex"
                                ? "https://yandex.com/"
                                : (_aktifAramaMotoru == "bing"
                                    ? "https://www.bing.com/"
                                    : "https://www.google.com/");

                        req.Headers.TryAddWithoutValidation(
                            "Referer",
                            refererValue
                        );
                    }

                    // ResponseHeadersRead lets the status and content type be checked before the
                    // body is read.
                    using (var resp = await _client.SendAsync(
                                req,
                                HttpCompletionOption.ResponseHeadersRead))
                    {
                        if (!resp.IsSuccessStatusCode)
                            return null;

                        var mediaType = resp.Content.Headers
                                        .ContentType != null
                                        ? resp.Content.Headers
                                                .ContentType.MediaType
                                                .ToLowerInvariant()
                                        : null;

                        if (mediaType == null ||
                            !mediaType.StartsWith("image/"))
                        {
                            return null;
                        }

                        // WebP and AVIF are refused. Along with non-image types and bodies under
                        // 10 bytes, they return null, which makes the caller try the next engine.
                        if (mediaType == "image/webp" ||
                            mediaType == "image/avif")
                        {
                            return null;
                        }

                        byte[] rawBytes =
                            await resp.Content.ReadAsByteArrayAsync();

                        if (rawBytes == null ||
                            rawBytes.Length < 10)
                            return null;

                        // The image is copied into a new Bitmap while the stream is still open.
                        // The returned image then no longer depends on the MemoryStream, which is
                        // disposed here.
                        using (MemoryStream ms =
                               new MemoryStream(rawBytes))
                        using (Image tmp =
                               Image.FromStream(ms, true, true))
                        {
                            return new Bitmap(tmp);
                        }
                    }
                }
            }
            catch
            {
                return null;
            }
        }
        /* ----------------------------------------------------------
           6) JPG kaydet → “uploads/urunresimleri” klasörüne yükle
        ---------------------------------------------------------- */
        private async Task SaveImageToFtpAndDb(string barcode, Image img)
        {
            string ftpHost = "ftp://" + f.fttpip + "/httpdocs/uploads/urunresimleri/";
            string ftpUser = f.fttpUser;
            string ftpPass = f.FttpSifre;

            // 1) PNG geçici dosya
            string tempPng = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");

            // 2) JPG geçici dosya
            string tempJpg = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".jpg");

            try
            {
                // Önce orijinali PNG olarak kaydet
                img.Save(tempPng, ImageFormat.Png);

                // 3) PNG → JPG dönüştür
                ConvertToJpg(tempPng, tempJpg);

                // The remote name is the barcode plus .jpg. An upload for the same barcode
                // replaces the earlier file, and this name is what the database stores.
                string fileName = barcode + ".jpg";
                string remoteUrl = ftpHost + fileName;

                // 4) FTP'ye JPG yükle
                using (var fileStream = new FileStream(tempJpg, FileMode.Open, FileAccess.Read))
                {
                    FtpWebRequest request = (FtpWebRequest)WebRequest.Create(remoteUrl);
                    request.Method = WebRequestMethods.Ftp.UploadFile;
                    request.Credentials = new NetworkCredential(ftpUser, ftpPass);
                    request.UseBinary = true;
                    // Passive mode with no keep-alive means each upload opens and then closes its
                    // own connection.
                    request.UsePassive = true;
                    // Credentials and file go over TLS (explicit FTPS).
                    request.EnableSsl = true;
                    request.KeepAlive = false;

                    using (Stream requestStream = await request.GetRequestStreamAsync())
                    {
                        await fileStream.CopyToAsync(requestStream);
                    }
                }

                // 5) Veritabanına kaydet
                using (var sqlFirebase = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
                using (var sql = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                {
                    // The file name is written to the same database the product was found in:
                    // local first, server otherwise. When neither has the barcode, the file stays
                    // uploaded and no row changes.
                    var localProduct = sql.Urunler.FirstOrDefault(x => x.UrunBarkod == barcode);
                    if (localProduct != null)
                    {
                        localProduct.ResimUrl = fileName;
                        localProduct.islemTarih = DateTime.Now;
                        // "0" is recorded as the last updating branch.
                        localProduct.EnSonGuncelleyenSube = "0";
                        sql.SaveChanges();
                    }
                    else
                    {
                        var firebaseProduct = sqlFirebase.Urunler.FirstOrDefault(x => x.UrunBarkod == barcode);
                        if (firebaseProduct != null)
                        {
                            firebaseProduct.ResimUrl = fileName;
                            firebaseProduct.islemTarih = DateTime.Now;
                            firebaseProduct.EnSonGuncelleyenSube = "0";
                            sqlFirebase.SaveChanges();
                        }
                    }
                }
                await Task.Delay(1500);
                this.Close();
            }
            finally
            {
                // 6) Temp dosyaları sil
                try
                {
                    if (File.Exists(tempPng))
                        File.Delete(tempPng);
                }
                catch { }

                try
                {
                    if (File.Exists(tempJpg))
                        File.Delete(tempJpg);
                }
                catch { }
            }
        }
        private void ConvertToJpg(string inputPath, string outputPath)
        {
            // Image.FromFile keeps the file locked until the image is disposed. The using block
            // releases the PNG before the finally block deletes it.
            using (Image image = Image.FromFile(inputPath))
            {
                image.Save(outputPath, ImageFormat.Jpeg);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.webGoruntule = new Microsoft.Web.WebView2.WinForms.WebView2();
            ((System.ComponentModel.ISupportInitialize)(this.webGoruntule)).BeginInit();
            this.SuspendLayout();
            // 
            // webGoruntule
            // 
            this.webGoruntule.AllowExternalDrop = true;
            this.webGoruntule.CreationProperties = null;
            this.webGoruntule.DefaultBackgroundColor = System.Drawing.Color.White;
            this.webGoruntule.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webGoruntule.Location = new System.Drawing.Point(0, 0);
            this.webGoruntule.Name = "webGoruntule";
            this.webGoruntule.Size = new System.Drawing.Size(148, 27);
            this.webGoruntule.TabIndex = 0;
            this.webGoruntule.ZoomFactor = 1D;
            // 
            // webOtoResimBul
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(148, 27);
            this.Controls.Add(this.webGoruntule);
            this.Name = "webOtoResimBul";
            this.Text = "webOtoResimBul";
            this.Load += new System.EventHandler(this.webOtoResimBul_Load);
            ((System.ComponentModel.ISupportInitialize)(this.webGoruntule)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
