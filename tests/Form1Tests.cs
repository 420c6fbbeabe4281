using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static telmeTia.Tests.Pencereler;

namespace telmeTia.Tests
{
    /// <summary>
    /// The sales jobs of the main window, run through Form1 as the program shows it.
    /// </summary>
    public class Form1Tests
    {
        /// <summary>
        /// Two products (one of them reached through a box barcode of 2 pieces), an open Form1 and
        /// the job under test.
        /// </summary>
        private static void Calistir(Action<Form1, VeriTabani> is_)
        {
            // The seeded rows are this test's only data; the assertions below use Single and
            // expect IslemNo 1 on that basis.
            using (var vt = new VeriTabani())
            {
                using (var db = vt.Yerel())
                {
                    db.Urunler.Add(new Urunler { UrunAdi = "Çay", UrunBarkod = "111", SatisFiyati1 = 10, KdvOrani = 20, AlisFiyati = 6 });
                    db.Urunler.Add(new Urunler { UrunAdi = "Şeker", UrunBarkod = "222", SatisFiyati1 = 5.5 });
                    // Scanning 999 adds 2 of product 222, so 2 × 5.5 = 11, which with two Çay at
                    // 10 gives the 31 checked below.
                    db.YardimciBarkod.Add(new YardimciBarkod { YBarkod = "999", KontakBarkod = "222", Miktar = 2 });
                    db.Musteriler.Add(new Musteriler { MusteriAdi = "Ali", musteriNo = "7", Bakiye = 100 });
                    // Seeded under Environment.MachineName so the row matches the machine the test
                    // runs on.
                    db.Bilgisayar.Add(new Bilgisayar { BilgisayarAdi = Environment.MachineName, Sube = "0", B1 = 0 });
                    db.SaveChanges();
                }
                using (var f = new Form1())
                {
                    // Show raises Load and creates the control handles, so the job runs against a
                    // window set up as at start.
                    f.Show();
                    is_(f, vt);
                    f.Close();
                }
            }
        }

        /// <summary>
        /// Fields and handlers the jobs use are not public, so they are reached by reflection.
        /// </summary>
        const BindingFlags Her = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        /// <summary>
        /// A renamed field makes GetField return null, so the test fails at once with
        /// NullReferenceException.
        /// </summary>
        static T Alan<T>(object o, string ad) => (T)o.GetType().GetField(ad, Her).GetValue(o);
        /// <summary>
        /// Passes (null, EventArgs.Empty), so only handlers taking (object, EventArgs) fit; an
        /// exception in the handler arrives wrapped in TargetInvocationException.
        /// </summary>
        static void Cagir(object o, string ad) => o.GetType().GetMethod(ad, Her).Invoke(o, new object[] { null, EventArgs.Empty });
        /// <summary>
        /// Only top-level menu items are searched, and Single throws if none or more than one carry
        /// the text.
        /// </summary>
        static void Menu(Form1 f, string ad) => f.MainMenuStrip.Items.Cast<ToolStripItem>().Single(x => x.Text == ad).PerformClick();

        [Fact]
        public void NakitSatisSatirlariOzetiStoguVeSayaciYazar()
        {
            Calistir((f, vt) =>
            {
                f.SepeteEkle("111");
                f.SepeteEkle("111");
                f.SepeteEkle("999");
                // Two Çay at 10 plus one box of two Şeker at 5.5: 20 + 11 = 31.
                Assert.Equal(31, double.Parse(f.ToplamtextBox1.Text));
                f.satisYap("Nakit");
                using (var db = vt.Yerel())
                {
                    // Two rows of quantity 2: the repeated Çay scan and the box of two.
                    Assert.Equal(new[] { 2.0, 2.0 }, db.Satis1.OrderBy(x => x.Barkod).Select(x => x.Miktar.Value).ToArray());
                    Assert.Equal(31, db.Satis1.Sum(x => x.Toplam));
                    var ozet = db.IslemOzet.Single();
                    // The first summary takes number 1, and the counter in Islem moves on to 2.
                    Assert.Equal(1, ozet.IslemNo);
                    Assert.Equal(31, ozet.Nakit + ozet.Kart);
                    Assert.Equal(new[] { 2.0, 2.0 }, db.Urunler.OrderBy(x => x.UrunBarkod).Select(x => x.SatilanMiktar.Value).ToArray());
                    Assert.Equal(2, db.Islem.Single().IslemNo);
                }
                Assert.Equal(0, f.dataGridView5.Rows.Count);
            });
        }

        [Fact]
        public void KartNakitSatisIkiTutariYazar()
        {
            Calistir((f, vt) =>
            {
                f.SepeteEkle("111");
                // Cancel in the "Nakit Tutar" prompt leaves the basket unsold.
                Yanitla(() => Alan<Button>(f, "KartNakitButton").PerformClick(), k => k.Controls.OfType<Button>().Single(b => b.Text == "Cancel").PerformClick());
                // The Çay line is still in the basket and no summary was written.
                Assert.Equal(1, f.dataGridView5.Rows.Count);
                using (var db = vt.Yerel())
                    Assert.Empty(db.IslemOzet);
                // The split is set on the labels directly, skipping the prompts; satisYap takes
                // Nakit and Kart from them, 4 + 6 = 10 for the one Çay.
                f.labelNakit.Text = "4";
                f.labelKart.Text = "6";
                f.satisYap("Kart-Nakit");
                using (var db = vt.Yerel())
                {
                    var ozet = db.IslemOzet.Single();
                    Assert.Equal("Kart-Nakit", ozet.OdemeSekli);
                    Assert.Equal(4, ozet.Nakit);
                    Assert.Equal(6, ozet.Kart);
                }
            });
        }

        [Fact]
        public void IadeTersiniYazar()
        {
            Calistir((f, vt) =>
            {
                f.SepeteEkle("111");
                f.checkBoxIade.Checked = true;
                f.satisYap("Nakit");
                using (var db = vt.Yerel())
                {
                    var satis = db.Satis1.Single();
                    Assert.True(satis.Iade);
                    // A return is stored with IslemNo -1 and a negative total, while the summary's
                    // iadeOdeme holds the positive 10 and stock moves back by one.
                    Assert.Equal(-1, satis.IslemNo);
                    Assert.Equal(-10, satis.Toplam);
                    var ozet = db.IslemOzet.Single();
                    Assert.True(ozet.Iade);
                    Assert.Equal(10, ozet.iadeOdeme);
                    Assert.Equal(-1, db.Urunler.Single(x => x.UrunBarkod == "111").SatilanMiktar);
                }
                // The tick is cleared after the return, so the next sale is an ordinary one.
                Assert.False(f.checkBoxIade.Checked);
                // A4 Fiş finds the refund slip (without a CUPS printer it stops at the print itself).
                using (var m = new MesajKapatici())
                {
                    Menu(f, "A4 Fiş");
                    // Assert.All also passes when no message appeared; any message that does
                    // appear must be the print error.
                    Assert.All(m.Mesajlar, x => Assert.StartsWith("A4 yazdırma hatası", x));
                }
            });
        }

        [Fact]
        public void BilinmeyenBarkodEklemezVeSoyler()
        {
            Calistir((f, vt) =>
            {
                int mesaj = 0;
                // A Windows Forms timer ticks on the UI thread while the message box's modal loop
                // runs, so it can close the box SepeteEkle waits on.
                var zamanlayici = new Timer { Interval = 200 };
                zamanlayici.Tick += (s, e) =>
                {
                    // ToList copies first, because closing a form changes Application.OpenForms
                    // during the loop.
                    foreach (var kutu in Application.OpenForms.Cast<Form>().Where(x => !(x is Form1) && x.Visible).ToList())
                    {
                        mesaj++;
                        kutu.Close();
                    }
                };
                zamanlayici.Start();
                Assert.False(f.SepeteEkle("000"));
                zamanlayici.Stop();
                // Exactly one message for the unknown barcode.
                Assert.Equal(1, mesaj);
                Assert.Equal(0, f.dataGridView5.Rows.Count);
            });
        }

        [Fact]
        public void IskontoFiyatlariDusururVeSifirlar()
        {
            Calistir((f, vt) =>
            {
                f.SepeteEkle("111");
                // The value is a multiplier: 0.9 takes the 10 Çay to 9.
                f.gelenIskontoYuzdesi = 0.9;
                f.iskontoGuncelle();
                Assert.Equal(9, double.Parse(f.ToplamtextBox1.Text));
                f.iskontoSifirla();
                Assert.Equal(10, double.Parse(f.ToplamtextBox1.Text));
            });
        }

        [Fact]
        public void MusteriSatisiBakiyeyeEklerDekontDusurulurGosterilir()
        {
            Calistir((f, vt) =>
            {
                f.SepeteEkle("111");
                // Balance 100 plus the 10 sold on account gives 110, also held on the ledger row
                // as MusBakiye.
                f.musteriSatis("Ali", 100, 10, "7");
                using (var db = vt.Yerel())
                {
                    Assert.Equal(110, db.Musteriler.Single().Bakiye);
                    Assert.Equal("MusteriSatis", db.Satis1.Single().OdemeSekli);
                    Assert.Equal(110, db.IslemOzetMusHareket.Single().MusBakiye);
                }
                f.DekontOdeme(60, "7");
                Assert.Equal("60", f.labelMusteriSatis.Text);
            });
        }

        [Fact]
        public void UrunKartiGuncelleSepettekiUrunuYeniler()
        {
            Calistir((f, vt) =>
            {
                f.SepeteEkle("111");
                // After a scan Barkodlabel holds the product's Id, which UrunKartiGuncelle takes
                // as its key.
                int id = Convert.ToInt32(f.Barkodlabel.Text);
                f.UrunKartiGuncelle(id, "Yeşil Çay", "111", "Adet", 20, 2, 6, 12, 0, 0, 0, "", "", "", 1, 1, 5);
                Assert.Equal("Yeşil Çay", f.dataGridView5.Rows[0].Cells["UAdi"].Value);
                // The basket line takes the new name and the new price of 12.
                Assert.Equal(12, double.Parse(f.ToplamtextBox1.Text));
            });
        }

        /// <summary>
        /// KasaIade's "Müşteri Hesabına iadeyi al": the customer found by name (Ali, Id 1, no 7) takes
        /// the refund on account.
        /// </summary>
        [Fact]
        public void KasaIadeMusteriHesabinaIadeyiAlir()
        {
            Calistir((f, vt) =>
            {
                f.SepeteEkle("111");
                Yanitla(() => f.iadebutton.PerformClick(), d =>
                {
                    Alan<TextBox>(d, "textBoxMusteriBul").Text = "Ali";
                    Alan<ListBox>(d, "listBoxMusteriSonuc").SelectedIndex = 0;
                    // The handler is called with null sender and arguments, so it must not read
                    // them.
                    d.GetType().GetMethod("listBoxMusteriSonuc_MouseDoubleClick", Her).Invoke(d, new object[] { null, null });
                    Alan<Button>(d, "buttoniadeMusteri").PerformClick();
                });
                using (var db = vt.Yerel())
                {
                    // The refund of 10 comes off the balance, 100 − 10 = 90, and both the ledger
                    // row and the sale carry −10.
                    Assert.Equal(90, db.Musteriler.Single().Bakiye);
                    Assert.Equal(-10, db.IslemOzetMusHareket.Single().Tutar);
                    Assert.Equal(-10, db.Satis1.Single().Toplam);
                }
            });
        }

        /// <summary>
        /// On a new database (schema/ only) the sale counter Deneme sets is the next sale's number,
        /// and Ürün Ekle opens from the menu: its "+ Firma oluştur" stores 25 % as the multiplier the
        /// price screens read, and a price typed as 7,35 is stored as 7.35.
        /// </summary>
        [Fact]
        public void YeniVeritabanindaSayacVeUrunEkle()
        {
            Calistir((f, vt) =>
            {
                // Single fails unless Form1 opened exactly one Deneme window on this new database.
                var d = Application.OpenForms.OfType<Deneme>().Single();
                Alan<TextBox>(d, "SatisislemNoTextBox").Text = "500";
                // Setting the counter to 500 makes the very next sale number 500.
                Cagir(d, "SatisislemNoKayitButton_Click");
                f.SepeteEkle("111");
                f.satisYap("Nakit");
                // Every message shown during the menu flow is answered Yes.
                using (new MesajKapatici(DialogResult.Yes))
                    Yanitla(() => Menu(f, "Ürün Ekle"), u =>
                    {
                        Assert.Equal("Fiyat 1", Alan<Label>(u, "label10").Text);
                        Yanitla(() => Cagir(u, "button3_Click"), k =>
                        {
                            Alan<TextBox>(k, "FirmaAdiTextBox").Text = "TOPTANCI";
                            // Stored as the multiplier 1 + 25 / 100 = 1.25.
                            Alan<TextBox>(k, "KarOraniTextBox").Text = "25";
                            Alan<Button>(k, "KaydetButton").PerformClick();
                        });
                        Alan<TextBox>(u, "UrunEkleBarkodTextBox").Text = "8690000000001";
                        Alan<TextBox>(u, "UrunEkleUrunAdiTextBox").Text = "Kahve";
                        Alan<ComboBox>(u, "UrunEkleBirimComboBox").Text = "Adet";
                        Alan<ComboBox>(u, "UrunEkleGrup1ComboBox").Text = "TOPTANCI";
                        // Typed with a decimal comma; stored as 7.35.
                        Alan<TextBox>(u, "UrunEkleSatisFiyat1TextBox").Text = "7,35";
                        Cagir(u, "button1_Click");
                    });
                using (var db = vt.Yerel())
                {
                    Assert.Equal(500, db.IslemOzet.Single().IslemNo);
                    Assert.Equal(1.25, Convert.ToDouble(db.Firma.Single().FirmaKarOrani));
                    Assert.Equal(7.35, db.Urunler.Single(x => x.UrunBarkod == "8690000000001").SatisFiyati1);
                }
            });
        }
    }
}
