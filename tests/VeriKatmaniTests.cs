using System;
using System.IO;
using System.Linq;
using Xunit;

namespace telmeTia.Tests
{
    public class VeriKatmaniTests
    {
        [Fact]
        public void YerelVeServerBaglamlariUrunVeYardimciBarkodYazipOkur()
        {
            using (var vt = new VeriTabani())
            {
                using (var db = vt.Yerel())
                {
                    // Turkish letters must survive the round trip and still match in Contains
                    // queries.
                    db.Urunler.Add(new Urunler { UrunAdi = "Çay Bardağı", UrunBarkod = "8690001", SatisFiyati1 = 12.5, StokMiktari = 3, Tarih = new DateTime(2026, 1, 2) });
                    db.YardimciBarkod.Add(new YardimciBarkod { YBarkod = "Y1", KontakBarkod = "8690001", Miktar = 6 });
                    db.SaveChanges();
                }
                using (var db = vt.Yerel())
                {
                    var urun = db.Urunler.Where(x => x.UrunAdi.Contains("Bardağı")).Single();
                    Assert.Equal("8690001", urun.UrunBarkod);
                    // The year of a nullable date must be usable inside the query itself.
                    Assert.Equal(1, db.Urunler.Count(x => x.Tarih.Value.Year == 2026));
                    Assert.Equal(6, db.YardimciBarkod.Single(x => x.YBarkod == "Y1").Miktar);
                }
                using (var db = vt.Server())
                {
                    db.Urunler.Add(new Urunler { UrunAdi = "Kalem", UrunBarkod = "555" });
                    db.SaveChanges();
                    Assert.Equal("555", db.Urunler.Where(x => x.UrunAdi.Contains("ale")).Select(x => x.UrunBarkod).Single());
                    Assert.Empty(db.Urunler.Where(x => x.UrunAdi.Contains("Silgi")));
                }
            }
        }

        [Fact]
        public void OkuAnaDosyaBossaYedektenDonerVeAnaDosyayiOnarir()
        {
            using (var vt = new VeriTabani())
            {
                // These are the settings VeriTabani wrote; Kaydet below moves them to the backup.
                string ilk = DbAyarManager.Oku();
                DbAyarManager.Kaydet("LOCAL=a\nSERVER=b");   // the first content moves to the backup
                string klasor = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "telmeTia");
                // A main file of whitespace only counts as empty. Oku then falls back to the
                // backup and writes it back over the main file.
                File.WriteAllText(Path.Combine(klasor, "dbsettings.cfg"), "  ");
                Assert.Equal(ilk, DbAyarManager.Oku());
                Assert.Equal(ilk, File.ReadAllText(Path.Combine(klasor, "dbsettings.cfg")));
            }
        }

        [Fact]
        public void BaglantiSatiriEksikseHataVerir()
        {
            using (new VeriTabani())
            {
                DbAyarManager.Kaydet("LOCAL=data source=x.db");
                Assert.Equal("data source=x.db", DbConnectionHelper.LocalConnectionString);
                // With no SERVER line the local string still resolves, but asking for the server
                // one throws.
                Assert.Throws<InvalidOperationException>(() => DbConnectionHelper.ServerConnectionString);
            }
        }
    }
}
