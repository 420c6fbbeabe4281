/*
 * Drives the StokPDF stock-entry window end to end under xUnit. Each test seeds a local and a
 * server database through VeriTabani, opens Form1 and clicks its menu item to get StokPDF. It then
 * plays the user's actions by setting private controls and invoking private handlers through
 * reflection. A list comes in either as a hand-built xlsx file put in the ENTEGRE computer's
 * folder, or as a drawn PNG that is cropped and read. The tests then check the grid, the total
 * boxes and the rows saved to Urunler, IslemOzet, StokGirisRaporUrunler and Firma. Within a test,
 * the list must be brought in before cells are edited or Kaydet runs.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace telmeTia.Tests
{
    /// <summary>
    /// Stock entry from a supplier list (StokPDF), opened from Form1's menu as the program does.
    /// </summary>
    public class StokPDFTests
    {
        /// <summary>
        /// Reads an instance field of any visibility by its exact name. GetField returns null for a
        /// wrong name, so a renamed control ends in a NullReferenceException here rather than a
        /// clear assertion.
        /// </summary>
        private static object Al(object o, string ad) =>
            o.GetType().GetField(ad, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);

        /// <summary>
        /// Invokes an instance method by name. Event handlers are called with the form as sender,
        /// and any exception they throw comes back wrapped in TargetInvocationException.
        /// </summary>
        private static object Cagir(object o, string ad, params object[] p) =>
            o.GetType().GetMethod(ad, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, p);

        /// <summary>
        /// Typed shortcut over Al for StokPDF's designer controls, e.g. K&lt;Button&gt;(f,
        /// "buttonListeyiAktar").
        /// </summary>
        private static T K<T>(StokPDF f, string ad) => (T)Al(f, ad);

        /// <summary>
        /// Polls a condition for up to 30 seconds. It pumps the message queue every 20 ms so work
        /// the form has started, such as the import that disables its button, can finish on the UI
        /// thread.
        /// </summary>
        private static void Bekle(Func<bool> kosul)
        {
            var sure = Stopwatch.StartNew();
            while (!kosul() && sure.Elapsed.TotalSeconds < 30) { Application.DoEvents(); Thread.Sleep(20); }
            // The condition is checked once more after the loop, so a timeout fails with a plain
            // assertion instead of hanging.
            Assert.True(kosul());
        }

        /// <summary>
        /// Firms BETA and ACME (25% margin), products ÇAY (stock 5) and ŞEKER, and KAHVE known only to
        /// the server; Form1 open, StokPDF opened from its menu.
        /// </summary>
        private static void Calistir(Action<StokPDF, Form1, VeriTabani, MesajKapatici> is_, Action<VeriTabani> hazirla = null)
        {
            // The form may switch the thread culture; it is captured here and put back in the
            // finally block so later tests parse numbers the same way.
            var kultur = Thread.CurrentThread.CurrentCulture;
            using (var vt = new VeriTabani())
            {
                using (var db = vt.Yerel())
                {
                    // Both firms get "1,25" as their margin: a multiplier in comma-decimal form,
                    // which the form shows as 25 and applies as 20 → 25 for a price.
                    foreach (var ad in new[] { "BETA", "ACME" })
                        db.Firma.Add(new Firma { FirmaAdi = ad, FirmaKarOrani = "1,25", XpatURL = "b2b.example", b2bKullanici = "k", b2bsifre = "s" });
                    // The ENTEGRE row's B3 points at the test folder; ExcelAktar relies on this,
                    // since the list file is written there.
                    db.Bilgisayar.Add(new Bilgisayar { BilgisayarAdi = "ENTEGRE", B3 = vt.Klasor });
                    // The row keyed by this machine's name gives the branch "1".
                    // AcilistaBekleyen... later adds a YerelBaglanti to it.
                    db.Bilgisayar.Add(new Bilgisayar { BilgisayarAdi = Environment.MachineName, Sube = "1", B1 = 0 });
                    // ÇAY starts with stock 5, so a list line of 2 must leave 7 after saving.
                    db.Urunler.Add(new Urunler { UrunBarkod = "8690000000011", UrunAdi = "ÇAY", KutuiciAdet = 1, SatisFiyati1 = 30, StokMiktari = 5 });
                    db.Urunler.Add(new Urunler { UrunBarkod = "8690000000028", UrunAdi = "ŞEKER", KutuiciAdet = 1, SatisFiyati1 = 10, StokMiktari = 0 });
                    db.SaveChanges();
                }
                using (var db = vt.Server())
                {
                    // KAHVE exists only on the server. Its local product row is therefore created
                    // on save, and in the branch-mode test the server's aux barcode can map it to
                    // ŞEKER.
                    db.Urunler.Add(new Urunler { UrunBarkod = "8690000000035", UrunAdi = "KAHVE" });
                    db.SaveChanges();
                }
                // Per-test seeding runs after the common rows and before Form1 opens, so the
                // form's startup queries see it.
                hazirla?.Invoke(vt);
                // The message closer is built with DialogResult.No and is passed to each test,
                // which reads the texts it collected from mesaj.Mesajlar.
                using (var mesaj = new MesajKapatici(DialogResult.No))
                using (var f1 = new Form1())
                {
                    f1.Show();
                    ((ToolStripMenuItem)Al(f1, "stokPDFToolStripMenuItem")).PerformClick();
                    // The menu click is expected to have opened StokPDF; the form is looked up by
                    // name in OpenForms.
                    var f = (StokPDF)Application.OpenForms["StokPDF"];
                    try { is_(f, f1, vt, mesaj); }
                    finally
                    {
                        // Every form but Form1 is disposed even when the test fails. This includes
                        // hidden helpers such as webOtoResimBul and second StokPDF windows. The
                        // list is copied first because disposing changes OpenForms.
                        foreach (var form in Application.OpenForms.Cast<Form>().Where(x => x != f1).ToList()) form.Dispose();
                        Thread.CurrentThread.CurrentCulture = kultur;
                        Thread.CurrentThread.CurrentUICulture = kultur;
                    }
                }
            }
        }

        /// <summary>The user clicks the firm box and picks the firm at that index.</summary>
        private static void FirmaSec(StokPDF f, int sira)
        {
            // The Click handler runs before the index is set, so the combo's items are in place
            // when an index is chosen.
            Cagir(f, "comboBoxFirma_Click", f, EventArgs.Empty);
            K<ComboBox>(f, "comboBoxFirma").SelectedIndex = sira;
        }

        /// <summary>
        /// A supplier's Excel list as the B2B site gives it: 9 header rows, then no, barcode, qty,
        /// unit, name, -, -, net price; a row starting "Sat" ends it. One barcode is unknown locally.
        /// </summary>
        private static void ExcelYaz(string dosya)
        {
            // Nine one-cell title rows come first, so the three product lines are sheet rows 10 to
            // 12 and the "Satır Toplamı" row is 13.
            var satirlar = Enumerable.Range(1, 9).Select(i => new object[] { "Başlık " + i }).Concat(new[]
            {
                new object[] { 1, "8690000000011", 2, "ADET", "ÇAY", "", "", 20 },
                new object[] { 2, "8690000000028", 10, "ADET", "ŞEKER", "", "", 3 },
                new object[] { 3, "8690000000035", 4, "ADET", "KAHVE", "", "", 50 },
                new object[] { "Satır Toplamı" }
            });
            // Builds the single worksheet by hand, with no shared-strings part. Every text cell is
            // an inline string.
            var sayfa = new StringBuilder("<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>");
            int r = 0;
            foreach (var satir in satirlar)
            {
                sayfa.Append($"<row r=\"{++r}\">");
                for (int c = 0; c < satir.Length; c++)
                {
                    // The column letter comes from 'A' + c, which is enough for the eight columns
                    // used here (A to H) but not past Z.
                    string hucre = (char)('A' + c) + r.ToString();
                    // Ints become numeric <v> cells and everything else becomes a string, so
                    // barcodes stay text while no, qty and price stay numbers.
                    sayfa.Append(satir[c] is int ? $"<c r=\"{hucre}\"><v>{satir[c]}</v></c>" : $"<c r=\"{hucre}\" t=\"inlineStr\"><is><t>{satir[c]}</t></is></c>");
                }
                sayfa.Append("</row>");
            }
            sayfa.Append("</sheetData></worksheet>");
            // The relationship namespace (rel) prefixes the relationship type URIs; the package
            // namespace (pkg) is the xmlns of the .rels parts.
            const string rel = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
            const string pkg = "http://schemas.openxmlformats.org/package/2006/relationships";
            // The parts are the minimum an OpenXML reader needs: content types, the package
            // relationship to the workbook, the workbook with one sheet, its relationship to
            // sheet1, and the sheet.
            var parcalar = new[]
            {
                ("[Content_Types].xml", "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>"),
                ("_rels/.rels", $"<Relationships xmlns=\"{pkg}\"><Relationship Id=\"rId1\" Type=\"{rel}/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>"),
                ("xl/workbook.xml", $"<workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"{rel}\"><sheets><sheet name=\"Liste\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>"),
                ("xl/_rels/workbook.xml.rels", $"<Relationships xmlns=\"{pkg}\"><Relationship Id=\"rId1\" Type=\"{rel}/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>"),
                ("xl/worksheets/sheet1.xml", sayfa.ToString())
            };
            // Disposing the archive writes the central directory; each entry stream is closed by
            // its StreamWriter before the next entry is made.
            using (var zip = new ZipArchive(File.Create(dosya), ZipArchiveMode.Create))
                foreach (var (ad, xml) in parcalar)
                    using (var yaz = new StreamWriter(zip.CreateEntry(ad).Open()))
                        yaz.Write(xml);
        }

        /// <summary>Web list mode, firm ACME (or the firm at that index), then "Listeyi Aktar" reads the newest Excel file of the ENTEGRE folder.</summary>
        private static void ExcelAktar(StokPDF f, VeriTabani vt, int firma = 1)
        {
            // The file is named liste.xlsx in the ENTEGRE folder; it is the only Excel file there
            // unless a test writes more.
            ExcelYaz(Path.Combine(vt.Klasor, "liste.xlsx"));
            // Web list mode is set before the firm is picked, so the firm choice is made in that
            // mode.
            K<CheckBox>(f, "checkBoxWebdenListeAl").Checked = true;
            FirmaSec(f, firma);
            Cagir(f, "buttonListeyiAktar_Click", f, EventArgs.Empty);
            // The import button is re-enabled once the import ends, which marks the grid as
            // filled.
            Bekle(() => K<Button>(f, "buttonListeyiAktar").Enabled);
        }

        /// <summary>"Listeyi Stoğa Gir"; the photo check of a new barcode reaches no host.</summary>
        private static void Kaydet(StokPDF f)
        {
            // The default proxy is swapped for a local address on port 9, so any WebRequest that
            // uses it during the save goes nowhere outside the machine.
            var vekil = WebRequest.DefaultWebProxy;
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:9");
            // The previous proxy is restored in finally so a failed save does not leak this
            // setting into other tests.
            try { K<Button>(f, "buttonListeyiStokGir").PerformClick(); }
            finally { WebRequest.DefaultWebProxy = vekil; }
        }

        private static DataGridView Grid(StokPDF f) => K<DataGridView>(f, "dataGridView1");

        /// <summary>
        /// Returns one grid column as strings, leaving out the new-row placeholder line, so the
        /// count matches the list lines.
        /// </summary>
        private static string[] Sutun(StokPDF f, int c) =>
            Grid(f).Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => Convert.ToString(r.Cells[c].Value)).ToArray();

        /// <summary>
        /// The totals use Turkish formatting with a decimal comma, e.g. "291,6", so they are parsed
        /// with tr-TR whatever the thread culture is.
        /// </summary>
        private static decimal Sayi(StokPDF f, string kutu) => decimal.Parse(K<TextBox>(f, kutu).Text, CultureInfo.GetCultureInfo("tr-TR"));

        [Fact]
        public void ExcelListesiGrideAlinirToplamHesaplanir()
        {
            // Three lines: 2×20=40, 10×3=30 and 4×50=200, so both the slip total and the grand
            // total are 270.
            Calistir((f, f1, vt, mesaj) =>
            {
                ExcelAktar(f, vt);
                // The firm's "1,25" is shown as a percentage, 25.
                Assert.Equal("25", K<TextBox>(f, "FirmaKarOranitextBox7").Text);
                Assert.Equal(new[] { "8690000000011", "8690000000028", "8690000000035" }, Sutun(f, 0));
                // Column 5 is the line total, quantity × unit price, formatted with two decimals.
                Assert.Equal(new[] { "40,00", "30,00", "200,00" }, Sutun(f, 5));
                // Column 7 is the sale price, price × 1,25 rounded to a whole number: 20→25,
                // 3→3,75→4, 50→62,5→63.
                Assert.Equal(new[] { "25", "4", "63" }, Sutun(f, 7));
                // Column 10 holds the existing local sale price (30 for ÇAY, 10 for ŞEKER); KAHVE
                // has none locally, so it is empty.
                Assert.Equal(new[] { "30", "10", "" }, Sutun(f, 10));
                Assert.Equal(270m, Sayi(f, "FisTutarTextBox"));
                Assert.Equal(270m, Sayi(f, "ToplamTextBox"));
            });
        }

        [Fact]
        public void KayitUrunleriRaporuVeFisOzetiniYazar()
        {
            // Saving the imported ACME list updates ÇAY, creates KAHVE and writes a report and a
            // slip summary.
            Calistir((f, f1, vt, mesaj) =>
            {
                ExcelAktar(f, vt);
                // The slip number is read before saving because the form is disposed afterwards.
                int fisNo = int.Parse(K<Label>(f, "fisnolabel").Text);
                Kaydet(f);
                Assert.Contains("Bu Fişin Toptancıya Ödemesi Yapıldı mı?", mesaj.Mesajlar);
                Assert.Equal("Yeni ürünler kayıt edildi , Mevcut olan ürünler güncellendi!", mesaj.Mesajlar.Last());
                using (var db = vt.Yerel())
                {
                    var cay = db.Urunler.Single(x => x.UrunBarkod == "8690000000011");
                    // ÇAY: stock 5+2=7, sale price becomes the computed 25 and purchase price the
                    // list's 20.
                    Assert.Equal(7, cay.StokMiktari);
                    Assert.Equal(25, cay.SatisFiyati1);
                    Assert.Equal(20, cay.AlisFiyati);
                    var kahve = db.Urunler.Single(x => x.UrunBarkod == "8690000000035");
                    Assert.Equal("KAHVE", kahve.UrunAdi);
                    Assert.Equal(4, kahve.StokMiktari);
                    // KAHVE is created from its line: stock 4 and sale price 63, from 50×1,25
                    // rounded.
                    Assert.Equal(63, kahve.SatisFiyati1);
                    Assert.Equal(new[] { "ÇAY", "ŞEKER", "KAHVE" }, db.StokGirisRaporUrunler.OrderBy(x => x.Id).Select(x => x.Ad).ToArray());
                    // Report lines and the summary store the slip number negated, e.g. slip 123 is
                    // saved as -123.
                    Assert.All(db.StokGirisRaporUrunler.ToList(), x => Assert.Equal(-fisNo, x.FisNo));
                    var ozet = db.IslemOzet.Single();
                    Assert.Equal(-fisNo, ozet.IslemNo);
                    Assert.Equal(270, ozet.AlisFiyatiToplam);
                    // With the payment question answered No, the slip total is written as a debt
                    // in Xpat10: 0 - 270 = "-270".
                    Assert.Equal("-270", db.Firma.Single(x => x.FirmaAdi == "ACME").Xpat10);
                }
                // The slip total and firm name are also passed back to the Form1 that opened the
                // window.
                Assert.Equal(270, f1.FisToplam);
                Assert.Equal("ACME", f1.ListeGirilenFirma);
                // The unknown barcode's photo is looked for by the hidden image finder.
                Bekle(() => Application.OpenForms["webOtoResimBul"] != null);
                // Saving closes the StokPDF window.
                Assert.True(f.IsDisposed);
            });
        }

        [Fact]
        public void KaydedilenListedenSonraBaskaFirmaninListesiYeniFisNoAlir()
        {
            Calistir((f, f1, vt, mesaj) =>
            {
                // The ACME list is saved first; the second window then saves a GAMA list, and the
                // two summaries must carry different slip numbers.
                ExcelAktar(f, vt);
                int acmeFis = int.Parse(K<Label>(f, "fisnolabel").Text);
                Kaydet(f);
                // Slip numbers are made from the clock to the second.
                Thread.Sleep(1000);
                ((ToolStripMenuItem)Al(f1, "stokPDFToolStripMenuItem")).PerformClick();
                // A fresh StokPDF from the menu, since the first one is disposed on save.
                var f2 = (StokPDF)Application.OpenForms["StokPDF"];
                // GAMA: the list's first firm is already selected when it is bound, so FirmaSec(0) would change nothing.
                ExcelAktar(f2, vt, 2);
                Kaydet(f2);
                using (var db = vt.Yerel())
                {
                    var ozet = db.IslemOzet.OrderBy(x => x.Id).ToList();
                    Assert.Equal(new[] { "ACME", "GAMA" }, ozet.Select(x => x.Firma).ToArray());
                    Assert.Equal(-acmeFis, ozet[0].IslemNo);
                    // Both slips total 270 because the same Excel file is imported for both firms.
                    Assert.NotEqual(ozet[0].IslemNo, ozet[1].IslemNo);
                    Assert.All(ozet, x => Assert.Equal(270, x.AlisFiyatiToplam));
                    // The GAMA report lines carry the second summary's number, not ACME's.
                    Assert.All(db.StokGirisRaporUrunler.Where(x => x.FirmaAdiG1 == "GAMA").ToList(), x => Assert.Equal(ozet[1].IslemNo, x.FisNo));
                }
            }, vt =>
            {
                using (var db = vt.Yerel())
                {
                    // A third firm with the same margin and B2B fields as the others.
                    db.Firma.Add(new Firma { FirmaAdi = "GAMA", FirmaKarOrani = "1,25", XpatURL = "b2b.example", b2bKullanici = "k", b2bsifre = "s" });
                    db.SaveChanges();
                }
            });
        }

        /// <summary>
        /// A column button (Barkod, Miktar, Fiyat), then a photographed list of these lines as "Resim Seç"
        /// loads it, cropped whole, and "Oku".
        /// </summary>
        private static void ResimdenOku(StokPDF f, VeriTabani vt, string buton, string satirlar)
        {
            // One PNG per column button, e.g. BarkodButon.png, in the test folder, so repeated
            // reads in one test overwrite it.
            string resim = Path.Combine(vt.Klasor, buton + ".png");
            using (var bmp = new Bitmap(900, 300))
            using (var g = Graphics.FromImage(bmp))
            using (var yazi = new Font(FontFamily.GenericSansSerif, 40))
            {
                g.Clear(Color.White);
                // Each '\n' in the text gives one drawn line, so one line of the picture should
                // become one grid row.
                g.DrawString(satirlar, yazi, Brushes.Black, 40, 40);
                bmp.Save(resim);
            }
            // The column button picks which grid column the read text fills.
            K<Button>(f, buton).PerformClick();
            // What "Resim Seç" does once the file dialog returns the file.
            var kutu = K<PictureBox>(f, "pictureBox1");
            f.GetType().GetField("originalImage", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(f, new Bitmap(resim));
            kutu.Image = K<Bitmap>(f, "originalImage");
            // A drag from (0,0) to the box's full width and height selects the whole picture for
            // cropping.
            Cagir(f, "pictureBox1_MouseDown", kutu, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Cagir(f, "pictureBox1_MouseMove", kutu, new MouseEventArgs(MouseButtons.Left, 0, kutu.Width, kutu.Height, 0));
            Cagir(f, "pictureBox1_MouseUp", kutu, new MouseEventArgs(MouseButtons.Left, 0, kutu.Width, kutu.Height, 0));
            // The crop result must be shown in pictureBox2 before reading.
            K<Button>(f, "buttonCropImage").PerformClick();
            Assert.NotNull(K<PictureBox>(f, "pictureBox2").Image);
            // The crop is saved under the relative folder "C:\telmeTia\KırpılmışResimler": keep it out of the build tree.
            string klasor = Directory.GetCurrentDirectory();
            // The working directory is changed only around "Oku", where the crop is written and
            // read.
            Directory.SetCurrentDirectory(vt.Klasor);
            K<Button>(f, "button4").PerformClick();
            Directory.SetCurrentDirectory(klasor);
        }

        [Fact]
        public void KirpilanListeResmiOkunupGrideYazilir()
        {
            Calistir((f, f1, vt, mesaj) =>
            {
                // Local list mode with ACME; the rows come only from the photo, not from a file.
                K<CheckBox>(f, "YerelListecheckBox").Checked = true;
                FirmaSec(f, 1);
                ResimdenOku(f, vt, "BarkodButon", "8690000000011\n8690000000035");
                // The two drawn barcodes become two rows in column 0, in drawn order.
                Assert.Equal(new[] { "8690000000011", "8690000000035" }, Sutun(f, 0));
                // The cropped image file named in resimPath no longer exists after reading.
                Assert.False(File.Exists(K<Label>(f, "resimPath").Text));
                // Exactly one ListeResimKontrol window is open after reading.
                Assert.NotNull(Application.OpenForms.OfType<ListeResimKontrol>().SingleOrDefault());
            });
        }

        [Fact]
        public void DuzineSatiriFiyatOkununcaKoliIciniKorurYeniUrunStoguAdetGirer()
        {
            Calistir((f, f1, vt, mesaj) =>
            {
                K<CheckBox>(f, "YerelListecheckBox").Checked = true;
                FirmaSec(f, 1);
                // 8690000000042 is in neither database, so it is saved as a new product with the
                // name typed into column 1.
                ResimdenOku(f, vt, "BarkodButon", "8690000000042");
                Grid(f).Rows[0].Cells[1].Value = "FINDIK";
                ResimdenOku(f, vt, "MiktarButon", "3 DZ");
                // "3 DZ" puts 12 in column 6, the per-box count.
                Assert.Equal("12", Sutun(f, 6)[0]);
                ResimdenOku(f, vt, "FiyatButon", "24.00");
                // Reading the price afterwards keeps quantity 3 and box count 12; the later price
                // read does not reset them.
                Assert.Equal("3", Sutun(f, 2)[0]);
                Assert.Equal("12", Sutun(f, 6)[0]);
                Kaydet(f);
                using (var db = vt.Yerel())
                {
                    var urun = db.Urunler.Single(x => x.UrunBarkod == "8690000000042");
                    // Stock is entered in units: 3 dozen × 12 = 36, and the product keeps
                    // KutuiciAdet 12.
                    Assert.Equal(36, urun.StokMiktari);
                    Assert.Equal(12, urun.KutuiciAdet);
                }
            });
        }

        [Fact]
        public void HucreDegisinceSatirVeFisToplamiYenidenHesaplanir()
        {
            Calistir((f, f1, vt, mesaj) =>
            {
                ExcelAktar(f, vt);
                var satir = Grid(f).Rows[0];
                // ÇAY's quantity 2→3: line total 3×20=60, slip total 270-40+60=290.
                satir.Cells[2].Value = "3";
                Assert.Equal("60,00", satir.Cells[5].Value);
                Assert.Equal(290m, Sayi(f, "FisTutarTextBox"));
                // Price 24: line total 3×24=72, sale price 24×1,25=30.
                satir.Cells[4].Value = "24";
                Assert.Equal("72,00", satir.Cells[5].Value);
                Assert.Equal("30,00", satir.Cells[7].Value);
                // Editing the total works backwards: 90 / 3 = unit price 30, and the grand total
                // is 90+30+200=320.
                satir.Cells[5].Value = "90";
                Assert.Equal("30,00", satir.Cells[4].Value);
                Assert.Equal(320m, Sayi(f, "ToplamTextBox"));
            });
        }

        [Fact]
        public void GriddeDuzeltilenToplamKaydedilir()
        {
            Calistir((f, f1, vt, mesaj) =>
            {
                ExcelAktar(f, vt);
                // Row 0 quantity 3 → 60 and row 1 price 4 → 10×4=40, so the total is
                // 60+40+200=300.
                Grid(f).Rows[0].Cells[2].Value = "3";
                Grid(f).Rows[1].Cells[4].Value = "4";
                Assert.Equal(300m, Sayi(f, "ToplamTextBox"));
                Kaydet(f);
                using (var db = vt.Yerel())
                {
                    var ozet = db.IslemOzet.Single();
                    Assert.Equal(300, ozet.AlisFiyatiToplam);
                    Assert.Equal(300, ozet.Gider);
                    // The firm's earlier balance of -100 less the 300 slip gives "-400".
                    Assert.Equal("-400", db.Firma.Single(x => x.FirmaAdi == "ACME").Xpat10);
                }
            }, vt =>
            {
                using (var db = vt.Yerel())
                {
                    // ACME starts with a debt of 100 so the test can show that the new slip is
                    // added to it.
                    db.Firma.Single(x => x.FirmaAdi == "ACME").Xpat10 = "-100";
                    db.SaveChanges();
                }
            });
        }

        [Fact]
        public void BaskaSubeKaydindaOdenmeyenFisFirmaBorcunaYazilir()
        {
            Calistir((f, f1, vt, mesaj) =>
            {
                ExcelAktar(f, vt);
                // Branch 2 is set with the other-branch box checked; the summary goes to the
                // server carrying that branch.
                K<TextBox>(f, "SubeNoTextBox").Text = "2";
                K<CheckBox>(f, "BasKaSubeCheckBox").Checked = true;
                Kaydet(f);
                using (var db = vt.Server())
                    Assert.Equal("2", db.IslemOzet.Single().Sube);
                using (var db = vt.Yerel())
                    Assert.Equal("-270", db.Firma.Single(x => x.FirmaAdi == "ACME").Xpat10);
            });
        }

        /// <summary>In branch mode, KAHVE's barcode is on the server an aux barcode of ŞEKER: its row adds to ŞEKER.</summary>
        [Fact]
        public void BaskaSubeKaydindaSunucuYardimciBarkoduAnaUruneYazilir()
        {
            Calistir((f, f1, vt, mesaj) =>
            {
                ExcelAktar(f, vt);
                K<TextBox>(f, "SubeNoTextBox").Text = "2";
                K<CheckBox>(f, "BasKaSubeCheckBox").Checked = true;
                Kaydet(f);
                using (var db = vt.Yerel())
                    Assert.Equal(14, db.Urunler.Single(x => x.UrunBarkod == "8690000000028").StokMiktari);
            }, vt =>
            {
                using (var db = vt.Server())
                {
                    // Only the server has this mapping; the local database has no aux barcode.
                    db.YardimciBarkod.Add(new YardimciBarkod { YBarkod = "8690000000035", KontakBarkod = "8690000000028" });
                    db.SaveChanges();
                }
            });
        }

        [Fact]
        public void AyniFiseEklenenListeGideriYeniToplamOlur()
        {
            Calistir((f, f1, vt, mesaj) =>
            {
                // The same ACME list is saved twice through two windows on the same slip.
                ExcelAktar(f, vt);
                Kaydet(f);
                ((ToolStripMenuItem)Al(f1, "stokPDFToolStripMenuItem")).PerformClick();
                var f2 = (StokPDF)Application.OpenForms["StokPDF"];
                ExcelAktar(f2, vt);
                // The second window's total includes the first slip: 270 + 270 = 540.
                Assert.Equal(540m, Sayi(f2, "ToplamTextBox"));
                Kaydet(f2);
                using (var db = vt.Yerel())
                {
                    // Still a single summary row, now updated to 540 instead of a second row being
                    // added.
                    var ozet = db.IslemOzet.Single();
                    Assert.Equal(540, ozet.AlisFiyatiToplam);
                    Assert.Equal(540, ozet.Gider);
                }
            });
        }

        [Fact]
        public void BarkoduBosSatirdaKayitDurupFisOzetiYazilir()
        {
            Calistir((f, f1, vt, mesaj) =>
            {
                ExcelAktar(f, vt);
                // Clearing the second line's barcode stops the save at that line.
                Grid(f).Rows[1].Cells[0].Value = null;
                Kaydet(f);
                Assert.Contains("Girilecek Veri Yok", mesaj.Mesajlar);
                using (var db = vt.Yerel())
                {
                    // The first line was still processed before the stop: ÇAY went from 5 to 7.
                    Assert.Equal(7, db.Urunler.Single(x => x.UrunBarkod == "8690000000011").StokMiktari);
                    // The summary is written even though the save stopped.
                    Assert.Equal("ACME", db.IslemOzet.Single().Firma);
                }
            });
        }

        [Fact]
        public void KaydiOlmayanFirmaAdiylaFisOzetiYazilir()
        {
            Calistir((f, f1, vt, mesaj) =>
            {
                ExcelAktar(f, vt);
                // Typed text with no matching Firma row: no payment question is asked, yet the
                // save goes through.
                K<ComboBox>(f, "comboBoxFirma").Text = "ZETA";
                Kaydet(f);
                Assert.DoesNotContain("Bu Fişin Toptancıya Ödemesi Yapıldı mı?", mesaj.Mesajlar);
                Assert.Equal("Yeni ürünler kayıt edildi , Mevcut olan ürünler güncellendi!", mesaj.Mesajlar.Last());
                using (var db = vt.Yerel())
                {
                    // The summary keeps the typed name, and the products are still updated.
                    Assert.Equal("ZETA", db.IslemOzet.Single().Firma);
                    Assert.Equal(7, db.Urunler.Single(x => x.UrunBarkod == "8690000000011").StokMiktari);
                }
            });
        }

        [Fact]
        public void TopluKdvVeIskontoTumSatirlaraUygulanir()
        {
            Calistir((f, f1, vt, mesaj) =>
            {
                ExcelAktar(f, vt);
                // 20% VAT on every line: 40→48, 30→36, 200→240.
                K<Button>(f, "button20KDV").PerformClick();
                Assert.Equal(new[] { "20", "20", "20" }, Sutun(f, 9));
                Assert.Equal(new[] { "48,00", "36,00", "240,00" }, Sutun(f, 5));
                // A 10% discount after VAT: 48×0,9=43,20, 36×0,9=32,40, 240×0,9=216.
                K<ComboBox>(f, "comboBoxiskonto").SelectedItem = "10";
                Assert.Equal(new[] { "10", "10", "10" }, Sutun(f, 8));
                Assert.Equal(new[] { "43,20", "32,40", "216,00" }, Sutun(f, 5));
                // Sale prices follow the net cost: 20×1,2×0,9=21,6×1,25=27; 3→3,24×1,25=4,05→4;
                // 50→54×1,25=67,5→68.
                Assert.Equal(new[] { "27,00", "4,00", "68,00" }, Sutun(f, 7));
                // The slip total is 43,20+32,40+216=291,6.
                Assert.Equal(291.6m, Sayi(f, "FisTutarTextBox"));
            });
        }

        [Fact]
        public void EnterHucreyiBolerBackspaceBirlestirir()
        {
            Calistir((f, f1, vt, mesaj) =>
            {
                ExcelAktar(f, vt);
                var grid = Grid(f);
                // The name is changed first so Enter has two words to split.
                grid.Rows[0].Cells[1].Value = "ÇAY SİYAH";
                // Enter at position 4 splits "ÇAY SİYAH" after the space; the rest goes to a new
                // line and the names below move down one row.
                Tus(f, 0, 4, Keys.Enter);
                Assert.Equal(new[] { "ÇAY ", "SİYAH", "ŞEKER", "KAHVE" }, Sutun(f, 1));
                // Column 0 does not move with the names: the third row still holds KAHVE's
                // barcode.
                Assert.Equal("8690000000035", Sutun(f, 0)[2]);
                // Backspace at the start of row 1 joins it to row 0 with a space, so "ÇAY " + " "
                // + "SİYAH" has two spaces, and the extra row goes away.
                Tus(f, 1, 0, Keys.Back);
                Assert.Equal(new[] { "ÇAY  SİYAH", "ŞEKER", "KAHVE" }, Sutun(f, 1));
            });
        }

        /// <summary>Edits the name cell of that row, puts the cursor at pos, presses the key and leaves the cell.</summary>
        private static void Tus(StokPDF f, int satir, int pos, Keys tus)
        {
            var grid = Grid(f);
            // Only the name column, 1, is edited by this helper.
            grid.CurrentCell = grid.Rows[satir].Cells[1];
            Assert.True(grid.BeginEdit(false));
            ((TextBox)grid.EditingControl).SelectionStart = pos;
            // ProcessCmdKey is called directly with an empty Message, because the handler only
            // needs the key value.
            Cagir(f, "ProcessCmdKey", new Message(), tus);
            // Committing the edit lets the next Tus or assertion see the stored cell values.
            grid.EndEdit();
        }

        [Fact]
        public void AcilistaBekleyenVeGirilenListelerinFirmalariSecilir()
        {
            Calistir((f, f1, vt, mesaj) =>
            {
                var firmalar = K<ComboBox>(f, "comboBoxFirma");
                // Pending lists (List null or empty) of shop magaza1 give the firm names from the
                // file names, in lower case.
                Assert.Equal(new[] { "acme", "beta" }, firmalar.Items.Cast<string>().ToArray());
                K<CheckBox>(f, "GirilenListeCheckBox").Checked = true;
                // The entered-list box switches to the lists marked "Girildi": acme2 and gama.
                Assert.Equal(new[] { "acme2", "gama" }, firmalar.Items.Cast<string>().ToArray());
            }, vt =>
            {
                using (var db = vt.Yerel())
                {
                    // This machine's row names shop magaza1, which the image file names start
                    // with.
                    db.Bilgisayar.Single(x => x.BilgisayarAdi == Environment.MachineName).YerelBaglanti = "magaza1";
                    db.SaveChanges();
                }
                using (var db = vt.Server())
                {
                    // magaza2_zeta is another shop's list and must appear in neither view.
                    foreach (var (url, durum) in new[] { ("magaza1_acme.jpg", null), ("magaza1_acme2.jpg", "Girildi"), ("magaza1_beta.jpg", ""), ("magaza1_gama.jpg", "Girildi"), ("magaza2_zeta.jpg", null) })
                        db.FirmaResimBilgiler.Add(new FirmaResimBilgiler { ResimUrl = "uploads/UrunList/" + url, List = durum });
                    db.SaveChanges();
                }
            });
        }

        [Fact]
        public void MagazaAdiYokkenListeResimleriAtlanirEkranAcilir()
        {
            // This machine's row names no shop (as a new local database has it): no list photo is its own.
            Calistir((f, f1, vt, mesaj) =>
            {
                var firmalar = K<ComboBox>(f, "comboBoxFirma");
                // No shop name means no file matches, so both views stay empty.
                Assert.Empty(firmalar.Items);
                // The window still opens fully: a slip number is shown.
                Assert.NotEqual("", K<Label>(f, "fisnolabel").Text);
                K<CheckBox>(f, "GirilenListeCheckBox").Checked = true;
                Assert.Empty(firmalar.Items);
            }, vt =>
            {
                using (var db = vt.Server())
                {
                    foreach (var (url, durum) in new[] { ("magaza1_acme.jpg", null), ("magaza1_gama.jpg", "Girildi") })
                        db.FirmaResimBilgiler.Add(new FirmaResimBilgiler { ResimUrl = "uploads/UrunList/" + url, List = durum });
                    db.SaveChanges();
                }
            });
        }

        [Fact]
        public void SatisFiyatiElleGirilinceEnterFisToplaminiSifirlamaz()
        {
            Calistir((f, f1, vt, mesaj) =>
            {
                ExcelAktar(f, vt);
                var grid = Grid(f);
                // The first line's sale price typed by hand and committed with Enter at the end of the text.
                grid.CurrentCell = grid.Rows[0].Cells[7];
                Assert.True(grid.BeginEdit(false));
                var kutu = (TextBox)grid.EditingControl;
                kutu.Text = "30";
                // The caret at the end means Enter commits rather than splitting the text.
                kutu.SelectionStart = kutu.Text.Length;
                Cagir(f, "ProcessCmdKey", new Message(), Keys.Enter);
                // Enter again, no cell being edited: the totals are worked out anew.
                Cagir(f, "ProcessCmdKey", new Message(), Keys.Enter);
                // The sale price does not enter the cost totals, which stay 270.
                Assert.Equal(270m, Sayi(f, "FisTutarTextBox"));
                Assert.Equal(270m, Sayi(f, "ToplamTextBox"));
                Kaydet(f);
                using (var db = vt.Yerel())
                {
                    Assert.Equal(270, db.IslemOzet.Single().AlisFiyatiToplam);
                    // The saved summary and the debt use the same 270.
                    Assert.Equal("-270", db.Firma.Single(x => x.FirmaAdi == "ACME").Xpat10);
                }
            });
        }

        [Fact]
        public void ResmeTiklayincaResimBulucuGizliAcilir()
        {
            Calistir((f, f1, vt, mesaj) =>
            {
                // A known barcode in StokBarkod; clicking the picture looks up its photo.
                K<TextBox>(f, "StokBarkod").Text = "8690000000011";
                Cagir(f, "pictureBox1_Click", f, EventArgs.Empty);
                Bekle(() => Application.OpenForms["webOtoResimBul"] != null);
                // The finder window is open but hidden.
                Assert.False(Application.OpenForms["webOtoResimBul"].Visible);
            });
        }

        /// <summary>
        /// The UI thread's messages one by one for two seconds: Application.DoEvents would not return while
        /// the browser pane is shown without the WebView2 runtime, as its paint message never ends.
        /// </summary>
        private static void Pompala()
        {
            // Internal WinForms class whose message-loop methods are reached through reflection,
            // since none of them are public.
            var xplat = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI");
            Func<string, MethodInfo> yontem = ad => xplat.GetMethod(ad, BindingFlags.NonPublic | BindingFlags.Static);
            var msg = new object[] { Activator.CreateInstance(typeof(Form).Assembly.GetType("System.Windows.Forms.MSG")) };
            // PeekMessage's arguments: the queue from StartLoop, the MSG slot, no window filter,
            // no message range, and the remove flag.
            var p = new[] { yontem("StartLoop").Invoke(null, new object[] { Thread.CurrentThread }), null, IntPtr.Zero, 0, 0, 1u };
            var sure = Stopwatch.StartNew();
            while (sure.Elapsed.TotalSeconds < 2)
            {
                // Reflection writes a by-ref argument back into the array, so the MSG is put in
                // before the call and read back after it.
                p[1] = msg[0];
                // An empty queue sleeps 10 ms rather than spinning until the two seconds are up.
                if (!(bool)yontem("PeekMessage").Invoke(null, p)) { Thread.Sleep(10); continue; }
                msg[0] = p[1];
                yontem("TranslateMessage").Invoke(null, msg);
                yontem("DispatchMessage").Invoke(null, msg);
            }
        }

        [Fact]
        public void B2BAcilincaAktarVeVazgecDugmeleriCizilir()
        {
            Calistir((f, f1, vt, mesaj) =>
            {
                // Each new window opens further right on the test display: keep the pane on the screen.
                f.Location = Point.Empty;
                K<CheckBox>(f, "checkBoxWebdenListeAl").Checked = true;
                FirmaSec(f, 1);
                // Opens the B2B browser pane for ACME in web list mode.
                K<Button>(f, "button3").PerformClick();
                Pompala();
                // Read back from the screen: a drawn button shows a dark caption on its light face (an undrawn one is bare).
                foreach (var ad in new[] { "buttonListeyiAktar", "buttonVazgec" })
                {
                    var dugme = K<Button>(f, ad);
                    using (var bmp = new Bitmap(dugme.Width, dugme.Height))
                    {
                        using (var g = Graphics.FromImage(bmp))
                            g.CopyFromScreen(dugme.PointToScreen(Point.Empty), Point.Empty, dugme.Size);
                        var renkler = Enumerable.Range(0, bmp.Width * bmp.Height).Select(i => bmp.GetPixel(i % bmp.Width, i / bmp.Width).GetBrightness()).ToList();
                        // A light pixel (brightness above 0,7) for the face and a dark one (below
                        // 0,3) for the caption must both be present.
                        Assert.Contains(renkler, p => p > 0.7);
                        Assert.Contains(renkler, p => p < 0.3);
                    }
                }
            });
        }
    }
}
