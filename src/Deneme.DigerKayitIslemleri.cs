/*
 * Synchronizes one branch's local database with a shared server database in a single pass, using
 * one Entity Framework context for each side and saving each entity through the context it came
 * from. Data moves both ways. Price-button labels and changed employee and customer rows go up to
 * the server, and new server customers come down. One received-goods row from the server is
 * reconciled against local products, auxiliary barcodes, labels and shortage tasks. Progress
 * between passes is kept in form members such as SonislemYapilanUrun, CalisanislemTarih, the four
 * button label fields and _runningFlag, so each call moves a queue forward by one row rather than
 * draining it. The basket part at the end keeps the "OrtakKontrol" computer row's online flag in
 * step with pending orders, and it can write order files to a folder.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ZXing;
using System.Linq;
using System.Data.Entity;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;
using System.Windows.Forms;
using System.Security.Policy;
using System.Data;
using System.Text;

namespace telmeTia
{
    public partial class Deneme : Form
    {
        /// <summary>
        /// Runs one sync pass between the server context (map) and the local context (db). Each
        /// section below has its own try/catch, so a failure in one section is logged and the later
        /// sections still run. Start stays false for the whole pass and becomes true again only
        /// after the final pause.
        /// </summary>
        public void digerKayitislemleri()
        {
            // Both contexts exist only for this pass and are disposed when this block ends, before
            // the pause. A change to an entity is committed only by the SaveChanges of the context
            // that loaded or added it. Server rows such as gelenUrunler are therefore saved
            // through map.SaveChanges, and local rows through db.SaveChanges.
            using (var map = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
            using (prinovikDBEntities db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                // The status reads "Server Off" first and changes to "Başarılı" only after Open
                // succeeds.
                CalisKontrolEkranaYazdir("", "", "", "", "Server Off");
                // The server connection is opened explicitly here. When the server can't be
                // reached, no section runs and the "not connected" branch below is taken.
                try { map.Database.Connection.Open(); } catch (Exception) { }

                // Bağlantı durumu kontrolü
                if (map.Database.Connection.State == ConnectionState.Open)
                {
                    try
                    {
                        // Start is cleared only on the connected path. When the server can't be
                        // reached, this call leaves Start as it was until the final assignment.
                        Start = false;
                        CalisKontrolEkranaYazdir("", "", "", "", "Başarılı");
                        // Row Id 1 is the single record that holds the four price-button labels,
                        // both locally and on the server.
                        SatisFiyatButon buttonAdlari = db.SatisFiyatButon
                         .Where(buton => buton.Id == 1)
                         .SingleOrDefault();

                        // If the local row is missing, it is seeded with default labels so that
                        // the comparison below has values to read.
                        if (buttonAdlari == null)
                        {
                            // This default row is created only when no local row with Id 1 exists.
                            // It is saved before the comparison, so a failure later in the section
                            // does not undo it. With these defaults, any non-blank in-memory label
                            // other than "SATIS 1" to "SATIS 4" in the matching slot triggers a
                            // push.
                            buttonAdlari = new SatisFiyatButon
                            {
                                Fiyat1 = "SATIS 1",
                                Fiyat2 = "SATIS 2",
                                Fiyat3 = "SATIS 3",
                                Fiyat4 = "SATIS 4"
                            };
                            // Add followed by SaveChanges commits the seeded row to the local
                            // table straight away, in its own commit, separate from any server
                            // work below.
                            db.SatisFiyatButon.Add(buttonAdlari);
                            db.SaveChanges();
                        }

                        // The labels are pushed to the server only when a non-blank in-memory
                        // label differs from the local row. Blank in-memory labels never trigger a
                        // push.
                        if ((!string.IsNullOrWhiteSpace(SatisFiyatButon1) && SatisFiyatButon1 != buttonAdlari.Fiyat1) ||
                            (!string.IsNullOrWhiteSpace(SatisFiyatButon2) && SatisFiyatButon2 != buttonAdlari.Fiyat2) ||
                            (!string.IsNullOrWhiteSpace(SatisFiyatButon3) && SatisFiyatButon3 != buttonAdlari.Fiyat3) ||
                            (!string.IsNullOrWhiteSpace(SatisFiyatButon4) && SatisFiyatButon4 != buttonAdlari.Fiyat4))
                        {
                            // The server row is read only when a push is needed. For example, if
                            // SatisFiyatButon2 is "TOPTAN" and the local row holds "SATIS 2", the
                            // condition is true. The server then gets "SATIS 2" from the local
                            // row, and at the end of the section the field is reset to "SATIS 2".
                            var buttonAdlariInternet = map.SatisFiyatButon
                            .Where(buton => buton.Id == 1)
                            .SingleOrDefault();

                            // If the server has no Id 1 row, a new row is added. Its Id is
                            // assigned by the server, not set here.
                            if (buttonAdlariInternet == null)
                            {
                                // Eğer uygun kayıt bulunamazsa, yerel veritabanındaki verileri yapıştır
                                buttonAdlariInternet = new SatisFiyatButon
                                {
                                    Fiyat1 = buttonAdlari.Fiyat1,
                                    Fiyat2 = buttonAdlari.Fiyat2,
                                    Fiyat3 = buttonAdlari.Fiyat3,
                                    Fiyat4 = buttonAdlari.Fiyat4
                                };
                                // The inserted server row takes its four values from the local
                                // row, not from the in-memory labels that triggered the push.
                                map.SatisFiyatButon.Add(buttonAdlariInternet);
                                map.SaveChanges();
                            }
                            else
                            {
                                // Eğer uygun kayıt bulunursa, onu güncelle
                                buttonAdlariInternet.Fiyat1 = buttonAdlari.Fiyat1;
                                buttonAdlariInternet.Fiyat2 = buttonAdlari.Fiyat2;
                                buttonAdlariInternet.Fiyat3 = buttonAdlari.Fiyat3;
                                buttonAdlariInternet.Fiyat4 = buttonAdlari.Fiyat4;
                                // All four label changes on the existing server row are committed
                                // by one SaveChanges, which Entity Framework runs in a single
                                // transaction, so they land together or not at all.
                                map.SaveChanges();
                            }
                        }

                        // Programın en üstündeki değişkenlere değerleri aktar
                        SatisFiyatButon1 = buttonAdlari.Fiyat1;
                        SatisFiyatButon2 = buttonAdlari.Fiyat2;
                        SatisFiyatButon3 = buttonAdlari.Fiyat3;
                        SatisFiyatButon4 = buttonAdlari.Fiyat4;
                    }
                    catch (Exception kbkhata)
                    {
                        // Any failure in this section is logged with its message only. Examples
                        // are SingleOrDefault finding more than one Id 1 row, or a failed save.
                        // The four label fields then keep their previous values, because the copy
                        // at the end of the try is skipped.
                        LogYaz("Buton kayıt işlemleri internet hatası : " + kbkhata.Message);
                    }

                    //GELEN ÜRÜNLERİ KABUL YAPILDIĞINDA YERLERİNE BAKmak ve KULLANICININ YAZMADIĞI ÜRÜNLERİ YAZDIRMAK 
                    try
                    {
                        // Only one received-goods row for this branch is handled per pass. The
                        // status texts written into Sube below move the row out of this branch's
                        // filter, so the next pass picks up a different row.
                        UrunKabul gelenUrunler = map.UrunKabul.Where(x => x.Sube == subeNumarasi.ToString()).FirstOrDefault();
                        // When this branch has no pending received-goods row, the whole acceptance
                        // section is skipped, with no log line and no status change.
                        if (gelenUrunler != null)
                        {
                            // The category list is read untracked, so nothing done to it can be
                            // saved. It is loaded for every processed row, although only the
                            // branch that recreates a product on the server passes it to
                            // KategoriyeAyir.
                            List<UrunKategori> UrunKategoriListesi = db.UrunKategori.AsNoTracking().ToList();
                                // SonislemYapilanUrun keeps the same list barcode from being
                                // processed twice in a row. A repeat is only marked as stuck and
                                // skipped.
                                if (SonislemYapilanUrun != gelenUrunler.ListedekiBarkod)
                                {
                                    // The barcode is remembered before any work is done. If
                                    // processing then throws and the same row comes first again on
                                    // the next pass, it goes to the skip branch at the bottom and
                                    // is marked as stuck instead of being retried.
                                    SonislemYapilanUrun = gelenUrunler.ListedekiBarkod;
                                    // CihazdakiBarkod and ListedeBarkod start as the raw values on
                                    // the row and are the variables later replaced by main
                                    // barcodes. Every product lookup after that replacement uses
                                    // them.
                                    string CihazdakiBarkod = gelenUrunler.UrunUstundekiBarkod;
                                    string ListedeBarkod = gelenUrunler.ListedekiBarkod;
                                    string GelenBarkod = gelenUrunler.UrunUstundekiBarkod;
                                    // Convert.ToInt32 throws on non-numeric text. The exception is
                                    // caught by the goods-acceptance catch, and the row is left
                                    // unchanged.
                                    int sayilanUrun = Convert.ToInt32(gelenUrunler.SayilanMiktar);

                                    // Both auxiliary lookups use the raw barcodes and only the
                                    // local table. An auxiliary barcode that exists only on the
                                    // server is not resolved here.
                                    YardimciBarkod yardimciBarkodList = db.YardimciBarkod.Where(a => a.YBarkod == gelenUrunler.ListedekiBarkod).FirstOrDefault();
                                    YardimciBarkod yardimciBarkodcihaz = db.YardimciBarkod.Where(a => a.YBarkod == gelenUrunler.UrunUstundekiBarkod).FirstOrDefault();
                                    // The expected quantity is read with the raw list barcode,
                                    // because ListedeBarkod is only replaced further down. The
                                    // stock report lines marked as accepted at the end are found
                                    // with the replaced value.
                                    StokGirisRaporUrunler stoktaUrun = map.StokGirisRaporUrunler.Where(x => x.Barkod == ListedeBarkod).FirstOrDefault();


                                    // A list barcode with no stock-entry report line is treated as
                                    // an expected quantity of 0. Any positive count then differs
                                    // from it.
                                    int GelenMiktar = 0;
                                    if (stoktaUrun != null)
                                    {
                                        // Miktar is read through .Value, so a report line whose
                                        // Miktar is null throws InvalidOperationException here.
                                        // The section catch logs it, and the received row keeps
                                        // its status fields.
                                        GelenMiktar = stoktaUrun.Miktar.Value;
                                    }
                                    else
                                    {
                                        GelenMiktar = 0;
                                    }

                                    // If an auxiliary barcode is found, the list barcode and the
                                    // device barcode are replaced by the main barcodes they point
                                    // to. GelenBarkod keeps the raw scanned value for the status
                                    // messages.
                                    if (yardimciBarkodList != null)
                                    {
                                        // KontakBarkod is the main barcode that the auxiliary row
                                        // points to. For example, if the list barcode 111111 is an
                                        // auxiliary code with KontakBarkod 2222222222222,
                                        // ListedeBarkod becomes 2222222222222 and the product
                                        // lookups below use that value.
                                        ListedeBarkod = yardimciBarkodList.KontakBarkod;
                                    }
                                    if (yardimciBarkodcihaz != null)
                                    {
                                        CihazdakiBarkod = yardimciBarkodcihaz.KontakBarkod;
                                    }

                                    // The same main barcode is looked up on both sides: the local
                                    // row (db) and the server row (map).
                                    Urunler UrunlerKontListeBarkod = db.Urunler.Where(a => a.UrunBarkod == ListedeBarkod).FirstOrDefault();
                                    // If the server has no product with this main barcode,
                                    // UrunlerKontListeBarkodGelen stays null unless the recreate
                                    // branch below replaces it.
                                    Urunler UrunlerKontListeBarkodGelen = map.Urunler.Where(a => a.UrunBarkod == ListedeBarkod).FirstOrDefault();


                                    if (UrunlerKontListeBarkod != null)
                                    {
                                        // The local product's Tarih is stamped whenever the
                                        // product exists, even when no price changes. The local
                                        // save after the device-barcode step commits it.
                                        UrunlerKontListeBarkod.Tarih = DateTime.Now;
                                    }

                                    // When the server has the product, its four sale prices
                                    // overwrite the local prices. The server price always wins
                                    // here.
                                    if (UrunlerKontListeBarkodGelen != null && UrunlerKontListeBarkod != null)
                                    {
                                        UrunlerKontListeBarkod.SatisFiyati1 = UrunlerKontListeBarkodGelen.SatisFiyati1;
                                        UrunlerKontListeBarkod.SatisFiyati2 = UrunlerKontListeBarkodGelen.SatisFiyati2;
                                        UrunlerKontListeBarkod.SatisFiyati3 = UrunlerKontListeBarkodGelen.SatisFiyati3;
                                        UrunlerKontListeBarkod.SatisFiyati4 = UrunlerKontListeBarkodGelen.SatisFiyati4;
                                        // The server product is tracked by map, so this Tarih
                                        // stamp is committed by the map.SaveChanges that follows
                                        // the device-barcode step.
                                        UrunlerKontListeBarkodGelen.Tarih = DateTime.Now;
                                    }
                                    else if (UrunlerKontListeBarkod != null)
                                    {
                                        // When only the local side has the product, the received
                                        // row is flagged and the local product is recreated on the
                                        // server from the local data.
                                        gelenUrunler.Uk1 = " Ürün Silinmiş";
                                        gelenUrunler.Uk2 = " ürün Silinmiş";
                                        gelenUrunler.Uk3 = " Ürün Silinmiş";
                                        gelenUrunler.Sube = " Ürün Stok Girişi Olmadan Silinmiş";
                                        // This save commits Sube before the product is recreated,
                                        // so the row leaves this branch's filter at once. If the
                                        // insert below then fails, the row is already marked and
                                        // will not be picked up again.
                                        map.SaveChanges();
                                        // The server copy is built field by field from the local
                                        // product. UrunId is not set here.
                                        Urunler urun = new Urunler();
                                        urun.UrunAdi = UrunlerKontListeBarkod.UrunAdi;
                                        urun.UrunBarkod = UrunlerKontListeBarkod.UrunBarkod;
                                        urun.Birim = UrunlerKontListeBarkod.Birim;
                                        urun.KdvOrani = UrunlerKontListeBarkod.KdvOrani;
                                        urun.KdvTutari = UrunlerKontListeBarkod.KdvTutari;
                                        // A zero purchase price is replaced by a derived value,
                                        // and a non-zero one is copied as is. With
                                        // FirmaOrtalamaKarOran = 0 the divisor is 1, so the
                                        // purchase price equals SatisFiyati1.
                                        if (UrunlerKontListeBarkod.AlisFiyati == 0)
                                        {
                                            // A missing purchase price is derived from sale price
                                            // 1 using the company's average margin. For example,
                                            // with SatisFiyati1 = 100 and FirmaOrtalamaKarOran =
                                            // 25, decimal arithmetic gives 100 / 1.25 = 80.
                                            urun.AlisFiyati = UrunlerKontListeBarkod.SatisFiyati1 / (FirmaOrtalamaKarOran / 100 + 1);
                                        }
                                        else
                                        {
                                            urun.AlisFiyati = UrunlerKontListeBarkod.AlisFiyati;
                                        }

                                        urun.SatisFiyati1 = UrunlerKontListeBarkod.SatisFiyati1;
                                        urun.SatisFiyati2 = UrunlerKontListeBarkod.SatisFiyati2;
                                        urun.SatisFiyati3 = UrunlerKontListeBarkod.SatisFiyati3;
                                        urun.SatisFiyati4 = UrunlerKontListeBarkod.SatisFiyati4;
                                        urun.Grup1 = UrunlerKontListeBarkod.Grup1;
                                        // Trim is used only for the comparison below. A null Grup2
                                        // stays null and counts as blank.
                                        var gelenGrup2 = UrunlerKontListeBarkod.Grup2?.Trim();

                                        // "SEÇİLMEDİ" is a placeholder meaning no category was
                                        // chosen. In that case, and when the group is blank, the
                                        // category is derived from the product name instead.
                                        if (!string.IsNullOrWhiteSpace(gelenGrup2) &&
                                            !gelenGrup2.Equals("SEÇİLMEDİ", StringComparison.OrdinalIgnoreCase) &&
                                            !gelenGrup2.Equals("Seçilmedi", StringComparison.OrdinalIgnoreCase))
                                        {
                                            // The untrimmed original is stored. For example, "
                                            // GIDA " passes the checks, because its trimmed form
                                            // is non-blank, and is stored with its spaces.
                                            urun.Grup2 = UrunlerKontListeBarkod.Grup2;
                                        }
                                        else
                                        {
                                            // If KategoriyeAyir returns null, the group is stored
                                            // as an empty string rather than null.
                                            urun.Grup2 = KategoriyeAyir(UrunlerKontListeBarkod.UrunAdi, UrunKategoriListesi) ?? "";
                                        }
                                        // The chosen group is written back to the local product
                                        // too, so both sides carry the same Grup2.
                                        UrunlerKontListeBarkod.Grup2 = urun.Grup2;
                                        urun.Aciklama = UrunlerKontListeBarkod.Aciklama;
                                        urun.KritikSeviye = UrunlerKontListeBarkod.KritikSeviye;
                                        urun.MaximumSeviye = UrunlerKontListeBarkod.MaximumSeviye;
                                        urun.Kullanici = UrunlerKontListeBarkod.Kullanici;
                                        urun.Tarih = UrunlerKontListeBarkod.Tarih;
                                        // StokMiktari is copied from the local product, so the
                                        // server copy starts with this branch's stock count.
                                        urun.StokMiktari = UrunlerKontListeBarkod.StokMiktari;
                                        urun.GirisTarihi = UrunlerKontListeBarkod.GirisTarihi;
                                        urun.KarOrani = UrunlerKontListeBarkod.KarOrani;
                                        urun.ResimUrl = UrunlerKontListeBarkod.ResimUrl;
                                        urun.kayitKontrol = true;
                                        urun.islemTarih = DateTime.Now;
                                        // kayitKontrol and islemTarih mark the new server row, and
                                        // EnSonGuncelleyenSube takes the value of GuncelleyenSube.
                                        urun.EnSonGuncelleyenSube = GuncelleyenSube;
                                        if (UrunlerKontListeBarkod.KutuiciAdet != null)
                                        {
                                            urun.KutuiciAdet = UrunlerKontListeBarkod.KutuiciAdet;
                                        }
                                        else
                                        {
                                            // A missing box quantity is stored as 1.
                                            urun.KutuiciAdet = 1;
                                        }

                                        // The insert is committed before any label or task work,
                                        // so a later failure in this row still leaves the product
                                        // on the server.
                                        map.Urunler.Add(urun);
                                        map.SaveChanges();
                                        // From here on, the new entity stands in for the missing
                                        // server product. The shortage tasks below therefore pass
                                        // their null check and read UrunId from this entity.
                                        UrunlerKontListeBarkodGelen = urun;

                                        // Yazici "1" on the received row means a label should be
                                        // printed. The label is queued in the local Etiketdb table
                                        // with quantity 1 and price 0.
                                        if (gelenUrunler.Yazici == "1")
                                        {
                                            Etiketdb etikettablosu = new Etiketdb();
                                            // The label carries the main barcode, after any
                                            // auxiliary replacement, not the raw value on the
                                            // received row.
                                            etikettablosu.Barkod = ListedeBarkod;
                                            etikettablosu.Urunadi = UrunlerKontListeBarkod.UrunAdi;
                                            etikettablosu.YazdirmaDurumu = AnaBilgisayarKontrolBilgisayarinEtiketTuru;
                                            etikettablosu.Sube = subeNumarasi.ToString();
                                            etikettablosu.YaziciNo = subeNumarasi.ToString();
                                            etikettablosu.EtiketAdet = 1;
                                            etikettablosu.Fiyat1 = 0;
                                            etikettablosu.islemTarih = DateTime.Now;
                                            db.Etiketdb.Add(etikettablosu);
                                            db.SaveChanges();
                                        }
                                    }

                                    // The device lookups use the main barcode. When both barcodes
                                    // resolve to the same product, each context returns the
                                    // instance it already tracks, so the copy below repeats the
                                    // one above.
                                    Urunler urunCihazdakiUrun = db.Urunler.Where(a => a.UrunBarkod == CihazdakiBarkod).FirstOrDefault();
                                    Urunler urunCihazdakiUrunGelen = map.Urunler.Where(a => a.UrunBarkod == CihazdakiBarkod).FirstOrDefault();
                                    // Device-barcode prices are copied only when the product
                                    // exists on both sides.
                                    if (urunCihazdakiUrunGelen != null && urunCihazdakiUrun != null)
                                    {
                                        urunCihazdakiUrun.SatisFiyati1 = urunCihazdakiUrunGelen.SatisFiyati1;
                                        urunCihazdakiUrun.SatisFiyati2 = urunCihazdakiUrunGelen.SatisFiyati2;
                                        urunCihazdakiUrun.SatisFiyati3 = urunCihazdakiUrunGelen.SatisFiyati3;
                                        urunCihazdakiUrun.SatisFiyati4 = urunCihazdakiUrunGelen.SatisFiyati4;
                                        urunCihazdakiUrunGelen.Tarih = DateTime.Now;
                                        urunCihazdakiUrun.Tarih = DateTime.Now;
                                    }

                                    // The local and server saves here are separate commits, so a
                                    // failure in the second does not roll back the first.
                                    db.SaveChanges();
                                    map.SaveChanges();

                                    // A device barcode of "0" means the item carries no barcode of
                                    // its own. The last six digits of the list barcode are then
                                    // used as a short auxiliary code.
                                    if (CihazdakiBarkod == "0")
                                    {
                                        // Substring would throw on a barcode shorter than six
                                        // characters, so those barcodes skip the short-code step.
                                        if (ListedeBarkod.Length >= 6)
                                        {
                                            // Son 6 hane
                                            string sonAltiHane = ListedeBarkod.Substring(ListedeBarkod.Length - 6);
                                            // The short code is checked only in the local
                                            // auxiliary table, but a new short code is written
                                            // only to the server table.
                                            var sonAlticUrun = db.YardimciBarkod.Where(a => a.YBarkod == sonAltiHane).FirstOrDefault();
                                            // A hit means the last six digits are already an
                                            // auxiliary barcode in the local table, so no new
                                            // short code is made. Only the label, the shortage
                                            // check and the status follow.
                                            if (sonAlticUrun != null)
                                            {
                                                if (gelenUrunler.Yazici == "1")
                                                {
                                                    //Etiketleri Kaydet ve Göster
                                                    Etiketdb etikettablosu = new Etiketdb();
                                                    etikettablosu.Barkod = ListedeBarkod;
                                                    etikettablosu.Urunadi = UrunlerKontListeBarkod.UrunAdi;
                                                    etikettablosu.YazdirmaDurumu = AnaBilgisayarKontrolBilgisayarinEtiketTuru;
                                                    etikettablosu.Sube = subeNumarasi.ToString();
                                                    etikettablosu.YaziciNo = subeNumarasi.ToString();
                                                    etikettablosu.EtiketAdet = 1;
                                                    etikettablosu.Fiyat1 = 0;
                                                    etikettablosu.islemTarih = DateTime.Now;
                                                    db.Etiketdb.Add(etikettablosu);
                                                    db.SaveChanges();
                                                }

                                                // A shortage is any difference between the counted
                                                // and expected amounts. The task text below shows
                                                // expected minus counted.
                                                if (sayilanUrun != GelenMiktar)
                                                {
                                                    // A shortage task is opened only if there is no open
                                                    // task (Drum "0") for this barcode yet. This
                                                    // prevents duplicate tasks across passes.
                                                    GorevlerDb faturaliGorev = map.GorevlerDb.Where(x => x.G2 == UrunlerKontListeBarkod.UrunBarkod && x.Drum == "0").FirstOrDefault();
                                                    // Tasks are created only when GelenUrunSayilsinmi is
                                                    // "1" and the server has the product, because
                                                    // Faturaislemleri is taken from the server product's
                                                    // id.
                                                    if (faturaliGorev == null && GelenUrunSayilsinmi == "1" && UrunlerKontListeBarkodGelen != null)
                                                    {
                                                        /*Görev tablosuna Ekle*/
                                                        GorevlerDb gorevEklerServer = new GorevlerDb();
                                                        // The product name is cut to 95 characters before it
                                                        // is stored in FiyatKontrol.
                                                        if (UrunlerKontListeBarkod.UrunAdi.Length > 95)
                                                        {
                                                            // Substring(0, 95) keeps the first 95 characters. A
                                                            // name of exactly 95 characters goes through the
                                                            // else branch unchanged.
                                                            gorevEklerServer.FiyatKontrol = UrunlerKontListeBarkod.UrunAdi.Substring(0, 95);
                                                        }
                                                        else
                                                        {
                                                            gorevEklerServer.FiyatKontrol = UrunlerKontListeBarkod.UrunAdi;
                                                        }
                                                        // Every task this method creates has Kullanici set
                                                        // to the fixed text "Magaza Sorumlusu".
                                                        gorevEklerServer.Kullanici = "Magaza Sorumlusu";
                                                        gorevEklerServer.G1 = UrunlerKontListeBarkod.ResimUrl;
                                                        // G2 holds the product barcode, and the duplicate
                                                        // check above matches on it. An open task is
                                                        // therefore found again only while the product keeps
                                                        // this barcode.
                                                        gorevEklerServer.G2 = UrunlerKontListeBarkod.UrunBarkod;
                                                        // Convert.ToString formats the prices with the
                                                        // current culture. Under a Turkish culture, for
                                                        // example, 12.5 is stored as "12,5".
                                                        gorevEklerServer.G3 = Convert.ToString(UrunlerKontListeBarkod.SatisFiyati1);
                                                        gorevEklerServer.G4 = Convert.ToString(UrunlerKontListeBarkod.SatisFiyati2);
                                                        // G1 is overwritten here with the barcode plus
                                                        // ".jpg", so the ResimUrl set just above is not
                                                        // kept.
                                                        gorevEklerServer.G1 = UrunlerKontListeBarkod.UrunBarkod + ".jpg";
                                                        // The shortfall is expected minus counted. For
                                                        // example, 10 expected and 7 counted gives "3 Adet
                                                        // Eksik". Counting more than expected gives a
                                                        // negative number.
                                                        gorevEklerServer.Aciklama = "Gelen Ürün " + (GelenMiktar - sayilanUrun).ToString() + " Adet Eksik sayıldı";
                                                        // Faturaislemleri stores the server product's UrunId
                                                        // as text, so it refers to the server row, not the
                                                        // local one.
                                                        gorevEklerServer.Faturaislemleri = UrunlerKontListeBarkodGelen.UrunId.ToString();
                                                        gorevEklerServer.Tarih = DateTime.Now;
                                                        // Drum "0" is the value the duplicate check looks
                                                        // for. This task therefore blocks further shortage
                                                        // tasks for the same barcode on later passes until
                                                        // its Drum changes.
                                                        gorevEklerServer.Drum = "0";
                                                        gorevEklerServer.Sube = subeNumarasi;
                                                        map.GorevlerDb.Add(gorevEklerServer);
                                                        // The task is committed in its own save, before Uk1
                                                        // is set and saved.
                                                        map.SaveChanges();
                                                        // gorevCik programı ekrana gösterir
                                                    }
                                                    // Uk1 is set whether or not a new task was added, so
                                                    // it records the shortage even when an open task
                                                    // already exists.
                                                    gelenUrunler.Uk1 = "Gelen Ürün Eksik 1. SAtır";
                                                    map.SaveChanges();
                                                    //gelen ürünlerdeki uk1 e göre ürün eksik yazılır
                                                    //burda da görev tablosuna atılır gider
                                                }

                                                // Sube and Uk3 are written after the shortage
                                                // handling, so these values are the ones that stay
                                                // on the row.
                                                gelenUrunler.Sube = "Son6 Hane YBarkod zaten var!";
                                                gelenUrunler.Uk3 = "4003";
                                                map.SaveChanges();
                                            }
                                            else
                                            {
                                                // The short code points to the full list barcode and
                                                // is added to the server auxiliary table only.
                                                YardimciBarkod yBarkodu = new YardimciBarkod();
                                                // The new short code points back to the full list
                                                // barcode, so a later lookup of these six digits by
                                                // YBarkod yields the full list barcode as
                                                // KontakBarkod.
                                                yBarkodu.YBarkod = sonAltiHane;
                                                yBarkodu.KontakBarkod = ListedeBarkod;
                                                yBarkodu.KontakID = 212;
                                                yBarkodu.YKontrol = true;
                                                yBarkodu.kayitKontrol = true;
                                                yBarkodu.islemTarih = DateTime.Now;
                                                // The status fields are set before the insert and
                                                // committed by the same SaveChanges as the new
                                                // auxiliary row. Entity Framework runs that save in
                                                // one transaction, so both land or neither does.
                                                gelenUrunler.Sube = "Son6 Hane YBarkod yapıldı!";
                                                gelenUrunler.Uk3 = "Son6 Hane YBarkod yapıldı!";
                                                gelenUrunler.Uk2 = "Son6 Hane YBarkod yapıldı!";
                                                map.YardimciBarkod.Add(yBarkodu);
                                                map.SaveChanges();
                                                if (gelenUrunler.Yazici == "1")
                                                {
                                                    Etiketdb etikettablosu = new Etiketdb();
                                                    etikettablosu.Barkod = ListedeBarkod;
                                                    etikettablosu.Urunadi = UrunlerKontListeBarkod.UrunAdi;
                                                    etikettablosu.YazdirmaDurumu = AnaBilgisayarKontrolBilgisayarinEtiketTuru;
                                                    etikettablosu.YaziciNo = subeNumarasi.ToString();
                                                    etikettablosu.Sube = subeNumarasi.ToString();
                                                    etikettablosu.EtiketAdet = 1;
                                                    etikettablosu.Fiyat1 = 0;
                                                    etikettablosu.islemTarih = DateTime.Now;
                                                    db.Etiketdb.Add(etikettablosu);
                                                    db.SaveChanges();
                                                }

                                                // This is the same shortage handling as in the
                                                // branch where the short code already exists. The
                                                // only difference is that Uk1 gets the "2. SAtır"
                                                // marker.
                                                if (sayilanUrun != GelenMiktar)
                                                {
                                                    GorevlerDb faturaliGorev = map.GorevlerDb.Where(x => x.G2 == UrunlerKontListeBarkod.UrunBarkod && x.Drum == "0").FirstOrDefault();
                                                    if (faturaliGorev == null && GelenUrunSayilsinmi == "1" && UrunlerKontListeBarkodGelen != null)
                                                    {
                                                        /*Görev tablosuna Ekle*/
                                                        GorevlerDb gorevEklerServer = new GorevlerDb();
                                                        if (UrunlerKontListeBarkod.UrunAdi.Length > 95)
                                                        {
                                                            gorevEklerServer.FiyatKontrol = UrunlerKontListeBarkod.UrunAdi.Substring(0, 95);
                                                        }
                                                        else
                                                        {
                                                            gorevEklerServer.FiyatKontrol = UrunlerKontListeBarkod.UrunAdi;
                                                        }
                                                        gorevEklerServer.Kullanici = "Magaza Sorumlusu";
                                                        gorevEklerServer.G1 = UrunlerKontListeBarkod.ResimUrl;
                                                        gorevEklerServer.G2 = UrunlerKontListeBarkod.UrunBarkod;
                                                        gorevEklerServer.G3 = Convert.ToString(UrunlerKontListeBarkod.SatisFiyati1);
                                                        gorevEklerServer.G4 = Convert.ToString(UrunlerKontListeBarkod.SatisFiyati2);
                                                        gorevEklerServer.G1 = UrunlerKontListeBarkod.UrunBarkod + ".jpg";
                                                        gorevEklerServer.Aciklama = "Gelen Ürün " + (GelenMiktar - sayilanUrun).ToString() + " Adet Eksik sayıldı";
                                                        gorevEklerServer.Faturaislemleri = UrunlerKontListeBarkodGelen.UrunId.ToString();
                                                        gorevEklerServer.Tarih = DateTime.Now;
                                                        gorevEklerServer.Drum = "0";
                                                        gorevEklerServer.Sube = subeNumarasi;
                                                        map.GorevlerDb.Add(gorevEklerServer);
                                                        map.SaveChanges();
                                                        // gorevCik programı ekrana gösterir
                                                    }
                                                    gelenUrunler.Uk1 = "Gelen Ürün Eksik 2. SAtır";
                                                    map.SaveChanges();
                                                    //gelen ürünlerdeki uk1 e göre ürün eksik yazılır
                                                    //burda da görev tablosuna atılır gider
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // For list barcodes shorter than six characters, no
                                            // short code is made, but the label and shortage steps
                                            // still run.
                                            if (gelenUrunler.Yazici == "1")
                                            {
                                                //Etiketleri Kaydet ve Göster
                                                Etiketdb etikettablosu = new Etiketdb();
                                                etikettablosu.Barkod = ListedeBarkod;
                                                etikettablosu.Urunadi = UrunlerKontListeBarkod.UrunAdi;
                                                etikettablosu.YazdirmaDurumu = AnaBilgisayarKontrolBilgisayarinEtiketTuru;
                                                etikettablosu.Sube = subeNumarasi.ToString();
                                                etikettablosu.YaziciNo = subeNumarasi.ToString();
                                                etikettablosu.EtiketAdet = 1;
                                                etikettablosu.Fiyat1 = 0;
                                                etikettablosu.islemTarih = DateTime.Now;
                                                db.Etiketdb.Add(etikettablosu);
                                                db.SaveChanges();
                                            }

                                            // As in the other branches, a task needs no open task
                                            // for this barcode, GelenUrunSayilsinmi "1", and a
                                            // server product.
                                            if (sayilanUrun != GelenMiktar)
                                            {
                                                GorevlerDb faturaliGorev = map.GorevlerDb.Where(x => x.G2 == UrunlerKontListeBarkod.UrunBarkod && x.Drum == "0").FirstOrDefault();
                                                if (faturaliGorev == null && GelenUrunSayilsinmi == "1" && UrunlerKontListeBarkodGelen != null)
                                                {
                                                    /*Görev tablosuna Ekle*/
                                                    GorevlerDb gorevEklerServer = new GorevlerDb();
                                                    if (UrunlerKontListeBarkod.UrunAdi.Length > 95)
                                                    {
                                                        gorevEklerServer.FiyatKontrol = UrunlerKontListeBarkod.UrunAdi.Substring(0, 95);
                                                    }
                                                    else
                                                    {
                                                        gorevEklerServer.FiyatKontrol = UrunlerKontListeBarkod.UrunAdi;
                                                    }
                                                    gorevEklerServer.Kullanici = "Magaza Sorumlusu";
                                                    gorevEklerServer.G1 = UrunlerKontListeBarkod.ResimUrl;
                                                    gorevEklerServer.G2 = UrunlerKontListeBarkod.UrunBarkod;
                                                    gorevEklerServer.G3 = Convert.ToString(UrunlerKontListeBarkod.SatisFiyati1);
                                                    gorevEklerServer.G4 = Convert.ToString(UrunlerKontListeBarkod.SatisFiyati2);
                                                    gorevEklerServer.G1 = UrunlerKontListeBarkod.UrunBarkod + ".jpg";
                                                    gorevEklerServer.Aciklama = "Gelen Ürün " + (GelenMiktar - sayilanUrun).ToString() + " Adet Eksik sayıldı";
                                                    gorevEklerServer.Faturaislemleri = UrunlerKontListeBarkodGelen.UrunId.ToString();
                                                    gorevEklerServer.Tarih = DateTime.Now;
                                                    gorevEklerServer.Drum = "0";
                                                    gorevEklerServer.Sube = subeNumarasi;
                                                    map.GorevlerDb.Add(gorevEklerServer);
                                                    map.SaveChanges();
                                                    // gorevCik programı ekrana gösterir
                                                }
                                                // Uk1 is not saved here. The map.SaveChanges after
                                                // the Sube status below commits both values
                                                // together.
                                                gelenUrunler.Uk1 = "Gelen Ürün Eksik 2a. SAtır";
                                                //gelen ürünlerdeki uk1 e göre ürün eksik yazılır
                                                //burda da görev tablosuna atılır gider
                                            }
                                            // This status is saved for every list barcode shorter
                                            // than six characters, whether or not a shortage was
                                            // found.
                                            gelenUrunler.Sube = "Ürün barkodu 6 haneden ufak";
                                            map.SaveChanges();
                                        }
                                    }
                                    else /*ÜRÜN ÜZERİNDEKİ BARKOD SIFIR DEĞİL İSE NORMAL İŞLEMLERE DEVAM */
                                    {
                                        // This branch handles a device barcode that belongs to a
                                        // different existing product than the list barcode.
                                        if (UrunlerKontListeBarkod != null && urunCihazdakiUrun != null && urunCihazdakiUrun.UrunBarkod != UrunlerKontListeBarkod.UrunBarkod)
                                        {
                                            // Uk2 "2" selects automatic handling: the existing
                                            // auxiliary barcode is repointed, or a new short code
                                            // is issued.
                                            if (gelenUrunler.Uk2 == "2")/*EĞER 2 SEÇENEĞİ İŞARETLİ İSE, OTOMATİK YAPILSIN*/
                                            {
                                                // yardimciBarkodcihaz was found by the raw device
                                                // barcode in the local table. This path therefore
                                                // runs when the scanned code is itself an auxiliary
                                                // barcode of another product.
                                                if (yardimciBarkodcihaz != null)
                                                {
                                                    // The device's auxiliary barcode is moved to point
                                                    // at the list product, and only locally.
                                                    yardimciBarkodcihaz.KontakBarkod = ListedeBarkod;
                                                    yardimciBarkodcihaz.islemTarih = DateTime.Now;
                                                    // Only the local auxiliary row is repointed and
                                                    // saved. The server auxiliary table is not touched
                                                    // on this path.
                                                    db.SaveChanges();
                                                    //Eğer Yardımcı Barkod , 2.KISIM İŞARETLİ İSE OTOMATİK İŞLEM YAPAR
                                                    gelenUrunler.Sube = "ÇAKIŞAN ÜRÜN üzerindeki yardımcı barkod Listedeki ürüne tanımlandı";
                                                    // Uk2 held the "2" selector and is now replaced by
                                                    // the list barcode, while Uk3 gets the raw scanned
                                                    // value. The row then records both codes of the
                                                    // conflict.
                                                    gelenUrunler.Uk2 = ListedeBarkod;
                                                    gelenUrunler.Uk3 = GelenBarkod;
                                                    map.SaveChanges();

                                                    if (gelenUrunler.Yazici == "1")
                                                    {
                                                        //Etiketleri Kaydet ve Göster
                                                        Etiketdb etikettablosu = new Etiketdb();
                                                        etikettablosu.Barkod = ListedeBarkod;
                                                        etikettablosu.Urunadi = UrunlerKontListeBarkod.UrunAdi;
                                                        etikettablosu.YazdirmaDurumu = AnaBilgisayarKontrolBilgisayarinEtiketTuru;
                                                        etikettablosu.Sube = subeNumarasi.ToString();
                                                        etikettablosu.YaziciNo = subeNumarasi.ToString();
                                                        etikettablosu.EtiketAdet = 1;
                                                        etikettablosu.Fiyat1 = 0;
                                                        etikettablosu.islemTarih = DateTime.Now;
                                                        db.Etiketdb.Add(etikettablosu);
                                                        db.SaveChanges();
                                                    }

                                                    // On this automatic path a shortage only sets Uk1,
                                                    // and no task is added.
                                                    if (sayilanUrun != GelenMiktar)
                                                    {
                                                        gelenUrunler.Uk1 = "Gelen Ürün Eksik 3. SAtır";
                                                        map.SaveChanges();
                                                        //gelen ürünlerdeki uk1 e göre ürün eksik yazılır
                                                    }
                                                }
                                                else
                                                {
                                                    // With no auxiliary row to repoint, the list product
                                                    // gets a new local short code made from the last six
                                                    // characters of its own main barcode.
                                                    string urunBarkod = UrunlerKontListeBarkod.UrunBarkod;
                                                    // Substring throws when the product barcode is
                                                    // shorter than six characters. The outer catch then
                                                    // logs the error, and this row's status is not
                                                    // written.
                                                    string sonAlti = urunBarkod.Substring(urunBarkod.Length - 6);
                                                    // The new auxiliary row is written only to the local
                                                    // table. It has kayitKontrol false and no KontakID
                                                    // set.
                                                    YardimciBarkod yardimciBarkod = new YardimciBarkod();
                                                    yardimciBarkod.KontakBarkod = urunBarkod;
                                                    yardimciBarkod.YBarkod = sonAlti;
                                                    yardimciBarkod.islemTarih = DateTime.Now;
                                                    yardimciBarkod.kayitKontrol = false;
                                                    db.YardimciBarkod.Add(yardimciBarkod);
                                                    db.SaveChanges();
                                                    // Uk2 and Uk3 record the list barcode and the new
                                                    // six-character code, so the status row shows which
                                                    // code was issued.
                                                    gelenUrunler.Sube = "ÇAKIŞAN ÜRÜNE KOD ÇIKARTILDI";
                                                    gelenUrunler.Uk2 = ListedeBarkod;
                                                    gelenUrunler.Uk3 = sonAlti;
                                                    map.SaveChanges();
                                                    if (gelenUrunler.Yazici == "1")
                                                    {
                                                        //Etiketleri Kaydet ve Göster
                                                        Etiketdb etikettablosu = new Etiketdb();
                                                        // The label for this case carries the new six-digit
                                                        // short code, not the full barcode.
                                                        etikettablosu.Barkod = sonAlti;
                                                        etikettablosu.Urunadi = UrunlerKontListeBarkod.UrunAdi;
                                                        etikettablosu.YazdirmaDurumu = AnaBilgisayarKontrolBilgisayarinEtiketTuru;
                                                        etikettablosu.Sube = subeNumarasi.ToString();
                                                        etikettablosu.YaziciNo = subeNumarasi.ToString();
                                                        etikettablosu.EtiketAdet = 1;
                                                        etikettablosu.Fiyat1 = 0;
                                                        etikettablosu.islemTarih = DateTime.Now;
                                                        db.Etiketdb.Add(etikettablosu);
                                                        db.SaveChanges();
                                                    }

                                                    if (sayilanUrun != GelenMiktar)
                                                    {
                                                        GorevlerDb faturaliGorev = map.GorevlerDb.Where(x => x.G2 == UrunlerKontListeBarkod.UrunBarkod && x.Drum == "0").FirstOrDefault();
                                                        if (faturaliGorev == null && GelenUrunSayilsinmi == "1")
                                                        {
                                                            /*Görev tablosuna Ekle*/
                                                            GorevlerDb gorevEklerServer = new GorevlerDb();
                                                            if (UrunlerKontListeBarkod.UrunAdi.Length > 95)
                                                            {
                                                                gorevEklerServer.FiyatKontrol = UrunlerKontListeBarkod.UrunAdi.Substring(0, 95);
                                                            }
                                                            else
                                                            {
                                                                gorevEklerServer.FiyatKontrol = UrunlerKontListeBarkod.UrunAdi;
                                                            }
                                                            gorevEklerServer.Kullanici = "Magaza Sorumlusu";
                                                            gorevEklerServer.G1 = UrunlerKontListeBarkod.ResimUrl;
                                                            gorevEklerServer.G2 = UrunlerKontListeBarkod.UrunBarkod;
                                                            gorevEklerServer.G3 = Convert.ToString(UrunlerKontListeBarkod.SatisFiyati1);
                                                            gorevEklerServer.G4 = Convert.ToString(UrunlerKontListeBarkod.SatisFiyati2);
                                                            gorevEklerServer.G1 = UrunlerKontListeBarkod.UrunBarkod + ".jpg";
                                                            gorevEklerServer.Aciklama = "Gelen Ürün " + (GelenMiktar - sayilanUrun).ToString() + " Adet Eksik sayıldı";
                                                            gorevEklerServer.Faturaislemleri = UrunlerKontListeBarkodGelen.UrunId.ToString();
                                                            gorevEklerServer.Tarih = DateTime.Now;
                                                            gorevEklerServer.Drum = "0";
                                                            gorevEklerServer.Sube = subeNumarasi;
                                                            map.GorevlerDb.Add(gorevEklerServer);
                                                            map.SaveChanges();
                                                            // gorevCik programı ekrana gösterir
                                                        }
                                                        // This path and the non-automatic path below write
                                                        // the same "4. SAtır" marker, so Uk1 alone does not
                                                        // tell them apart.
                                                        gelenUrunler.Uk1 = "Gelen Ürün Eksik 4. SAtır";
                                                        map.SaveChanges();
                                                        //gelen ürünlerdeki uk1 e göre ürün eksik yazılır
                                                        //burda da görev tablosuna atılır gider
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Without the automatic option, an existing
                                                // auxiliary barcode is still repointed, and a review
                                                // task is opened on the server every time.
                                                if (yardimciBarkodcihaz != null)
                                                {
                                                    yardimciBarkodcihaz.KontakBarkod = ListedeBarkod;
                                                    yardimciBarkodcihaz.islemTarih = DateTime.Now;
                                                    db.SaveChanges();
                                                    gelenUrunler.Sube = "Başka Ürüne Kayıtlı Yardımcı Barkod , yeni gelen Listedeki ürüne tanımlandı";
                                                    gelenUrunler.Uk2 = ListedeBarkod;
                                                    gelenUrunler.Uk3 = "4003";
                                                    // The review task takes the list product's name,
                                                    // barcode and prices in the same layout as the
                                                    // shortage tasks.
                                                    GorevlerDb yardimciGorevServer = new GorevlerDb();
                                                    if (UrunlerKontListeBarkod.UrunAdi.Length > 95)
                                                    {
                                                        yardimciGorevServer.FiyatKontrol = UrunlerKontListeBarkod.UrunAdi.Substring(0, 95);
                                                    }
                                                    else
                                                    {
                                                        yardimciGorevServer.FiyatKontrol = UrunlerKontListeBarkod.UrunAdi;
                                                    }
                                                    yardimciGorevServer.Kullanici = "Magaza Sorumlusu";
                                                    yardimciGorevServer.G1 = UrunlerKontListeBarkod.ResimUrl;
                                                    yardimciGorevServer.G2 = UrunlerKontListeBarkod.UrunBarkod;
                                                    yardimciGorevServer.G3 = Convert.ToString(UrunlerKontListeBarkod.SatisFiyati1);
                                                    yardimciGorevServer.G4 = Convert.ToString(UrunlerKontListeBarkod.SatisFiyati2);
                                                    yardimciGorevServer.G1 = UrunlerKontListeBarkod.UrunBarkod + ".jpg";
                                                    // The text names the raw scanned code and the main
                                                    // list barcode. For example: "111111 Yardımcı barkod
                                                    // 2222222222222'a tanımlanmaya çalışıldı , Kontrol
                                                    // Edin".
                                                    yardimciGorevServer.Aciklama = GelenBarkod + " Yardımcı barkod " + ListedeBarkod + "'a tanımlanmaya çalışıldı , Kontrol Edin";
                                                    yardimciGorevServer.Faturaislemleri = UrunlerKontListeBarkodGelen.UrunId.ToString();
                                                    yardimciGorevServer.Tarih = DateTime.Now;
                                                    yardimciGorevServer.Drum = "0";
                                                    yardimciGorevServer.Sube = subeNumarasi;
                                                    map.GorevlerDb.Add(yardimciGorevServer);
                                                    // The Sube, Uk2 and Uk3 values set above are
                                                    // committed by this same SaveChanges, together with
                                                    // the task.
                                                    map.SaveChanges();

                                                    // Prices are copied only upward: the device product
                                                    // takes the list product's prices when they are
                                                    // higher, never lower.
                                                    if (urunCihazdakiUrun.SatisFiyati1 < UrunlerKontListeBarkod.SatisFiyati1)
                                                    {
                                                        // Only SatisFiyati1 is compared. When it is lower,
                                                        // all four prices are copied as a set. For example,
                                                        // device prices 10/12/14/16 against list prices
                                                        // 11/11/11/11 become 11/11/11/11.
                                                        urunCihazdakiUrun.SatisFiyati1 = UrunlerKontListeBarkod.SatisFiyati1;
                                                        urunCihazdakiUrun.SatisFiyati2 = UrunlerKontListeBarkod.SatisFiyati2;
                                                        urunCihazdakiUrun.SatisFiyati3 = UrunlerKontListeBarkod.SatisFiyati3;
                                                        urunCihazdakiUrun.SatisFiyati4 = UrunlerKontListeBarkod.SatisFiyati4;
                                                        db.SaveChanges();
                                                    }
                                                    if (gelenUrunler.Yazici == "1")
                                                    {
                                                        //Etiketleri Kaydet ve Göster
                                                        Etiketdb etikettablosu = new Etiketdb();
                                                        // Unlike the earlier labels, this one carries the
                                                        // device product's barcode and name.
                                                        etikettablosu.Barkod = urunCihazdakiUrun.UrunBarkod;
                                                        etikettablosu.Urunadi = urunCihazdakiUrun.UrunAdi;
                                                        etikettablosu.YazdirmaDurumu = AnaBilgisayarKontrolBilgisayarinEtiketTuru;
                                                        etikettablosu.YaziciNo = subeNumarasi.ToString();
                                                        etikettablosu.Sube = subeNumarasi.ToString();
                                                        etikettablosu.EtiketAdet = 1;
                                                        etikettablosu.Fiyat1 = 0;
                                                        etikettablosu.islemTarih = DateTime.Now;
                                                        db.Etiketdb.Add(etikettablosu);
                                                        db.SaveChanges();
                                                    }

                                                    // This shortage check runs after the review task
                                                    // above has been saved. That task also has Drum "0"
                                                    // and G2 set to this barcode, so the duplicate check
                                                    // finds it and no second task is added. Uk1 is still
                                                    // set.
                                                    if (sayilanUrun != GelenMiktar)
                                                    {
                                                        GorevlerDb faturaliGorev = map.GorevlerDb.Where(x => x.G2 == UrunlerKontListeBarkod.UrunBarkod && x.Drum == "0").FirstOrDefault();
                                                        if (faturaliGorev == null && GelenUrunSayilsinmi == "1")
                                                        {
                                                            /*Görev tablosuna Ekle*/
                                                            GorevlerDb gorevEklerServer = new GorevlerDb();
                                                            if (UrunlerKontListeBarkod.UrunAdi.Length > 95)
                                                            {
                                                                gorevEklerServer.FiyatKontrol = UrunlerKontListeBarkod.UrunAdi.Substring(0, 95);
                                                            }
                                                            else
                                                            {
                                                                gorevEklerServer.FiyatKontrol = UrunlerKontListeBarkod.UrunAdi;
                                                            }
                                                            gorevEklerServer.Kullanici = "Magaza Sorumlusu";
                                                            gorevEklerServer.G1 = UrunlerKontListeBarkod.ResimUrl;
                                                            gorevEklerServer.G2 = UrunlerKontListeBarkod.UrunBarkod;
                                                            gorevEklerServer.G3 = Convert.ToString(UrunlerKontListeBarkod.SatisFiyati1);
                                                            gorevEklerServer.G4 = Convert.ToString(UrunlerKontListeBarkod.SatisFiyati2);
                                                            gorevEklerServer.G1 = UrunlerKontListeBarkod.UrunBarkod + ".jpg";
                                                            gorevEklerServer.Aciklama = "Gelen Ürün " + (GelenMiktar - sayilanUrun).ToString() + " Adet Eksik sayıldı";
                                                            gorevEklerServer.Faturaislemleri = UrunlerKontListeBarkodGelen.UrunId.ToString();
                                                            gorevEklerServer.Tarih = DateTime.Now;
                                                            gorevEklerServer.Drum = "0";
                                                            gorevEklerServer.Sube = subeNumarasi;
                                                            map.GorevlerDb.Add(gorevEklerServer);
                                                            map.SaveChanges();
                                                            // gorevCik programı ekrana gösterir
                                                        }
                                                        gelenUrunler.Uk1 = "Gelen Ürün Eksik 4. SAtır";
                                                        map.SaveChanges();
                                                    }
                                                }
                                                else
                                                {
                                                    if (urunCihazdakiUrun != null && UrunlerKontListeBarkod != null)
                                                    {
                                                        // Products whose names are more than 0.8 similar are
                                                        // merged automatically. Less similar pairs are only
                                                        // marked as waiting for approval.
                                                        if (Similarity(urunCihazdakiUrun.UrunAdi, UrunlerKontListeBarkod.UrunAdi) > 0.8)
                                                        {
                                                            if (urunCihazdakiUrun != null && UrunlerKontListeBarkod != null)
                                                            {
                                                                // The merge adds a local auxiliary row that points
                                                                // the list barcode at the device product. Nothing is
                                                                // written to the server auxiliary table.
                                                                YardimciBarkod yardimciBarkod = new YardimciBarkod();
                                                                yardimciBarkod.KontakBarkod = urunCihazdakiUrun.UrunBarkod;
                                                                // After the merge, the list barcode becomes an
                                                                // auxiliary barcode of the device product.
                                                                yardimciBarkod.YBarkod = ListedeBarkod;
                                                                yardimciBarkod.islemTarih = DateTime.Now;
                                                                yardimciBarkod.kayitKontrol = false;
                                                                db.YardimciBarkod.Add(yardimciBarkod);
                                                                db.SaveChanges();
                                                                // The status fields are committed before the price
                                                                // copy and the rename. If one of those steps then
                                                                // fails, the row is still marked as merged.
                                                                gelenUrunler.Sube = "Birleştirme OTOMATİK YAPILDI";
                                                                gelenUrunler.Uk2 = UrunlerKontListeBarkod.UrunBarkod;
                                                                gelenUrunler.Uk3 = urunCihazdakiUrun.UrunBarkod;
                                                                map.SaveChanges();
                                                                // The same rule applies as on the non-automatic
                                                                // path: SatisFiyati1 alone decides whether all four
                                                                // list prices are copied to the device product.
                                                                if (urunCihazdakiUrun.SatisFiyati1 < UrunlerKontListeBarkod.SatisFiyati1)
                                                                {
                                                                    urunCihazdakiUrun.SatisFiyati1 = UrunlerKontListeBarkod.SatisFiyati1;
                                                                    urunCihazdakiUrun.SatisFiyati2 = UrunlerKontListeBarkod.SatisFiyati2;
                                                                    urunCihazdakiUrun.SatisFiyati3 = UrunlerKontListeBarkod.SatisFiyati3;
                                                                    urunCihazdakiUrun.SatisFiyati4 = UrunlerKontListeBarkod.SatisFiyati4;
                                                                    db.SaveChanges();
                                                                }

                                                                // The merged list product is not deleted. Its
                                                                // barcode gets the prefix "Sil" and its name is
                                                                // replaced, so lookups by the original barcode no
                                                                // longer find it.
                                                                string DeleteUrunB = "Sil" + UrunlerKontListeBarkod.UrunBarkod;
                                                                // Only the local product is renamed. The server copy
                                                                // keeps its barcode and name. For example, barcode
                                                                // 2222222222222 becomes Sil2222222222222.
                                                                UrunlerKontListeBarkod.UrunBarkod = DeleteUrunB;
                                                                UrunlerKontListeBarkod.UrunAdi = "Silinmiş Ürün";
                                                                UrunlerKontListeBarkod.islemTarih = DateTime.Now;
                                                                db.SaveChanges();

                                                                if (gelenUrunler.Yazici == "1")
                                                                {
                                                                    //Etiketleri Kaydet ve Göster
                                                                    Etiketdb etikettablosu = new Etiketdb();
                                                                    // After the merge, the label names the device
                                                                    // product, which now also answers to the list
                                                                    // barcode through the new auxiliary row.
                                                                    etikettablosu.Barkod = urunCihazdakiUrun.UrunBarkod;
                                                                    etikettablosu.Urunadi = urunCihazdakiUrun.UrunAdi;
                                                                    etikettablosu.YazdirmaDurumu = AnaBilgisayarKontrolBilgisayarinEtiketTuru;
                                                                    etikettablosu.YaziciNo = subeNumarasi.ToString();
                                                                    etikettablosu.EtiketAdet = 1;
                                                                    etikettablosu.Fiyat1 = 0;
                                                                    etikettablosu.Sube = subeNumarasi.ToString();
                                                                    etikettablosu.islemTarih = DateTime.Now;
                                                                    db.Etiketdb.Add(etikettablosu);
                                                                    db.SaveChanges();
                                                                }

                                                            }
                                                        }
                                                        else
                                                        {
                                                            // Below the similarity threshold, no product or
                                                            // barcode is changed. Only the status records that
                                                            // the pair is waiting for approval, with Uk2 holding
                                                            // the main list barcode.
                                                            gelenUrunler.Sube = "Ürün Birleştirme Onaya gönderildi";
                                                            gelenUrunler.Uk2 = ListedeBarkod;
                                                            gelenUrunler.Uk3 = "Onay";
                                                            map.SaveChanges();
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // This message box blocks the calling thread until
                                                        // the user closes it.
                                                        System.Windows.Forms.MessageBox.Show("Ürünler bulunamadı.");
                                                    }
                                                }
                                            }
                                        }
                                        else if (UrunlerKontListeBarkod != null && urunCihazdakiUrun != null && urunCihazdakiUrun.UrunBarkod == UrunlerKontListeBarkod.UrunBarkod)
                                        {
                                            // Uk2 "1" is the only case where an identical barcode
                                            // pair queues a label and checks for a shortage in
                                            // this block.
                                            if (gelenUrunler.Uk2 == "1")
                                            {
                                                if (gelenUrunler.Yazici == "1")
                                                {
                                                    //Etiketleri Kaydet ve Göster
                                                    Etiketdb etikettablosu = new Etiketdb();
                                                    // Here the list and device barcodes resolve to one
                                                    // product, so the label uses that product's main
                                                    // barcode.
                                                    etikettablosu.Barkod = UrunlerKontListeBarkod.UrunBarkod;
                                                    etikettablosu.Urunadi = UrunlerKontListeBarkod.UrunAdi;
                                                    etikettablosu.YazdirmaDurumu = AnaBilgisayarKontrolBilgisayarinEtiketTuru;
                                                    etikettablosu.Sube = subeNumarasi.ToString();
                                                    etikettablosu.YaziciNo = subeNumarasi.ToString();
                                                    etikettablosu.EtiketAdet = 1;
                                                    etikettablosu.Fiyat1 = 0;
                                                    etikettablosu.islemTarih = DateTime.Now;
                                                    db.Etiketdb.Add(etikettablosu);
                                                    db.SaveChanges();
                                                }

                                                // With Uk2 "1", the shortage is checked here and
                                                // checked again after the status update below.
                                                if (sayilanUrun != GelenMiktar)
                                                {
                                                    GorevlerDb faturaliGorev = map.GorevlerDb.Where(x => x.G2 == UrunlerKontListeBarkod.UrunBarkod && x.Drum == "0").FirstOrDefault();
                                                    if (faturaliGorev == null && GelenUrunSayilsinmi == "1")
                                                    {
                                                        /*Görev tablosuna Ekle*/
                                                        GorevlerDb gorevEklerServer = new GorevlerDb();
                                                        if (UrunlerKontListeBarkod.UrunAdi.Length > 95)
                                                        {
                                                            gorevEklerServer.FiyatKontrol = UrunlerKontListeBarkod.UrunAdi.Substring(0, 95);
                                                        }
                                                        else
                                                        {
                                                            gorevEklerServer.FiyatKontrol = UrunlerKontListeBarkod.UrunAdi;
                                                        }
                                                        gorevEklerServer.Kullanici = "Magaza Sorumlusu";
                                                        gorevEklerServer.G1 = UrunlerKontListeBarkod.ResimUrl;
                                                        gorevEklerServer.G2 = UrunlerKontListeBarkod.UrunBarkod;
                                                        gorevEklerServer.G3 = Convert.ToString(UrunlerKontListeBarkod.SatisFiyati1);
                                                        gorevEklerServer.G4 = Convert.ToString(UrunlerKontListeBarkod.SatisFiyati2);
                                                        gorevEklerServer.G1 = UrunlerKontListeBarkod.UrunBarkod + ".jpg";
                                                        gorevEklerServer.Aciklama = "Gelen Ürün " + (GelenMiktar - sayilanUrun).ToString() + " Adet Eksik sayıldı";
                                                        gorevEklerServer.Faturaislemleri = UrunlerKontListeBarkodGelen.UrunId.ToString();
                                                        gorevEklerServer.Tarih = DateTime.Now;
                                                        gorevEklerServer.Drum = "0";
                                                        gorevEklerServer.Sube = subeNumarasi;
                                                        map.GorevlerDb.Add(gorevEklerServer);
                                                        map.SaveChanges();
                                                        // gorevCik programı ekrana gösterir
                                                    }
                                                    gelenUrunler.Uk1 = "Gelen Ürün Eksik 6. SAtır";
                                                    map.SaveChanges();
                                                    //gelen ürünlerdeki uk1 e göre ürün eksik yazılır
                                                    //burda da görev tablosuna atılır gider
                                                }
                                            }
                                            // yardimciBarkodList is non-null when the listed code
                                            // was an auxiliary barcode. The status therefore tells
                                            // whether the match went through the auxiliary table
                                            // or the codes were equal from the start.
                                            if (yardimciBarkodList != null)
                                            {
                                                gelenUrunler.Sube = "Ürün ü Barkod,Yardımcı Barkod olarak Kayıt yapıldı";
                                            }
                                            else
                                            {
                                                gelenUrunler.Sube = "Ürün üstündeki barkod,Liste barkoduyla aynı";
                                            }
                                            // Uk2 is overwritten with the main list barcode, which
                                            // also replaces the "1" selector on the row.
                                            gelenUrunler.Uk2 = ListedeBarkod;
                                            gelenUrunler.Uk3 = CihazdakiBarkod;
                                            map.SaveChanges();
                                            //Ürün Sadece Fiyat Güncelleme ve Görev Olarak kayıt edilir
                                            if (sayilanUrun != GelenMiktar)
                                            {
                                                // If the block above has just added a task, this
                                                // check finds it as open, so no second task is made.
                                                // Uk1 is then overwritten with the "7. SAtır"
                                                // marker.
                                                GorevlerDb faturaliGorev = map.GorevlerDb.Where(x => x.G2 == UrunlerKontListeBarkod.UrunBarkod && x.Drum == "0").FirstOrDefault();
                                                if (faturaliGorev == null && GelenUrunSayilsinmi == "1")
                                                {
                                                    /*Görev tablosuna Ekle*/
                                                    GorevlerDb gorevEklerServer = new GorevlerDb();
                                                    if (UrunlerKontListeBarkod.UrunAdi.Length > 95)
                                                    {
                                                        gorevEklerServer.FiyatKontrol = UrunlerKontListeBarkod.UrunAdi.Substring(0, 95);
                                                    }
                                                    else
                                                    {
                                                        gorevEklerServer.FiyatKontrol = UrunlerKontListeBarkod.UrunAdi;
                                                    }
                                                    gorevEklerServer.Kullanici = "Magaza Sorumlusu";
                                                    gorevEklerServer.G1 = UrunlerKontListeBarkod.ResimUrl;
                                                    gorevEklerServer.G2 = UrunlerKontListeBarkod.UrunBarkod;
                                                    gorevEklerServer.G3 = Convert.ToString(UrunlerKontListeBarkod.SatisFiyati1);
                                                    gorevEklerServer.G4 = Convert.ToString(UrunlerKontListeBarkod.SatisFiyati2);
                                                    gorevEklerServer.G1 = UrunlerKontListeBarkod.UrunBarkod + ".jpg";
                                                    gorevEklerServer.Aciklama = "Gelen Ürün " + (GelenMiktar - sayilanUrun).ToString() + " Adet Eksik sayıldı";
                                                    gorevEklerServer.Faturaislemleri = UrunlerKontListeBarkodGelen.UrunId.ToString();
                                                    gorevEklerServer.Tarih = DateTime.Now;
                                                    gorevEklerServer.Drum = "0";
                                                    gorevEklerServer.Sube = subeNumarasi;
                                                    map.GorevlerDb.Add(gorevEklerServer);
                                                    map.SaveChanges();
                                                    // gorevCik programı ekrana gösterir
                                                }
                                                gelenUrunler.Uk1 = "Gelen Ürün Eksik 7. SAtır";
                                                map.SaveChanges();
                                                //gelen ürünlerdeki uk1 e göre ürün eksik yazılır
                                                //burda da görev tablosuna atılır gider
                                            }
                                        }
                                        /*Eğer Bu Kod yoksa ve Ürün üstündeki kod server'a Kayıtlı İse burda işlem yapar, genelde OKC lere hata verebilir
                                         * yardımcı barkoda Server Kontrol yapar naber size sorar*/
                                        if (UrunlerKontListeBarkod != null && urunCihazdakiUrun == null)
                                        {

                                            //YBarkod kaydedilir , gelen ürün üstkayit yapılır , Yeni Ürün Anasayfayda yazdırma bölümüne otamatik yolanır
                                            YardimciBarkod yBarkodu = new YardimciBarkod();
                                            // The device barcode is registered as an auxiliary
                                            // barcode on both the server and the local side. Each
                                            // side gets its own KontakID.
                                            yBarkodu.YBarkod = CihazdakiBarkod;
                                            yBarkodu.KontakBarkod = ListedeBarkod;
                                            yBarkodu.KontakID = 209;
                                            yBarkodu.YKontrol = true;
                                            yBarkodu.kayitKontrol = true;
                                            yBarkodu.islemTarih = DateTime.Now;
                                            map.YardimciBarkod.Add(yBarkodu);
                                            map.SaveChanges();


                                            // The local auxiliary row repeats the server row with
                                            // its own KontakID. If its save throws, the server row
                                            // stays and the section catch logs the error.
                                            YardimciBarkod yardimciBarkodu = new YardimciBarkod();
                                            yardimciBarkodu.YBarkod = CihazdakiBarkod;
                                            yardimciBarkodu.KontakBarkod = ListedeBarkod;
                                            yardimciBarkodu.KontakID = 210;
                                            yardimciBarkodu.YKontrol = true;
                                            yardimciBarkodu.kayitKontrol = true;
                                            yardimciBarkodu.islemTarih = DateTime.Now;
                                            db.YardimciBarkod.Add(yardimciBarkodu);
                                            db.SaveChanges();

                                            // With Uk2 "1" a label for the list product is queued.
                                            // The shortage check further down does not depend on
                                            // Uk2 on this path.
                                            if (gelenUrunler.Uk2 == "1")
                                            {
                                                if (gelenUrunler.Yazici == "1")
                                                {
                                                    //Etiketleri Kaydet ve Göster
                                                    Etiketdb etikettablosu = new Etiketdb();
                                                    etikettablosu.Barkod = UrunlerKontListeBarkod.UrunBarkod;
                                                    etikettablosu.Urunadi = UrunlerKontListeBarkod.UrunAdi;
                                                    etikettablosu.YazdirmaDurumu = AnaBilgisayarKontrolBilgisayarinEtiketTuru;
                                                    etikettablosu.YaziciNo = subeNumarasi.ToString();
                                                    etikettablosu.EtiketAdet = 1;
                                                    etikettablosu.Fiyat1 = 0;
                                                    etikettablosu.Sube = subeNumarasi.ToString();
                                                    etikettablosu.islemTarih = DateTime.Now;
                                                    db.Etiketdb.Add(etikettablosu);
                                                    db.SaveChanges();
                                                }
                                            }
                                            // Sube, Uk2 and Uk3 are set after both auxiliary rows
                                            // are saved, so they are written only when both
                                            // inserts succeeded.
                                            gelenUrunler.Sube = "Ürün Üstündeki Barkod Yardımcı Barkod olarak eklendi";
                                            gelenUrunler.Uk2 = ListedeBarkod;
                                            gelenUrunler.Uk3 = CihazdakiBarkod;
                                            map.SaveChanges();


                                            // On this path the shortage check always runs,
                                            // whatever the value of Uk2.
                                            if (sayilanUrun != GelenMiktar)
                                            {
                                                GorevlerDb faturaliGorev = map.GorevlerDb.Where(x => x.G2 == UrunlerKontListeBarkod.UrunBarkod && x.Drum == "0").FirstOrDefault();
                                                if (faturaliGorev == null && GelenUrunSayilsinmi == "1")
                                                {
                                                    /*Görev tablosuna Ekle*/
                                                    GorevlerDb gorevEklerServer = new GorevlerDb();
                                                    if (UrunlerKontListeBarkod.UrunAdi.Length > 95)
                                                    {
                                                        gorevEklerServer.FiyatKontrol = UrunlerKontListeBarkod.UrunAdi.Substring(0, 95);
                                                    }
                                                    else
                                                    {
                                                        gorevEklerServer.FiyatKontrol = UrunlerKontListeBarkod.UrunAdi;
                                                    }
                                                    gorevEklerServer.Kullanici = "Magaza Sorumlusu";
                                                    gorevEklerServer.G1 = UrunlerKontListeBarkod.ResimUrl;
                                                    gorevEklerServer.G2 = UrunlerKontListeBarkod.UrunBarkod;
                                                    gorevEklerServer.G3 = Convert.ToString(UrunlerKontListeBarkod.SatisFiyati1);
                                                    gorevEklerServer.G4 = Convert.ToString(UrunlerKontListeBarkod.SatisFiyati2);
                                                    gorevEklerServer.G1 = UrunlerKontListeBarkod.UrunBarkod + ".jpg";
                                                    gorevEklerServer.Aciklama = "Gelen Ürün " + (GelenMiktar - sayilanUrun).ToString() + " Adet Eksik sayıldı";
                                                    gorevEklerServer.Faturaislemleri = UrunlerKontListeBarkodGelen.UrunId.ToString();
                                                    gorevEklerServer.Tarih = DateTime.Now;
                                                    gorevEklerServer.Drum = "0";
                                                    gorevEklerServer.Sube = subeNumarasi;
                                                    map.GorevlerDb.Add(gorevEklerServer);
                                                    map.SaveChanges();
                                                    // gorevCik programı ekrana gösterir
                                                }
                                                gelenUrunler.Uk1 = "Gelen Ürün Eksik 8. SAtır";
                                                map.SaveChanges();
                                                //gelen ürünlerdeki uk1 e göre ürün eksik yazılır
                                                //burda da görev tablosuna atılır gider
                                            }
                                        }

                                        /*Eğer Hem Ürün Üstündeki barkod , hemde Listedeki barkod server'da kayıtsız ise yaptıklarım*/
                                        if (UrunlerKontListeBarkod == null && urunCihazdakiUrun == null)
                                        {
                                            // With no local product for either barcode, only the
                                            // status is written. No auxiliary barcode, label or
                                            // task is made.
                                            gelenUrunler.Sube = "İKİ BARKOD DA KAYITLI DEĞİL";
                                            gelenUrunler.Uk2 = ListedeBarkod;
                                            gelenUrunler.Uk3 = CihazdakiBarkod;
                                            map.SaveChanges();
                                        }
                                    }

                                    // GorevGunlukKontrol is reset after every processed row.
                                    GorevGunlukKontrol = 0;
                                    // A row whose device barcode has a local product but whose
                                    // list barcode has none matches none of the blocks above, so
                                    // its Sube stays unchanged. If it comes first again on the
                                    // next pass, the repeated barcode sends it to the skip branch.
                                    LogYaz(SonislemYapilanUrun + " ürün kabul yapılıyor ");

                                    // Only the first not-yet-accepted stock report line for this
                                    // barcode is marked per pass, on each side separately. Further
                                    // lines with the same barcode wait for later passes.
                                    StokGirisRaporUrunler Stokdb = map.StokGirisRaporUrunler.Where(x => x.Barkod == ListedeBarkod && x.UrunKabul != "1").FirstOrDefault();
                                    // The stock report lines are matched with ListedeBarkod after
                                    // any auxiliary replacement, while the expected quantity at
                                    // the top was read with the raw list barcode.
                                    if (Stokdb != null)
                                    {
                                        Stokdb.UrunKabul = "1";
                                    }
                                    map.SaveChanges();
                                    // The local stock report is marked the same way but with its
                                    // own query and save, so the two sides can mark different
                                    // lines when their contents differ.
                                    StokGirisRaporUrunler StokdbSube = db.StokGirisRaporUrunler.Where(x => x.Barkod == ListedeBarkod && x.UrunKabul != "1").FirstOrDefault();
                                    if (StokdbSube != null)
                                    {
                                        StokdbSube.UrunKabul = "1";
                                    }
                                    db.SaveChanges();
                                }
                                else
                                {
                                    // A repeated list barcode is marked as skipped. Because Sube
                                    // changes, the row leaves this branch's filter, and later rows
                                    // are not blocked by it.
                                    gelenUrunler.Sube = "ürün Takıltı , işlem Yapmadan Pas geçildi";
                                    // Uk2 and Uk3 keep the raw barcodes of the skipped row.
                                    gelenUrunler.Uk2 = gelenUrunler.ListedekiBarkod;
                                    gelenUrunler.Uk3 = gelenUrunler.UrunUstundekiBarkod;
                                    map.SaveChanges();
                                }
                        }
                    }
                    catch (Exception kctcek)
                    {
                        // Any exception in this section is logged by message only. Examples are a
                        // failed conversion or a null product used in a status or task step.
                        // Changes saved before the failure stay saved on both sides.
                        LogYaz("Ürün Kabul işlemleri hatası : " + kctcek.Message);
                    }
                    try
                    {
                        // Only the oldest changed employee row newer than CalisanislemTarih
                        // is sent per pass.
                        calisanlar CalisanGirisYerel = db.calisanlar
                        .Where(x => x.İslemTarihi > CalisanislemTarih)
                        .OrderBy(x => x.İslemTarihi).FirstOrDefault();
                        // When no local employee row is newer than CalisanislemTarih, this section
                        // does nothing.
                        if (CalisanGirisYerel != null)
                        {
                            // Server rows are matched by name, week and this branch. A new server
                            // row copies Sube from the local row instead of using subeNumarasi.
                            calisanlar CalisanGirisServer = map.calisanlar.Where(a => a.CalisanAdi == CalisanGirisYerel.CalisanAdi
                                                                               && a.Hafta == CalisanGirisYerel.Hafta
                                                                               && a.Sube == subeNumarasi).FirstOrDefault();
                            if (CalisanGirisServer != null)
                            {
                                // The update copies the seven day fields, Ay, Hafta and the
                                // timestamp. CalisanAdi and Sube on the server row are left as
                                // they are.
                                CalisanGirisServer.Pazartesi = CalisanGirisYerel.Pazartesi;
                                CalisanGirisServer.Sali = CalisanGirisYerel.Sali;
                                CalisanGirisServer.Carsamba = CalisanGirisYerel.Carsamba;
                                CalisanGirisServer.Persembe = CalisanGirisYerel.Persembe;
                                CalisanGirisServer.Cuma = CalisanGirisYerel.Cuma;
                                CalisanGirisServer.Cumartesi = CalisanGirisYerel.Cumartesi;
                                CalisanGirisServer.Pazar = CalisanGirisYerel.Pazar;
                                CalisanGirisServer.İslemTarihi = CalisanGirisYerel.İslemTarihi;
                                CalisanGirisServer.Ay = CalisanGirisYerel.Ay;
                                CalisanGirisServer.Hafta = CalisanGirisYerel.Hafta;
                                map.SaveChanges();
                                // The watermark moves to the row's own timestamp, so the other
                                // changed rows are picked up by later passes.
                                CalisanislemTarih = Convert.ToDateTime(CalisanGirisYerel.İslemTarihi);
                            }
                            else
                            {
                                // A new server row is added when no row with this name, week and
                                // branch exists.
                                var ca = new calisanlar();
                                ca.CalisanAdi = CalisanGirisYerel.CalisanAdi;
                                ca.Pazartesi = CalisanGirisYerel.Pazartesi;
                                ca.Sali = CalisanGirisYerel.Sali;
                                ca.Carsamba = CalisanGirisYerel.Carsamba;
                                ca.Persembe = CalisanGirisYerel.Persembe;
                                ca.Cuma = CalisanGirisYerel.Cuma;
                                ca.Cumartesi = CalisanGirisYerel.Cumartesi;
                                ca.Pazar = CalisanGirisYerel.Pazar;
                                ca.İslemTarihi = CalisanGirisYerel.İslemTarihi;
                                ca.Ay = CalisanGirisYerel.Ay;
                                ca.Hafta = CalisanGirisYerel.Hafta;
                                ca.Sube = CalisanGirisYerel.Sube;
                                map.calisanlar.Add(ca);
                                map.SaveChanges();
                                CalisanislemTarih = Convert.ToDateTime(CalisanGirisYerel.İslemTarihi);
                            }

                        }
                    }
                    catch (Exception calder)
                    {
                        // Because the watermark moves only after a successful server save, a
                        // failed save leaves CalisanislemTarih unchanged. The same row is then
                        // tried again on the next pass.
                        LogYaz("çalışanlar servere aktarma işlem hatası : " + calder.Message);
                    }
                    ////////// Müşteri kısmını eşleme
                    try
                    {
                        //öncelikli olarak server tabloda yeni Müşteri girilecek , yolla
                        //maşteri bakıyoruz yeni müşteri girilşmiş mi 
                        if (map.Musteriler.Any(a => a.Grup3 == "Yeni"))
                        {
                            //Yerele Müşteri ekliyoruz
                            Musteriler ekleServerden = map.Musteriler
                                                     .Where(x => x.Grup3 == "Yeni")
                                                     .FirstOrDefault();
                            if (ekleServerden != null)
                            {
                                // If a local customer with the same number already exists, nothing
                                // is copied and the server row is marked "Guncellendi".
                                if (!db.Musteriler.Any(y => y.musteriNo == ekleServerden.musteriNo))
                                {
                                    // The local copy is built field by field from the server row.
                                    // It keeps the same musteriNo, which is the value used to
                                    // match customers between the two sides.
                                    db.Musteriler.Add(
                                        new Musteriler
                                        {
                                            musteriNo = ekleServerden.musteriNo,
                                            MusteriAdi = ekleServerden.MusteriAdi,
                                            Telefon = ekleServerden.Telefon,
                                            CepTelefon = ekleServerden.CepTelefon,
                                            VergiDairesi = ekleServerden.VergiDairesi,
                                            VergiNumarasi = ekleServerden.VergiNumarasi,
                                            Grup1 = ekleServerden.Grup1,
                                            Grup2 = ekleServerden.Grup2,
                                            Grup3 = ekleServerden.Grup3,
                                            Adres = ekleServerden.Adres,
                                            Sehir = ekleServerden.Sehir,
                                            ilce = ekleServerden.ilce,
                                            Ulke = ekleServerden.Ulke,
                                            FaturaAdres = ekleServerden.FaturaAdres,
                                            email = ekleServerden.email,
                                            Risklimit = ekleServerden.Risklimit,
                                            FiyatSecenegi = ekleServerden.FiyatSecenegi,
                                            Doviz = ekleServerden.Doviz,
                                            Aciklama = ekleServerden.Aciklama,
                                            Bakiye = ekleServerden.Bakiye,
                                            Unvan = ekleServerden.Unvan,
                                            FirmaAdi = ekleServerden.FirmaAdi,
                                            sifre = ekleServerden.sifre
                                        }
                                        );
                                    // The local copy keeps Grup3 "Yeni", because the object
                                    // initializer copied it before the server row was changed.
                                    ekleServerden.Grup3 = "Guncellendi";
                                    // The local save runs before the server save. If the server
                                    // save then fails, the server row stays "Yeni". The next pass
                                    // finds the local duplicate and takes the else branch, which
                                    // only marks the server row.
                                    db.SaveChanges();
                                    map.SaveChanges();
                                }
                                else
                                {
                                    // Marking the server row stops the same customer from being
                                    // taken again on every pass.
                                    ekleServerden.Grup3 = "Guncellendi";
                                    map.SaveChanges();
                                }
                            }
                        }
                        //Server da müşteri varsa , onlara bakıcaz
                        //şimdi kullanıcıya girdi veya direk server tablodan yerele gitmişse , guncelle gibi bir işlem bakılır
                        if (db.Musteriler.Any(x => x.Grup3 == "Servere Guncelle"))
                        {

                            // Only one local customer marked "Servere Guncelle" is pushed per
                            // pass.
                            Musteriler yerelMusteri = db.Musteriler.Where(x => x.Grup3 == "Servere Guncelle")
                                                       .FirstOrDefault();
                            if (yerelMusteri != null)
                            {
                                //Yerelde de aynı Müşteri var ise 
                                Musteriler ServerMusteri = map.Musteriler.Where(x => x.musteriNo == yerelMusteri.musteriNo)
                                                          .FirstOrDefault();

                                //yoksa Yolla
                                if (ServerMusteri == null)
                                {
                                    // A missing server customer is inserted with Grup3 already
                                    // "Guncellendi", so the server "Yeni" check above does not
                                    // copy it back down.
                                    map.Musteriler.Add(
                                            new Musteriler
                                            {
                                                musteriNo = yerelMusteri.musteriNo,
                                                MusteriAdi = yerelMusteri.MusteriAdi,
                                                Telefon = yerelMusteri.Telefon,
                                                CepTelefon = yerelMusteri.CepTelefon,
                                                VergiDairesi = yerelMusteri.VergiDairesi,
                                                VergiNumarasi = yerelMusteri.VergiNumarasi,
                                                Grup1 = yerelMusteri.Grup1,
                                                Grup2 = yerelMusteri.Grup2,
                                                Grup3 = "Guncellendi",
                                                Adres = yerelMusteri.Adres,
                                                Sehir = yerelMusteri.Sehir,
                                                ilce = yerelMusteri.ilce,
                                                Ulke = yerelMusteri.Ulke,
                                                FaturaAdres = yerelMusteri.FaturaAdres,
                                                email = yerelMusteri.email,
                                                Risklimit = yerelMusteri.Risklimit,
                                                FiyatSecenegi = yerelMusteri.FiyatSecenegi,
                                                Doviz = yerelMusteri.Doviz,
                                                Aciklama = yerelMusteri.Aciklama,
                                                Bakiye = yerelMusteri.Bakiye,
                                                Unvan = yerelMusteri.Unvan,
                                                FirmaAdi = yerelMusteri.FirmaAdi,
                                                sifre = yerelMusteri.sifre
                                            }
                                            );

                                    yerelMusteri.Grup3 = "Guncellendi";
                                }
                                else
                                {
                                    // Every copied field of the existing server customer is
                                    // overwritten from the local row. musteriNo is left unchanged,
                                    // because it is the match value.
                                    ServerMusteri.MusteriAdi = yerelMusteri.MusteriAdi;
                                    ServerMusteri.Telefon = yerelMusteri.Telefon;
                                    ServerMusteri.CepTelefon = yerelMusteri.CepTelefon;
                                    ServerMusteri.VergiDairesi = yerelMusteri.VergiDairesi;
                                    ServerMusteri.VergiNumarasi = yerelMusteri.VergiNumarasi;
                                    ServerMusteri.Grup1 = yerelMusteri.Grup1;
                                    ServerMusteri.Grup2 = yerelMusteri.Grup2;
                                    ServerMusteri.Adres = yerelMusteri.Adres;
                                    ServerMusteri.Sehir = yerelMusteri.Sehir;
                                    ServerMusteri.ilce = yerelMusteri.ilce;
                                    ServerMusteri.Ulke = yerelMusteri.Ulke;
                                    ServerMusteri.FaturaAdres = yerelMusteri.FaturaAdres;
                                    ServerMusteri.email = yerelMusteri.email;
                                    ServerMusteri.Risklimit = yerelMusteri.Risklimit;
                                    ServerMusteri.FiyatSecenegi = yerelMusteri.FiyatSecenegi;
                                    ServerMusteri.Doviz = yerelMusteri.Doviz;
                                    ServerMusteri.Aciklama = yerelMusteri.Aciklama;
                                    ServerMusteri.Bakiye = yerelMusteri.Bakiye;
                                    ServerMusteri.Unvan = yerelMusteri.Unvan;
                                    ServerMusteri.FirmaAdi = yerelMusteri.FirmaAdi;
                                    ServerMusteri.sifre = yerelMusteri.sifre;
                                    ServerMusteri.Grup3 = "Guncellendi";

                                    // Marking the local row "Guncellendi" takes it out of the
                                    // "Servere Guncelle" query, so it is not pushed again.
                                    yerelMusteri.Grup3 = "Guncellendi";
                                }

                            }
                            // The server save runs before the local save. If the local save fails,
                            // the customer is pushed again on the next pass.
                            map.SaveChanges();
                            db.SaveChanges();
                        }

                        //////////// Müşteri kısmını eşleme bitiş
                    }
                    catch (Exception kctm)
                    {
                        // The inner exception message is preferred, because Entity Framework
                        // update errors usually carry the real cause there.
                        LogYaz("Müşteri servere eşleme hatası : " + (kctm.InnerException?.Message ?? kctm.Message));
                    }
                    try
                    {
                        // OKC ye "U" yollanmışsa
                        if (map.Sepet.Any(a => a.SepetDurumu == "Siparişte"))
                        {
                            // While any basket on the server is "Siparişte", the local
                            // "OrtakKontrol" computer row is kept online = 1. The row is created
                            // if it is missing.
                            Bilgisayar ortakKontrol = db.Bilgisayar.Where(a => a.BilgisayarAdi == "OrtakKontrol").FirstOrDefault();
                            if (ortakKontrol != null)
                            {
                                if (ortakKontrol.online != 1)
                                {
                                    ortakKontrol.online = 1;
                                    db.SaveChanges();
                                }
                            }
                            else
                            {
                                Bilgisayar yenibilgisayar = new Bilgisayar();
                                yenibilgisayar.BilgisayarAdi = "OrtakKontrol";
                                yenibilgisayar.online = 1;
                                // The created row takes this branch's number as Sube.
                                yenibilgisayar.Sube = subeNumarasi;
                                db.Bilgisayar.Add(yenibilgisayar);
                                db.SaveChanges();
                            }
                            /// sadece ETİKET yolluyorsa
                            if (checkBoxVega.Checked)
                            {
                                // tek seferlike olsun (uzun indirme süren tetiklenmesin)
                                if (Interlocked.Exchange(ref _runningFlag, 1) == 1)
                                {
                                    // zaten çalışıyor, bu tetikleyi yut
                                    return;
                                }

                                try
                                {
                                    // Siparişte olan kayıtlar grupla
                                    List<IGrouping<string, Sepet>> perKDac = map.Sepet
                                        .Where(x => x.SepetDurumu == "Siparişte"
                                            && (x.musteriNo == "1" || x.musteriNo == "2" || x.musteriNo == "3"))
                                        .GroupBy(x => x.sparisNo)
                                        .ToList();

                                    // The target folder comes from textBoxVega and is read again
                                    // on every export.
                                    string klasorYolu = textBoxVega.Text;
                                    // CreateDirectory does nothing if the folder already exists.
                                    // An empty or invalid path in textBoxVega throws, and the
                                    // export catch block below catches it.
                                    System.IO.Directory.CreateDirectory(klasorYolu);

                                    // Each group is one order number. It becomes one file and one
                                    // status save.
                                    foreach (var sepetgrup in perKDac)
                                    {
                                        // All non-digits are stripped from the order number before
                                        // the timestamp is appended. For example, key "SP-1024"
                                        // becomes "1024-MM-dd__HH-mm". Two exports of the same
                                        // order within the same minute would write to the same
                                        // path.
                                        string ksn = System.Text.RegularExpressions.Regex.Replace(Convert.ToString(sepetgrup.Key) ?? "", @"\D", "");
                                        // The timestamp has minute resolution: month, day, hour
                                        // and minute.
                                        ksn = ksn + "-" + DateTime.Now.ToString("MM-dd__HH-mm");

                                        // The timestamp suffix is always appended, so ksn is never
                                        // blank at this point.
                                        if (string.IsNullOrWhiteSpace(ksn))
                                        {
                                            ksn = "1111222233333"; // fallback
                                        }

                                        // Path.Combine joins the folder and the name, and the name
                                        // has no extension.
                                        string dosyaYolu = System.IO.Path.Combine(klasorYolu, ksn);

                                        // Rows in one order that share a barcode are merged into
                                        // one line with their summed quantity. A null Miktar
                                        // counts as 0.
                                        var gruplu = sepetgrup
                                            .GroupBy(x => x.Barkod)
                                            .Select(bg => new
                                            {
                                                Barkod = bg.Key,
                                                Miktar = bg.Sum(z => z.Miktar ?? 0)
                                            })
                                            .ToList();

                                        // The builder is created once per order, so each file
                                        // holds only that order's lines.
                                        StringBuilder sb = new StringBuilder();
                                        
                                        foreach (var r in gruplu)
                                        {
                                            // Lines with a blank barcode are skipped, so such a
                                            // file can end up empty.
                                            if (!string.IsNullOrWhiteSpace(r.Barkod))
                                            {
                                                // For example, a 13-character barcode with quantity
                                                // 12 gets 18 - 13 - 2 = 3 spaces, so the line is
                                                // exactly 18 characters. A 20-character barcode
                                                // still gets 1 space, and its line runs past 18.
                                                int cetvel = 18; // toplam hedef genişlik
                                                string barkod = (r.Barkod ?? "").Trim();
                                                string miktarStr = r.Miktar.ToString();

                                                // arada kaç boşluk olacak (min 1)
                                                int bosluk = Math.Max(1, cetvel - barkod.Length - miktarStr.Length);

                                                // AppendLine ends each line with
                                                // Environment.NewLine, which is CRLF on Windows.
                                                sb.AppendLine(barkod + new string(' ', bosluk) + miktarStr);
                                            }
                                        }

                                        // The file is written as UTF-8 without a byte order mark.
                                        // An existing file at the same path is overwritten.
                                        System.IO.File.WriteAllText(dosyaYolu, sb.ToString(), new UTF8Encoding(false));

                                        // işaretle
                                        foreach (var it in sepetgrup)
                                        {
                                            // Basket rows are marked complete only after their
                                            // file has been written, and each group's status is
                                            // saved right after its file.
                                            it.SepetDurumu = "Sipariş Tamamlandı";
                                            // Both status fields are set for every row in the
                                            // group, including rows whose blank barcode was left
                                            // out of the file.
                                            it.sparisDurumu = "Sipariş Tamamlandı";
                                        }
                                        // Because each group is saved on its own, a later file
                                        // write that throws leaves the groups already written
                                        // marked complete. The failing group and any later ones
                                        // stay "Siparişte" for the next run.
                                        map.SaveChanges();
                                    }

                                    // This SaveChanges commits any status changes not yet
                                    // saved.
                                    map.SaveChanges();                                    
                                }
                                catch (Exception ex)
                                {
                                    // Export errors go to the console instead of LogYaz, so they
                                    // do not appear in the log file.
                                    Console.WriteLine(ex.ToString());
                                }
                                finally
                                {
                                    // The flag is cleared in finally, so a failed export does not
                                    // block every later export.
                                    Interlocked.Exchange(ref _runningFlag, 0);
                                }                                
                            }

                        }
                        else if (db.Bilgisayar.Any(a => a.BilgisayarAdi == "OrtakKontrol" && a.online == 1))
                        {
                            // When no basket is pending, online is reset to 0. The Any check above
                            // guarantees the row exists, so FirstOrDefault does not return null
                            // here.
                            db.Bilgisayar.Where(a => a.BilgisayarAdi == "OrtakKontrol")
                                .FirstOrDefault().online = 0;
                            db.SaveChanges();

                        }

                        // Label handling runs only when OKCkontrol is 1, whatever the basket state
                        // above.
                        if (OKCkontrol == 1)
                        {
                            // A pending server label with YazdirmaDurumu "19" sets EtiketTuru 19
                            // on the local "OrtakKontrol" row. Then one such server label is
                            // removed, so each pass consumes one label.
                            if (map.Etiketdb.Any(a => a.YazdirmaDurumu == "19"))
                            {
                                // FirstOrDefault here has no null check. If the "OrtakKontrol" row
                                // is missing, this line throws and the catch below logs it.
                                db.Bilgisayar.Where(a => a.BilgisayarAdi == "OrtakKontrol")
                              .FirstOrDefault().EtiketTuru = 19;
                                // The EtiketTuru change is saved locally before the server label
                                // is removed. If the removal fails, EtiketTuru stays 19 and the
                                // same label is found again on the next pass.
                                db.SaveChanges();

                                Etiketdb etikettablosu3 = map.Etiketdb
                                        .Where(a => a.YazdirmaDurumu == "19").FirstOrDefault();
                                if (etikettablosu3 != null)
                                {
                                    // Remove followed by SaveChanges deletes the row from the
                                    // server table, not only from the context.
                                    map.Etiketdb.Remove(etikettablosu3);
                                    map.SaveChanges();
                                }

                            }
                        }

                    }
                    catch (Exception kctca)
                    {
                        // Failures anywhere in the basket and label handling end up here, except
                        // export errors, which the inner catch handles.
                        LogYaz("Sepet ürün kontrol hatası : " + kctca.Message);
                    }


                }
                else
                {
                    // When the server is not connected, none of the sync sections run and nothing
                    // is logged, and Start is not cleared before the final assignment.
                    f.intKontrol = 0;
                    f.internetLabel.Text = "Server Bağlı değil";
                }
            }
            // The short pause comes before Start is set back to true, which delays the next pass.
            Thread.Sleep(300);
            Start = true;
        }
    }
}
