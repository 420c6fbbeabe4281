/*
 * xUnit tests that drive the till program the way a user does, through Form1's menu and buttons.
 * Each test runs inside Calistir, which seeds a local and a server database through VeriTabani,
 * opens Form1, runs the test body and closes every form left open. Private fields and handlers are
 * reached by reflection through Alan, Cagir and the Gizli flags. Dialogs and message boxes go
 * through Yanitla, and its returned list of message texts is checked. Printouts are routed onto
 * Kagit, which draws pages on a bitmap and counts them, so the tests can assert page counts
 * without a printer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static telmeTia.Tests.Pencereler;

namespace telmeTia.Tests
{
    /// <summary>
    /// Web orders (SepetListe) and the till dialogs (KasaIade, iskonto, Dekontlar, KasaDirekSatis),
    /// opened from Form1 as the program opens them, and the A4, slip and cargo label printouts.
    /// </summary>
    public class SepetTests
    {
        /// <summary>
        /// Public and non-public instance members only. Alan and Cagir use these flags, so they
        /// reach private fields and event handlers but not static members.
        /// </summary>
        const BindingFlags Gizli = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        /// <summary>
        /// Draws pages on a bitmap instead of a printer and counts them. Mono's PrintDocument.Print reads
        /// PageSettings.PaperSize, which throws unless CUPS lists a printer, so the pages run here through
        /// the document's own OnPrintPage and the print then stops.
        /// </summary>
        class Kagit : PrintController
        {
            /// <summary>
            /// Pages drawn in the last print job. Tests read it after the program's own Print call
            /// has returned.
            /// </summary>
            public int Sayfa;
            /// <summary>
            /// Runs the whole job in here. Each pass calls PrintDocument's protected OnPrintPage
            /// with fresh arguments: an 850x1200 bitmap, a 627x969 margin box at 100,100 and an
            /// 827x1169 page, in hundredths of an inch. Setting Cancel afterwards stops
            /// PrintDocument before it starts its own page loop.
            /// </summary>
            public override void OnStartPrint(PrintDocument d, PrintEventArgs e)
            {
                PrintPageEventArgs s;
                do typeof(PrintDocument).GetMethod("OnPrintPage", Gizli).Invoke(d, new object[] { s = new PrintPageEventArgs(Graphics.FromImage(new Bitmap(850, 1200)), new Rectangle(100, 100, 627, 969), new Rectangle(0, 0, 827, 1169), d.DefaultPageSettings) });
                while (++Sayfa < 100 && s.HasMorePages);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Reads a field by name on the object's runtime type. An unknown name makes GetField
        /// return null, and the test fails on the GetValue call.
        /// </summary>
        static object Alan(object o, string ad) => o.GetType().GetField(ad, Gizli).GetValue(o);
        /// <summary>
        /// Invokes an instance method by name. A name with several overloads makes GetMethod throw
        /// AmbiguousMatchException.
        /// </summary>
        static object Cagir(object o, string ad, params object[] p) => o.GetType().GetMethod(ad, Gizli).Invoke(o, p);
        /// <summary>
        /// Controls.Find searches nested containers. The first match is taken, and the test fails
        /// with an index error when there is none.
        /// </summary>
        static T Bul<T>(Control c, string ad) where T : Control => (T)c.Controls.Find(ad, true)[0];
        /// <summary>
        /// Swaps the controller of a PrintDocument held in a field, so a later Print started by the
        /// program's own code draws onto the returned Kagit.
        /// </summary>
        static Kagit KagitVer(object o, string alan) { var k = new Kagit(); ((PrintDocument)Alan(o, alan)).PrintController = k; return k; }

        /// <summary>Prints through the object's own PrintPage handler onto a Kagit.</summary>
        static int Bas(object o, string isleyici)
        {
            // Builds its own PrintDocument, so Bas needs only a handler method and not a document
            // owned by the object.
            var k = new Kagit();
            var d = new PrintDocument { PrintController = k };
            // Binds the named instance method as the handler. It must have the
            // PrintPageEventHandler signature, or CreateDelegate throws.
            d.PrintPage += (PrintPageEventHandler)Delegate.CreateDelegate(typeof(PrintPageEventHandler), o, isleyici);
            d.Print();
            return k.Sayfa;
        }

        /// <summary>
        /// Two products, customer Ali (no 7, balance 100), this machine's Bilgisayar row, web order
        /// SP1 of Ali (2 Çay at 10, 3 Şeker at 5 = 35) and order SP2 on the server, and Form1 open.
        /// </summary>
        static void Calistir(Action<Form1, VeriTabani> is_)
        {
            // Disposing vt at the end of the using block covers both databases, so each test
            // starts from this seed alone.
            using (var vt = new VeriTabani())
            {
                using (var db = vt.Yerel())
                {
                    // Çay has price levels 10 and 9. Şeker has 5 and 4.5. These are the prices
                    // behind the totals the tests assert.
                    db.Urunler.Add(new Urunler { UrunAdi = "Çay", UrunBarkod = "111", Birim = "Adet", SatisFiyati1 = 10, SatisFiyati2 = 9, KdvOrani = 20, AlisFiyati = 6 });
                    db.Urunler.Add(new Urunler { UrunAdi = "Şeker", UrunBarkod = "222", Birim = "Adet", SatisFiyati1 = 5, SatisFiyati2 = 4.5 });
                    db.Musteriler.Add(new Musteriler { MusteriAdi = "Ali", musteriNo = "7", Bakiye = 100, Adres = "Bursa", CepTelefon = "555" });
                    // Named after Environment.MachineName, so the row belongs to the machine
                    // running the tests.
                    db.Bilgisayar.Add(new Bilgisayar { BilgisayarAdi = Environment.MachineName, YaziciTuru = "Fiş", Sube = "0", B1 = 0 });
                    db.SaveChanges();
                }
                using (var db = vt.Server())
                {
                    // SP1 at level 1 is 2 × 10 + 3 × 5 = 35. At level 2 it is 2 × 9 + 3 × 4.5 =
                    // 31.5.
                    db.Sepet.Add(new Sepet { sparisNo = "SP1", musteriNo = "7", MusteriAdi = "Ali", Barkod = "111", UrunAdi = "Çay", Miktar = 2, SepetDurumu = "Siparişte", sparisDurumu = "Sipariş Alındı", Tarih = DateTime.Now });
                    db.Sepet.Add(new Sepet { sparisNo = "SP1", musteriNo = "7", MusteriAdi = "Ali", Barkod = "222", UrunAdi = "Şeker", Miktar = 3, SepetDurumu = "Siparişte", sparisDurumu = "Sipariş Alındı", Tarih = DateTime.Now });
                    // SP2 has one Şeker line, so it is shorter than SP1 and a separate order on
                    // the same customer.
                    db.Sepet.Add(new Sepet { sparisNo = "SP2", musteriNo = "7", MusteriAdi = "Ali", Barkod = "222", UrunAdi = "Şeker", Miktar = 1, SepetDurumu = "Siparişte", sparisDurumu = "Sipariş Alındı", Tarih = DateTime.Now });
                    db.SaveChanges();
                }
                using (var f = new Form1())
                {
                    f.Show();
                    is_(f, vt);
                    // The other open forms are copied with ToList before closing, because closing
                    // a form changes Application.OpenForms while it is being enumerated.
                    foreach (var k in Application.OpenForms.Cast<Form>().Where(x => x != f).ToList()) k.Close();
                    f.Close();
                }
            }
        }

        /// <summary>
        /// Clicks the top-level menu item whose text equals ad exactly. First throws when no item
        /// matches.
        /// </summary>
        static void Menu(Form1 f, string ad) => ((MenuStrip)Alan(f, "menuStrip1")).Items.Cast<ToolStripItem>().First(x => x.Text == ad).PerformClick();

        /// <summary>Opens SepetListe from Form1's menu and opens order no on its list.</summary>
        static SepetListe SiparisAc(Form1 f, string no = "SP1")
        {
            Menu(f, "Web Siparişleri");
            // Single also asserts that the menu click opened exactly one SepetListe.
            var s = Application.OpenForms.OfType<SepetListe>().Single();
            var liste = Bul<DataGridView>(s, "dataGridView5");
            // The row is found by its SiparisNo value, not by its position, because the list order
            // can change, for example after Siparişi Hazırla.
            int satir = liste.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["SiparisNo"].Value == no).Index;
            // Calls the click handler directly with column 0, as a click on that row would.
            Cagir(s, "dataGridView5_CellClick", liste, new DataGridViewCellEventArgs(0, satir));
            return s;
        }

        /// <summary>
        /// double.Parse uses the current culture. The same culture reads "4,5" in a later test.
        /// </summary>
        static double Sayi(Control c) => double.Parse(c.Text);

        [Fact]
        public void WebSiparisiAcilirHazirlanirSatilir()
        {
            Calistir((f, vt) =>
            {
                var s = SiparisAc(f);
                Assert.Equal(2, Bul<DataGridView>(s, "dataGridView1").Rows.Count);
                Assert.Equal(35, Sayi(Bul<TextBox>(s, "ToplamTextBox")));
                Assert.Equal("Ali", Bul<Label>(s, "MusteriAdiLabel").Text);

                // Siparişi Hazırla marks SP1's lines as being prepared on the server before the
                // sale.
                Yanitla(() => Bul<Button>(s, "button8").PerformClick());
                using (var db = vt.Server())
                    Assert.All(db.Sepet.Where(a => a.sparisNo == "SP1").ToList(), a => Assert.Equal("Sipariş Hazırlanıyor", a.sparisDurumu));

                // Exactly 35, so nothing goes to Ali's balance, which is why it stays at 100
                // below.
                Bul<TextBox>(s, "NakitTextBox").Text = "35";
                Yanitla(() => Bul<Button>(s, "SatisYapButton").PerformClick());
                using (var db = vt.Yerel())
                {
                    // Ordered by barcode: 111 (Çay, 2) then 222 (Şeker, 3). The sold quantities
                    // also appear on Urunler.SatilanMiktar.
                    Assert.Equal(new[] { 2.0, 3.0 }, db.Satis1.OrderBy(a => a.Barkod).Select(a => a.Miktar.Value).ToArray());
                    Assert.Equal("Nakit", db.IslemOzet.Single().OdemeSekli);
                    Assert.Equal(35, db.IslemOzetMusHareket.Single(a => a.Musid == "7").Tutar);
                    Assert.Equal(new[] { 2.0, 3.0 }, db.Urunler.OrderBy(a => a.UrunBarkod).Select(a => a.SatilanMiktar.Value).ToArray());
                    Assert.Equal(100, db.Musteriler.Single().Bakiye);
                }
                using (var db = vt.Server())
                    Assert.All(db.Sepet.Where(a => a.sparisNo == "SP1").ToList(), a => Assert.Equal("Sipariş Tamamlandı", a.SepetDurumu));
            });
        }

        /// <summary>
        /// Short payment goes onto Ali's balance, an overpayment comes off it, an exact one leaves
        /// it; each sells the order, the ledger row holds the new balance and the summary's Gider
        /// the order's 35 less what was paid.
        /// </summary>
        [Theory]
        [InlineData("20", 115)]
        [InlineData("35", 100)]
        [InlineData("50", 85)]
        public void OdemeFarkiBakiyeyeYazilir(string nakit, double bakiye)
        {
            // Worked cases: paying 20 adds 35 − 20 = 15, giving 115. Paying 50 takes off 15,
            // giving 85. Paying 35 leaves 100. Gider is 15, 0 and −15 in turn.
            Calistir((f, vt) =>
            {
                var s = SiparisAc(f);
                Bul<TextBox>(s, "NakitTextBox").Text = nakit;
                Yanitla(() => Bul<Button>(s, "SatisYapButton").PerformClick());
                using (var db = vt.Yerel())
                {
                    Assert.Equal(bakiye, db.Musteriler.Single().Bakiye);
                    Assert.Equal(bakiye, db.IslemOzetMusHareket.Single().MusBakiye);
                    Assert.Equal(35 - double.Parse(nakit), db.IslemOzet.Single().Gider);
                    Assert.Equal(2, db.Satis1.Count());
                }
            });
        }

        /// <summary>An overpayment answered No sells nothing and leaves the order open.</summary>
        [Fact]
        public void FazlaOdemeOnaylanmazsaSiparisAcikKalir()
        {
            Calistir((f, vt) =>
            {
                var s = SiparisAc(f);
                Bul<TextBox>(s, "NakitTextBox").Text = "50";
                // A null callback and DialogResult.No answer the overpayment question, so the sale
                // is called off.
                Yanitla(() => Bul<Button>(s, "SatisYapButton").PerformClick(), null, DialogResult.No);
                using (var db = vt.Yerel())
                    Assert.Empty(db.Satis1);
                using (var db = vt.Server())
                    Assert.All(db.Sepet.Where(a => a.sparisNo == "SP1").ToList(), a => Assert.Equal("Siparişte", a.SepetDurumu));
            });
        }

        /// <summary>An emptied cash box is refused with a message instead of ending the sale with an exception.</summary>
        [Fact]
        public void NakitBosBirakilincaSatisYapilmaz()
        {
            Calistir((f, vt) =>
            {
                var s = SiparisAc(f);
                Bul<TextBox>(s, "NakitTextBox").Text = "";
                // Exactly one message and nothing else, so the sale stops at the check before
                // anything is written.
                Assert.Equal(new[] { "Nakit ve kart tutarlarını sayı olarak girin." }, Yanitla(() => Bul<Button>(s, "SatisYapButton").PerformClick()));
                using (var db = vt.Yerel())
                    Assert.Empty(db.Satis1);
            });
        }

        [Fact]
        public void FiyatSeviyesiVeIskontoSiparisiYenidenFiyatlar()
        {
            Calistir((f, vt) =>
            {
                var s = SiparisAc(f);
                // Level 2 gives 31.5, the 2 × 9 + 3 × 4.5 worked out for SP1, and the new price is
                // stored on the server row as Fiyat2.
                Bul<Button>(s, "SatisFiyat2Buton").PerformClick();
                Assert.Equal(31.5, Sayi(Bul<TextBox>(s, "ToplamTextBox")));
                using (var db = vt.Server())
                    Assert.Equal(9, db.Sepet.First(a => a.Barkod == "111").Fiyat2);

                // After button3 the total is 28. The general total of 33.6 is that 28 plus 20
                // percent.
                Bul<Button>(s, "button3").PerformClick();
                Assert.Equal(28, Sayi(Bul<TextBox>(s, "ToplamTextBox")));
                Assert.Equal(33.6, Sayi(Bul<TextBox>(s, "textBoxGenelToplam")));
                // button12 brings the total back to 35, the level 1 sum.
                Bul<Button>(s, "button12").PerformClick();
                Assert.Equal(35, Sayi(Bul<TextBox>(s, "ToplamTextBox")));
            });
        }

        /// <summary>The tier price and the sale of order SP2 land on SP2's Şeker row, not on SP1's.</summary>
        [Fact]
        public void FiyatSeviyesiVeSatisAcikSipariseYazilir()
        {
            Calistir((f, vt) =>
            {
                // SP2 at level 2 is 1 × 4.5. It is paid exactly with "4,5" in the current
                // culture's decimal comma.
                var s = SiparisAc(f, "SP2");
                Bul<Button>(s, "SatisFiyat2Buton").PerformClick();
                Bul<TextBox>(s, "NakitTextBox").Text = "4,5";
                Yanitla(() => Bul<Button>(s, "SatisYapButton").PerformClick());
                using (var db = vt.Server())
                {
                    Assert.Equal(4.5, db.Sepet.Single(a => a.sparisNo == "SP2").Fiyat2);
                    // SP1's rows keep a null Fiyat2 and their first status, so neither the price
                    // level nor the sale touched them.
                    Assert.All(db.Sepet.Where(a => a.sparisNo == "SP1").ToList(), a => { Assert.Null(a.Fiyat2); Assert.Equal("Sipariş Alındı", a.sparisDurumu); });
                }
            });
        }

        /// <summary>A basket without an order number, opened after an order, is sold without closing that order's lines.</summary>
        [Fact]
        public void SepetSatisiOncekiSiparisiKapatmaz()
        {
            Calistir((f, vt) =>
            {
                using (var db = vt.Server())
                {
                    // A basket row of another customer with no order number and SepetDurumu
                    // "Sepette". It shows on the list with a null SiparisNo, and one Çay at 10 is
                    // paid exactly below.
                    db.Sepet.Add(new Sepet { musteriNo = "8", MusteriAdi = "Veli", Barkod = "111", UrunAdi = "Çay", Miktar = 1, SepetDurumu = "Sepette", sparisDurumu = "Sipariş Alındı", Tarih = DateTime.Now });
                    db.SaveChanges();
                }
                var s = SiparisAc(f);
                var liste = Bul<DataGridView>(s, "dataGridView5");
                // Opened after SP1, so the sale runs while SP1 was the last order shown.
                Cagir(s, "dataGridView5_CellClick", liste, new DataGridViewCellEventArgs(0, liste.Rows.Cast<DataGridViewRow>().First(r => r.Cells["SiparisNo"].Value == null).Index));
                Bul<TextBox>(s, "NakitTextBox").Text = "10";
                Yanitla(() => Bul<Button>(s, "SatisYapButton").PerformClick());
                using (var db = vt.Server())
                    Assert.All(db.Sepet.Where(a => a.sparisNo == "SP1").ToList(), a => Assert.Equal("Sipariş Alındı", a.sparisDurumu));
            });
        }

        /// <summary>Cancel reads the order number by name, also once Siparişi Hazırla lists the customer first.</summary>
        [Fact]
        public void SiparisIptalEdilir()
        {
            Calistir((f, vt) =>
            {
                var s = SiparisAc(f);
                Yanitla(() => Bul<Button>(s, "button8").PerformClick());
                var liste = Bul<DataGridView>(s, "dataGridView5");
                // Sets the handler's right-clicked row directly. The index of SP2 is looked up
                // after Siparişi Hazırla has reordered the list.
                s.GetType().GetField("htiRowindex", Gizli).SetValue(s, liste.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["SiparisNo"].Value == "SP2").Index);
                // Item 0 of the list's context menu cancels the order. Assert.Empty checks that no
                // message was shown.
                Assert.Empty(Yanitla(() => ((ContextMenuStrip)Alan(s, "contextMenuStrip1")).Items[0].PerformClick()));
                using (var db = vt.Server())
                {
                    Assert.Equal("Sipariş iptal", db.Sepet.Single(a => a.sparisNo == "SP2").SepetDurumu);
                    // SP1 keeps the status Siparişi Hazırla gave it, so only SP2 was cancelled.
                    Assert.Equal("Sipariş Hazırlanıyor", db.Sepet.First(a => a.sparisNo == "SP1").SepetDurumu);
                }
                Assert.DoesNotContain(liste.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells["SiparisNo"].Value == "SP2");
            });
        }

        /// <summary>A slip printed right after opening the order prints its 35 and keeps its status.</summary>
        [Fact]
        public void SiparisFisiYazilir()
        {
            Calistir((f, vt) =>
            {
                var s = SiparisAc(f);
                // Routed onto Kagit before the click, so the slip printed by button13 is counted
                // here.
                var kagit = KagitVer(s, "pd");
                Bul<Button>(s, "button13").PerformClick();
                Assert.Equal(1, kagit.Sayfa);
                // genelToplam comes back boxed, so it is compared with the double 35.0.
                Assert.Equal(35.0, Alan(s, "genelToplam"));
                using (var db = vt.Server())
                    Assert.All(db.Sepet.Where(a => a.sparisNo == "SP1").ToList(), a => Assert.Equal("Sipariş Alındı", a.sparisDurumu));
            });
        }

        /// <summary>The slip's paper fits the order being printed, also right after a longer order's slip.</summary>
        [Fact]
        public void FisKagidiYazilanSiparisKadarUzun()
        {
            Calistir((f, vt) =>
            {
                var s = SiparisAc(f);
                // SP1's slip is printed first, so the second print follows a longer order.
                KagitVer(s, "pd");
                Bul<Button>(s, "button13").PerformClick();
                var liste = Bul<DataGridView>(s, "dataGridView5");
                Cagir(s, "dataGridView5_CellClick", liste, new DataGridViewCellEventArgs(0, liste.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["SiparisNo"].Value == "SP2").Index));
                int boy = 0;
                // PageSettings.PaperSize throws here without a printer, so its field is read.
                ((PrintDocument)Alan(s, "pd")).PrintPage += (o, e) => boy = ((PaperSize)Alan(e.PageSettings, "paperSize")).Height;
                Bul<Button>(s, "button13").PerformClick();
                // The height read is the one set for SP2's one-line slip during the second print.
                Assert.Equal(140 + 20 + 105, boy);
            });
        }

        /// <summary>Barcode, name, unit and amount of an opened order are read-only; the quantity is not.</summary>
        [Fact]
        public void SiparisSatirlarindaSabitSutunlarDuzenlenmez()
        {
            Calistir((f, vt) =>
            {
                var grid = Bul<DataGridView>(SiparisAc(f), "dataGridView1");
                Assert.All(new[] { "UBarkod", "UAdi", "Birim", "Tutar" }, c => Assert.True(grid.Columns[c].ReadOnly));
                Assert.False(grid.Columns["UMiktar"].ReadOnly);
            });
        }

        /// <summary>
        /// Siparişi Hazırla keeps a line whose stored barcode ends in a space while the grid shows it.
        /// SQL Server's = ignores trailing spaces, so such a line opens on the grid; SQLite's does not,
        /// so the space is put in after opening.
        /// </summary>
        [Fact]
        public void BoslukluBarkodluSatirHazirlanir()
        {
            Calistir((f, vt) =>
            {
                var s = SiparisAc(f);
                // Changed on the server after the grid was filled, so the grid still shows "111"
                // while the stored barcode is "111 ".
                using (var db = vt.Server()) { db.Sepet.Single(a => a.Barkod == "111").Barkod = "111 "; db.SaveChanges(); }
                Yanitla(() => Bul<Button>(s, "button8").PerformClick());
                using (var db = vt.Server())
                    Assert.Equal("Sipariş Hazırlanıyor", db.Sepet.Single(a => a.Barkod == "111 ").SepetDurumu);
            });
        }

        /// <summary>A line removed from the grid before Siparişi Hazırla is left out of the export file.</summary>
        [Fact]
        public void KaldirilanSatirAktarimaYazilmaz()
        {
            Calistir((f, vt) =>
            {
                string klasor = Path.Combine(vt.Klasor, "vega");
                // An ENTEGRE row whose ServerBaglanti is a folder under the test's directory and
                // whose YerelBaglanti is "1". The export is then read from that folder as a file
                // named "1".
                using (var db = vt.Yerel()) { db.Bilgisayar.Add(new Bilgisayar { BilgisayarAdi = "ENTEGRE", ServerBaglanti = klasor, YerelBaglanti = "1", KurulumNo = 1 }); db.SaveChanges(); }
                var s = SiparisAc(f);
                var grid = Bul<DataGridView>(s, "dataGridView1");
                // Points the grid's right-click row at the Şeker line. Item 0 of contextMenuStrip2
                // then removes it.
                s.GetType().GetField("_rightClickRowIndex", Gizli).SetValue(s, grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["UBarkod"].Value == "222").Index);
                ((ContextMenuStrip)Alan(s, "contextMenuStrip2")).Items[0].PerformClick();
                Yanitla(() => Bul<Button>(s, "button8").PerformClick());
                // Only the Çay line is left: barcode 111, 14 spaces, then its quantity 2.
                Assert.Equal(new[] { "111" + new string(' ', 14) + "2" }, File.ReadAllLines(Path.Combine(klasor, "1")));
            });
        }

        [Fact]
        public void SiparisA4SayfasiYazilir()
        {
            Calistir((f, vt) =>
            {
                var s = SiparisAc(f);
                var grid = Bul<DataGridView>(s, "dataGridView1");
                // Sixty added rows plus SP1's two make 62 rows, and these are asserted to fill two
                // A4 pages.
                for (int i = 0; i < 60; i++) grid.Rows.Add("111", "Çay", 1, "Adet", 10, 10, 10);
                // Built directly on the grid with its own heading, customer and total texts, so
                // this checks only the A4 layout.
                var yazici = new A4Yazici(grid, new Dictionary<int, float> { { 0, 100f }, { 1, 280f }, { 6, 60f } }, "Sipariş Listesi", "Ali", "Bursa", "555", "SP1", "Fiş Tutarı 635", "KDV 127", "Toplam 762", new List<int> { 6 });
                var kagit = KagitVer(yazici, "printDocument");
                yazici.Yazdir();
                Assert.Equal(2, kagit.Sayfa);
            });
        }

        /// <summary>A short payment with "Kargo Etiket" ticked opens the label dialog, which prints one label.</summary>
        [Fact]
        public void KargoEtiketiYazilir()
        {
            Calistir((f, vt) =>
            {
                var s = SiparisAc(f);
                Bul<CheckBox>(s, "checkBoxKargo").Checked = true;
                Kagit kagit = null;
                string musteri = null;
                // The callback gets the label dialog. Its _pd is routed onto Kagit before its
                // button whose text starts with "Yazdır" is clicked.
                Yanitla(() => Bul<Button>(s, "SatisYapButton").PerformClick(), d =>
                {
                    kagit = KagitVer(d, "_pd");
                    musteri = ((KargoEtiketYazdir)d).MusteriAdi;
                    d.Controls.OfType<Button>().First(b => b.Text.StartsWith("Yazdır")).PerformClick();
                });
                Assert.Equal("Ali", musteri);
                Assert.Equal(1, kagit.Sayfa);
            });
        }

        [Fact]
        public void A4SatisFisiTeklifVeEkstreYazilir()
        {
            Calistir((f, vt) =>
            {
                // A basket sale of one Çay paid in cash gives the A4 receipt something to print.
                f.SepeteEkle("111");
                f.satisYap("Nakit");
                var fis = new A4Yazdir(1, 1);
                // VerileriHazirla has to return true before the page handler can print the sale.
                Assert.True((bool)Cagir(fis, "VerileriHazirla"));
                Assert.Equal(1, Bas(fis, "Pd_PrintPage"));

                // A quote of one line, 2 × 9 = 18, printed from rows given in memory rather than
                // from the database.
                var teklif = new A4Yazdir(new List<A4Yazdir.Satir> { new A4Yazdir.Satir { UrunBarkod = "111", Miktar = 2, SatisFiyat = 9, Toplam = 18 } });
                Assert.Equal(1, Bas(teklif, "Pd_PrintPage"));

                var grid = new DataGridView();
                // The statement printout reads the columns Column1 to Column6 of this grid. One
                // movement row is enough for one page.
                for (int i = 1; i <= 6; i++) grid.Columns.Add("Column" + i, "");
                grid.Rows.Add("MusteriSatis", "Nakit", DateTime.Now, 35, "1", 100);
                Assert.Equal(1, Bas(new A4MusteriHareketYazdir(grid, "Ali", "100"), "Pd_PrintPage"));
            });
        }

        /// <summary>An empty refund is refused; a cash refund records the basket as a return.</summary>
        [Fact]
        public void KasaIadeNakitIadeYapar()
        {
            Calistir((f, vt) =>
            {
                f.SepeteEkle("111");
                // The same barcode scanned twice makes one basket row of quantity 2, so one row is
                // kept after the refusal and one Satis1 row of −2 follows the refund.
                f.SepeteEkle("111");
                var iade = Bul<Button>(f, "iadebutton");
                List<string> ret = null;
                Yanitla(() => iade.PerformClick(), d =>
                {
                    Bul<Button>(d, "button1").PerformClick();
                    // Refunding with no amount entered gives only the payment check message, and
                    // the basket is kept.
                    ret = Yanitla(() => Bul<Button>(d, "kasaiadeButon1").PerformClick());
                });
                Assert.Equal(new[] { "Lütfen ,Ödeme Tutarlarını kontrol edin!" }, ret);
                Assert.Equal(1, f.dataGridView5.Rows.Count);

                Yanitla(() => iade.PerformClick(), d =>
                {
                    Bul<Button>(d, "button1").PerformClick();
                    ((KasaIade)d).iadeNakitOdenentextBox.Text = "20";
                    Bul<Button>(d, "kasaiadeButon1").PerformClick();
                });
                using (var db = vt.Yerel())
                {
                    var ozet = db.IslemOzet.Single();
                    Assert.Equal(true, ozet.Iade);
                    Assert.Equal(20, ozet.Nakit);
                    Assert.Equal(-2, db.Satis1.Single().Miktar);
                }
                // A finished refund empties the basket and unticks checkBoxIade.
                Assert.Equal(0, f.dataGridView5.Rows.Count);
                Assert.False(f.checkBoxIade.Checked);
            });
        }

        [Fact]
        public void IskontoSepeteIndirimUygular()
        {
            Calistir((f, vt) =>
            {
                f.SepeteEkle("111");
                f.SepeteEkle("111");
                Yanitla(() => Menu(f, "iskonto"), d =>
                {
                    // Ten percent off the 20 of two Çay gives 18, with 2 kept in f.indirim.
                    Bul<TextBox>(d, "iskontoYuzdeTextBox").Text = "10";
                    Bul<Button>(d, "NakitSatisYapButon").PerformClick();
                });
                Assert.Equal(18, Sayi(f.ToplamtextBox1));
                Assert.Equal(2, f.indirim);
            });
        }

        /// <summary>An empty amount is refused; a bank receipt deducted from the balance is recorded.</summary>
        [Fact]
        public void DekontMusteriBakiyesindenDusulur()
        {
            Calistir((f, vt) =>
            {
                List<string> bos = null, kayit = null;
                Yanitla(() => Menu(f, "Dekont"), d =>
                {
                    Bul<ComboBox>(d, "BankacomboBox1").Text = "AKBANK";
                    // Saving with the amount still empty gives exactly the "Miktar Boş
                    // Bırakılamaz!" message.
                    bos = Yanitla(() => Bul<Button>(d, "Kayitbutton1").PerformClick());
                    Bul<TextBox>(d, "MiktartextBox1").Text = "30";
                    kayit = Yanitla(() => Bul<Button>(d, "Kayitbutton1").PerformClick());
                });
                Assert.Equal(new[] { "Miktar Boş Bırakılamaz!" }, bos);
                // Last() is used because this save can show more than one message. The
                // confirmation comes last.
                Assert.Equal("Dekont Bakiyeden Düşüldü", kayit.Last());
                // 100 − 30 = 70, shown on Form1 and stored on Ali's row. The receipt is logged as
                // a "Dekont" movement of 30 and as 30 of card collection.
                Assert.Equal("70", f.labelMusteriSatis.Text);
                using (var db = vt.Yerel())
                {
                    Assert.Equal(70, db.Musteriler.Single().Bakiye);
                    Assert.Equal(30, db.IslemOzetMusHareket.Single(a => a.islemTuru == "Dekont").Tutar);
                    Assert.Equal(30, db.IslemOzet.Single().KartTahsilat);
                }
            });
        }

        [Fact]
        public void KartOdemesindeOdemeAliniyorGosterilir()
        {
            Calistir((f, vt) =>
            {
                bool acik = false;
                f.SepeteEkle("111");
                // Records whether the KasaDirekSatis window is open at the moment the basket rows
                // are removed during the card sale.
                f.dataGridView5.RowsRemoved += (s, e) => acik = Application.OpenForms.OfType<KasaDirekSatis>().Any();
                Bul<Button>(f, "KartButton").PerformClick();
                Assert.True(acik);
                // After the click no KasaDirekSatis is left open, and the one Çay at 10 is
                // recorded as a card payment.
                Assert.Empty(Application.OpenForms.OfType<KasaDirekSatis>());
                using (var db = vt.Yerel())
                    Assert.Equal(10, db.IslemOzet.Single().Kart);
            });
        }
    }
}
