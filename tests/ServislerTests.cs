using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace telmeTia.Tests
{
    /// <summary>
    /// The services Form1's menu starts (customer sync, backup, connection settings), the web product list's JSON,
    /// the Sabit seed and the number rules of islemler, in the Turkish culture the program runs in.
    /// </summary>
    public class ServislerTests : IDisposable
    {
        /// <summary>
        /// The thread's cultures as they were before the constructor changes them, so Dispose can
        /// put them back for later tests on the same thread.
        /// </summary>
        readonly CultureInfo kultur = Thread.CurrentThread.CurrentCulture, arayuz = Thread.CurrentThread.CurrentUICulture;

        /// <summary>
        /// Every test runs in tr-TR, where "," is the decimal separator and "." groups thousands,
        /// as the islemler number rules expect.
        /// </summary>
        public ServislerTests() => Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo("tr-TR");

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = kultur;
            Thread.CurrentThread.CurrentUICulture = arayuz;
        }

        /// <summary>
        /// Clicks a Form1 menu item and answers what it opens: message boxes are read and closed, other
        /// dialogs go through doldur and are accepted. Waits until mesaj messages were shown.
        /// </summary>
        static List<string> MenuTikla(Form1 f, string oge, int mesaj = 1, Action<Form> doldur = null)
        {
            var mesajlar = new List<string>();
            var zamanlayici = new System.Windows.Forms.Timer { Interval = 100 };
            // The timer is started before the click because a modal box opened by the click keeps
            // PerformClick from returning until it closes. Only this tick, running inside that
            // box's own message loop, can close it.
            zamanlayici.Tick += (s, e) =>
            {
                // Any visible form other than Form1 counts as something the menu opened. ToList is
                // needed because Close changes OpenForms while it is being walked.
                foreach (var kutu in Application.OpenForms.Cast<Form>().Where(x => x != f && x.Visible).ToList())
                {
                    // A form with a private msgbox_text field is taken for a message box. Its text
                    // is kept and the box is closed without an answer.
                    var metin = kutu.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (metin != null) { mesajlar.Add((string)metin.GetValue(kutu)); kutu.Close(); }
                    else { doldur?.Invoke(kutu); kutu.AcceptButton.PerformClick(); }
                }
            };
            zamanlayici.Start();
            f.MainMenuStrip.Items[oge].PerformClick();
            // This waits at most 500 rounds of 20 ms for the expected number of messages. With
            // mesaj = 0 it never waits, so dialogs are handled only while PerformClick runs.
            for (int i = 0; i < 500 && mesajlar.Count < mesaj; i++) { Application.DoEvents(); Thread.Sleep(20); }
            zamanlayici.Stop();
            return mesajlar;
        }

        static void Form1Ile(Action<Form1> is_)
        {
            // A row is added only when the table is empty, so a row a test wrote before is left as
            // it is.
            using (var db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                if (!db.Bilgisayar.Any()) { db.Bilgisayar.Add(new Bilgisayar { BilgisayarAdi = Environment.MachineName, Sube = "0", B1 = 0 }); db.SaveChanges(); }
            using (var f = new Form1())
            {
                f.Show();
                is_(f);
                f.Close();
            }
        }

        [Fact]
        public void MusteriEsitlemeSunucudakiniYereleYereldekiniSunucuyaKopyalar()
        {
            using (var vt = new VeriTabani())
            {
                using (var db = vt.Yerel()) { db.Musteriler.Add(new Musteriler { MusteriAdi = "Ali", musteriNo = "7", Bakiye = 100 }); db.SaveChanges(); }
                using (var db = vt.Server()) { db.Musteriler.Add(new Musteriler { MusteriAdi = "Veli", musteriNo = "8", Bakiye = 5 }); db.SaveChanges(); }
                Form1Ile(f =>
                {
                    // The tuple reads (added to server, added locally, Bakiye updates, Risklimit
                    // updates): Ali goes up, Veli comes down.
                    Assert.Equal(new[] { "Müşteriler eşitlendi : (1, 1, 0, 0)" }, MenuTikla(f, "musteriEsitleToolStripMenuItem"));
                    Assert.Equal(2, f.MusteridataGridView5.Rows.Count);
                });
                using (var db = vt.Yerel()) Assert.Equal(5, db.Musteriler.Single(x => x.musteriNo == "8").Bakiye);
                using (var db = vt.Server()) Assert.Equal("Ali", db.Musteriler.Single(x => x.musteriNo == "7").MusteriAdi);
            }
        }

        [Fact]
        public async Task MusteriEsitlemeAnahtarlariKirparakKarsilastirirBakiyeVeRiskLimitiniSunucuyaYazar()
        {
            using (var vt = new VeriTabani())
            {
                using (var db = vt.Yerel())
                {
                    db.Musteriler.Add(new Musteriler { musteriNo = "1", Bakiye = 50 });
                    db.Musteriler.Add(new Musteriler { musteriNo = "2", Bakiye = 10, Risklimit = "1000" });
                    // " 3 " matches nothing on the server and goes there trimmed. "ab1" matches
                    // the server's "AB1 " because keys are compared trimmed and without case.
                    db.Musteriler.Add(new Musteriler { musteriNo = " 3 " });
                    db.Musteriler.Add(new Musteriler { musteriNo = "ab1" });
                    db.SaveChanges();
                }
                using (var db = vt.Server())
                {
                    // Local null against server "" counts as no Risklimit change, so the server
                    // keeps "". "1000" against "1000.00" does count.
                    db.Musteriler.Add(new Musteriler { musteriNo = "1", Bakiye = 40, Risklimit = "" });
                    db.Musteriler.Add(new Musteriler { musteriNo = "2", Bakiye = 10, Risklimit = "1000.00" });
                    db.Musteriler.Add(new Musteriler { musteriNo = "AB1 " });
                    db.Musteriler.Add(new Musteriler { musteriNo = "5" });
                    db.SaveChanges();
                }
                // (added to server, added locally, Bakiye updates, Risklimit updates)
                Assert.Equal((1, 1, 1, 1), await MusteriSyncService.SyncAsync());
                using (var db = vt.Server())
                {
                    // Only the key sent to the server is trimmed. "AB1 " is only matched, never
                    // rewritten.
                    Assert.Equal(new[] { "1", "2", "3", "5", "AB1 " }, db.Musteriler.Select(x => x.musteriNo).OrderBy(x => x).ToArray());
                    // Bakiye follows the local side: 40 becomes 50. Key "2" has 10 on both sides
                    // and is not counted.
                    Assert.Equal(50, db.Musteriler.Single(x => x.musteriNo == "1").Bakiye);
                    Assert.Equal("", db.Musteriler.Single(x => x.musteriNo == "1").Risklimit);
                    Assert.Equal("1000", db.Musteriler.Single(x => x.musteriNo == "2").Risklimit);
                }
                using (var db = vt.Yerel())
                    Assert.Equal(new[] { " 3 ", "1", "2", "5", "ab1" }, db.Musteriler.Select(x => x.musteriNo).OrderBy(x => x).ToArray());
            }
        }

        [Fact]
        public void YedeklemeBakDosyalariniSunarSQLiteUzerindeHatayiGosterir()
        {
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));   // Mono's save dialog opens there
            using (new VeriTabani())
                Form1Ile(f =>
                {
                    string filtre = null;
                    var mesajlar = MenuTikla(f, "yedekleToolStripMenuItem", 1, kutu =>
                        filtre = ((FileDialog)kutu.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(kutu)).Filter);
                    Assert.Equal("Veri yedek dosyası|*.bak", filtre);
                    // The backup goes through ExecuteSqlCommand. On SQLite that fails, and the
                    // error is shown as the only message.
                    Assert.Contains("ExecuteSqlCommand", Assert.Single(mesajlar));
                });
        }

        [Fact]
        public void JsonUrunlerDizisiniOkurEksikAnahtardaHataVerir()
        {
            // The second product has only a barcode. Missing fields do not make the read fail.
            var urunler = JsonHandler.GetProductListFromJson("{\"Urunler\":[{\"UrunBarkod\":\"869\",\"UrunAdi\":\"Çay\",\"SatisFiyati1\":12.5},{\"UrunBarkod\":\"870\"}]}");
            Assert.Equal(new[] { "869", "870" }, urunler.Select(x => x.UrunBarkod));
            Assert.Equal("Çay", urunler[0].UrunAdi);
            Assert.Equal(12.5, urunler[0].SatisFiyati1);
            // Without the "Urunler" key, a plain Exception with a "Hata: " message is thrown.
            Assert.StartsWith("Hata: ", Assert.Throws<Exception>(() => JsonHandler.GetProductListFromJson("{\"Urun\":[]}")).Message);
        }

        [Fact]
        public void BaglantiAyarlariGosterilenSatirlariDosyayaYazar()
        {
            using (var vt = new VeriTabani())
            {
                string yerel = DbConnectionHelper.LocalConnectionString, server = VeriTabani.Baglanti("drasatro_prinovikDBModel", vt.YerelDosya);
                var gorulen = new List<string>();
                // No message is expected. The settings box opens twice, local string first, then
                // server, and only the second one is edited.
                Form1Ile(f => Assert.Empty(MenuTikla(f, "baglantiAyarlariToolStripMenuItem", 0, kutu =>
                {
                    var kutuMetin = kutu.Controls.OfType<TextBox>().Single();
                    gorulen.Add(kutuMetin.Text);
                    if (gorulen.Count == 2) kutuMetin.Text = server;
                })));
                // Each box first shows the string currently in use.
                Assert.Equal(new[] { yerel, VeriTabani.Baglanti("drasatro_prinovikDBModel", vt.ServerDosya) }, gorulen);
                Assert.Equal(yerel, DbConnectionHelper.LocalConnectionString);
                Assert.Equal(server, DbConnectionHelper.ServerConnectionString);
            }
        }

        [Fact]
        public void AnaPencereAcilistaTekSabitSatiriEkler()
        {
            using (var vt = new VeriTabani())
            {
                Form1Ile(f => { });
                // A second opening must not add another Sabit row: it is seeded only when missing.
                Form1Ile(f => { });
                using (var db = vt.Yerel()) Assert.Equal("admin", db.Sabit.Single().Unvan);
            }
        }

        [Fact]
        public void SayiMetinleriVirgulleOkunurTamsayiVe5inKatlarinaYuvarlanir()
        {
            Assert.Equal(12.5, islemler.DoubleYap("12,50"));
            // "." groups thousands: 1.250,50 becomes 1250.5. Text that cannot be read gives 0.
            Assert.Equal(1250.5, islemler.DoubleYap("1.250,50"));
            Assert.Equal(0, islemler.DoubleYap("abc"));
            // 12,5 goes to 13, so the half goes up rather than to the even 12.
            Assert.Equal(13, islemler.tamsayiyayuvarla("12,5"));
            // Worked values: "x" gives 0, 7,5 gives 8, 10 stays 10, and 10,1 goes up to 15.
            Assert.Equal(new[] { 0.0, 8, 10, 15 }, new[] { "x", "7,5", "10", "10,1" }.Select(islemler.Yuvarla5inKatlari));
        }

        [Fact]
        public void YuvarlaCeyrekYuvarla90DoksanKurusaYukariYuvarlar()
        {
            // Whole and half values stay. Others go up to the next quarter: 12,1 becomes 12,25,
            // 12,6 becomes 12,75, 12,8 becomes 13.
            Assert.Equal(new[] { 12, 12.25, 12.5, 12.5, 13.5, 12.75, 13 }, new[] { "12", "12,1", "12,3", "12,5", "13,5", "12,6", "12,8" }.Select(islemler.yuvarla));
            // Values with a fraction go up to ,90 of the same whole number (12,3 becomes 12,9,
            // 13,5 becomes 13,9). A whole number stays. The result is rounded to 2 places to drop
            // floating-point noise.
            Assert.Equal(new[] { 12, 12.9, 12.9, 13.9 }, new[] { "12", "12,3", "12,7", "13,5" }.Select(x => Math.Round(islemler.yuvarla90(x), 2)));
        }
    }
}
