/*
 * Exercises the hidden Deneme form's sync, label-print, logging and look-up jobs as xUnit facts
 * that run on the UI thread. Every fact goes through Calistir, which registers this machine in the
 * local database, rolls four IslemKontrol sync checkpoints back to Eski, and shows a Form1 that
 * must bring up exactly one hidden Deneme. Each fact then seeds rows through VeriTabani's Yerel
 * and Server contexts and invokes a private job by name with Cagir, which pumps the message loop
 * afterwards. Jobs that return a Task are spun on with Application.DoEvents. Failure messages
 * carry the form's richLog text, read through Log.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace telmeTia.Tests
{
    /// <summary>
    /// The hidden background form's jobs, called as its timers and buttons call them.
    /// </summary>
    public class DenemeTests
    {
        /// <summary>
        /// Every checkpoint and "old" row is stamped with this value, so a row stamped DateTime.Now
        /// is newer than any checkpoint and than any row stamped Eski; the facts rely on that to
        /// decide which side of a sync must win.
        /// </summary>
        static readonly DateTime Eski = new DateTime(2020, 1, 1);

        /// <summary>
        /// This machine is branch 1's main computer with label type 1; Form1 opens and starts
        /// Deneme from its Load as the program does.
        /// </summary>
        private static void Calistir(Action<Deneme, VeriTabani> is_)
        {
            // Each fact builds its own VeriTabani and keeps it alive until the job has run and
            // both forms are disposed.
            using (var vt = new VeriTabani())
            {
                using (var db = vt.Yerel())
                {
                    db.Bilgisayar.Add(new Bilgisayar { BilgisayarAdi = Environment.MachineName, Sube = "1", B1 = 0, AnaBilgisayar = "1", B3 = "EtiketYaziciAcik", EtiketTuru = 1 });
                    // Find(1) expects an IslemKontrol row with key 1 to exist already; if none
                    // does, kontrol is null and the next line throws NullReferenceException.
                    var kontrol = db.IslemKontrol.Find(1);
                    // The chained assignment sets all four checkpoints, pull and push, for
                    // products and aux barcodes, to Eski in one statement.
                    kontrol.UrunlerServereKayitTarih = kontrol.UrunlerYereleKayitTarih = kontrol.YBarkodYereleKayitTarih = kontrol.YBarkodServereKayitTarih = Eski;
                    // Saved before Form1 starts, so Deneme sees this machine's row and the
                    // rolled-back checkpoints from its first read.
                    db.SaveChanges();
                }
                // A Deneme left open by an earlier fact would make the Single call below see two
                // forms and throw InvalidOperationException, so any that remain are disposed
                // first.
                foreach (var eski in Application.OpenForms.OfType<Deneme>().ToList()) eski.Dispose();
                using (var f = new Form1())
                {
                    // Show raises Load synchronously and still returns to the test, so the Deneme
                    // exists once this line completes.
                    f.Show();
                    // Single requires exactly one Deneme; the using disposes it before Form1 and
                    // the databases go away.
                    using (var d = Application.OpenForms.OfType<Deneme>().Single())
                    {
                        // The background form must stay hidden after start-up; the UI facts
                        // further down call Show on it themselves.
                        Assert.False(d.Visible);
                        Alan<CheckBox>(d, "checkBoxOtoResim").Checked = true; // no image look-ups on the web host
                        // The job body runs while Form1, Deneme and the VeriTabani are all still
                        // alive.
                        is_(d, vt);
                    }
                }
            }
        }

        /// <summary>
        /// Reads a public or non-public instance field of Deneme by name. A misspelt name makes
        /// GetField return null and the call throw NullReferenceException. A wrong T throws
        /// InvalidCastException, and for a bool such as Start the cast unboxes the value.
        /// </summary>
        static T Alan<T>(Deneme d, string ad) => (T)typeof(Deneme).GetField(ad, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(d);

        static object Cagir(Deneme d, string ad, params object[] a)
        {
            // GetMethod throws AmbiguousMatchException if the name is overloaded. An exception
            // thrown inside the job reaches the caller wrapped in TargetInvocationException, and
            // for an async job the returned object is its Task.
            var sonuc = typeof(Deneme).GetMethod(ad, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(d, a);
            // Pumping once after the call processes work the job queued on the UI thread before
            // the test reads controls such as Form1's internetLabel.
            Application.DoEvents();
            return sonuc;
        }

        /// <summary>
        /// Pumps first so lines queued for richLog are in its Text; the facts pass the result only
        /// as an assertion message.
        /// </summary>
        static string Log(Deneme d) { Application.DoEvents(); return Alan<RichTextBox>(d, "richLog").Text; }

        /// <summary>
        /// Seeds both sides so one pull pass must move data both ways. Server 111 is newer, so the
        /// local name becomes "Yeşil Çay". Local 222 is newer, so the server gets "Toz Şeker" with
        /// stock 8 − 2 = 6, and the local SatilanMiktar drops to 0. The unsent aux barcode 033
        /// reaches the server and is flagged locally.
        /// </summary>
        [Fact]
        public void UrunSenkronuIkiYoneYazar()
        {
            Calistir((d, vt) =>
            {
                using (var db = vt.Server())
                {
                    // EnSonGuncelleyenSube "2" marks this newer server row as changed by a branch
                    // other than this machine's "1".
                    db.Urunler.Add(new Urunler { UrunBarkod = "111", UrunAdi = "Yeşil Çay", SatisFiyati1 = 12, AlisFiyati = 6, KdvOrani = 20, StokMiktari = 5, islemTarih = DateTime.Now, EnSonGuncelleyenSube = "2" });
                    db.Urunler.Add(new Urunler { UrunBarkod = "222", UrunAdi = "Şeker", SatisFiyati1 = 5, AlisFiyati = 3, KdvOrani = 10, StokMiktari = 0, islemTarih = Eski });
                    db.SaveChanges();
                }
                using (var db = vt.Yerel())
                {
                    db.Urunler.Add(new Urunler { UrunBarkod = "111", UrunAdi = "Çay", SatisFiyati1 = 10, AlisFiyati = 6, KdvOrani = 20, StokMiktari = 5, islemTarih = Eski });
                    db.Urunler.Add(new Urunler { UrunBarkod = "222", UrunAdi = "Toz Şeker", SatisFiyati1 = 5, AlisFiyati = 3, KdvOrani = 10, StokMiktari = 8, SatilanMiktar = 2, islemTarih = DateTime.Now });
                    db.YardimciBarkod.Add(new YardimciBarkod { YBarkod = "033", KontakBarkod = "222", Miktar = 6, Carpim = 1, YKontrol = true, KontakID = 1, kayitKontrol = false, islemTarih = DateTime.Now });
                    db.SaveChanges();
                }
                Cagir(d, "UrunlerYereleSaniyedeKayit");
                // Captured right after the job, so failure messages show only what this pass
                // logged.
                string log = Log(d);
                using (var db = vt.Yerel())
                {
                    Assert.True("Yeşil Çay" == db.Urunler.Single(x => x.UrunBarkod == "111").UrunAdi, log);
                    Assert.Equal(0, db.Urunler.Single(x => x.UrunBarkod == "222").SatilanMiktar);
                    var yerelYb = db.YardimciBarkod.Single(x => x.YBarkod == "033");
                    Assert.True(yerelYb.kayitKontrol);
                    // The aux-barcode push checkpoint must advance exactly to the pushed row's
                    // islemTarih, no further.
                    Assert.Equal(yerelYb.islemTarih, db.IslemKontrol.Find(1).YBarkodServereKayitTarih);
                }
                using (var db = vt.Server())
                {
                    var seker = db.Urunler.Single(x => x.UrunBarkod == "222");
                    Assert.Equal("Toz Şeker", seker.UrunAdi);
                    // Worked value: local stock 8 minus local SatilanMiktar 2 gives 6.
                    Assert.Equal(6, seker.StokMiktari);
                    var yb = db.YardimciBarkod.Single();
                    Assert.True("222" == yb.KontakBarkod, log);
                    Assert.Equal("033", yb.YBarkod);
                    Assert.Equal(6, yb.Miktar);
                }
            });
        }

        /// <summary>
        /// A product that exists only locally is pushed with stock minus sold, 10 − 3 = 7, and the
        /// local row's StokMiktari is expected to become that same 7.
        /// </summary>
        [Fact]
        public void YeniUrunSunucuyaYerelStokEksiSatilanlaGider()
        {
            Calistir((d, vt) =>
            {
                using (var db = vt.Yerel())
                {
                    db.Urunler.Add(new Urunler { UrunBarkod = "333", UrunAdi = "Pirinç", SatisFiyati1 = 40, AlisFiyati = 30, KdvOrani = 10, StokMiktari = 10, SatilanMiktar = 3, islemTarih = DateTime.Now });
                    db.SaveChanges();
                }
                Cagir(d, "UrunlerServereSaniyedeKayit");
                using (var db = vt.Server())
                    Assert.True(7 == db.Urunler.Single(x => x.UrunBarkod == "333").StokMiktari, Log(d));
                using (var db = vt.Yerel())
                    Assert.Equal(7, db.Urunler.Single(x => x.UrunBarkod == "333").StokMiktari);
            });
        }

        /// <summary>
        /// Two push passes in a row. The second must send both the re-edited 111 and the new 222,
        /// even though the first pass already moved the checkpoint.
        /// </summary>
        [Fact]
        public void ArdArdaDegisenUrunSunucuyaGider()
        {
            Calistir((d, vt) =>
            {
                using (var db = vt.Yerel())
                {
                    db.Urunler.Add(new Urunler { UrunBarkod = "111", UrunAdi = "Çay", SatisFiyati1 = 10, AlisFiyati = 6, KdvOrani = 20, StokMiktari = 5, islemTarih = DateTime.Now });
                    db.SaveChanges();
                }
                // The first pass sends 111 at price 10 and moves the push checkpoint to that row's
                // time.
                Cagir(d, "UrunlerServereSaniyedeKayit");
                // The same product changes again, and another one after it.
                using (var db = vt.Yerel())
                {
                    var cay = db.Urunler.Single(x => x.UrunBarkod == "111");
                    cay.SatisFiyati1 = 11;
                    cay.islemTarih = DateTime.Now;
                    db.SaveChanges();
                    // The extra second keeps 222 strictly later than 111's new stamp.
                    db.Urunler.Add(new Urunler { UrunBarkod = "222", UrunAdi = "Şeker", SatisFiyati1 = 5, AlisFiyati = 3, KdvOrani = 10, StokMiktari = 8, islemTarih = DateTime.Now.AddSeconds(1) });
                    db.SaveChanges();
                }
                Cagir(d, "UrunlerServereSaniyedeKayit");
                using (var db = vt.Server())
                {
                    // Single also proves the second pass updated the server's 111 instead of
                    // adding a second row.
                    Assert.True(11 == db.Urunler.Single(x => x.UrunBarkod == "111").SatisFiyati1, Log(d));
                    Assert.Equal(5, db.Urunler.Single(x => x.UrunBarkod == "222").SatisFiyati1);
                }
            });
        }

        /// <summary>
        /// Server 111, newer and in group "ÇAY", carries prices 12/11; local 111 is old at 10/9.
        /// Member 112 is old on both sides and already at 12/11. After the pull, local 111 must
        /// take 12, and 112 must keep 12/11 on both sides rather than be pushed back to another
        /// price.
        /// </summary>
        [Fact]
        public void GruptaYeniFiyattakiUrunGeriAlinmaz()
        {
            Calistir((d, vt) =>
            {
                using (var db = vt.Server())
                {
                    db.Urunler.Add(new Urunler { UrunBarkod = "111", UrunAdi = "Çay", Grup3 = "ÇAY", SatisFiyati1 = 12, SatisFiyati2 = 11, AlisFiyati = 6, KdvOrani = 20, StokMiktari = 5, islemTarih = DateTime.Now, EnSonGuncelleyenSube = "2" });
                    db.Urunler.Add(new Urunler { UrunBarkod = "112", UrunAdi = "Çay 2", Grup3 = "ÇAY", SatisFiyati1 = 12, SatisFiyati2 = 11, AlisFiyati = 6, KdvOrani = 20, StokMiktari = 5, islemTarih = Eski });
                    db.SaveChanges();
                }
                using (var db = vt.Yerel())
                {
                    db.Urunler.Add(new Urunler { UrunBarkod = "111", UrunAdi = "Çay", Grup3 = "ÇAY", SatisFiyati1 = 10, SatisFiyati2 = 9, AlisFiyati = 6, KdvOrani = 20, StokMiktari = 5, islemTarih = Eski });
                    db.Urunler.Add(new Urunler { UrunBarkod = "112", UrunAdi = "Çay 2", Grup3 = "ÇAY", SatisFiyati1 = 12, SatisFiyati2 = 11, AlisFiyati = 6, KdvOrani = 20, StokMiktari = 5, islemTarih = Eski });
                    db.SaveChanges();
                }
                Cagir(d, "UrunlerYereleSaniyedeKayit");
                using (var db = vt.Yerel())
                {
                    Assert.True(12 == db.Urunler.Single(x => x.UrunBarkod == "111").SatisFiyati1, Log(d));
                    var uye = db.Urunler.Single(x => x.UrunBarkod == "112");
                    Assert.Equal(12, uye.SatisFiyati1);
                    Assert.Equal(11, uye.SatisFiyati2);
                }
                using (var db = vt.Server())
                    Assert.Equal(12, db.Urunler.Single(x => x.UrunBarkod == "112").SatisFiyati1);
            });
        }

        /// <summary>
        /// Two employees changed 10 ms apart must both reach the server within two passes of
        /// digerKayitislemleri; SequenceEqual over the name-ordered list also rules out a duplicate
        /// or a third row.
        /// </summary>
        [Fact]
        public void DegisenCalisanlarinHepsiSunucuyaGider()
        {
            Calistir((d, vt) =>
            {
                using (var db = vt.Yerel())
                {
                    db.calisanlar.Add(new calisanlar { CalisanAdi = "Ayşe", Hafta = "1", Pazartesi = "09-18", Sube = "1", İslemTarihi = DateTime.Now });
                    db.calisanlar.Add(new calisanlar { CalisanAdi = "Mehmet", Hafta = "1", Sali = "09-18", Sube = "1", İslemTarihi = DateTime.Now.AddMilliseconds(10) });
                    db.SaveChanges();
                }
                // Two passes are run because the job may send only part of its queue per pass; the
                // assertion holds after both.
                Cagir(d, "digerKayitislemleri");
                Cagir(d, "digerKayitislemleri");
                using (var db = vt.Server())
                    Assert.True(new[] { "Ayşe", "Mehmet" }.SequenceEqual(db.calisanlar.OrderBy(x => x.CalisanAdi).Select(x => x.CalisanAdi)), Log(d));
            });
        }

        /// <summary>
        /// M1 exists locally and on the server; M2 exists only on the server. Both server rows
        /// carry Grup3 "Yeni". Within two passes, M2 must arrive locally even though M1 is already
        /// there, and no server row may keep Grup3 "Yeni".
        /// </summary>
        [Fact]
        public void YereldeOlanYeniMusteriSonrakileriBeklemez()
        {
            Calistir((d, vt) =>
            {
                using (var db = vt.Yerel())
                {
                    db.Musteriler.Add(new Musteriler { musteriNo = "M1", MusteriAdi = "Ali" });
                    db.SaveChanges();
                }
                using (var db = vt.Server())
                {
                    db.Musteriler.Add(new Musteriler { musteriNo = "M1", MusteriAdi = "Ali", Grup3 = "Yeni" });
                    db.Musteriler.Add(new Musteriler { musteriNo = "M2", MusteriAdi = "Veli", Grup3 = "Yeni" });
                    db.SaveChanges();
                }
                Cagir(d, "digerKayitislemleri");
                Cagir(d, "digerKayitislemleri");
                using (var db = vt.Yerel())
                    Assert.True(db.Musteriler.Any(x => x.musteriNo == "M2"), Log(d));
                using (var db = vt.Server())
                    Assert.False(db.Musteriler.Any(x => x.Grup3 == "Yeni"));
            });
        }

        /// <summary>
        /// Two server aux barcodes point at 111. After one pull, only 999, with KontakID 1, may
        /// exist locally, with its contact and quantity. The server's 999 must be flagged
        /// kayitKontrol. Row 888, with KontakID 1000, is expected to stay on the server only.
        /// </summary>
        [Fact]
        public void YardimciBarkodSunucudanYereleGelir()
        {
            Calistir((d, vt) =>
            {
                using (var db = vt.Server())
                {
                    db.YardimciBarkod.Add(new YardimciBarkod { YBarkod = "999", KontakBarkod = "111", Miktar = 6, YKontrol = true, KontakID = 1, islemTarih = DateTime.Now });
                    db.YardimciBarkod.Add(new YardimciBarkod { YBarkod = "888", KontakBarkod = "111", Miktar = 1, YKontrol = true, KontakID = 1000, islemTarih = DateTime.Now });
                    db.SaveChanges();
                }
                Cagir(d, "YardimciBarkodYereleSaniyedeKayit");
                using (var db = vt.Yerel())
                {
                    var yb = db.YardimciBarkod.Single();
                    Assert.Equal("999", yb.YBarkod);
                    Assert.Equal("111", yb.KontakBarkod);
                    Assert.Equal(6, yb.Miktar);
                }
                using (var db = vt.Server())
                    Assert.True(db.YardimciBarkod.Single(x => x.YBarkod == "999").kayitKontrol);
            });
        }

        /// <summary>
        /// Local summaries -5 and -6 are pushed. Locally their numbers become 5 and 6. On the
        /// server, 5 is added with Nakit 30, and the existing 6 is overwritten with Kart 12 and
        /// OdemeSekli "Kart".
        /// </summary>
        [Fact]
        public void IslemOzetSunucuyaEklenirVeyaGuncellenir()
        {
            Calistir((d, vt) =>
            {
                using (var db = vt.Yerel())
                {
                    db.IslemOzet.Add(new IslemOzet { IslemNo = -5, Nakit = 30, OdemeSekli = "Nakit", Sube = "1" });
                    db.IslemOzet.Add(new IslemOzet { IslemNo = -6, Kart = 12, OdemeSekli = "Kart", Sube = "1" });
                    db.SaveChanges();
                }
                using (var db = vt.Server())
                {
                    db.IslemOzet.Add(new IslemOzet { IslemNo = 6, Kart = 1, OdemeSekli = "Nakit" });
                    db.SaveChanges();
                }
                Cagir(d, "islemOzetKaydet");
                // The expected array is int?[] because IslemNo is nullable; OrderBy fixes the
                // order the comparison needs.
                using (var db = vt.Yerel())
                    Assert.Equal(new int?[] { 5, 6 }, db.IslemOzet.OrderBy(x => x.IslemNo).Select(x => x.IslemNo).ToArray());
                using (var db = vt.Server())
                {
                    // Single also shows that only one server row numbered 5 exists after the push.
                    Assert.Equal(30, db.IslemOzet.Single(x => x.IslemNo == 5).Nakit);
                    var alti = db.IslemOzet.Single(x => x.IslemNo == 6);
                    Assert.Equal(12, alti.Kart);
                    Assert.Equal("Kart", alti.OdemeSekli);
                }
            });
        }

        /// <summary>
        /// Of the two local stock-entry rows, only the one with FisNo -7 goes to the server, with
        /// FisNo 7 and SubeNo "1" (the branch set in Calistir). Its local FisNo also becomes 7. The
        /// row with FisNo 4 is expected to stay local. A GorevlerDb row with the exact FiyatKontrol
        /// text and Drum "0" must also appear.
        /// </summary>
        [Fact]
        public void StokGirisSunucuyaGiderVeRafGoreviAcilir()
        {
            Calistir((d, vt) =>
            {
                using (var db = vt.Yerel())
                {
                    db.StokGirisRaporUrunler.Add(new StokGirisRaporUrunler { Barkod = "111", Ad = "Çay", Miktar = 3, FisNo = -7, UrunKabul = "0" });
                    db.StokGirisRaporUrunler.Add(new StokGirisRaporUrunler { Barkod = "222", Ad = "Şeker", Miktar = 1, FisNo = 4, UrunKabul = "0" });
                    db.SaveChanges();
                }
                Cagir(d, "stokGirisRaporUrunlerKaydet");
                // The negative FisNo is expected to turn positive locally after the push: -7
                // becomes 7.
                using (var db = vt.Yerel())
                    Assert.Equal(7, db.StokGirisRaporUrunler.Single(x => x.Barkod == "111").FisNo);
                using (var db = vt.Server())
                {
                    var satir = db.StokGirisRaporUrunler.Single();
                    Assert.Equal("111", satir.Barkod);
                    Assert.Equal(3, satir.Miktar);
                    Assert.Equal(7, satir.FisNo);
                    Assert.Equal("1", satir.SubeNo);
                    // The count inside the message matches the single row pushed in this pass.
                    Assert.Contains(db.GorevlerDb.ToList(), g => g.FiyatKontrol == "Rafa Alınmamış 1 adet Ürün var." && g.Drum == "0");
                }
            });
        }

        /// <summary>
        /// The same queued label goes through two paths. One is a direct call to Pdf_PrintPage1,
        /// drawing into a 300×200 bitmap. The other is the async EtiketYazdirMetot job. Afterwards,
        /// the local queue must be empty and the product's Aciklama set.
        /// </summary>
        [Fact]
        public void KuyruktakiEtiketBasilirVeSilinir()
        {
            Calistir((d, vt) =>
            {
                using (var db = vt.Yerel())
                {
                    db.Urunler.Add(new Urunler { UrunBarkod = "111", UrunAdi = "Çay", SatisFiyati1 = 10, SatisFiyati2 = 9 });
                    db.Etiketdb.Add(new Etiketdb { Barkod = "111", Urunadi = "Çay", YazdirmaDurumu = "1", Sube = "1", EtiketAdet = 1, islemTarih = DateTime.Now });
                    db.SaveChanges();
                }
                // The label timer's job: prints the queued row on this machine's printer (YaziciAdi2 empty) and
                // takes it off the queue. Mono prints only to a printer CUPS lists, so without one the print
                // shows its error (closed here) and the label page is drawn as the print would draw it.
                var yazdir = Activator.CreateInstance(typeof(Deneme).GetNestedType("Yazdir1", BindingFlags.NonPublic), true);
                yazdir.GetType().GetMethod("Pdf_PrintPage1").Invoke(yazdir, new object[] { null, new System.Drawing.Printing.PrintPageEventArgs(System.Drawing.Graphics.FromImage(new System.Drawing.Bitmap(300, 200)), new System.Drawing.Rectangle(0, 0, 300, 200), new System.Drawing.Rectangle(0, 0, 300, 200), new System.Drawing.Printing.PageSettings()) });
                var kapatici = new Timer { Interval = 200 };
                // Every 200 ms, closes each visible form other than Form1, so a dialog opened by
                // the job cannot leave the Task waiting on a user.
                kapatici.Tick += (s, e) => { foreach (var kutu in Application.OpenForms.Cast<Form>().Where(x => x.Visible && !(x is Form1)).ToList()) kutu.Close(); };
                kapatici.Start();
                // The Task is polled with DoEvents rather than Wait, because a blocking Wait on
                // the UI thread would stall any continuation posted back to it.
                var is_ = (Task)Cagir(d, "EtiketYazdirMetot");
                while (!is_.IsCompleted) Application.DoEvents();
                // Stopped before the assertions so the closer cannot touch forms opened later in
                // the fact.
                kapatici.Stop();
                using (var db = vt.Yerel())
                {
                    Assert.False(db.Etiketdb.Any());
                    Assert.Equal("Etiketi Çıktı", db.Urunler.Single().Aciklama);
                }
            });
        }

        [Fact]
        public void StokGirisSunucuHatasindanSonraYineCalisir()
        {
            Calistir((d, vt) =>
            {
                using (var db = vt.Yerel())
                {
                    db.StokGirisRaporUrunler.Add(new StokGirisRaporUrunler { Barkod = "111", Ad = "Çay", Miktar = 3, FisNo = -7, UrunKabul = "0" });
                    db.SaveChanges();
                }
                // The server is gone for one pass: the push throws, as Timer_Elapsed sees it.
                File.Move(vt.ServerDosya, vt.ServerDosya + ".yok");
                // With the server file moved away, the push must throw rather than swallow the
                // failure. Cagir surfaces it as TargetInvocationException, hence ThrowsAny rather
                // than an exact type.
                Assert.ThrowsAny<Exception>(() => Cagir(d, "stokGirisRaporUrunlerKaydet"));
                // File.Delete does nothing if the path is absent. It removes anything the failed
                // pass left at the path, because File.Move throws IOException when its destination
                // exists.
                File.Delete(vt.ServerDosya);
                File.Move(vt.ServerDosya + ".yok", vt.ServerDosya);
                // The next pass, with the server back, pushes the row.
                Cagir(d, "stokGirisRaporUrunlerKaydet");
                // The retry must still find the local row at FisNo -7 and turn it into 7, showing
                // that the failed pass did not consume it.
                using (var db = vt.Yerel())
                    Assert.Equal(7, db.StokGirisRaporUrunler.Single().FisNo);
                using (var db = vt.Server())
                    Assert.Equal("111", db.StokGirisRaporUrunler.Single().Barkod);
            });
        }

        /// <summary>
        /// When the server file cannot be opened, UrunlerYereleSaniyedeKayit must not throw. It
        /// must set Form1's internetLabel text and leave Deneme's Start field true.
        /// </summary>
        [Fact]
        public void SunucuAcilamayincaBaglantiYokYazilirSonrakiGecisBeklemez()
        {
            Calistir((d, vt) =>
            {
                // The server file can't be opened for one pass (a folder stands in its place).
                File.Move(vt.ServerDosya, vt.ServerDosya + ".yok");
                Directory.CreateDirectory(vt.ServerDosya);
                Cagir(d, "UrunlerYereleSaniyedeKayit");
                // OpenForms["Form1"] looks the form up by its Name property.
                Assert.Equal("Server Bağlı değil", ((Form1)Application.OpenForms["Form1"]).internetLabel.Text);
                Assert.True(Alan<bool>(d, "Start"));
                Directory.Delete(vt.ServerDosya);
                File.Move(vt.ServerDosya + ".yok", vt.ServerDosya);
            });
        }

        /// <summary>
        /// The queue holds 111, 111 and 222. Three awaited passes of YerelEtiketYazdirMetot must
        /// empty it, so the repeated barcode cannot block the rows behind it.
        /// </summary>
        [Fact]
        public void YerelKuyrukAyniBarkoddaTikanmaz()
        {
            Calistir((d, vt) =>
            {
                using (var db = vt.Yerel())
                {
                    db.Urunler.Add(new Urunler { UrunBarkod = "111", UrunAdi = "Çay", SatisFiyati1 = 10 });
                    db.Urunler.Add(new Urunler { UrunBarkod = "222", UrunAdi = "Şeker", SatisFiyati1 = 5 });
                    foreach (var barkod in new[] { "111", "111", "222" })
                        db.Etiketdb.Add(new Etiketdb { Barkod = barkod, Urunadi = "Ürün", YazdirmaDurumu = "1", Sube = "1", EtiketAdet = 1, islemTarih = DateTime.Now });
                    db.SaveChanges();
                }
                // The label timer's job without internet, three passes: the second row repeats the barcode
                // printed just before and is only taken off; the third row then prints.
                var kapatici = new Timer { Interval = 200 };
                kapatici.Tick += (s, e) => { foreach (var kutu in Application.OpenForms.Cast<Form>().Where(x => x.Visible && !(x is Form1)).ToList()) kutu.Close(); };
                kapatici.Start();
                // Each pass is awaited before the next starts, so the passes see the queue in
                // sequence.
                for (int i = 0; i < 3; i++)
                {
                    var is_ = (Task)Cagir(d, "YerelEtiketYazdirMetot");
                    while (!is_.IsCompleted) Application.DoEvents();
                }
                kapatici.Stop();
                using (var db = vt.Yerel())
                    Assert.False(db.Etiketdb.Any());
            });
        }

        /// <summary>
        /// A label queued on the server and drawn by Pdf_PrintPage3 must mark the server's product,
        /// not a local one, with the Aciklama text.
        /// </summary>
        [Fact]
        public void SunucuKuyrugundakiEtiketSunucuUrununuIsaretler()
        {
            Calistir((d, vt) =>
            {
                using (var db = vt.Server())
                {
                    db.Urunler.Add(new Urunler { UrunBarkod = "111", UrunAdi = "Çay", SatisFiyati1 = 10, SatisFiyati2 = 9 });
                    db.Etiketdb.Add(new Etiketdb { Barkod = "111", Urunadi = "Çay", YazdirmaDurumu = "1", Sube = "1", EtiketAdet = 1, islemTarih = DateTime.Now });
                    db.SaveChanges();
                }
                // The sender is null here too; only the event args carry the Graphics the page
                // draws into.
                var yazdir = Activator.CreateInstance(typeof(Deneme).GetNestedType("Yazdir1", BindingFlags.NonPublic), true);
                yazdir.GetType().GetMethod("Pdf_PrintPage3", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(yazdir, new object[] { null, new System.Drawing.Printing.PrintPageEventArgs(System.Drawing.Graphics.FromImage(new System.Drawing.Bitmap(300, 200)), new System.Drawing.Rectangle(0, 0, 300, 200), new System.Drawing.Rectangle(0, 0, 300, 200), new System.Drawing.Printing.PageSettings()) });
                using (var db = vt.Server())
                    Assert.Equal("Etiketi Çıktı", db.Urunler.Single().Aciklama);
            });
        }

        /// <summary>
        /// Product ABC1 has a letter barcode, and drawing its label is expected to give it an aux
        /// barcode. Every HHmmss code of the surrounding minute is already taken, so the print must
        /// produce a code that no other YardimciBarkod row uses.
        /// </summary>
        [Fact]
        public void EtiketYardimciBarkoduDoluKoduTekrarlamaz()
        {
            Calistir((d, vt) =>
            {
                using (var db = vt.Yerel())
                {
                    db.Urunler.Add(new Urunler { UrunBarkod = "ABC1", UrunAdi = "Çay", SatisFiyati1 = 10, SatisFiyati2 = 9 });
                    db.Etiketdb.Add(new Etiketdb { Barkod = "ABC1", Urunadi = "Çay", YazdirmaDurumu = "1", Sube = "1", EtiketAdet = 1, islemTarih = DateTime.Now });
                    // Every six-digit time code of the next minute is already another product's aux barcode.
                    var simdi = DateTime.Now;
                    // Range(-10, 70) gives offsets from −10 to +59 seconds. For example, at
                    // 12:00:30 the codes run from "120020" to "120129". KontakBarkod "9"+code
                    // keeps none of them tied to ABC1.
                    foreach (var kod in Enumerable.Range(-10, 70).Select(i => simdi.AddSeconds(i).ToString("HHmmss")).Distinct())
                        db.YardimciBarkod.Add(new YardimciBarkod { YBarkod = kod, KontakBarkod = "9" + kod, Miktar = 1, Carpim = 1, YKontrol = true, KontakID = 1, islemTarih = simdi });
                    db.SaveChanges();
                }
                var yazdir = Activator.CreateInstance(typeof(Deneme).GetNestedType("Yazdir1", BindingFlags.NonPublic), true);
                yazdir.GetType().GetMethod("Pdf_PrintPage1").Invoke(yazdir, new object[] { null, new System.Drawing.Printing.PrintPageEventArgs(System.Drawing.Graphics.FromImage(new System.Drawing.Bitmap(300, 200)), new System.Drawing.Rectangle(0, 0, 300, 200), new System.Drawing.Rectangle(0, 0, 300, 200), new System.Drawing.Printing.PageSettings()) });
                using (var db = vt.Yerel())
                {
                    Assert.Equal("Etiketi Çıktı", db.Urunler.Single().Aciklama);
                    // Grouping by YBarkod and requiring one row per group fails if the print added
                    // a code that was already taken.
                    Assert.All(db.YardimciBarkod.ToList().GroupBy(x => x.YBarkod), g => Assert.Single(g));
                }
            });
        }

        /// <summary>
        /// The server holds order S1 with two lines and order S2 with one line. With the mobile
        /// printer enabled, one pass of MobilYazdirMetot must complete without a fault and set
        /// CalisanAdi on both S1 lines while leaving S2's null.
        /// </summary>
        [Fact]
        public void MobilSiparisA4BasilirVeIsaretlenir()
        {
            Calistir((d, vt) =>
            {
                using (var db = vt.Server())
                {
                    db.Sepet.Add(new Sepet { sparisNo = "S1", Barkod = "111", UrunAdi = "Çay", Miktar = 2, Fiyat = 10 });
                    db.Sepet.Add(new Sepet { sparisNo = "S1", Barkod = "222", UrunAdi = "Şeker", Miktar = 1, Fiyat = 5 });
                    db.Sepet.Add(new Sepet { sparisNo = "S2", Barkod = "111", UrunAdi = "Çay", Miktar = 1, Fiyat = 10 });
                    db.SaveChanges();
                }
                Alan<CheckBox>(d, "checkBoxMobilYazici").Checked = true;
                using (new MesajKapatici()) // no CUPS printer: A4Yazici shows its print error
                {
                    var is_ = (Task)Cagir(d, "MobilYazdirMetot");
                    while (!is_.IsCompleted) Application.DoEvents();
                    // A completed Task keeps any exception it faulted with; Cagir cannot surface
                    // it, so it is checked here.
                    Assert.Null(is_.Exception);
                }
                using (var db = vt.Server())
                {
                    Assert.All(db.Sepet.Where(x => x.sparisNo == "S1").ToList(), x => Assert.NotNull(x.CalisanAdi));
                    Assert.Null(db.Sepet.Single(x => x.sparisNo == "S2").CalisanAdi);
                }
            });
        }

        /// <summary>
        /// Expected results: "Yeşil Çay 500g" gives the İÇECEK row's Alt1; "deterjan" gives
        /// "Deterjan" despite the case difference; "Vida" gives "GENEL"; "5 kg" gives null.
        /// </summary>
        [Fact]
        public void KategoriyeAyirAltKategoriAnaKategoriVeGenel()
        {
            Calistir((d, vt) =>
            {
                var kategoriler = new List<UrunKategori>
                {
                    new UrunKategori { Kategori = "İÇECEK", Alt1 = "Sıcak İçecek", Alt5 = "Cay Kahve" },
                    new UrunKategori { Kategori = "Deterjan" },
                };
                // Cagir's params array passes the name and the list as the method's two arguments.
                Assert.Equal("Sıcak İçecek", Cagir(d, "KategoriyeAyir", "Yeşil Çay 500g", kategoriler));
                Assert.Equal("Deterjan", Cagir(d, "KategoriyeAyir", "deterjan", kategoriler));
                Assert.Equal("GENEL", Cagir(d, "KategoriyeAyir", "Vida", kategoriler));
                Assert.Null(Cagir(d, "KategoriyeAyir", "5 kg", kategoriler));
            });
        }

        /// <summary>
        /// Twenty more lines than the 500 that richLog may keep are written. The newest must
        /// survive, and the oldest must be gone.
        /// </summary>
        [Fact]
        public void LogYazEnFazlaMaxSatirTutar()
        {
            Calistir((d, vt) =>
            {
                for (int i = 1; i <= 520; i++) Cagir(d, "LogYaz", "satır " + i);
                var satirlar = Alan<RichTextBox>(d, "richLog").Lines;
                Assert.True(satirlar.Length <= 500);
                // The filter skips an empty trailing line; EndsWith allows any prefix written
                // before the text.
                Assert.EndsWith("satır 520", satirlar.Last(x => x != ""));
                // EndsWith("satır 1") matches only the first line's text; for "satır 11" or "satır
                // 100" the last seven characters differ.
                Assert.DoesNotContain(satirlar, x => x.EndsWith("satır 1"));
            });
        }

        /// <summary>
        /// Looking up aux barcode 999 on tabPage6 must fill the main-barcode label with 111, the
        /// name label with "Çay" and textBox1 with the price "10".
        /// </summary>
        [Fact]
        public void YardimciBarkodSorgusuAlanlariDoldurur()
        {
            Calistir((d, vt) =>
            {
                using (var db = vt.Yerel())
                {
                    db.Urunler.Add(new Urunler { UrunBarkod = "111", UrunAdi = "Çay", SatisFiyati1 = 10 });
                    db.YardimciBarkod.Add(new YardimciBarkod { YBarkod = "999", KontakBarkod = "111", Miktar = 2 });
                    db.SaveChanges();
                }
                // The form is shown and the tab page selected so that the page's controls are
                // visible when PerformClick acts on them.
                d.Show();
                Alan<TabControl>(d, "tabControl1").SelectedTab = Alan<TabPage>(d, "tabPage6");
                Alan<TextBox>(d, "YardimciBarkodtextBox").Text = "999";
                Alan<Button>(d, "button1").PerformClick();
                Assert.Equal("111", Alan<Label>(d, "AnaBarkodlabel").Text);
                Assert.Equal("Çay", Alan<Label>(d, "UrunAdilabel27").Text);
                Assert.Equal("10", Alan<TextBox>(d, "textBox1").Text);
            });
        }

        /// <summary>
        /// On tabPage5, button7 with "5" in islemNOtextBox must list only summary 5. On tabPage6,
        /// MesajKapatici answers Yes and records message texts. Retiring before any look-up only
        /// reports the missing aux barcode. After looking up 111 by its main barcode, buttonUrunSil
        /// renames the product to "Sil111" in both databases.
        /// </summary>
        [Fact]
        public void ListeVeSilmeDugmeleri()
        {
            Calistir((d, vt) =>
            {
                using (var db = vt.Yerel())
                {
                    db.Urunler.Add(new Urunler { UrunBarkod = "111", UrunAdi = "Çay", SatisFiyati1 = 10 });
                    db.IslemOzet.Add(new IslemOzet { IslemNo = 5, Nakit = 30 });
                    db.IslemOzet.Add(new IslemOzet { IslemNo = 6, Kart = 12 });
                    db.SaveChanges();
                }
                using (var db = vt.Server())
                {
                    db.Urunler.Add(new Urunler { UrunBarkod = "111", UrunAdi = "Çay", SatisFiyati1 = 10 });
                    db.SaveChanges();
                }
                d.Show();
                var sekmeler = Alan<TabControl>(d, "tabControl1");
                // The sale summary list filters on the number in islemNOtextBox.
                sekmeler.SelectedTab = Alan<TabPage>(d, "tabPage5");
                Alan<TextBox>(d, "islemNOtextBox").Text = "5";
                Alan<Button>(d, "button7").PerformClick();
                // DataSource is cast back to List<IslemOzet>, so the grid must be bound to that
                // exact type.
                Assert.Equal(new int?[] { 5 }, ((List<IslemOzet>)Alan<DataGridView>(d, "SilinenBarkodDataGridView").DataSource).Select(x => x.IslemNo).ToArray());
                sekmeler.SelectedTab = Alan<TabPage>(d, "tabPage6");
                using (var m = new MesajKapatici(DialogResult.Yes))
                {
                    // Nothing looked up yet: retiring an aux barcode only says so.
                    Alan<Button>(d, "UrunBiLdirbutton2").PerformClick();
                    // Assert.Contains on a collection needs an exact element, leading space
                    // included.
                    Assert.Contains(" Yardımcı Barkod Bulunamadı", m.Mesajlar);
                    // The product the look-up finds by its main barcode is retired in both databases.
                    Alan<TextBox>(d, "YardimciBarkodtextBox").Text = "111";
                    Alan<Button>(d, "button1").PerformClick();
                    Alan<Button>(d, "buttonUrunSil").PerformClick();
                }
                // Worked value: "Sil" followed by barcode "111" gives "Sil111" on each side.
                using (var db = vt.Yerel())
                    Assert.Equal("Sil111", db.Urunler.Single().UrunBarkod);
                using (var db = vt.Server())
                    Assert.Equal("Sil111", db.Urunler.Single().UrunBarkod);
            });
        }

        /// <summary>
        /// A second Bilgisayar row, with this machine's name plus "EK001" and label type 5, goes
        /// with a queued label whose YazdirmaDurumu is "5" for letter barcode ABC1. Drawing page 5
        /// must raise no message. The bars read back from the bitmap must decode to the aux barcode
        /// stored for ABC1.
        /// </summary>
        [Fact]
        public void EtiketSayfa5HarfliBarkoduSayisalKoduylaBasar()
        {
            Calistir((d, vt) =>
            {
                using (var db = vt.Yerel())
                {
                    db.Bilgisayar.Add(new Bilgisayar { BilgisayarAdi = Environment.MachineName + "EK001", Sube = "1", EtiketTuru = 5 });
                    db.Urunler.Add(new Urunler { UrunBarkod = "ABC1", UrunAdi = "Çay", SatisFiyati1 = 10, SatisFiyati2 = 9 });
                    db.Etiketdb.Add(new Etiketdb { Barkod = "ABC1", Urunadi = "Çay", YazdirmaDurumu = "5", Sube = "1", EtiketAdet = 1, islemTarih = DateTime.Now });
                    db.SaveChanges();
                }
                // The page is drawn four times larger, so the printed barcode reads back from the bitmap.
                var resim = new System.Drawing.Bitmap(1300, 700);
                var g = System.Drawing.Graphics.FromImage(resim);
                g.Clear(System.Drawing.Color.White);
                g.PageUnit = System.Drawing.GraphicsUnit.Pixel;
                // With Pixel units and PageScale 4, each page unit covers four bitmap pixels, so
                // bars are wide enough for the reader.
                g.PageScale = 4;
                var yazdir = Activator.CreateInstance(typeof(Deneme).GetNestedType("Yazdir1", BindingFlags.NonPublic), true);
                using (var m = new MesajKapatici())
                {
                    yazdir.GetType().GetMethod("Pdf_PrintPage5").Invoke(yazdir, new object[] { null, new System.Drawing.Printing.PrintPageEventArgs(g, new System.Drawing.Rectangle(0, 0, 1300, 700), new System.Drawing.Rectangle(0, 0, 1300, 700), new System.Drawing.Printing.PageSettings()) });
                    Assert.Empty(m.Mesajlar);
                }
                // The bitmap is turned a quarter turn before decoding; only CODE_128 is tried.
                resim.RotateFlip(System.Drawing.RotateFlipType.Rotate90FlipNone);
                var okuyucu = new ZXing.BarcodeReader();
                okuyucu.Options.TryHarder = true;
                okuyucu.Options.PossibleFormats = new List<ZXing.BarcodeFormat> { ZXing.BarcodeFormat.CODE_128 };
                // Single requires exactly one aux barcode tied to ABC1. If nothing decodes, ?.
                // yields null and the assertion fails on the mismatch instead of throwing.
                using (var db = vt.Yerel())
                    Assert.Equal(db.YardimciBarkod.Single(x => x.KontakBarkod == "ABC1").YBarkod, okuyucu.Decode(resim)?.Text);
            });
        }

        /// <summary>
        /// With evrak 5's barcode 111 in DBaraTextBox, an empty islemNOtextBox is still expected to
        /// list both lines, 5 and 6.
        /// </summary>
        [Fact]
        public void SatislarIslemNoKutusunaGoreListelenir()
        {
            Calistir((d, vt) =>
            {
                using (var db = vt.Yerel())
                {
                    db.Satis1.Add(new Satis1 { EvrakNo = "5", Barkod = "111", Miktar = 1 });
                    db.Satis1.Add(new Satis1 { EvrakNo = "6", Barkod = "222", Miktar = 2 });
                    db.SaveChanges();
                }
                d.Show();
                Alan<TabControl>(d, "tabControl1").SelectedTab = Alan<TabPage>(d, "tabPage5");
                var liste = Alan<DataGridView>(d, "SilinenBarkodDataGridView");
                // A number lists that sale's lines; the barcode box plays no part.
                Alan<TextBox>(d, "islemNOtextBox").Text = "5";
                // With "5" in the number box, only evrak 5's line may be listed.
                Alan<Button>(d, "button5").PerformClick();
                Assert.Equal(new[] { "5" }, ((List<Satis1>)liste.DataSource).Select(x => x.EvrakNo).ToArray());
                Alan<TextBox>(d, "islemNOtextBox").Text = "";
                Alan<TextBox>(d, "DBaraTextBox").Text = "111";
                Alan<Button>(d, "button5").PerformClick();
                // The order of the listed rows is not fixed, so the numbers are sorted before
                // comparing.
                Assert.Equal(new[] { "5", "6" }, ((List<Satis1>)liste.DataSource).Select(x => x.EvrakNo).OrderBy(x => x).ToArray());
            });
        }

        /// <summary>
        /// Deleting the same looked-up product twice must raise exactly one message in total and
        /// leave the barcode renamed once, as "Sil111" rather than "SilSil111".
        /// </summary>
        [Fact]
        public void SilinmisUrunIkinciKezSilinmekIstenince()
        {
            Calistir((d, vt) =>
            {
                using (var db = vt.Yerel())
                {
                    db.Urunler.Add(new Urunler { UrunBarkod = "111", UrunAdi = "Çay", SatisFiyati1 = 10 });
                    db.SaveChanges();
                }
                d.Show();
                Alan<TabControl>(d, "tabControl1").SelectedTab = Alan<TabPage>(d, "tabPage6");
                using (var m = new MesajKapatici(DialogResult.Yes))
                {
                    Alan<TextBox>(d, "YardimciBarkodtextBox").Text = "111";
                    Alan<Button>(d, "button1").PerformClick();
                    Alan<Button>(d, "buttonUrunSil").PerformClick();
                    // The look-up's barcode still stands, but its product is gone.
                    Alan<Button>(d, "buttonUrunSil").PerformClick();
                    // Counts every message recorded across both clicks and the look-up before
                    // them.
                    Assert.Single(m.Mesajlar);
                }
                using (var db = vt.Yerel())
                    Assert.Equal("Sil111", db.Urunler.Single().UrunBarkod);
            });
        }
    }
}
