/*
 * Drives the product card and the new-product dialog through their private handlers against seeded
 * local and server databases, and asserts on what is saved, shown and reported. Each test hands a
 * body to Calistir. Calistir seeds both stores, opens Form1 and starts a timer that answers and
 * records every message box. It then runs the body and closes the forms. Inside a body, Cagir
 * calls a private event handler by reflection, Alan reads a control or field by name, and Bekle
 * pumps the message loop until a condition holds. Bodies set control texts directly so the forms'
 * change handlers recompute prices, then read back the boxes or the databases.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace telmeTia.Tests
{
    /// <summary>
    /// The product card (UrunKarti) and the new-product dialog (UrunEkle), opened over Form1 as the
    /// program opens them, and the rounding rules their prices rest on.
    /// </summary>
    public class UrunTests
    {
        /// <summary>
        /// Settings rows the forms read (as Deneme's sync leaves them), a supplier, the product "111"
        /// and an open Form1 (with Deneme) whose message boxes are answered Yes and collected.
        /// </summary>
        private static void Calistir(Action<Form1, VeriTabani, List<string>> is_)
        {
            // Every test gets its own VeriTabani, and each body runs inside it, so the forms a
            // body opens read the rows seeded here.
            using (var vt = new VeriTabani())
            {
                using (var db = vt.Yerel())
                {
                    db.Kullanici.Add(new Kullanici { KullaniciAdi = "admin", FiyatGuncelle = true });
                    // Row 2 holds the tier percentages 10, 20 and 30 over price 1, and the tests'
                    // expected tiers follow from them: price 28 gives 30.8, 33.6 and 36.4, shown
                    // as 31, 34 and 36.
                    db.SatisFiyatButon.Add(new SatisFiyatButon { Id = 2, Fiyat1 = "0", Fiyat2 = "10", Fiyat3 = "20", Fiyat4 = "30" });
                    db.SatisFiyatButon.Add(new SatisFiyatButon { Id = 3, Fiyat1 = "0" });
                    // "Kuruş yok" is the whole-number rounding mode that the rounding test also
                    // checks (12.5 becomes 13), and 20 is the VAT that the card's +KDV case adds.
                    var ayar = db.VeriKayit.Find(1); ayar.FiyatYuvarla = "Kuruş yok"; ayar.ArtiKDV = false; ayar.Birim = "Adet"; ayar.KdvOrani = "20"; ayar.a5 = "0";
                    // The computer row is matched on this machine's name, and its Sube "1" is the
                    // branch that the label-queue test expects on the queued label.
                    db.Bilgisayar.Add(new Bilgisayar { BilgisayarAdi = Environment.MachineName, Sube = "1", B1 = 0, EtiketTuru = 2 });
                    db.Firma.Add(new Firma { FirmaAdi = "TOPTANCI", FirmaKarOrani = "25" });
                    db.Urunler.Add(new Urunler { UrunAdi = "Şeker", UrunBarkod = "222", Birim = "Adet", SatisFiyati1 = 5 });
                    // Product 111 is the one every card test opens: cost 6, all four tiers at 10,
                    // stock 5 and VAT 20, supplied by TOPTANCI, whose markup is 25.
                    db.Urunler.Add(new Urunler { UrunAdi = "Çay", UrunBarkod = "111", Birim = "Adet", Grup1 = "TOPTANCI", KdvOrani = 20, AlisFiyati = 6, SatisFiyati1 = 10, SatisFiyati2 = 10, SatisFiyati3 = 10, SatisFiyati4 = 10, StokMiktari = 5, Tarih = DateTime.Now });
                    db.SaveChanges();
                }
                using (var db = vt.Server())
                {
                    // The server keeps its own price-tier rows, and the first test removes row 2
                    // here before opening the dialog.
                    db.SatisFiyatButon.Add(new SatisFiyatButon { Id = 1 });
                    db.SatisFiyatButon.Add(new SatisFiyatButon { Id = 2, Fiyat1 = "0" });
                    db.SaveChanges();
                }
                var mesajlar = new List<string>();
                // A Windows Forms timer ticks on the UI thread, so it keeps firing while a message
                // box runs its own modal loop and can still answer it.
                var zamanlayici = new Timer { Interval = 100 };
                zamanlayici.Tick += (s, e) =>
                {
                    // Message boxes are found as open forms whose type is declared inside
                    // MessageBox. ToList copies them first, because answering a box closes it and
                    // so changes OpenForms.
                    foreach (var kutu in Application.OpenForms.Cast<Form>().Where(x => x.GetType().DeclaringType == typeof(MessageBox)).ToList())
                    {
                        // The text is read from a non-public field by name. If the field is
                        // absent, the null-conditional adds null instead of throwing.
                        mesajlar.Add(kutu.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(kutu) as string);
                        // Setting DialogResult on a modal form closes it, so every question is
                        // answered Yes and the code after the message box carries on.
                        kutu.DialogResult = DialogResult.Yes;
                    }
                };
                using (var f = new Form1())
                {
                    f.Show();
                    if (Application.OpenForms["Deneme"] == null)
                        new Deneme().Show();
                    zamanlayici.Start();
                    // The finally stops the timer even when an assertion in the body throws, so it
                    // cannot go on answering boxes after the test.
                    try { is_(f, vt, mesajlar); }
                    finally { zamanlayici.Stop(); }
                    // Forms the body left open are copied to a list and closed before Form1. Form1
                    // is then closed and disposed by the using.
                    foreach (var form in Application.OpenForms.Cast<Form>().Where(x => x != f).ToList())
                        form.Close();
                    f.Close();
                }
            }
        }

        /// <summary>
        /// Invokes a private instance handler with a null sender and the given arguments,
        /// EventArgs.Empty by default. A wrong name makes GetMethod return null and the call throw,
        /// and an exception raised inside the handler arrives wrapped in TargetInvocationException.
        /// </summary>
        private static object Cagir(object form, string yontem, EventArgs e = null) =>
            form.GetType().GetMethod(yontem, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, e ?? EventArgs.Empty });

        /// <summary>
        /// Reads a field, public or not, by name on the form's runtime type and casts it. A missing
        /// field throws, and a field of another type fails the cast.
        /// </summary>
        private static T Alan<T>(object form, string ad) =>
            (T)form.GetType().GetField(ad, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(form);

        private static void Bekle(Func<bool> kosul)
        {
            var sure = Stopwatch.StartNew();
            // DoEvents lets timers, loads and other queued work run while the condition is polled,
            // for at most 15 seconds. The final assertion fails the test if the condition still
            // does not hold after that.
            while (!kosul() && sure.ElapsedMilliseconds < 15000)
                Application.DoEvents();
            Assert.True(kosul());
        }

        /// <summary>The card as Form1's menu opens it for the product in Form1.Barkodlabel, loaded.</summary>
        private static UrunKarti KartAc(Form1 f)
        {
            f.SepeteEkle("111");
            var kart = new UrunKarti();
            kart.Show();
            // Waits, within Bekle's 15 seconds, until the change-date label has text, which the
            // tests take as the card having loaded product 111.
            Bekle(() => Alan<Label>(kart, "FDegisimTarihlabel").Text != "");
            return kart;
        }

        /// <summary>Ürün Ekle for a new barcode, with the name Şeker and the firm TOPTANCI typed in.</summary>
        private static UrunEkle UrunEkleAc(string barkod)
        {
            var ekle = new UrunEkle(barkod);
            ekle.Show();
            // One DoEvents lets the shown dialog process its pending messages before the name and
            // supplier are typed in.
            Application.DoEvents();
            Alan<TextBox>(ekle, "UrunEkleUrunAdiTextBox").Text = "Şeker";
            Alan<ComboBox>(ekle, "UrunEkleGrup1ComboBox").Text = "TOPTANCI";
            return ekle;
        }

        [Fact]
        public void UrunEkleYeniUrunuVeYardimciBarkodunuKaydeder()
        {
            Calistir((f, vt, mesajlar) =>
            {
                // A server without the price-settings row 2: opening the dialog reports no error.
                using (var db = vt.Server()) { db.SatisFiyatButon.Remove(db.SatisFiyatButon.Find(2)); db.SaveChanges(); }
                var ekle = UrunEkleAc("8691234567890");
                Assert.Empty(mesajlar);
                Alan<TextBox>(ekle, "UrunEkleSatisFiyat1TextBox").Text = "25";
                // button5_Click saves. The test then expects the name upper-cased (Şeker becomes
                // ŞEKER) and one auxiliary barcode six characters long, linked to the full
                // barcode.
                Cagir(ekle, "button5_Click");
                using (var db = vt.Yerel())
                {
                    var urun = db.Urunler.Single(x => x.UrunBarkod == "8691234567890");
                    Assert.Equal("ŞEKER", urun.UrunAdi);
                    Assert.Equal(25, urun.SatisFiyati1);
                    Assert.False(urun.kayitKontrol);
                    var yb = db.YardimciBarkod.Single();
                    Assert.Equal("8691234567890", yb.KontakBarkod);
                    Assert.Equal(6, yb.YBarkod.Length);
                }
            });
        }

        /// <summary>
        /// With +KDV the save writes the prices and the VAT amount the screen shows (VAT 10, cost 20,
        /// markup 25 %: 28, tiers 31/34/36 by SatisFiyatButon row 2), though the VAT box then goes back to 20;
        /// a price typed into a base tier other than 1 gives tier 1 back.
        /// </summary>
        [Fact]
        public void UrunEkleArtiKdvIleEkrandakiFiyatlariKaydeder()
        {
            Calistir((f, vt, mesajlar) =>
            {
                var ekle = UrunEkleAc("8691234567891");
                Alan<CheckBox>(ekle, "checkBox1").Checked = true;
                ekle.UrunEkleKDVComboBox.Text = "10";
                Alan<TextBox>(ekle, "karOraniTextBox").Text = "25";
                Alan<TextBox>(ekle, "UrunEkleAlisFiyatTextBox").Text = "20";
                var kutular = new[] { "UrunEkleSatisFiyat1TextBox", "UrunEkleSatisFiyat2TextBox", "UrunEkleSatisFiyat3TextBox", "UrunEkleSatisFiyat4TextBox" };
                // The trace is 20 × 1.25 = 25, then × 1.10 = 27.5, shown as 28. Tiers 2 to 4 add
                // 10, 20 and 30 % to 28.
                Assert.Equal(new[] { "28", "31", "34", "36" }, kutular.Select(k => Alan<TextBox>(ekle, k).Text));
                // button1_Click saves, and the stored VAT amount 2.8 is 10 % of the price 28.
                Cagir(ekle, "button1_Click");
                using (var db = vt.Yerel())
                {
                    var urun = db.Urunler.Single(x => x.UrunBarkod == "8691234567891");
                    Assert.Equal(new double?[] { 28, 31, 34, 36 }, new[] { urun.SatisFiyati1, urun.SatisFiyati2, urun.SatisFiyati3, urun.SatisFiyati4 });
                    Assert.Equal(new double?[] { 10, 2.8 }, new[] { urun.KdvOrani, urun.KdvTutari });
                }
                // Tier 2 as the base: tier 1 is tier 2 with its markup taken back out.
                Alan<RadioButton>(ekle, "radioButton2").Checked = true;
                // With 110 in tier 2, tier 1 becomes 110 / 1.10 = 100. Tiers 3 and 4 then follow
                // from 100 as 120 and 130.
                Alan<TextBox>(ekle, "UrunEkleSatisFiyat2TextBox").Text = "110";
                Assert.Equal(new[] { "100", "120", "130" }, new[] { "UrunEkleSatisFiyat1TextBox", "UrunEkleSatisFiyat3TextBox", "UrunEkleSatisFiyat4TextBox" }.Select(k => Alan<TextBox>(ekle, k).Text));
            });
        }

        /// <summary>"Son 6 Haneyi Yardımcı Barkod yap" with "Formu Kapatma": the aux barcode belongs to the saved product.</summary>
        [Fact]
        public void UrunEkleFormuKapatmadaYardimciBarkoduKaydedilenUruneBaglar()
        {
            Calistir((f, vt, mesajlar) =>
            {
                var ekle = UrunEkleAc("8691234567890");
                Alan<TextBox>(ekle, "UrunEkleSatisFiyat1TextBox").Text = "25";
                // With checkBoxKapatma the dialog stays open after the save and its barcode box
                // moves off the saved barcode. The aux barcode row must still point to
                // 8691234567890.
                Alan<CheckBox>(ekle, "checkBoxKapatma").Checked = true;
                Cagir(ekle, "button5_Click");
                Assert.Contains("Kayıt Yapıldı", mesajlar);
                Assert.NotEqual("8691234567890", Alan<TextBox>(ekle, "UrunEkleBarkodTextBox").Text);
                using (var db = vt.Yerel())
                {
                    db.Urunler.Single(x => x.UrunBarkod == "8691234567890");
                    Assert.Equal("8691234567890", db.YardimciBarkod.Single().KontakBarkod);
                }
            });
        }

        /// <summary>"Etiket Yazdır" with the name left empty saves nothing; Kayıt after the name is typed saves the product.</summary>
        [Fact]
        public void UrunEkleEksikAlanlaEtiketDugmesindenSonraKayitUrunuKaydeder()
        {
            Calistir((f, vt, mesajlar) =>
            {
                var ekle = UrunEkleAc("8691234567892");
                Alan<TextBox>(ekle, "UrunEkleSatisFiyat1TextBox").Text = "25";
                // Emptying the name that UrunEkleAc typed makes the label button hit the
                // empty-name check.
                Alan<TextBox>(ekle, "UrunEkleUrunAdiTextBox").Text = "";
                Cagir(ekle, "etiketYazdirbutton_Click");
                Assert.Contains("Ürün adı boş bırakılamaz!", mesajlar);
                Alan<TextBox>(ekle, "UrunEkleUrunAdiTextBox").Text = "Şeker";
                Cagir(ekle, "button1_Click");
                using (var db = vt.Yerel())
                    Assert.Equal(25, db.Urunler.Single(x => x.UrunBarkod == "8691234567892").SatisFiyati1);
            });
        }

        [Fact]
        public void UrunEkleBosBarkoduReddeder()
        {
            Calistir((f, vt, mesajlar) =>
            {
                // Built without a barcode argument, the dialog has nothing in its barcode box when
                // button1_Click runs.
                var ekle = new UrunEkle();
                ekle.Show();
                Application.DoEvents();
                Alan<TextBox>(ekle, "UrunEkleUrunAdiTextBox").Text = "Şeker";
                Cagir(ekle, "button1_Click");
                Assert.Contains("Barkod boş bırakılamaz!", mesajlar);
                using (var db = vt.Yerel())
                    Assert.Equal(2, db.Urunler.Count());
            });
        }

        [Fact]
        public void UrunKartiFiyatDegisiminiKaydederVeForm1eIletir()
        {
            Calistir((f, vt, mesajlar) =>
            {
                var kart = KartAc(f);
                Assert.Equal("ÇAY", kart.UrunEkleUrunAdiTextBox.Text);
                Assert.Equal("111", kart.UrunEkleBarkodTextBox.Text);
                // The quantity box is emptied before the save, and stock is then expected to stay
                // at 5.
                kart.miktarTextBox.Text = "";
                // 12 in tier 1 gives tier 2 13.2, shown as 13, and tier 4 15.6, shown as 16, by
                // row 2's 10 and 30 %.
                kart.UrunEkleSatisFiyat1TextBox.Text = "12";
                Assert.Equal("13", kart.UrunEkleSatisFiyat2TextBox.Text);
                Assert.Equal("16", kart.UrunEkleSatisFiyat4TextBox.Text);
                // button4_Click_1 saves the card. The test then expects the product marked for a
                // label in Aciklama, the new price in Form1's total, and the card disposed.
                Cagir(kart, "button4_Click_1");
                using (var db = vt.Yerel())
                {
                    var urun = db.Urunler.Single(x => x.UrunBarkod == "111");
                    Assert.Equal(12, urun.SatisFiyati1);
                    Assert.Equal(13, urun.SatisFiyati2);
                    Assert.Equal("Etiket Çıkacak", urun.Aciklama);
                    Assert.Equal(5, urun.StokMiktari);
                }
                // The basket holds one product 111, so its total follows the new price of 12.
                Assert.Equal(12, double.Parse(f.ToplamtextBox1.Text));
                Assert.True(kart.IsDisposed);
            });
        }

        /// <summary>"Formu Kapatma": after the save the card is cleared, and a product typed in next does not overwrite the saved one.</summary>
        [Fact]
        public void UrunKartiFormuKapatmadaSonrakiKayitOncekiUrunuEzmez()
        {
            Calistir((f, vt, mesajlar) =>
            {
                var kart = KartAc(f);
                Alan<CheckBox>(kart, "checkBoxKapatma").Checked = true;
                kart.miktarTextBox.Text = "";
                Cagir(kart, "button4_Click_1");
                // With Formu Kapatma checked, saving leaves the card open instead of disposing it.
                Assert.False(kart.IsDisposed);
                kart.UrunEkleBarkodTextBox.Text = "8690000000001";
                kart.UrunEkleUrunAdiTextBox.Text = "KAHVE";
                Cagir(kart, "button4_Click_1");
                using (var db = vt.Yerel())
                {
                    Assert.Equal("ÇAY", db.Urunler.Single(x => x.UrunBarkod == "111").UrunAdi);
                    Assert.False(db.Urunler.Any(x => x.UrunBarkod == "8690000000001"));
                }
            });
        }

        /// <summary>The image search (the card's Resim Bul) for a barcode in neither database opens and closes itself.</summary>
        [Fact]
        public void ResimAramaBilinmeyenBarkoddaAcilipKapanir()
        {
            Calistir((f, vt, mesajlar) =>
            {
                // For this barcode the search window is expected to end its dialog with Cancel on
                // its own. The using disposes it afterwards.
                using (var bot = new webOtoResimBul("8690000000001"))
                    Assert.Equal(DialogResult.Cancel, bot.ShowDialog());
            });
        }

        [Fact]
        public void UrunKartiYardimciBarkodEklerVeSiler()
        {
            Calistir((f, vt, mesajlar) =>
            {
                var kart = KartAc(f);
                kart.textBoxYBarkod.Text = "999";
                kart.textBoxYBMiktar.Text = "6";
                // Pressing Return in the feature box adds barcode 999 with quantity 6 as the
                // grid's only row, with the barcode in column 1.
                Cagir(kart, "textBoxYBOzellik_KeyDown", new KeyEventArgs(Keys.Return));
                Assert.Equal(1, kart.YardimciGridView.Rows.Count);
                Assert.Equal("999", kart.YardimciGridView.Rows[0].Cells[1].Value);
                // A content click in column 6 of row 0 empties the grid. In the database the row
                // is kept, with Sil put before both barcodes and the quantity unchanged.
                Cagir(kart, "YardimciGridView_CellContentClick", new DataGridViewCellEventArgs(6, 0));
                Assert.Equal(0, kart.YardimciGridView.Rows.Count);
                using (var db = vt.Yerel())
                {
                    var yb = db.YardimciBarkod.Single();
                    Assert.Equal("Sil999", yb.YBarkod);
                    Assert.Equal("Sil111", yb.KontakBarkod);
                    Assert.Equal(6, yb.Miktar);
                }
            });
        }

        [Fact]
        public void UrunKartiRafEtiketiniKuyrugaYazar()
        {
            Calistir((f, vt, mesajlar) =>
            {
                var kart = KartAc(f);
                kart.miktarTextBox.Text = "";
                kart.EtiketAdetTextBox.Text = "3";
                // FiyatYokcheckBox is checked, yet the queued label is still expected to carry
                // price 10, tier 1 of product 111.
                Alan<CheckBox>(kart, "FiyatYokcheckBox").Checked = true;
                Cagir(kart, "etiketYazdirbutton_Click");
                using (var db = vt.Yerel())
                {
                    // The label button writes a single queue row carrying the barcode, tier 1, the
                    // count 3 typed in, and branch 1 from the computer row.
                    var etiket = db.Etiketdb.Single();
                    Assert.Equal("111", etiket.Barkod);
                    Assert.Equal(10, etiket.Fiyat1);
                    Assert.Equal(3, etiket.EtiketAdet);
                    Assert.Equal("20", etiket.YazdirmaDurumu);
                    Assert.Equal("1", etiket.Sube);
                }
            });
        }

        /// <summary>
        /// Leaving Etiket Fiyatı with GENEL_AYAR.KASAAGIRLIK set starts the wholesaler check for the
        /// card's supplier; a supplier with no web address gets the age-based estimate (10 raised 0.1 %
        /// a day for 200 days: 12), the check closes after 6 s, and the card works out the net price.
        /// </summary>
        [Fact]
        public void UrunKartiEtiketFiyatindanToptanciKontrolunuBaslatir()
        {
            Calistir((f, vt, mesajlar) =>
            {
                using (var db = vt.Yerel())
                {
                    db.GENEL_AYAR.Add(new GENEL_AYAR { KASAAGIRLIK = "1" });
                    // Dating the product 200 days back gives the estimate its age: 0.1 % a day
                    // over 200 days is 20 %, and 10 × 1.2 = 12.
                    db.Urunler.Single(x => x.UrunBarkod == "111").Tarih = DateTime.Now.AddDays(-200);
                    db.SaveChanges();
                }
                string klasor = Environment.CurrentDirectory;
                // The handler opens its settings context from App.config (local.db in the program's folder).
                Environment.CurrentDirectory = vt.Klasor;
                try
                {
                    var kart = KartAc(f);
                    kart.UrunEkleUreticiKoduTextBox.Text = "TK-1";
                    kart.UrunEkleEtiketFiyatiTextBox.Text = "118";
                    // Leaving the box with 118 must open exactly one ToptanciWebFiyatKontrol. The
                    // net 98,33 matches 118 / 1.20 under the product's VAT of 20, written with a
                    // comma decimal separator.
                    Cagir(kart, "UrunEkleEtiketFiyatiTextBox_Leave");
                    var kontrol = Application.OpenForms.OfType<ToptanciWebFiyatKontrol>().Single();
                    Assert.Equal(12, kontrol.yFiyat);
                    Assert.Equal("98,33", kart.UrunEkleEtiketFiyatiNetTextBox.Text);
                    // The check window is awaited until it disposes itself, while the card must
                    // stay open.
                    Bekle(() => kontrol.IsDisposed);
                    Assert.False(kart.IsDisposed);
                }
                finally { Environment.CurrentDirectory = klasor; }
            });
        }

        /// <summary>
        /// Price 1 from purchase price and markup under each rounding mode of the card
        /// (islemler.tamsayiyayuvarla, yuvarla90, yuvarla), with and without VAT, and tiers 2-4
        /// from price 1 by the percentages of SatisFiyatButon row 2 (10, 20, 30), and back from tier 4.
        /// </summary>
        [Fact]
        public void FiyatHesabiYuvarlamaVeKademeKurallari()
        {
            Calistir((f, vt, mesajlar) =>
            {
                var kart = KartAc(f);
                // With auto calculation on, each change of cost or markup recomputes price 1.
                Alan<CheckBox>(kart, "checkBoxOtoHesap").Checked = true;
                Func<string, string, double> hesapla = (mod, kar) =>
                {
                    kart.comboBox1.SelectedItem = mod;
                    // Clearing the markup first makes the later assignment a real change even when
                    // the value repeats, as 25 does. A TextBox raises TextChanged only when its
                    // text actually changes.
                    kart.karOraniTextBox.Text = "";
                    kart.UrunEkleAlisFiyatTextBox.Text = "10";
                    kart.karOraniTextBox.Text = kar;
                    return double.Parse(kart.UrunEkleSatisFiyat1TextBox.Text);
                };
                // 10 × 1.25 = 12.5, which the whole-number mode turns into 13.
                Assert.Equal(13, hesapla("Kuruş yok", "25"));
                // Both 12.3 (markup 23) and 12.7 (markup 27) go to 12.9.
                Assert.Equal(12.9, hesapla("90 kuruşa yuvarla", "23"), 6);
                Assert.Equal(12.9, hesapla("90 kuruşa yuvarla", "27"), 6);
                // These go up to the next quarter: 12.1 gives 12.25, 12.3 gives 12.5 and 12.8
                // gives 13.
                Assert.Equal(12.25, hesapla("25 kuruş katlarına yuvarla", "21"));
                Assert.Equal(12.5, hesapla("25 kuruş katlarına yuvarla", "23"));
                Assert.Equal(13, hesapla("25 kuruş katlarına yuvarla", "28"));
                // Tiers from 13 are 14.3, 15.6 and 16.9, shown as 14, 16 and 17.
                Assert.Equal(new[] { "14", "16", "17" }, new[] { kart.UrunEkleSatisFiyat2TextBox.Text, kart.UrunEkleSatisFiyat3TextBox.Text, kart.UrunEkleSatisFiyat4TextBox.Text });
                Alan<CheckBox>(kart, "artiKDVcheckBox1").Checked = true;
                // With +KDV the product's 20 % VAT is added: 12.5 × 1.20 = 15.
                Assert.Equal(15, hesapla("Kuruş yok", "25"));
                // Tier 4 as the base: tier 1 is tier 4 with its markup taken back out, the others follow from it.
                Alan<RadioButton>(kart, "radioButton4").Checked = true;
                // 130 / 1.30 = 100 for tier 1, then 110 and 120 by the 10 and 20 % of row 2.
                kart.UrunEkleSatisFiyat4TextBox.Text = "130";
                Assert.Equal(new[] { "100", "110", "120" }, new[] { kart.UrunEkleSatisFiyat1TextBox.Text, kart.UrunEkleSatisFiyat2TextBox.Text, kart.UrunEkleSatisFiyat3TextBox.Text });
            });
        }
    }
}
