/*
 * Tests web-facing forms and the B2B robot without reaching any site. The crop form gets a drawn
 * bitmap, the Excel list gets generated .xlsx files in its folder, and the robot gets a fake
 * browser. Sahte turns an interface into a proxy whose calls all go to one lambda. The B2B test
 * uses it to record each navigation, key press and click in order, and to serve a price for each
 * searched barcode. Cagir and Alan reach private members by reflection. The tests that change the
 * current directory or console output put them back in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using OpenQA.Selenium;
using Xunit;

namespace telmeTia.Tests
{
    /// <summary>
    /// The web and robot jobs that run without the sites they reach: the image crop, the supplier
    /// Excel list and the B2B cart robot's order lines and prices (against a fake browser).
    /// </summary>
    public class WebTests
    {
        /// <summary>
        /// A fake of any interface: each call is handed to the given function with its name and
        /// arguments (property reads as "get_X").
        /// </summary>
        private class Sahte : RealProxy
        {
            /// <summary>
            /// The function that answers every call made through the proxy.
            /// </summary>
            private readonly Func<string, object[], object> is_;
            /// <summary>
            /// base(tur) lets RealProxy build a transparent proxy of the type tur.
            /// </summary>
            private Sahte(Type tur, Func<string, object[], object> is_) : base(tur) { this.is_ = is_; }
            /// <summary>
            /// Returns the transparent proxy cast to T; RealProxy accepts only interfaces and
            /// MarshalByRefObject types here.
            /// </summary>
            public static T Yap<T>(Func<string, object[], object> is_) => (T)new Sahte(typeof(T), is_).GetTransparentProxy();
            public override IMessage Invoke(IMessage mesaj)
            {
                var cagri = (IMethodCallMessage)mesaj;
                // The lambda's result becomes the call's return value, and InArgs are passed to it
                // as the arguments.
                return new ReturnMessage(is_(cagri.MethodName, cagri.InArgs), null, 0, cagri.LogicalCallContext, cagri);
            }
        }

        /// <summary>
        /// Invokes a method of any visibility with the given arguments; for event handlers the
        /// first argument is the sender.
        /// </summary>
        private static object Cagir(object nesne, string ad, params object[] arg) =>
            nesne.GetType().GetMethod(ad, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(nesne, arg);

        private static object Alan(object nesne, string ad) =>
            nesne.GetType().GetField(ad, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(nesne);

        [Fact]
        public void ResimKesmeCizilenAlaniOrijinalResimdenKeser()
        {
            // 200x100: top half red | blue, bottom half green | yellow. In the 540x612 zoomed box
            // it fills 540x270 at y=171.
            var resim = new Bitmap(200, 100);
            using (var g = Graphics.FromImage(resim))
            {
                g.FillRectangle(Brushes.Red, 0, 0, 100, 50);
                g.FillRectangle(Brushes.Blue, 100, 0, 100, 50);
                g.FillRectangle(Brushes.Green, 0, 50, 100, 50);
                g.FillRectangle(Brushes.Yellow, 100, 50, 100, 50);
            }
            using (var form = new ResimKesmeForm5())
            {
                var kutu = (PictureBox)Alan(form, "pictureBox1");
                // The form crops from its originalImage field, so the bitmap is put there as well
                // as in the box.
                form.GetType().GetField("originalImage", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, resim);
                kutu.Image = resim;
                // Sizing the box sets the zoom scale of 540 / 200 = 2.7 that the mouse coordinates
                // below rely on.
                kutu.Size = new Size(540, 612);

                using (var kapatici = new MesajKapatici())
                {
                    // With no rectangle drawn yet, the crop only shows its message.
                    Cagir(form, "buttonCropImage_Click", null, EventArgs.Empty);
                    Assert.Equal(new[] { "Please select an image and draw a crop rectangle." }, kapatici.Mesajlar);
                }

                // The drag from (280, 175) to (530, 215) maps back through scale 2.7 and offset
                // 171 to about x 104–196 and y 1–16 in the image, inside the blue top-right
                // quarter.
                Cagir(form, "pictureBox1_MouseDown", kutu, new MouseEventArgs(MouseButtons.Left, 1, 280, 175, 0));
                Cagir(form, "pictureBox1_MouseMove", kutu, new MouseEventArgs(MouseButtons.Left, 0, 530, 215, 0));
                Cagir(form, "pictureBox1_MouseUp", kutu, new MouseEventArgs(MouseButtons.Left, 1, 530, 215, 0));
                Cagir(form, "buttonCropImage_Click", null, EventArgs.Empty);

                var kesilen = (Bitmap)kutu.Image;
                // The crop has the size of that mapped rectangle and its middle pixel is blue, so
                // the cut was taken in image coordinates, not box coordinates.
                Assert.Equal(new Size(92, 14), kesilen.Size);
                Assert.Equal(Color.Blue.ToArgb(), kesilen.GetPixel(46, 7).ToArgb());
            }
        }

        /// <summary>
        /// A minimal .xlsx whose first sheet holds the given rows (strings as inline text, the rest as numbers).
        /// </summary>
        private static void ExcelYaz(string dosya, params object[][] satirlar)
        {
            // The package holds the workbook, its relationship to sheet1, and the sheet; rows are
            // numbered r from 1 and cells carry no reference.
            using (var zip = new ZipArchive(File.Create(dosya), ZipArchiveMode.Create))
            {
                void Yaz(string ad, string xml)
                {
                    using (var w = new StreamWriter(zip.CreateEntry(ad).Open())) w.Write(xml);
                }
                Yaz("xl/workbook.xml", "<workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets><sheet name=\"S\" sheetId=\"1\" r:id=\"r1\"/></sheets></workbook>");
                Yaz("xl/_rels/workbook.xml.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"r1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>");
                // Strings become inline text cells, so "3,5" and "1.234,56" stay text; other
                // values are written as numbers with their default ToString.
                Yaz("xl/worksheets/sheet1.xml", "<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>"
                    + string.Concat(satirlar.Select((s, i) => $"<row r=\"{i + 1}\">" + string.Concat(s.Select(h => h is string m ? $"<c t=\"inlineStr\"><is><t>{m}</t></is></c>" : $"<c><v>{h}</v></c>")) + "</row>"))
                    + "</sheetData></worksheet>");
            }
        }

        [Fact]
        public void ExcelListesiEnYeniDosyayiSatirSonunaKadarGosterir()
        {
            // A fresh folder under the temp path for each run.
            string klasor = Path.Combine(Path.GetTempPath(), "telmeTiaTest", Guid.NewGuid().ToString("N"));
            string excel = Path.Combine(klasor, @"C:\DATA\EXCEL");
            string eskiKlasor = Environment.CurrentDirectory;
            Directory.CreateDirectory(excel);
            // Nine empty rows make the data start on the tenth row, where the list is expected to
            // begin.
            var bos = Enumerable.Repeat(new object[0], 9);
            ExcelYaz(Path.Combine(excel, "eski.xlsx"), bos.Concat(new[] { new object[] { 1, "111", 1, "Adet", "Eski", "", 1, 1, 0 } }).ToArray());
            // eski.xlsx is dated a day back, so yeni.xlsx is the newest file the form should pick.
            File.SetLastWriteTime(Path.Combine(excel, "eski.xlsx"), DateTime.Now.AddDays(-1));
            // The third data row starts with Satış Toplamı; the list ends there, so the Sonra row
            // after it is not shown.
            ExcelYaz(Path.Combine(excel, "yeni.xlsx"), bos.Concat(new[]
            {
                new object[] { 1, "8690001", 2, "Adet", "Çay", "", 200, 150, 25 },
                new object[] { 2, "8690002", "3,5", "Kg", "Şeker", "", "1.234,56", "1.000,50", 0 },
                new object[] { "Satış Toplamı", "999", 1, "", "", "", 1, 1, 0 },
                new object[] { 3, "8690003", 1, "Adet", "Sonra", "", 1, 1, 0 },
            }).ToArray());
            try
            {
                Environment.CurrentDirectory = klasor;
                using (var form = new googleResimYukle())
                {
                    using (var kapatici = new MesajKapatici())
                    {
                        form.Show();
                        // Showing the form loads the list, and no message box may appear while it
                        // does.
                        Assert.Empty(kapatici.Mesajlar);
                    }
                    // The new-row placeholder is skipped, and the first five cells are joined in
                    // the invariant culture so decimals compare with a dot.
                    var satirlar = ((DataGridView)Alan(form, "dataGridView1")).Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                        .Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Take(5).Select(c => Convert.ToString(c.Value, System.Globalization.CultureInfo.InvariantCulture)))).ToArray();
                    // The shown columns are barcode, name, amount, unit and the eighth input
                    // value; the text amounts 3,5 and 1.000,50 are read with a comma as the
                    // decimal mark.
                    Assert.Equal(new[] { "8690001|Çay|2|Adet|150", "8690002|Şeker|3.5|Kg|1000.50" }, satirlar);
                }
            }
            finally
            {
                Environment.CurrentDirectory = eskiKlasor;
                Directory.Delete(klasor, true);
            }
        }

        [Fact]
        public void B2BSepetiAcikSiparisSatirlariniFiyatlariylaDoldurur()
        {
            using (var vt = new VeriTabani())
            {
                // The current directory and console are saved here and restored in finally.
                string eskiKlasor = Environment.CurrentDirectory;
                var cikti = new StringWriter();
                var eskiCikti = Console.Out;
                try
                {
                    // The robot's own contexts are made with the app.config names: local.db and server.db here.
                    Environment.CurrentDirectory = vt.Klasor;
                    Console.SetOut(cikti);
                    using (var db = vt.Server())
                    {
                        // The Xpat fields name the page elements the robot looks up or clicks;
                        // FirmaKarOrani is 1.35 written in the current culture.
                        db.Firma.Add(new Firma
                        {
                            FirmaAdi = "Toptanci", FirmaKarOrani = 1.35.ToString(), XpatURL = "https://b2b.example/giris", XpatArama = "https://b2b.example/ara?q=",
                            Xpatusername = "kad", Xpatpassword = "sif", b2bKullanici = "magaza", b2bsifre = "gizli", XpatGirisButon = "giris ",
                            XpatUrunKartTextbox = "adet", XpatUrunKartFiyatLabel = "fiyat", XpatUrunkartSepeteEkleButon = "ekle", XpatSepeteGitButon = "sepet",
                            XpatSiparisTamamlaButon = "tamamla", XpatSiparisAdresChekBox = "adres", XpatSiparisAdresOnayButon = "adresOnay",
                            XpatSiparisAciklamaTextBox = "not", XpatSiparisMesafeliSozlesmeOnay = "sozlesme", siparisTamamlaNot = "Kapıda teslim"
                        });
                        // 111 and 222 are open orders for Toptanci, 444 is already confirmed with
                        // SiparisOnay 2, 555 belongs to another firm and 666 has SiparisDurumu 0;
                        // Miktar is the barcode's first digit.
                        foreach (var (barkod, firma, durum, onay) in new[] { ("111", "Toptanci", 1, 0.0), ("222", "Toptanci", 1, 0.0), ("444", "Toptanci", 1, 2.0), ("555", "Baska", 1, 0.0), ("666", "Toptanci", 0, 0.0) })
                            db.StokGirisRaporUrunler.Add(new StokGirisRaporUrunler { Barkod = barkod, FirmaAdiG1 = firma, SiparisDurumu = durum, SiparisOnay = onay, Miktar = barkod[0] - '0', ResimUrl = barkod + ".jpg" });
                        db.SaveChanges();
                    }
                    using (var db = vt.Yerel())
                    {
                        // 333 is the auxiliary barcode of 222, which the robot searches for when
                        // 222 is not found.
                        db.YardimciBarkod.Add(new YardimciBarkod { KontakBarkod = "222", YBarkod = "333" });
                        db.SaveChanges();
                    }

                    // otoB2B is created by its type name, with non-public constructors allowed.
                    var robot = Activator.CreateInstance(typeof(Form1).Assembly.GetType("telmeTia.otoB2B"), true);
                    // With no browser the login fails, and the user is told so, not only the console.
                    var mesajlar = Pencereler.Yanitla(() => Cagir(robot, "LoginToB2B", "Toptanci"));
                    // The same error text goes to the console and to exactly one message box.
                    Assert.Contains("Hata oluştu: ", cikti.ToString());
                    Assert.StartsWith("Hata oluştu: ", Assert.Single(mesajlar));

                    // The site: products 111 and 333 (the alternate of 222) with their prices.
                    var fiyatlar = new Dictionary<string, string> { ["111"] = "10,50 TL", ["333"] = "1.234,50 TL" };
                    // adimlar records every navigation, and every SendKeys or Click as
                    // criteria:value, with tık standing for a click.
                    var adimlar = new List<string>();
                    // adres is the last navigated address; its last three characters are the
                    // barcode the fake page answers for.
                    string adres = "";
                    IWebElement Eleman(By by) => Sahte.Yap<IWebElement>((ad, a) =>
                    {
                        // get_Text returns the price of the barcode at the end of the current
                        // address.
                        if (ad == "get_Text") return fiyatlar[adres.Substring(adres.Length - 3)];
                        if (ad == "SendKeys" || ad == "Click") adimlar.Add(by.Criteria + ":" + (a.Length > 0 ? a[0] : "tık"));
                        return null;
                    });
                    // Any INavigation call counts as going to its first argument, which becomes
                    // the current address.
                    var gezinti = Sahte.Yap<INavigation>((ad, a) => { adimlar.Add(adres = (string)a[0]); return null; });
                    // FindElements returns one element when the current barcode has a price and
                    // none otherwise; that empty result for 222 sends the robot on to 333.
                    var tarayici = Sahte.Yap<IWebDriver>((ad, a) =>
                        ad == "Navigate" ? gezinti
                        : ad == "FindElement" ? Eleman((By)a[0])
                        : ad == "FindElements" ? new ReadOnlyCollection<IWebElement>(fiyatlar.ContainsKey(adres.Substring(adres.Length - 3)) ? new[] { Eleman((By)a[0]) } : new IWebElement[0])
                        : (object)null);
                    // The fake goes into the private driver field, so the second login runs
                    // against it.
                    robot.GetType().GetField("driver", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(robot, tarayici);
                    Cagir(robot, "LoginToB2B", "Toptanci");

                    // Expected order: the login fields and button; then, for each open Toptanci
                    // row, a search, the amount and add-to-cart, with 222 followed by 333 at
                    // amount 2; and last, the cart and the order-completion steps with the note.
                    Assert.Equal(new[]
                    {
                        "https://b2b.example/giris", "#kad:magaza", "#sif:gizli", "giris:tık",
                        "https://b2b.example/ara?q=111", "adet:1", "ekle:tık",
                        "https://b2b.example/ara?q=222", "https://b2b.example/ara?q=333", "adet:2", "ekle:tık",
                        "sepet:tık", "tamamla:tık", "adres:tık", "adresOnay:tık", "not:Kapıda teslim", "sozlesme:tık"
                    }, adimlar);
                    using (var db = vt.Server())
                    {
                        var satirlar = db.StokGirisRaporUrunler.OrderBy(x => x.Barkod).ToList();
                        // 10,50 TL and 1.234,50 TL are read as 10.5 and 1234.5; rows that were not
                        // ordered keep null.
                        Assert.Equal(new double?[] { 10.5, 1234.5, null, null, null }, satirlar.Select(x => x.YeniAlisFiyat));
                        // The sale price is the purchase price times 1.35, rounded: 14.175 gives
                        // 14 and 1666.575 gives 1667.
                        Assert.Equal(new double?[] { 14, 1667, null, null, null }, satirlar.Select(x => x.Fiyat));
                        // 111 and 222 are marked ordered with 2, 444 already was, and 555 and 666
                        // keep 0.
                        Assert.Equal(new double?[] { 2, 2, 2, 0, 0 }, satirlar.Select(x => x.SiparisOnay));
                    }
                }
                finally
                {
                    // The console and directory are restored even when an assertion fails, since
                    // other tests share them.
                    Console.SetOut(eskiCikti);
                    Environment.CurrentDirectory = eskiKlasor;
                }
            }
        }
    }
}
