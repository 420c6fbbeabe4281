/*
 * Tests open the price-editing, goods-receipt and terminal-stock-import screens through Form1's
 * menu, and build the wholesaler web price check directly. They seed a local and a server database
 * first, then check grids, message-box texts and the rows saved afterwards. Calistir seeds both
 * databases, opens Form1, clicks a top-level menu item and passes the single new form to the test
 * body. Kutular runs an action while pumping the message loop, collecting message-box texts and
 * answering file dialogs with a chosen path. Private controls and handlers are reached by
 * reflection through Al and Cagir, and the TXT tests call TxtUrunImporter directly on files
 * written into the VeriTabani folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace telmeTia.Tests
{
    /// <summary>
    /// The price and stock screens (FiyatDuzenle, UrunKabulListe, TerminalDenStokYukle,
    /// ToptanciWebFiyatKontrol) opened as the program opens them, and the terminal TXT import rules.
    /// </summary>
    public class FiyatTests
    {
        /// <summary>
        /// Covers both public and non-public instance members, so designer-made private controls
        /// and event handlers can be reached by name.
        /// </summary>
        const BindingFlags Her = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// Reads a field by name and casts it to T; a wrong name leaves GetField returning null and
        /// throws, and a wrong T throws InvalidCastException.
        /// </summary>
        static T Al<T>(object o, string ad) => (T)o.GetType().GetField(ad, Her).GetValue(o);
        /// <summary>
        /// Invokes a method by name with the given arguments; an exception thrown inside it arrives
        /// wrapped in TargetInvocationException.
        /// </summary>
        static void Cagir(object o, string ad, params object[] a) => o.GetType().GetMethod(ad, Her).Invoke(o, a);

        /// <summary>
        /// Runs is_ and pumps messages until bitti(texts so far) holds (or sure ms pass; 300 ms without
        /// bitti), answering message boxes (MesajKapatici) and a file dialog with dosya; returns the texts.
        /// </summary>
        static System.Collections.Generic.List<string> Kutular(Action is_, Func<System.Collections.Generic.List<string>, bool> bitti = null, string dosya = null, int sure = 20000)
        {
            // The MesajKapatici collects the texts of message boxes shown while it is alive, and
            // the same list is what this method returns.
            using (var m = new MesajKapatici())
            using (var t = new Timer { Interval = 200 })
            {
                // Every 200 ms the tick looks for an open form whose private owner field holds a
                // FileDialog, which is how the dialog's own window is recognised here.
                t.Tick += (s, e) =>
                {
                    // ToList takes a snapshot, because setting DialogResult can close a form and
                    // change OpenForms while it is being enumerated.
                    foreach (var k in Application.OpenForms.Cast<Form>().ToList())
                        if (k.GetType().GetField("owner", Her)?.GetValue(k) is FileDialog d)
                        {
                            // Mono's dialog form, closed with OK past its own Open/Cancel handling.
                            d.FileName = dosya;
                            typeof(FileDialog).GetField("disable_form_closed_event", Her).SetValue(d, true);
                            // Setting DialogResult to OK ends the modal dialog, so the code under
                            // test reads the path placed in FileName above.
                            k.DialogResult = DialogResult.OK;
                        }
                };
                // The timer starts before is_ runs, so a modal dialog opened synchronously inside
                // is_ is still answered by ticks that the dialog's own loop dispatches.
                t.Start();
                is_();
                var sw = System.Diagnostics.Stopwatch.StartNew();
                // Without bitti, the ?? falls back to elapsed > 300, so the loop pumps for about
                // 300 ms. With bitti, it stops as soon as bitti holds on the texts so far, or
                // after sure ms. Reaching the limit does not fail by itself; the caller's asserts
                // decide.
                while (sw.ElapsedMilliseconds < sure && !(bitti?.Invoke(m.Mesajlar) ?? sw.ElapsedMilliseconds > 300))
                {
                    // DoEvents lets timer ticks, handlers and grid binding run on this thread; the
                    // short sleep keeps the loop from spinning.
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(5);
                }
                return m.Mesajlar;
            }
        }

        /// <summary>Branch 1 on this machine (label type 3), an open Form1 and the form its menu item opens.</summary>
        static void Calistir<T>(string menu, Action<prinovikDBEntities, drasatro_prinovikDBEntities1> veri, Action<T, VeriTabani> is_) where T : Form
        {
            // One VeriTabani lives for the whole test, so the seeding contexts, Form1 and the
            // body's own contexts all see the same databases.
            using (var vt = new VeriTabani())
            {
                using (var db = vt.Yerel())
                using (var dbs = vt.Server())
                {
                    // The row for this machine gives branch "1" and label type 3, and the label
                    // asserts below expect those same Sube "1" and YazdirmaDurumu "3" values.
                    db.Bilgisayar.Add(new Bilgisayar { BilgisayarAdi = Environment.MachineName, KurulumNo = 1, EtiketTuru = 3, Sube = "1", B1 = 0, YerelBaglanti = "MAGAZA" });
                    // veri runs before both SaveChanges calls, so its added rows and any edits it
                    // makes through Local are saved together.
                    veri(db, dbs);
                    db.SaveChanges();
                    dbs.SaveChanges();
                }
                using (var f = new Form1())
                {
                    f.Show();
                    // With no menu, no child form is opened and the body gets null; Form1 stays
                    // shown until the body returns.
                    if (menu == null) { is_(null, vt); return; }
                    // Only top-level menu items are searched, and Single throws unless exactly one
                    // has this text.
                    f.MainMenuStrip.Items.Cast<ToolStripItem>().Single(x => x.Text == menu).PerformClick();
                    var form = Application.OpenForms.OfType<T>().Single();
                    // Closing in finally, even after a failed assert, keeps a stale instance from
                    // breaking a later test's Single over OpenForms.
                    try { is_(form, vt); } finally { form.Close(); }
                }
            }
        }

        /// <summary>
        /// Local and server both hold ÇAY (111) at 12/10, the server also has ŞEKER (222), Urunler2
        /// holds ÇAY at 11/11, and 999 is an auxiliary barcode for 111.
        /// </summary>
        static void FiyatVerisi(prinovikDBEntities db, drasatro_prinovikDBEntities1 dbs)
        {
            db.Urunler.Add(new Urunler { UrunBarkod = "111", UrunAdi = "ÇAY", SatisFiyati1 = 12, SatisFiyati2 = 10 });
            dbs.Urunler.Add(new Urunler { UrunBarkod = "111", UrunAdi = "ÇAY", SatisFiyati1 = 12, SatisFiyati2 = 10, AlisFiyati = 8 });
            dbs.Urunler.Add(new Urunler { UrunBarkod = "222", UrunAdi = "ŞEKER", SatisFiyati1 = 5 });
            dbs.Urunler2.Add(new Urunler2 { UrunBarkod = "111", UrunAdi = "ÇAY", SatisFiyati1 = 11, SatisFiyati2 = 11 });
            dbs.YardimciBarkod.Add(new YardimciBarkod { YBarkod = "999", KontakBarkod = "111" });
        }

        /// <summary>
        /// Clearing DataSource first means rows from an earlier search cannot satisfy the wait. A
        /// search that finds nothing waits the full 20 seconds.
        /// </summary>
        static DataGridView Ara(FiyatDuzenle form, string ad, string barkod)
        {
            form.UrunlerUrunAdTextbox.Text = ad;
            Al<TextBox>(form, "UrunlerBarkodTextBox").Text = barkod;
            var grid = Al<DataGridView>(form, "dataGridView1");
            grid.DataSource = null;
            Kutular(() => Al<Button>(form, "Getir").PerformClick(), _ => grid.Rows.Count > 0 && grid.Visible);
            return grid;
        }

        /// <summary>Right-clicks a price cell and enters a new price in the menu it opens.</summary>
        static System.Collections.Generic.List<string> FiyatGir(FiyatDuzenle form, int sutun, string fiyat)
        {
            var grid = Al<DataGridView>(form, "dataGridView1");
            // The private handler is called with a right-button click on row 0 of column sutun.
            // The lines below take that cell's context menu with item 1 as the price box and item
            // 2 as the confirm item.
            Cagir(form, "dataGridView1_CellMouseClick", grid, new DataGridViewCellMouseEventArgs(sutun, 0, 0, 0, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0)));
            var menu = grid.Rows[0].Cells[sutun].ContextMenuStrip;
            ((ToolStripTextBox)menu.Items[1]).Text = fiyat;
            // Returns the message texts shown within about 300 ms of confirming.
            return Kutular(() => menu.Items[2].PerformClick());
        }

        /// <summary>
        /// A partial name finds the product together with the branch-2 price from Urunler2, and the
        /// auxiliary barcode 999 finds the row of its main barcode 111.
        /// </summary>
        [Fact]
        public void FiyatDuzenleAdVeYardimciBarkodlaIkiSubeninFiyatiniBulur()
        {
            Calistir<FiyatDuzenle>("Fiyat Düzenle", FiyatVerisi, (form, vt) =>
            {
                var grid = Ara(form, "ÇA", "");
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("ÇAY", grid.Rows[0].Cells["UrunAdi"].Value);
                Assert.Equal(11.0, grid.Rows[0].Cells["SubeFiyat"].Value);
                Assert.Equal(2, grid.Rows[0].Cells["SubeNo"].Value);
                grid = Ara(form, "", "999");
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("111", grid.Rows[0].Cells[2].Value);
            });
        }

        /// <summary>
        /// Column 7 is the own-branch price: the new price goes to the local row and a label row is
        /// queued.
        /// </summary>
        [Fact]
        public void FiyatDuzenleKendiSubeFiyatiYereldeOraniKorurVeEtiketKoyar()
        {
            Calistir<FiyatDuzenle>("Fiyat Düzenle", FiyatVerisi, (form, vt) =>
            {
                Ara(form, "ÇAY", "");
                FiyatGir(form, 7, "24");
                using (var db = vt.Yerel())
                {
                    var urun = db.Urunler.Single();
                    Assert.Equal(24, urun.SatisFiyati1);
                    // The ratio between the two prices is kept: 10 / 12 × 24 = 20. The third
                    // argument allows for floating-point rounding.
                    Assert.Equal(20, urun.SatisFiyati2.Value, 6);
                    Assert.Equal(24, urun.SatisFiyati4);
                    var etiket = db.Etiketdb.Single();
                    // The label carries this machine's label type 3 as YazdirmaDurumu, branch "1"
                    // and printer "1".
                    Assert.Equal(new object[] { "111", "ÇAY", "3", "1", "1", 24.0 }, new object[] { etiket.Barkod, etiket.Urunadi, etiket.YazdirmaDurumu, etiket.Sube, etiket.YaziciNo, etiket.Fiyat1 });
                }
            });
        }

        /// <summary>
        /// When the second price is empty, the new first price fills it, and column 10 writes the
        /// other branch's price to Urunler2.
        /// </summary>
        [Fact]
        public void FiyatDuzenleIkinciFiyatiBosUrundeIkinciFiyatYeniFiyatOlur()
        {
            Calistir<FiyatDuzenle>("Fiyat Düzenle", (db, dbs) =>
            {
                FiyatVerisi(db, dbs);
                // Local reaches the entities FiyatVerisi has just added, so the nulls are part of
                // the first save.
                db.Urunler.Local.Single().SatisFiyati2 = null;
                dbs.Urunler2.Local.Single().SatisFiyati2 = null;
            }, (form, vt) =>
            {
                Ara(form, "ÇAY", "");
                FiyatGir(form, 7, "24");
                FiyatGir(form, 10, "30");
                using (var db = vt.Yerel())
                {
                    var urun = db.Urunler.Single();
                    Assert.Equal(24, urun.SatisFiyati1);
                    Assert.Equal(24, urun.SatisFiyati2);
                }
                using (var dbs = vt.Server())
                    Assert.Equal(30, dbs.Urunler2.Single().SatisFiyati2);
            });
        }

        /// <summary>
        /// Column 10 changes only branch 2's row on the server, shows a single message with the
        /// barcode, and queues a label and a task for that branch.
        /// </summary>
        [Fact]
        public void FiyatDuzenleDigerSubeFiyatiSunucudaDegisirEtiketVeGorevEklenir()
        {
            Calistir<FiyatDuzenle>("Fiyat Düzenle", FiyatVerisi, (form, vt) =>
            {
                Ara(form, "ÇAY", "");
                Assert.Equal(new[] { "111" }, FiyatGir(form, 10, "15"));
                using (var dbs = vt.Server())
                {
                    var urun = dbs.Urunler2.Single();
                    // All four of branch 2's prices take the entered 15.
                    Assert.Equal(new double?[] { 15, 15, 15, 15 }, new[] { urun.SatisFiyati1, urun.SatisFiyati2, urun.SatisFiyati3, urun.SatisFiyati4 });
                    Assert.Equal("Etiket Çıktı", urun.Aciklama);
                    // Branch 2's Deneme prints the server label rows whose Sube is its own.
                    var etiket = dbs.Etiketdb.Single();
                    Assert.Equal(new[] { "2", "2" }, new[] { etiket.YaziciNo, etiket.Sube });
                    var gorev = dbs.GorevlerDb.Single();
                    Assert.Equal(new[] { "ÇAY", "111", "15", "2", "0" }, new[] { gorev.FiyatKontrol, gorev.G2, gorev.G3, gorev.Sube, gorev.Drum });
                    // The server Urunler row and the local row keep 12, so the edit touched only
                    // Urunler2.
                    Assert.Equal(12, dbs.Urunler.Single(x => x.UrunBarkod == "111").SatisFiyati1);
                }
                using (var db = vt.Yerel())
                    Assert.Equal(12, db.Urunler.Single().SatisFiyati1);
            });
        }

        /// <summary>
        /// A search with both boxes empty is refused, and a non-numeric price is refused with no
        /// save and no label row.
        /// </summary>
        [Fact]
        public void FiyatDuzenleBosAramayiVeGecersizFiyatiReddeder()
        {
            Calistir<FiyatDuzenle>("Fiyat Düzenle", FiyatVerisi, (form, vt) =>
            {
                Assert.Equal(new[] { "En az Bir veri Giriniz !" }, Kutular(() => Al<Button>(form, "Getir").PerformClick()));
                Ara(form, "ÇAY", "");
                Assert.Equal(new[] { "Geçerli bir fiyat girin." }, FiyatGir(form, 7, "on"));
                using (var db = vt.Yerel())
                {
                    Assert.Equal(12, db.Urunler.Single().SatisFiyati1);
                    Assert.Empty(db.Etiketdb);
                }
            });
        }

        /// <summary>
        /// Server receipts 111 and 222 are pending (UrunKabul "0") and 333 is already accepted
        /// ("1"). ÇAY exists locally and on the server with purchase price 8.
        /// </summary>
        static void KabulVerisi(prinovikDBEntities db, drasatro_prinovikDBEntities1 dbs)
        {
            db.SatisFiyatButon.Add(new SatisFiyatButon { Fiyat2 = "10", Fiyat3 = "20", Fiyat4 = "30" });   // Id 2: the markups
            db.Urunler.Add(new Urunler { UrunBarkod = "111", UrunAdi = "ÇAY", AlisFiyati = 8, SatisFiyati1 = 10 });
            dbs.Urunler.Add(new Urunler { UrunBarkod = "111", UrunAdi = "ÇAY", AlisFiyati = 8, SatisFiyati1 = 10 });
            dbs.StokGirisRaporUrunler.Add(new StokGirisRaporUrunler { Barkod = "111", Ad = "ÇAY", Miktar = 5, Birim = "ADET", Fiyat = 12, FirmaAdiG1 = "TOPTANCI", UrunKabul = "0", islemTarih = DateTime.Now });
            dbs.StokGirisRaporUrunler.Add(new StokGirisRaporUrunler { Barkod = "222", Ad = "ŞEKER", Miktar = 2, Birim = "KG", Fiyat = 30, FirmaAdiG1 = "TOPTANCI", UrunKabul = "0", islemTarih = DateTime.Now });
            dbs.StokGirisRaporUrunler.Add(new StokGirisRaporUrunler { Barkod = "333", Ad = "UN", Miktar = 1, Birim = "ADET", Fiyat = 9, UrunKabul = "1", islemTarih = DateTime.Now });
        }

        /// <summary>
        /// Sorting makes the comparison independent of grid order.
        /// </summary>
        static string[] Barkodlar(UrunKabulListe form) =>
            form.SpariSdataGridView.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["Barkod"].Value).OrderBy(x => x).ToArray();

        /// <summary>
        /// Index 0 of the combo lists pending receipts and index 1 lists accepted ones, and
        /// switching back restores the first list.
        /// </summary>
        [Fact]
        public void UrunKabulBekleyenleriVeGirisYapilanlariListeler()
        {
            Calistir<UrunKabulListe>("Ürün Kabul", KabulVerisi, (form, vt) =>
            {
                Assert.Equal(new[] { "111", "222" }, Barkodlar(form));
                var tur = Al<ComboBox>(form, "UrunKabulComboBox");
                Assert.True(tur.Visible);
                tur.SelectedIndex = 1;
                Assert.Equal(new[] { "333" }, Barkodlar(form));
                tur.SelectedIndex = 0;
                Assert.Equal(new[] { "111", "222" }, Barkodlar(form));
            });
        }

        [Fact]
        public void UrunKabulGirisiFiyatlariYazarEtiketleriKuyrugaKoyar()
        {
            Calistir<UrunKabulListe>("Ürün Kabul", KabulVerisi, (form, vt) =>
            {
                int satir = form.SpariSdataGridView.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["Barkod"].Value == "111").Index;
                // A double-click on column 2 loads the row: the purchase price 8 comes from the
                // product, not the receipt's 12, and the quantity 5 comes from the receipt.
                Cagir(form, "SpariSdataGridView_CellDoubleClick", form.SpariSdataGridView, new DataGridViewCellEventArgs(2, satir));
                Assert.Equal("8", Al<TextBox>(form, "textBoxGelisFiyat").Text);
                Assert.Equal("5", Al<TextBox>(form, "textBoxMiktar").Text);
                Al<TextBox>(form, "satisText").Text = "20";
                Al<CheckBox>(form, "checkBoxYazici").Checked = true;
                Al<TextBox>(form, "textBoxEtiketAdet").Text = "2";
                Al<ComboBox>(form, "comboBoxEtiketTuru").Text = "Tekli Barkod Etiket";
                // The maker's web host can't be had: the POST goes to a closed local port and fails there.
                var vekil = WebRequest.DefaultWebProxy;
                // DefaultWebProxy is process-wide, so the finally below restores it even if the
                // assert fails.
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:9");
                try
                {
                    // Waits only until the first message appears, which is the failed POST's
                    // error.
                    var mesaj = Kutular(() => Al<Button>(form, "buttonGirisYap").PerformClick(), m => m.Count > 0);
                    Assert.StartsWith("API Hatası", mesaj.Single());
                }
                finally { WebRequest.DefaultWebProxy = vekil; }
                using (var db = vt.Yerel())
                {
                    var urun = db.Urunler.Single();
                    // The prices match 20 raised by the 10, 20 and 30 percent markups: 22, 24 and
                    // 26.
                    Assert.Equal(new double?[] { 20, 22, 24, 26 }, new[] { urun.SatisFiyati1, urun.SatisFiyati2, urun.SatisFiyati3, urun.SatisFiyati4 });
                    var etiketler = db.Etiketdb.OrderBy(x => x.EtiketAdet).ToList();
                    // Ordered by count, the single label carries status "3" and the two-copy label
                    // status "1"; both carry the same barcode, prices and branch.
                    Assert.Equal(new[] { "3", "1" }, etiketler.Select(x => x.YazdirmaDurumu));
                    Assert.Equal(new int?[] { 1, 2 }, etiketler.Select(x => x.EtiketAdet));
                    Assert.All(etiketler, x => Assert.Equal(new object[] { "111", 20.0, 22.0, "1" }, new object[] { x.Barkod, x.Fiyat1, x.Fiyat2, x.Sube }));
                }
                using (var dbs = vt.Server())
                    Assert.Equal(26, dbs.Urunler.Single().SatisFiyati4);
            });
        }

        /// <summary>
        /// Scanning auxiliary barcode 999, whose main barcode 444 has no pending receipt, loads the
        /// receipt listed under 999.
        /// </summary>
        [Fact]
        public void UrunKabulYardimciBarkodOkutulupAnaBarkoduListedeYoksaListeSatiriGelir()
        {
            Calistir<UrunKabulListe>("Ürün Kabul", (db, dbs) =>
            {
                KabulVerisi(db, dbs);
                dbs.Urunler.Add(new Urunler { UrunBarkod = "444", UrunAdi = "KOLA", Birim = "ADET", AlisFiyati = 7 });
                dbs.YardimciBarkod.Add(new YardimciBarkod { YBarkod = "999", KontakBarkod = "444" });
                dbs.StokGirisRaporUrunler.Add(new StokGirisRaporUrunler { Barkod = "999", Ad = "KOLA", Miktar = 4, Birim = "ADET", Fiyat = 15, FirmaAdiG1 = "TOPTANCI", UrunKabul = "0", islemTarih = DateTime.Now });
            }, (form, vt) =>
            {
                Al<TextBox>(form, "UrunlerBarkodTextBox").Text = "999";
                Cagir(form, "UrunlerBarkodTextBox_KeyDown", form, new KeyEventArgs(Keys.Return));
                // The purchase price 7 comes from server product 444, while quantity 4 and sale
                // price 15 come from the receipt under 999.
                Assert.Equal(new[] { "7", "4", "15" }, new[] { "textBoxGelisFiyat", "textBoxMiktar", "satisText" }.Select(x => Al<TextBox>(form, x).Text));
                Assert.Equal("999", Al<string>(form, "ListeSecilenUrunBarkod"));
            });
        }

        /// <summary>
        /// Both buttons report the same message. Afterwards 222, which has a UrunKabul row from 3
        /// days ago, is marked accepted, 333 stays accepted and 111 stays pending.
        /// </summary>
        [Fact]
        public void UrunKabulBekleyenleriKaldirDugmeleriSon30GunKabulunuIsler()
        {
            Calistir<UrunKabulListe>("Ürün Kabul", (db, dbs) =>
            {
                KabulVerisi(db, dbs);
                dbs.UrunKabul.Add(new UrunKabul { ListedekiBarkod = "222", islemTarih = DateTime.Now.AddDays(-3) });
            }, (form, vt) =>
            {
                foreach (var dugme in new[] { "buttonBekleyenUrunleriKaldir", "button3" })
                    Assert.Equal(new[] { "Kontrol İşlemi Yapıldı , İşlem yapılan kayıtlar Kaldırıldı" }, Kutular(() => Al<Button>(form, dugme).PerformClick()));
                using (var dbs = vt.Server())
                    Assert.Equal(new[] { "0", "1", "1" }, dbs.StokGirisRaporUrunler.OrderBy(x => x.Barkod).Select(x => x.UrunKabul).ToArray());
            });
        }

        /// <summary>
        /// button17 opens a file dialog, answered with the written file by Kutular's timer.
        /// </summary>
        [Fact]
        public void TerminalDosyasiYerelUrunlereAktarilirGecersizDosyaReddedilir()
        {
            Calistir<TerminalDenStokYukle>("Terminalden Stok Yükle", (db, dbs) =>
                db.Urunler.Add(new Urunler { UrunBarkod = "8690000000002", UrunAdi = "ESKİ", SatisFiyati1 = 5, StokMiktari = 1 }), (form, vt) =>
            {
                string dosya = Path.Combine(vt.Klasor, "terminal.txt");
                File.WriteAllText(dosya, "8690000000001 ELMA SUYU 1L 12,50 3\n8690000000002 YENİ AD 6 1\n");
                var dugme = Al<Button>(form, "button17");
                var mesaj = Kutular(() => dugme.PerformClick(), dosya: dosya);
                Assert.Equal("Okunan Satır : 2\nGüncellenen  : 1\nEklenen      : 1\nHatalı       : 0", mesaj.Single());
                using (var db = vt.Yerel())
                {
                    Assert.Equal(12.5, db.Urunler.Single(x => x.UrunBarkod == "8690000000001").SatisFiyati1);
                    Assert.Equal("YENİ AD", db.Urunler.Single(x => x.UrunBarkod == "8690000000002").UrunAdi);
                }

                // A header line and a totals line both fail. Each error goes as one line to a log
                // in the VeriTabani folder, and no product is added.
                File.WriteAllText(dosya, "BARKOD AD FIYAT STOK\nTOPLAM 2\n");
                mesaj = Kutular(() => dugme.PerformClick(), dosya: dosya);
                string kayit = Path.Combine(vt.Klasor, "stok_aktarim_hatalari.txt");
                Assert.Equal(new[] { "Okunan Satır : 2\nGüncellenen  : 0\nEklenen      : 0\nHatalı       : 2", "Bazı satırlar hatalıydı.\nHatalar şuraya yazıldı:\n" + kayit }, mesaj);
                Assert.Equal(2, File.ReadAllLines(kayit).Length);
                using (var db = vt.Yerel())
                    Assert.Equal(2, db.Urunler.Count());
            });
        }

        /// <summary>
        /// With no WebView available, the check is expected to reset Form1.intKontrol to 0 within a
        /// minute and leave the found price at 0.
        /// </summary>
        [Fact]
        public void ToptanciFiyatKontroluWebViewYoksaDonmedenBiterVeHataBildirir()
        {
            Calistir<Form>(null, (db, dbs) =>
            {
                db.Urunler.Add(new Urunler { UrunBarkod = "111", UrunAdi = "ÇAY", SatisFiyati1 = 10 });
                dbs.Firma.Add(new Firma { FirmaAdi = "TOPTANCI", XpatURL = "localhost", FirmaWebAdres = "1" });
            }, (_, vt) =>
            {
                var f = Application.OpenForms.OfType<Form1>().Single();
                // Set to 1 first, so the wait below can see it drop back to 0.
                f.intKontrol = 1;
                // Created as UrunKarti creates it; not shown, since Load pings the maker's host.
                using (var kontrol = new ToptanciWebFiyatKontrol("111", "TOPTANCI", 1))
                {
                    // The empty action makes Kutular a plain message pump until intKontrol is 0 or
                    // 60 s have passed.
                    Kutular(() => { }, _ => f.intKontrol == 0, sure: 60000);
                    Assert.Equal(0, f.intKontrol);
                    Assert.Equal(0, kontrol.yFiyat);
                }
            });
        }

        /// <summary>
        /// Raw bytes are written, so the importer's own encoding detection is what decides how the
        /// file is read.
        /// </summary>
        static TxtUrunImportResult Aktar(VeriTabani vt, byte[] icerik)
        {
            string dosya = Path.Combine(vt.Klasor, "t.txt");
            File.WriteAllBytes(dosya, icerik);
            return TxtUrunImporter.ImportFromTxt(dosya);
        }

        [Fact]
        public void TxtSatirKurallari()
        {
            using (var vt = new VeriTabani())
            {
                using (var db = vt.Yerel())
                {
                    db.Urunler.Add(new Urunler { UrunBarkod = "8690000000002", UrunAdi = "ESKİ", SatisFiyati1 = 5, StokMiktari = 1 });
                    db.Urunler.Add(new Urunler { UrunBarkod = "8690000000003", UrunAdi = "ESKİ3", SatisFiyati1 = 5, StokMiktari = 1 });
                    db.SaveChanges();
                }
                var sonuc = Aktar(vt, Encoding.UTF8.GetBytes(string.Join("\n",
                    "8690000000001   ELMA  SUYU 1L 12,50 3", "", "   ",
                    "8690000000002 YENİ AD 5 1",          // same price and stock: the name change is ignored
                    "8690000000003 YENİ 3 7 1",            // price changed; the name is "YENİ 3"
                    "8690000000001 ELMA SUYU 1L 13 3",     // the same barcode again updates the first line's row
                    "12345 AD 1", "ABC123 AD 1 1", "00000 AD 1 1", "1234 AD 1 1", "8690000000004 AD 1.234,5 1", "8690000000005 AD 1 x")));
                // Of 12 lines, the empty and whitespace-only ones are not counted, giving 10. Of
                // those, 1 is added, 2 update (the 003 price and the repeated 001), 6 fail, and
                // the unchanged 002 is counted in none of the three.
                Assert.Equal(new[] { 10, 1, 2, 6 }, new[] { sonuc.OkunanSatir, sonuc.Eklendi, sonuc.Guncellendi, sonuc.HataliSatir });
                // Paired in order: 12345 has too few columns, ABC123, 00000 and 1234 fail the
                // barcode check, 1.234,5 fails the price and x fails the stock.
                var beklenen = new[] { "Yetersiz kolon", "Barkod formatı", "Barkod formatı", "Barkod formatı", "Fiyat parse", "Stok parse" };
                Assert.All(beklenen.Zip(sonuc.Hatalar, (b, h) => (b, h)), x => Assert.Contains(x.b, x.h));
                using (var db = vt.Yerel())
                {
                    var yeni = db.Urunler.Single(x => x.UrunBarkod == "8690000000001");
                    // The repeated line sets price 13 while SatisFiyati2 keeps the first line's
                    // 12.5. Runs of spaces in the name collapse, and a new product gets unit ADET
                    // and group TERMiNAL.
                    Assert.Equal(new object[] { "ELMA SUYU 1L", 13.0, 3.0, 12.5, "ADET", "TERMiNAL" }, new object[] { yeni.UrunAdi, yeni.SatisFiyati1, yeni.StokMiktari, yeni.SatisFiyati2, yeni.Birim, yeni.Grup2 });
                    Assert.Equal("ESKİ", db.Urunler.Single(x => x.UrunBarkod == "8690000000002").UrunAdi);
                    var degisen = db.Urunler.Single(x => x.UrunBarkod == "8690000000003");
                    Assert.Equal(new object[] { "YENİ 3", 7.0 }, new object[] { degisen.UrunAdi, degisen.SatisFiyati1 });
                }
            }
        }

        [Fact]
        public void TxtKodlamaKurallari()
        {
            using (var vt = new VeriTabani())
            {
                // UTF-8 with tab separators stays UTF-8.
                Aktar(vt, Encoding.UTF8.GetBytes(string.Concat(Enumerable.Range(1, 6).Select(i => $"869000000000{i}\tÇAY ŞEKER\t10\t1\n"))));
                // Code page 1254 (and the terminal's single-byte letters) once at least 5 lines don't read as UTF-8.
                var tr = Encoding.GetEncoding(1254);
                // Five such lines reach the threshold, and the asserts expect these names to read
                // ÇAY ŞEKER.
                Aktar(vt, tr.GetBytes(string.Concat(Enumerable.Range(1, 5).Select(i => $"869000000010{i} €AY ŞEKER 10 1\n"))));
                // Below 5 such lines the file stays UTF-8.
                Aktar(vt, tr.GetBytes(string.Concat(Enumerable.Range(1, 4).Select(i => $"869000000020{i} ŞEKER 10 1\n"))));
                using (var db = vt.Yerel())
                {
                    Assert.All(db.Urunler.Where(x => x.UrunBarkod.StartsWith("86900000000")).ToList(), x => Assert.Equal("ÇAY ŞEKER", x.UrunAdi));
                    Assert.All(db.Urunler.Where(x => x.UrunBarkod.StartsWith("86900000001")).ToList(), x => Assert.Equal("ÇAY ŞEKER", x.UrunAdi));
                    // Read as UTF-8, the 1254 byte for Ş is invalid and becomes U+FFFD.
                    Assert.All(db.Urunler.Where(x => x.UrunBarkod.StartsWith("86900000002")).ToList(), x => Assert.Equal("\uFFFDEKER", x.UrunAdi));
                    // 6 + 5 + 4 = 15, so every line of the three files was added as its own
                    // product.
                    Assert.Equal(15, db.Urunler.Count());
                }
            }
        }

        [Fact]
        public void TxtTerminalinTekBaytSHarfiAdaYazilir()
        {
            using (var vt = new VeriTabani())
            {
                // The terminal's single-byte Ş (0x9E) on 5 lines, so the file is read as code page 1254.
                var satirlar = Enumerable.Range(1, 5).SelectMany(i => Encoding.ASCII.GetBytes($"869000000030{i} ").Concat(new byte[] { 0x9E }).Concat(Encoding.ASCII.GetBytes("EKER 10 1\n")));
                // All 5 lines are added as new products.
                Assert.Equal(5, Aktar(vt, satirlar.ToArray()).Eklendi);
                using (var db = vt.Yerel())
                    Assert.All(db.Urunler.ToList(), x => Assert.Equal("ŞEKER", x.UrunAdi));
            }
        }
    }
}
