using Newtonsoft.Json;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using OpenQA.Selenium.Support.UI;
using System;
using System.Data;
using System.Data.Entity.Migrations;
using System.Data.Entity.Validation;
using System.Data.OleDb;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Linq;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Security.Policy;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using ZXing;

namespace telmeTia
{
    public partial class Deneme : Form
    {
        /// <summary>
        /// Runs one pass that copies product changes from the server into the local database,
        /// oldest first. It then hands over to UrunlerServereSaniyedeKayit after a pause. Branch
        /// "2" reads Urunler2 and skips rate snapping, categorising and image lookups. Each item is
        /// saved on its own, so a failure part way through keeps the items already handled and ends
        /// the pass.
        /// </summary>
        public void UrunlerYereleSaniyedeKayit()
        {
            // The status reads "Server Off" until the connection opens. If Open throws, the catch
            // runs and the status stays as it is.
            CalisKontrolEkranaYazdir("", "", "Server Off", "", "");

            // context4 works on the server connection string and context on the local one. Both
            // are disposed when the block ends, also after an exception.
            using (drasatro_prinovikDBEntities1 context4 = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
            using (prinovikDBEntities context = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                try
                {
                    // Start is cleared before the connection attempt, so it is false even when the
                    // pass fails.
                    Start = false;
                    // With the connection opened by hand, Entity Framework keeps it open for every
                    // query and save in this pass instead of opening one per operation.
                    context4.Database.Connection.Open();
                    if (context4 != null)
                    {
                        CalisKontrolEkranaYazdir("", "", "Başarılı", "", "");


                        if (subeNumarasi != "2")
                        {
                            // The watermark is the first IslemKontrol row's
                            // UrunlerServereKayitTarih plus 1 ms, so the row already applied at
                            // that exact time is not fetched again. If there is no row, or the
                            // date is null, .Value throws. The catch below logs it and this cycle
                            // syncs nothing.
                            var maxDate = (context.IslemKontrol.FirstOrDefault()?.UrunlerServereKayitTarih).Value + TimeSpan.FromMilliseconds(1);
                            // The category list is loaded once per pass without tracking and
                            // reused by KategoriyeAyir for every item.
                            var yerelUrunKategoriListesi = context.UrunKategori.AsNoTracking().ToList();
                            // Only server rows changed after the watermark are fetched. Rows whose
                            // EnSonGuncelleyenSube equals GuncelleyenSube are left out.
                            var serverdeUrunler = context4.Urunler
                                                          .Where(x => x.islemTarih > maxDate && x.EnSonGuncelleyenSube != GuncelleyenSube)
                                                           .OrderByDescending(x => x.islemTarih)
                                                           .ToList();
                            var serverdekiUrun = serverdeUrunler.FirstOrDefault();
                            // ToList never returns null, so the counter is reset on every pass,
                            // even when nothing is to be synced.
                            if (serverdeUrunler != null)
                            {
                                // The image lookups are capped at 10 per run (see
                                // enFazlaKacAdetResimBul below), and this resets the counter.
                                enFazlaKacAdetResimBul = 0;
                            }
                            // This is reassigned only for barcodes of at least 3 characters. An
                            // empty or shorter barcode keeps the previous item's prefix. After a
                            // "Sil" item, such a barcode is therefore skipped by the update and
                            // insert paths too, and the deletion check needs its own length test.
                            string siradakiKarakterler = "";
                            // The list is sorted newest first, so walking it from the end applies
                            // changes oldest first. This keeps UrunlerServereKayitTarih moving
                            // forward one item at a time.
                            for (int i = serverdeUrunler.Count - 1; i >= 0; i--)
                            {
                                // This logs the total count once per item, not the item's
                                // position.
                                LogYaz("yerele kayıt , Eleman sayısı: " + serverdeUrunler.Count);

                                // The "y" specifier writes the year without century and without a
                                // leading zero.
                                KayitKontrolUrun = DateTime.Now.ToString("y-MM-dd HH:mm:ss");
                                serverdekiUrun = serverdeUrunler[i];


                                // If this barcode equals the one whose pass did not finish, the
                                // second-to-last element of the list is taken instead.
                                if (serverdekiUrun.UrunBarkod == takilanUrun)
                                {
                                    // The list is sorted newest first, so index Count - 2 is the
                                    // second-oldest change, whatever i is. With 5 items this is
                                    // index 3. With a single item, Skip(-1) skips nothing and the
                                    // same item is taken again. The check is made for every item
                                    // visited, not only the first.
                                    serverdekiUrun = serverdeUrunler.Skip(serverdeUrunler.Count - 2).Take(1).FirstOrDefault();
                                }

                                // The barcode is recorded before any work on the item and cleared
                                // again at the end of the iteration. It stays set only when an
                                // exception leaves the loop, so on the next pass it names the item
                                // that failed.
                                takilanUrun = serverdekiUrun.UrunBarkod;

                                // The watermark is read from the first IslemKontrol row, while it
                                // is written to the row with Id 1. If no row has Id 1, this is
                                // null and the watermark assignment throws, ending the pass in the
                                // catch at that point.
                                var sonIslemTarih = context.IslemKontrol.Where(a => a.Id == 1).FirstOrDefault();
                                if (!string.IsNullOrEmpty(serverdekiUrun.UrunBarkod) && serverdekiUrun.UrunBarkod.Length >= 3)
                                {
                                    // The comparison with "Sil" is case-sensitive, so "sil12345"
                                    // is not treated as a deletion.
                                    siradakiKarakterler = serverdekiUrun.UrunBarkod.Substring(0, 3);
                                }


                                // Barcodes are matched exactly. With duplicate barcodes, the first
                                // row returned is used.
                                var YereldekiUrun = context.Urunler.Where(a => a.UrunBarkod == serverdekiUrun.UrunBarkod).FirstOrDefault();



                                // Image handling only runs for products that already exist
                                // locally, that are not named "MUHTELİF ÜRÜN" or "Silinmiş Ürün",
                                // and only while checkBoxOtoResim is unchecked.
                                if (serverdekiUrun.UrunAdi != "MUHTELİF ÜRÜN" && serverdekiUrun.UrunAdi != "Silinmiş Ürün" && YereldekiUrun != null && !checkBoxOtoResim.Checked)
                                {

                                    // When checked, images are looked up only for products the
                                    // local row shows in stock.
                                    if (checkBoxStokVarsaResimYukle.Checked) // Eğer bu checkbox işaretliyse
                                    {

                                        if (YereldekiUrun.StokMiktari > 0)
                                        {
                                            // Eğer bu barkod daha önce işlenmediyse
                                            if (!islemYapilanBarkodlarYR.Contains(serverdekiUrun.UrunBarkod))
                                            {
                                                // When the cap of 10 is already reached, the barcode
                                                // is not added to islemYapilanBarkodlarYR, so it is
                                                // tried again on a later pass. This method only adds
                                                // to that set, so a barcode that was handled is not
                                                // looked up again while the set still holds it.
                                                LogYaz("Resim Kontrol ediliyor... : " + serverdekiUrun.UrunBarkod);
                                                // At most 10 image lookups happen per run.
                                                if (enFazlaKacAdetResimBul < 10)
                                                {
                                                    // The counter is raised before the lookup, so a
                                                    // lookup that finds no image still uses up one of
                                                    // the 10.
                                                    enFazlaKacAdetResimBul++;
                                                    // Resim URL'si
                                                    string url = "https://shop.example/uploads/urunresimleri/" + YereldekiUrun.UrunBarkod + ".jpg";

                                                    // Eğer resim mevcut değilse
                                                    if (!ResimVarMi(url))
                                                    {
                                                        LogYaz("Resim Yerelde mevcut değil. kayıt yapılıyor : " + serverdekiUrun.UrunBarkod);
                                                        ResimYerelYukle(serverdekiUrun.UrunBarkod);
                                                    }
                                                    else
                                                    {
                                                        if (serverdekiUrun != null)
                                                        {
                                                            LogYaz("Resim var. : " + serverdekiUrun.UrunBarkod);
                                                            // When the image already exists at the URL, the
                                                            // server row gets "<barcode>.jpg" and is saved at
                                                            // once.
                                                            serverdekiUrun.ResimUrl = YereldekiUrun.UrunBarkod + ".jpg";
                                                            // SaveChanges stores every pending change on the
                                                            // server context, not only ResimUrl. The ResimUrl
                                                            // assignments after this if are stored by later
                                                            // saves.
                                                            context4.SaveChanges();
                                                        }
                                                    }
                                                    // Bu barkodu işlendi olarak işaretle
                                                    islemYapilanBarkodlarYR.Add(serverdekiUrun.UrunBarkod);
                                                    // Both rows end up with "<barcode>.jpg" whether or
                                                    // not the image was found.
                                                    serverdekiUrun.ResimUrl = serverdekiUrun.UrunBarkod + ".jpg";
                                                    // Resim URL'sini her iki objede de ayarla
                                                    YereldekiUrun.ResimUrl = YereldekiUrun.UrunBarkod + ".jpg";
                                                }
                                            }
                                        }
                                        else
                                        {
                                            LogYaz("Stok Yok Resim yüklenmedi : " + serverdekiUrun.UrunBarkod);
                                        }
                                    }
                                    else
                                    {
                                        // Eğer checkbox işaretli değilse, direkt olarak resmi yükle

                                        // Eğer bu barkod daha önce işlenmediyse
                                        if (!islemYapilanBarkodlarYR.Contains(serverdekiUrun.UrunBarkod) && enFazlaKacAdetResimBul < 10)
                                        {
                                            // The set and the cap are checked together here. A
                                            // product turned away by the cap is not added to the
                                            // set and is tried again later.
                                            enFazlaKacAdetResimBul++;
                                            LogYaz("Resim kontrol ediliyor ... : " + serverdekiUrun.UrunBarkod);
                                            // Resim URL'si
                                            string url = "https://shop.example/uploads/urunresimleri/" + YereldekiUrun.UrunBarkod + ".jpg";

                                            // Eğer resim mevcut değilse
                                            if (!ResimVarMi(url))
                                            {
                                                LogYaz("Resim Yerelde mevcut değil. kayıt yapılıyor : " + serverdekiUrun.UrunBarkod);
                                                ResimYerelYukle(serverdekiUrun.UrunBarkod);
                                            }
                                            else
                                            {
                                                if (serverdekiUrun != null)
                                                {
                                                    LogYaz("Resim var. : " + serverdekiUrun.UrunBarkod);
                                                    serverdekiUrun.ResimUrl = YereldekiUrun.UrunBarkod + ".jpg";
                                                    context4.SaveChanges();
                                                }
                                            }

                                            // Bu barkodu işlendi olarak işaretle
                                            islemYapilanBarkodlarYR.Add(serverdekiUrun.UrunBarkod);
                                            serverdekiUrun.ResimUrl = serverdekiUrun.UrunBarkod + ".jpg";
                                            // Resim URL'sini her iki objede de ayarla
                                            YereldekiUrun.ResimUrl = YereldekiUrun.UrunBarkod + ".jpg";
                                        }
                                    }

                                }


                                // Updating an existing local product. Barcodes starting with "Sil"
                                // are handled by the deletion block further down.
                                if (serverdekiUrun != null && YereldekiUrun != null && siradakiKarakterler != "Sil")
                                {
                                    // An existing local row takes the server's values field by
                                    // field. Grup1 is not copied on this path, while the insert
                                    // path does copy it.
                                    YereldekiUrun.UrunAdi = serverdekiUrun.UrunAdi;
                                    YereldekiUrun.UrunBarkod = serverdekiUrun.UrunBarkod;
                                    YereldekiUrun.Birim = serverdekiUrun.Birim;
                                    YereldekiUrun.KdvOrani = serverdekiUrun.KdvOrani;

                                    // The incoming VAT value is snapped to the nearest configured
                                    // rate. Zero or negative settings are dropped first. If none
                                    // are left, the incoming value is kept. Example: with rates
                                    // {1, 10, 20} and an incoming 18, the distances are 17, 8 and
                                    // 2, so 20 is chosen. On a tie, the rate earlier in the array
                                    // wins.
                                    int gelenKdv = Convert.ToInt32(serverdekiUrun.KdvTutari);
                                    int[] kdvOranlari = new int[] { kdvOran1, kdvOran2, kdvOran3, kdvOran4 };
                                    // Zero is dropped too. So an incoming 0 that is not in the
                                    // list snaps to the closest positive rate: with {1, 10, 20}, 0
                                    // gives 1.
                                    kdvOranlari = kdvOranlari.Where(x => x > 0).ToArray();
                                    if (kdvOranlari.Length != 0 && !kdvOranlari.Contains(gelenKdv))
                                    {
                                        gelenKdv = kdvOranlari.OrderBy(x => Math.Abs(x - gelenKdv)).First();
                                    }
                                    YereldekiUrun.KdvTutari = gelenKdv;

                                    // A zero purchase price is derived from the sale price and the
                                    // average margin. Example: sale price 120 with
                                    // FirmaOrtalamaKarOran 20 gives 120 / 1.2 = 100.
                                    if (serverdekiUrun.AlisFiyati == 0)
                                    {
                                        YereldekiUrun.AlisFiyati = serverdekiUrun.SatisFiyati1 / (FirmaOrtalamaKarOran / 100 + 1);
                                    }
                                    else
                                    {
                                        YereldekiUrun.AlisFiyati = serverdekiUrun.AlisFiyati;
                                    }

                                    // A price difference is detected here, before the local prices
                                    // are overwritten further down.
                                    if (serverdekiUrun.SatisFiyati1 != YereldekiUrun.SatisFiyati1)
                                    {
                                        // An open "Ürün Fiyatı Toptancıda Değişti" task for this
                                        // barcode (Drum "0") is closed by setting Drum to "1".
                                        var fiyatGorevi = context4.GorevlerDb.Where(x => x.G2 == YereldekiUrun.UrunBarkod && x.Aciklama == "Ürün Fiyatı Toptancıda Değişti" && x.Drum == "0").FirstOrDefault();
                                        if (fiyatGorevi != null)
                                        {
                                            fiyatGorevi.Drum = "1";
                                            // Saved at once with Drum "1", so the open-task query
                                            // below no longer finds this task. Only the first
                                            // matching open price task is closed. Any others with
                                            // the same barcode stay open.
                                            context4.SaveChanges();
                                        }

                                        // Label tasks are followed up only when
                                        // EtiketKontrolEdilsinmi is "1".
                                        if (serverdekiUrun.SatisFiyati1 != YereldekiUrun.SatisFiyati1 && EtiketKontrolEdilsinmi == "1")
                                        {
                                            // This takes the first open task whose G2 is this
                                            // barcode, whatever its Aciklama says.
                                            var gorev = context4.GorevlerDb.Where(x => x.G2 == serverdekiUrun.UrunBarkod && x.Drum == "0").FirstOrDefault();
                                            if (gorev != null)
                                            {
                                                // The task transitions are as follows. "Etiketi
                                                // Çıktı" closes the task (Drum "1") and clears the
                                                // product note. "Etiketi Çıkartın" keeps the task
                                                // open and only sets its note, plus the image when
                                                // G1 is empty.
                                                if (serverdekiUrun.ResimUrl != null && gorev.G1 == null && serverdekiUrun.Aciklama == "Etiketi Çıktı")
                                                {
                                                    gorev.G1 = serverdekiUrun.ResimUrl;
                                                    gorev.Drum = "1";
                                                    // Closing also clears the server note. The local row
                                                    // copies that empty note further down.
                                                    serverdekiUrun.Aciklama = "";
                                                }
                                                else if (serverdekiUrun.ResimUrl != null && gorev.G1 == null && serverdekiUrun.Aciklama == "Etiketi Çıkartın")
                                                {
                                                    // The task stays open with Drum "0" until a later
                                                    // change brings "Etiketi Çıktı" for this barcode.
                                                    gorev.Aciklama = "Etiketi Çıkartın";
                                                    gorev.G1 = serverdekiUrun.ResimUrl;
                                                }
                                                else if (gorev.G1 != null && serverdekiUrun.Aciklama == "Etiketi Çıkartın")
                                                {
                                                    gorev.Aciklama = "Etiketi Çıkartın";
                                                }
                                                else if (gorev.G1 != null && serverdekiUrun.Aciklama == "Etiketi Çıktı")
                                                {
                                                    gorev.Aciklama = "Etiketi Çıktı";
                                                    gorev.Drum = "1";
                                                    serverdekiUrun.Aciklama = "";
                                                }



                                                // This save runs even when none of the four cases
                                                // matched. It also stores any other pending server
                                                // changes made so far for this item.
                                                context4.SaveChanges();
                                            }
                                            else
                                            {
                                                // With no open task for the barcode, a new open
                                                // label task is created. This happens only for
                                                // "Etiketi Çıkartın", and only if some non-open task
                                                // exists whose EtiketKontrol differs from Grup3 and
                                                // whose G4 differs from the current price.
                                                if (serverdekiUrun.Aciklama == "Etiketi Çıkartın" &&
                                                    context4.GorevlerDb.Any(x => x.EtiketKontrol != serverdekiUrun.Grup3 && x.Drum != "0" && serverdekiUrun.SatisFiyati1.ToString() != x.G4) &&
                                                    EtiketKontrolEdilsinmi == "1")
                                                {
                                                    // A new task starts open with Drum "0", so the next
                                                    // change for this barcode finds it through the
                                                    // open-task query above.
                                                    GorevlerDb etiketKontrol = new GorevlerDb();
                                                    // FiyatKontrol holds at most the first 95 characters
                                                    // of the product name.
                                                    if (serverdekiUrun.UrunAdi.Length > 95)
                                                    {
                                                        etiketKontrol.FiyatKontrol = serverdekiUrun.UrunAdi.Substring(0, 95);
                                                    }
                                                    else
                                                    {
                                                        etiketKontrol.FiyatKontrol = serverdekiUrun.UrunAdi;
                                                    }
                                                    etiketKontrol.Kullanici = "Reyon Görevlisi";
                                                    etiketKontrol.G2 = serverdekiUrun.UrunBarkod;
                                                    // G3 and G4 hold price 1 and price 2 as text.
                                                    // EtiketKontrol repeats price 1, and Faturaislemleri
                                                    // holds the server UrunId.
                                                    etiketKontrol.G3 = Convert.ToString(serverdekiUrun.SatisFiyati1);
                                                    etiketKontrol.G4 = Convert.ToString(serverdekiUrun.SatisFiyati2);
                                                    etiketKontrol.G1 = serverdekiUrun.UrunBarkod + ".jpg";
                                                    etiketKontrol.Aciklama = "Etiketi Çıkartın";
                                                    etiketKontrol.EtiketKontrol = serverdekiUrun.SatisFiyati1.ToString();
                                                    etiketKontrol.Faturaislemleri = serverdekiUrun.UrunId.ToString();
                                                    etiketKontrol.Tarih = DateTime.Now;
                                                    etiketKontrol.Drum = "0";
                                                    context4.GorevlerDb.Add(etiketKontrol);
                                                    context4.SaveChanges();
                                                }
                                                else
                                                {
                                                    // A leftover "Etiketi Çıktı" note with no open task
                                                    // is simply cleared on the server.
                                                    if (serverdekiUrun.Aciklama == "Etiketi Çıktı")
                                                    {
                                                        serverdekiUrun.Aciklama = "";
                                                        context4.SaveChanges();
                                                    }
                                                }


                                            }
                                            // GorevGunlukKontrol is reset to 0 whenever a price
                                            // change was seen with label checking on.
                                            GorevGunlukKontrol = 0;
                                        }
                                    }


                                    // An empty Grup2, or one reading "Seçilmedi", is replaced by
                                    // KategoriyeAyir's guess from the product name. An empty
                                    // string is used when there is no match. The guess is also
                                    // written back to the server row.
                                    var trimmedGrup2 = serverdekiUrun.Grup2?.Trim();



                                    // OrdinalIgnoreCase folds letters by invariant upper case,
                                    // which keeps the dotted capital İ apart from I. "Seçilmedi"
                                    // upper-cases to a form with a plain I, so both literals are
                                    // needed to catch both spellings. A Grup2 that passes is
                                    // copied untrimmed.
                                    if (!string.IsNullOrWhiteSpace(trimmedGrup2) &&
                                        !trimmedGrup2.Equals("SEÇİLMEDİ", StringComparison.OrdinalIgnoreCase) &&
                                        !trimmedGrup2.Equals("Seçilmedi", StringComparison.OrdinalIgnoreCase))
                                    {
                                        YereldekiUrun.Grup2 = serverdekiUrun.Grup2;
                                    }
                                    else
                                    {
                                        YereldekiUrun.Grup2 = KategoriyeAyir(serverdekiUrun.UrunAdi, yerelUrunKategoriListesi) ?? "";
                                        serverdekiUrun.Grup2 = YereldekiUrun.Grup2;
                                    }





                                    // The label handling above may have cleared the server note to
                                    // "". The local row takes the note as it stands after that.
                                    YereldekiUrun.Aciklama = serverdekiUrun.Aciklama;
                                    YereldekiUrun.Kullanici = serverdekiUrun.Kullanici;
                                    YereldekiUrun.Tarih = serverdekiUrun.Tarih;


                                    // kontrolStokMiktari is a non-zero stock figure held on this
                                    // side. When it is larger than the server stock, the two are
                                    // added. Example: 5 here and 3 on the server gives 8. The sum
                                    // is written to both sides, stamped with this branch and the
                                    // current time. Rows stamped with GuncelleyenSube are not
                                    // fetched back by the query above.
                                    if (kontrolStokMiktari != 0)
                                    {
                                        if (kontrolStokMiktari > serverdekiUrun.StokMiktari)
                                        {
                                            YereldekiUrun.StokMiktari = (kontrolStokMiktari + serverdekiUrun.StokMiktari);
                                            serverdekiUrun.StokMiktari = YereldekiUrun.StokMiktari;
                                            serverdekiUrun.EnSonGuncelleyenSube = subeNumarasi;
                                            // Because islemTarih is replaced here, the watermark
                                            // set further down takes this current time, not the
                                            // time the row was fetched with.
                                            serverdekiUrun.islemTarih = DateTime.Now;
                                        }
                                        else
                                        {
                                            YereldekiUrun.StokMiktari = serverdekiUrun.StokMiktari;
                                        }
                                    }
                                    else
                                    {
                                        YereldekiUrun.StokMiktari = serverdekiUrun.StokMiktari;

                                    }


                                    // For a price change, the product's Grup3 price group decides
                                    // what else changes.
                                    if (serverdekiUrun.SatisFiyati1 != YereldekiUrun.SatisFiyati1)
                                    {

                                        if (YereldekiUrun.Grup3 != null && YereldekiUrun.Grup3 != "")
                                        {
                                            // A leading "_" on Grup3 is stripped once. For this
                                            // change, the group's other products are left alone.
                                            if (YereldekiUrun.Grup3.StartsWith("_"))
                                            {
                                                // This save also stores the local fields set above
                                                // for this product. The watermark has not moved yet
                                                // at this point.
                                                YereldekiUrun.Grup3 = YereldekiUrun.Grup3.Substring(1);
                                                context.SaveChanges();
                                            }
                                            else
                                            {
                                                // A zero price is treated as 1 so the ratio cannot
                                                // divide by zero. Example: server 12 and local 10
                                                // give oran 1.2.
                                                double serverFiyati = serverdekiUrun.SatisFiyati1.Value;
                                                // If either price is null, .Value throws and the
                                                // pass ends in the catch. Local changes to this item
                                                // that are not yet saved are lost with the context.
                                                // Server saves already made for it, such as the task
                                                // updates above, stay.
                                                double yerelFiyati = YereldekiUrun.SatisFiyati1.Value;
                                                if (serverFiyati == 0)
                                                {
                                                    serverFiyati = 1;
                                                }
                                                if (yerelFiyati == 0)
                                                {
                                                    yerelFiyati = 1;
                                                }
                                                // Worked example: a server price of 12 and a local
                                                // price of 10 give 1.2. A local price of 0 with a
                                                // server price of 15 gives 15.
                                                double oran = serverFiyati / yerelFiyati;

                                                // Other local products in the same Grup3 are
                                                // visited. The query already excludes this barcode,
                                                // and the inner checks repeat that.
                                                var urunler = context.Urunler.Where(x => x.Grup3 == YereldekiUrun.Grup3 && x.UrunBarkod != YereldekiUrun.UrunBarkod).ToList();
                                                foreach (var urun in urunler)
                                                {
                                                    // A group member already at the new server price
                                                    // receives the server prices. The same values, plus
                                                    // Grup3, are written to its server row when there is
                                                    // one, and both sides are saved for each member.
                                                    if (urun.SatisFiyati1 == serverdekiUrun.SatisFiyati1)
                                                    {
                                                        if (urun.UrunBarkod != YereldekiUrun.UrunBarkod)
                                                        {

                                                            urun.SatisFiyati1 = serverdekiUrun.SatisFiyati1;
                                                            urun.SatisFiyati2 = serverdekiUrun.SatisFiyati2;
                                                            urun.SatisFiyati3 = serverdekiUrun.SatisFiyati3;
                                                            urun.SatisFiyati4 = serverdekiUrun.SatisFiyati4;
                                                            urun.Tarih = DateTime.Now;

                                                            // The server row is looked up by barcode in Urunler.
                                                            // A member with no server row changes only locally.
                                                            Urunler urun2 = context4.Urunler.Where(x => x.UrunBarkod == urun.UrunBarkod).FirstOrDefault();
                                                            if (urun2 != null)
                                                            {
                                                                urun2.SatisFiyati1 = serverdekiUrun.SatisFiyati1;
                                                                urun2.SatisFiyati2 = serverdekiUrun.SatisFiyati2;
                                                                urun2.SatisFiyati3 = serverdekiUrun.SatisFiyati3;
                                                                urun2.SatisFiyati4 = serverdekiUrun.SatisFiyati4;
                                                                urun2.Grup3 = YereldekiUrun.Grup3;


                                                                urun2.Tarih = DateTime.Now;
                                                            }


                                                            // Both contexts are saved once per member. The
                                                            // server save also stores pending changes to the
                                                            // current server row. The local save stores the
                                                            // fields already set on YereldekiUrun, but not its
                                                            // new prices, which come after the loop.
                                                            context4.SaveChanges();
                                                            context.SaveChanges();
                                                        }

                                                    }
                                                    else if (urun.Aciklama != "Birleştirme Onaylandı")
                                                    {
                                                        if (urun.UrunBarkod != YereldekiUrun.UrunBarkod)
                                                        {
                                                            // double.ToString uses the current culture, so the
                                                            // note reads "Oran_1.2" or "Oran_1,2" depending on
                                                            // the machine's decimal separator. A ratio such as
                                                            // 1/3 is written with all its digits.
                                                            urun.Aciklama = "Oran_" + oran.ToString();
                                                            urun.Tarih = DateTime.Now;
                                                            context.SaveChanges();
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // The note written here is "Etiket Çıktı", spelled
                                                        // differently from the "Etiketi Çıktı" that the task
                                                        // checks in this method compare against. No barcode
                                                        // test is needed here, because the group query
                                                        // already left this product out.
                                                        urun.Aciklama = "Etiket Çıktı";
                                                        urun.Tarih = DateTime.Now;
                                                        context.SaveChanges();
                                                    }
                                                }
                                            }
                                            // The prices are taken from the server only after the
                                            // group loop.
                                            YereldekiUrun.SatisFiyati1 = serverdekiUrun.SatisFiyati1;
                                            YereldekiUrun.SatisFiyati2 = serverdekiUrun.SatisFiyati2;
                                            YereldekiUrun.SatisFiyati3 = serverdekiUrun.SatisFiyati3;
                                            YereldekiUrun.SatisFiyati4 = serverdekiUrun.SatisFiyati4;
                                        }
                                        else
                                        {
                                            // With no Grup3, the prices are copied and no group
                                            // member changes.
                                            YereldekiUrun.SatisFiyati1 = serverdekiUrun.SatisFiyati1;
                                            YereldekiUrun.SatisFiyati2 = serverdekiUrun.SatisFiyati2;
                                            YereldekiUrun.SatisFiyati3 = serverdekiUrun.SatisFiyati3;
                                            YereldekiUrun.SatisFiyati4 = serverdekiUrun.SatisFiyati4;
                                        }
                                    }
                                    else
                                    {
                                        // Only price 1 is compared. Prices 2 to 4 are copied here
                                        // even when they changed on their own, with no group
                                        // handling.
                                        YereldekiUrun.SatisFiyati1 = serverdekiUrun.SatisFiyati1;
                                        YereldekiUrun.SatisFiyati2 = serverdekiUrun.SatisFiyati2;
                                        YereldekiUrun.SatisFiyati3 = serverdekiUrun.SatisFiyati3;
                                        YereldekiUrun.SatisFiyati4 = serverdekiUrun.SatisFiyati4;
                                    }





                                    // KritikSeviye is always set to 1 here, whatever the server
                                    // holds.
                                    YereldekiUrun.KritikSeviye = Convert.ToDouble(1);
                                    YereldekiUrun.MaximumSeviye = serverdekiUrun.MaximumSeviye;
                                    YereldekiUrun.GirisTarihi = serverdekiUrun.GirisTarihi;
                                    YereldekiUrun.KarOrani = serverdekiUrun.KarOrani;
                                    // This overwrites any ResimUrl set by the image block above
                                    // with the server's value.
                                    YereldekiUrun.ResimUrl = serverdekiUrun.ResimUrl;
                                    YereldekiUrun.kayitKontrol = true;
                                    // Tarih ends as this machine's current time. The server Tarih
                                    // copied above does not remain.
                                    YereldekiUrun.Tarih = DateTime.Now;
                                    // A null box quantity defaults to 1.
                                    if (serverdekiUrun.KutuiciAdet != null)
                                    {
                                        YereldekiUrun.KutuiciAdet = serverdekiUrun.KutuiciAdet;
                                    }
                                    else
                                    {
                                        YereldekiUrun.KutuiciAdet = 1;
                                    }


                                    // The watermark advances per item and is saved together with
                                    // the product. If a later item fails, the next run resumes
                                    // after the last saved one.
                                    sonIslemTarih.UrunlerServereKayitTarih = serverdekiUrun.islemTarih;

                                    // The server is saved first. The watermark lives in the local
                                    // context and is stored only by the next line. If the local
                                    // save fails, the server-side changes to this row (a guessed
                                    // Grup2, a merged stock) are kept, but the item is fetched
                                    // again on the next pass.
                                    context4.SaveChanges();
                                    context.SaveChanges();

                                    // syc10 counts updates and syc11 inserts across passes. This
                                    // method never resets them.
                                    syc10++;
                                    urunYerelSayacEkranaYazdir(syc10.ToString());
                                    UrunGuncelleEkranaYazdir(serverdekiUrun.UrunAdi, "Yerele Güncellendi");
                                    UrunYerelTarihEkranaYazdir(serverdekiUrun.islemTarih.ToString());
                                }



                                // This creates a local product that exists only on the server.
                                if (serverdekiUrun != null && YereldekiUrun == null && siradakiKarakterler != "Sil")
                                {
                                    // The new row is built in memory and added to the local
                                    // context only after the server save below.
                                    Urunler hepsiKisaUrunAyarlama = new Urunler();
                                    hepsiKisaUrunAyarlama.UrunAdi = serverdekiUrun.UrunAdi;
                                    hepsiKisaUrunAyarlama.UrunBarkod = serverdekiUrun.UrunBarkod;
                                    hepsiKisaUrunAyarlama.Birim = serverdekiUrun.Birim;

                                    // Convert.ToInt32 rounds a fractional value half to even
                                    // before snapping, so 18.5 gives 18 and 19.5 gives 20. A null
                                    // converts to 0.
                                    int gelenKdv = Convert.ToInt32(serverdekiUrun.KdvTutari);
                                    int[] kdvOranlari = new int[] { kdvOran1, kdvOran2, kdvOran3, kdvOran4 };
                                    kdvOranlari = kdvOranlari.Where(x => x > 0).ToArray();
                                    if (kdvOranlari.Length != 0 && !kdvOranlari.Contains(gelenKdv))
                                    {
                                        gelenKdv = kdvOranlari.OrderBy(x => Math.Abs(x - gelenKdv)).First();
                                    }
                                    // In this path the snapped rate goes to KdvOrani, while
                                    // KdvTutari keeps the raw server value. The update path does
                                    // the opposite.
                                    hepsiKisaUrunAyarlama.KdvOrani = gelenKdv;
                                    hepsiKisaUrunAyarlama.KdvTutari = serverdekiUrun.KdvTutari;
                                    if (serverdekiUrun.AlisFiyati == 0)
                                    {
                                        hepsiKisaUrunAyarlama.AlisFiyati = serverdekiUrun.SatisFiyati1 / (FirmaOrtalamaKarOran / 100 + 1);
                                    }
                                    else
                                    {
                                        hepsiKisaUrunAyarlama.AlisFiyati = serverdekiUrun.AlisFiyati;
                                    }
                                    // The && binds tighter than ||. "Etiketi Çıktı" enters here
                                    // even when EtiketKontrolEdilsinmi is not "1", but "Etiketi
                                    // Çıkartın" needs it to be "1".
                                    if (serverdekiUrun.Aciklama == "Etiketi Çıktı" || serverdekiUrun.Aciklama == "Etiketi Çıkartın" && EtiketKontrolEdilsinmi == "1")
                                    {
                                        // In the insert path, label handling needs no price
                                        // change. It runs for any "Etiketi Çıktı", or for "Etiketi
                                        // Çıkartın" while label checks are on.
                                        var gorev = context4.GorevlerDb.Where(x => x.G2 == serverdekiUrun.UrunBarkod && x.Drum == "0").FirstOrDefault();
                                        if (gorev != null)
                                        {
                                            if (serverdekiUrun.ResimUrl != null && gorev.G1 == null && serverdekiUrun.Aciklama == "Etiketi Çıktı")
                                            {
                                                gorev.G1 = serverdekiUrun.ResimUrl;
                                                gorev.Drum = "1";
                                                serverdekiUrun.Aciklama = "";
                                            }
                                            else if (serverdekiUrun.ResimUrl != null && gorev.G1 == null && serverdekiUrun.Aciklama == "Etiketi Çıkartın")
                                            {
                                                gorev.Aciklama = "Etiketi Çıkartın";
                                                gorev.G1 = serverdekiUrun.ResimUrl;
                                            }
                                            else if (gorev.G1 != null && serverdekiUrun.Aciklama == "Etiketi Çıkartın")
                                            {
                                                gorev.Aciklama = "Etiketi Çıkartın";
                                            }
                                            else if (gorev.G1 != null && serverdekiUrun.Aciklama == "Etiketi Çıktı")
                                            {
                                                gorev.Aciklama = "Etiketi Çıktı";
                                                gorev.Drum = "1";
                                                serverdekiUrun.Aciklama = "";
                                            }

                                            context4.SaveChanges();
                                        }
                                        else
                                        {
                                            // This Any is not filtered by barcode. It is true when
                                            // any task in the whole table is not open, has an
                                            // EtiketKontrol different from this product's Grup3,
                                            // and has a G4 different from its price 1 as text.
                                            // Whether a task is created here therefore depends on
                                            // other products' tasks.
                                            if (serverdekiUrun.Aciklama == "Etiketi Çıkartın" &&
                                                context4.GorevlerDb.Any(x => x.EtiketKontrol != serverdekiUrun.Grup3 && x.Drum != "0" && serverdekiUrun.SatisFiyati1.ToString() != x.G4) &&
                                                EtiketKontrolEdilsinmi == "1")
                                            {
                                                GorevlerDb etiketKontrol = new GorevlerDb();
                                                if (serverdekiUrun.UrunAdi.Length > 95)
                                                {
                                                    etiketKontrol.FiyatKontrol = serverdekiUrun.UrunAdi.Substring(0, 95);
                                                }
                                                else
                                                {
                                                    etiketKontrol.FiyatKontrol = serverdekiUrun.UrunAdi;
                                                }
                                                etiketKontrol.Kullanici = "Reyon Görevlisi";
                                                // G1 is assigned twice. The barcode-based name on
                                                // the later line is the one that is kept.
                                                etiketKontrol.G1 = serverdekiUrun.ResimUrl;
                                                etiketKontrol.G2 = serverdekiUrun.UrunBarkod;
                                                etiketKontrol.G3 = Convert.ToString(serverdekiUrun.SatisFiyati1);
                                                etiketKontrol.G4 = Convert.ToString(serverdekiUrun.SatisFiyati2);
                                                etiketKontrol.G1 = serverdekiUrun.UrunBarkod + ".jpg";
                                                etiketKontrol.Aciklama = "Etiketi Çıkartın";
                                                etiketKontrol.EtiketKontrol = serverdekiUrun.SatisFiyati1.ToString();
                                                etiketKontrol.Faturaislemleri = serverdekiUrun.UrunId.ToString();
                                                etiketKontrol.Tarih = DateTime.Now;
                                                etiketKontrol.Drum = "0";
                                                context4.GorevlerDb.Add(etiketKontrol);
                                                context4.SaveChanges();
                                            }
                                            else
                                            {
                                                if (serverdekiUrun.Aciklama == "Etiketi Çıktı")
                                                {
                                                    serverdekiUrun.Aciklama = "";
                                                    context4.SaveChanges();
                                                }
                                            }


                                        }
                                    }


                                    hepsiKisaUrunAyarlama.SatisFiyati1 = serverdekiUrun.SatisFiyati1;
                                    hepsiKisaUrunAyarlama.SatisFiyati2 = serverdekiUrun.SatisFiyati2;
                                    hepsiKisaUrunAyarlama.SatisFiyati3 = serverdekiUrun.SatisFiyati3;
                                    hepsiKisaUrunAyarlama.SatisFiyati4 = serverdekiUrun.SatisFiyati4;
                                    // The stock is taken as it is. The kontrolStokMiktari merge
                                    // applies only to rows that already exist locally.
                                    hepsiKisaUrunAyarlama.StokMiktari = serverdekiUrun.StokMiktari;
                                    // ResimUrl is assigned again below from the server row. That
                                    // later value is the one stored.
                                    hepsiKisaUrunAyarlama.ResimUrl = serverdekiUrun.UrunBarkod + ".jpg";
                                    hepsiKisaUrunAyarlama.Grup1 = serverdekiUrun.Grup1;

                                    var trimmedGrup2 = serverdekiUrun.Grup2?.Trim();


                                    if (!string.IsNullOrWhiteSpace(trimmedGrup2) &&
                                        !trimmedGrup2.Equals("SEÇİLMEDİ", StringComparison.OrdinalIgnoreCase) &&
                                        !trimmedGrup2.Equals("Seçilmedi", StringComparison.OrdinalIgnoreCase))
                                    {
                                        hepsiKisaUrunAyarlama.Grup2 = serverdekiUrun.Grup2;
                                    }
                                    else
                                    {
                                        hepsiKisaUrunAyarlama.Grup2 = KategoriyeAyir(serverdekiUrun.UrunAdi, yerelUrunKategoriListesi) ?? "";

                                    }
                                    // The chosen Grup2, including a guessed one, is written back
                                    // to the server row.
                                    serverdekiUrun.Grup2 = hepsiKisaUrunAyarlama.Grup2;

                                    hepsiKisaUrunAyarlama.Aciklama = serverdekiUrun.Aciklama;
                                    // Unlike the update path, a new row keeps the server's
                                    // KritikSeviye.
                                    hepsiKisaUrunAyarlama.KritikSeviye = serverdekiUrun.KritikSeviye;
                                    hepsiKisaUrunAyarlama.MaximumSeviye = serverdekiUrun.MaximumSeviye;
                                    hepsiKisaUrunAyarlama.Kullanici = serverdekiUrun.Kullanici;
                                    hepsiKisaUrunAyarlama.Tarih = serverdekiUrun.Tarih;
                                    hepsiKisaUrunAyarlama.GirisTarihi = serverdekiUrun.GirisTarihi;
                                    hepsiKisaUrunAyarlama.KarOrani = serverdekiUrun.KarOrani;
                                    hepsiKisaUrunAyarlama.ResimUrl = serverdekiUrun.ResimUrl;
                                    hepsiKisaUrunAyarlama.kayitKontrol = true;
                                    if (serverdekiUrun.KutuiciAdet != null)
                                    {
                                        hepsiKisaUrunAyarlama.KutuiciAdet = serverdekiUrun.KutuiciAdet;
                                    }
                                    else
                                    {
                                        hepsiKisaUrunAyarlama.KutuiciAdet = 1;
                                    }

                                    if (serverdekiUrun.islemTarih.HasValue)
                                    {
                                        // The new local row's islemTarih is set one year before
                                        // the server's. A null stays null.
                                        hepsiKisaUrunAyarlama.islemTarih = serverdekiUrun.islemTarih.Value.AddYears(-1);
                                    }
                                    else
                                    {
                                        hepsiKisaUrunAyarlama.islemTarih = null; // Default olarak null atıyoruz
                                    }

                                    serverdekiUrun.kayitKontrol = true;
                                    // The watermark moves to this item's server time. It is saved
                                    // with the server changes before the local insert.
                                    sonIslemTarih.UrunlerServereKayitTarih = serverdekiUrun.islemTarih;
                                    // The local row copied the server's ResimUrl above, before
                                    // this line. The server row then gets "<barcode>.jpg", so the
                                    // two may differ after this item.
                                    serverdekiUrun.ResimUrl = serverdekiUrun.UrunBarkod + ".jpg";

                                    // This save stores the server row's kayitKontrol, the chosen
                                    // Grup2 and ResimUrl, together with any label note cleared
                                    // above.
                                    context4.SaveChanges();
                                    // The local insert is saved after the server save. If the
                                    // insert fails, the server changes are already stored.
                                    context.Urunler.Add(hepsiKisaUrunAyarlama);
                                    // The watermark row is tracked by this local context, so this
                                    // save stores it together with the insert, not the server save
                                    // above. If the insert fails, the server changes stay stored
                                    // while the watermark does not move. The item is then fetched
                                    // again on the next pass.
                                    context.SaveChanges();
                                    UrunYerelTarihEkranaYazdir(serverdekiUrun.islemTarih.ToString());
                                    UrunGuncelleEkranaYazdir(serverdekiUrun.UrunAdi, "Yerele Yeni Kayıt Yapıldı");

                                    syc11++;
                                    urunYerelSayacEkranaYazdir(syc11.ToString());

                                    // In the new-product path, the image lookup uses the server
                                    // stock and counts toward the same limit of 10. YereldekiUrun
                                    // is always null here, so a found image does not change the
                                    // local row.
                                    if (!checkBoxOtoResim.Checked) // Eğer bu checkbox işaretsizse
                                    {
                                        if (checkBoxStokVarsaResimYukle.Checked) // Eğer bu checkbox işaretliyse
                                        {
                                            // The "Stok Yok" line below is also written when the
                                            // cap of 10 is reached for a product that has stock.
                                            if (serverdekiUrun.StokMiktari > 0 && enFazlaKacAdetResimBul < 10)
                                            {
                                                // The new-product path neither checks nor adds to
                                                // islemYapilanBarkodlarYR. Only the cap of 10 limits
                                                // it.
                                                enFazlaKacAdetResimBul++;
                                                // Resim URL'si
                                                string url = "https://shop.example/uploads/urunresimleri/" + serverdekiUrun.UrunBarkod + ".jpg";

                                                // Eğer resim mevcut değilse
                                                if (!ResimVarMi(url))
                                                {
                                                    ResimYerelYukle(serverdekiUrun.UrunBarkod);
                                                }
                                                else
                                                {
                                                    if (YereldekiUrun != null)
                                                    {
                                                        YereldekiUrun.ResimUrl = serverdekiUrun.UrunBarkod + ".jpg";
                                                        context.SaveChanges();
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                LogYaz("Stok Yok Resim yüklenmedi : " + serverdekiUrun.UrunBarkod);
                                            }
                                        }
                                        else // Eğer checkbox işaretli değilse, direkt olarak resmi yükle
                                        {
                                            if (enFazlaKacAdetResimBul < 10)
                                            {
                                                enFazlaKacAdetResimBul++;
                                                // Resim URL'si
                                                string url = "https://shop.example/uploads/urunresimleri/" + serverdekiUrun.UrunBarkod + ".jpg";

                                                // Eğer resim mevcut değilse
                                                if (!ResimVarMi(url))
                                                {
                                                    ResimYerelYukle(serverdekiUrun.UrunBarkod);
                                                }
                                                else
                                                {
                                                    if (YereldekiUrun != null)
                                                    {
                                                        YereldekiUrun.ResimUrl = serverdekiUrun.UrunBarkod + ".jpg";
                                                        context.SaveChanges();
                                                    }
                                                }
                                            }
                                        }

                                    }


                                }


                                // A server barcode of the form "Sil<code>" marks a deletion. For
                                // example, "Sil12345" targets the local product "12345". That
                                // product is renamed to "Sil12345" and named "Silinmiş Ürün", not
                                // removed.
                                if (siradakiKarakterler == "Sil" && !string.IsNullOrEmpty(serverdekiUrun.UrunBarkod) && serverdekiUrun.UrunBarkod.Length >= 3)
                                {
                                    // A server barcode of exactly "Sil" gives an empty string
                                    // here, so the lookup targets a local row with an empty
                                    // barcode.
                                    string OrjinalYBarkod1 = serverdekiUrun.UrunBarkod.Substring(3);
                                    var urun1Sil = context.Urunler.Where(a => a.UrunBarkod == OrjinalYBarkod1).FirstOrDefault();
                                    if (urun1Sil != null)
                                    {
                                        // "Sil" plus the old barcode equals the server barcode.
                                        // Once renamed, lookups by the old barcode no longer find
                                        // this row. The name "Silinmiş Ürün" keeps it out of the
                                        // image handling.
                                        string harfler = "Sil" + urun1Sil.UrunBarkod;
                                        urun1Sil.UrunBarkod = harfler;
                                        urun1Sil.UrunAdi = "Silinmiş Ürün";
                                        UrunGuncelleEkranaYazdir(serverdekiUrun.UrunAdi, "Yerele Silindi");
                                    }
                                    // Deletions move YBarkodYereleKayitTarih, not
                                    // UrunlerServereKayitTarih.
                                    sonIslemTarih.YBarkodYereleKayitTarih = serverdekiUrun.islemTarih;
                                    // Here local is saved before the server, the reverse of the
                                    // update and insert paths.
                                    context.SaveChanges();
                                    context4.SaveChanges();
                                }

                                // A note of "Sipariş Geç" followed by this branch's number is an
                                // order request for this branch. It is handled only when the
                                // product exists locally. YereldekiUrun is the row found earlier
                                // in this pass.
                                if (serverdekiUrun.Aciklama == "Sipariş Geç" + subeNumarasi.ToString() && YereldekiUrun != null)
                                {

                                    // This server lookup matches on barcode only, so an existing
                                    // line placed by any branch is taken over and restamped with
                                    // this branch's SubeNo. For branch "3" the request note reads
                                    // "Sipariş Geç3". YereldekiUrun comes from the lookup at the
                                    // start of the item, so a product inserted earlier in this
                                    // same item is not handled here.
                                    var stokkontrol = context4.StokGirisRaporUrunler.Where(a => a.Barkod == serverdekiUrun.UrunBarkod).FirstOrDefault();
                                    var stokkontrol2 = context.StokGirisRaporUrunler.Where(a => a.Barkod == serverdekiUrun.UrunBarkod).FirstOrDefault();
                                    // Only one order line per barcode is kept on the server. An
                                    // existing line is overwritten, not added to.
                                    if (stokkontrol == null)
                                    {
                                        StokGirisRaporUrunler stokg = new StokGirisRaporUrunler();
                                        stokg.Barkod = serverdekiUrun.UrunBarkod;
                                        stokg.Ad = serverdekiUrun.UrunAdi;
                                        stokg.Fiyat = 0;
                                        if (serverdekiUrun.ResimUrl != null)
                                        {
                                            stokg.ResimUrl = serverdekiUrun.ResimUrl;
                                        }
                                        // Despite the stock check, the quantity comes from
                                        // MaximumSeviye, or 12 when that is empty. Without a stock
                                        // the quantity is 12, and 12 is also written as the server
                                        // stock.
                                        if (serverdekiUrun.StokMiktari != null)
                                        {
                                            // The cast drops any fraction, so a MaximumSeviye of
                                            // 7.9 orders 7.
                                            stokg.Miktar = (int)(serverdekiUrun.MaximumSeviye ?? 12);
                                        }
                                        else
                                        {
                                            stokg.Miktar = 12;
                                            serverdekiUrun.StokMiktari = 12;
                                        }
                                        // New and refreshed order lines are fixed at a 20
                                        // discount, cash payment, status 1 and not yet approved
                                        // (SiparisOnay 0).
                                        stokg.iskonto = 20;
                                        stokg.SiparisDurumu = 1;
                                        stokg.SiparisOnay = 0;
                                        // The update path never copies Grup1, so FirmaAdiG1 is the
                                        // local Grup1 as it stood. KategoriG2 takes the Grup2 set
                                        // during this item, which may be a guess.
                                        stokg.FirmaAdiG1 = YereldekiUrun.Grup1;
                                        stokg.KategoriG2 = YereldekiUrun.Grup2;
                                        stokg.odemeSekli = "Nakit";
                                        stokg.islemTarih = DateTime.Now;
                                        stokg.SubeNo = subeNumarasi;
                                        context4.StokGirisRaporUrunler.Add(stokg);
                                        context4.SaveChanges();
                                    }
                                    else
                                    {
                                        // An existing line keeps its own Fiyat. Only the fields
                                        // assigned below are refreshed.
                                        stokkontrol.Barkod = serverdekiUrun.UrunBarkod;
                                        stokkontrol.Ad = serverdekiUrun.UrunAdi;
                                        if (serverdekiUrun.ResimUrl != null)
                                        {
                                            stokkontrol.ResimUrl = serverdekiUrun.ResimUrl;
                                        }
                                        if (serverdekiUrun.StokMiktari != null)
                                        {
                                            stokkontrol.Miktar = (int)(serverdekiUrun.MaximumSeviye ?? 12);
                                        }
                                        else
                                        {
                                            stokkontrol.Miktar = 12;
                                            serverdekiUrun.StokMiktari = 12;
                                            // Only the path that refreshes an existing line also
                                            // sets the server MaximumSeviye to 12.
                                            serverdekiUrun.MaximumSeviye = 12;
                                        }
                                        stokkontrol.iskonto = 20;
                                        stokkontrol.SiparisDurumu = 1;
                                        stokkontrol.SiparisOnay = 0;
                                        stokkontrol.FirmaAdiG1 = YereldekiUrun.Grup1;
                                        stokkontrol.KategoriG2 = YereldekiUrun.Grup2;
                                        stokkontrol.odemeSekli = "Nakit";
                                        stokkontrol.islemTarih = DateTime.Now;
                                        stokkontrol.SubeNo = subeNumarasi;
                                        context4.SaveChanges();
                                    }
                                    // The note becomes "Sipariş Verildi" on both sides, so the
                                    // request is not raised again.
                                    serverdekiUrun.Aciklama = "Sipariş Verildi";
                                    YereldekiUrun.Aciklama = "Sipariş Verildi";
                                    context.SaveChanges();
                                    context4.SaveChanges();

                                }
                                // This is reached only when the iteration finishes without an
                                // exception, so takilanUrun is null again before the next item.
                                takilanUrun = null;
                            }

                        }
                        else if (subeNumarasi == "2")
                        {
                            // Branch "2" reads the Urunler2 table on the server, with the same
                            // watermark and the same filter on the updating branch.
                            var maxDate = (context.IslemKontrol.FirstOrDefault()?.UrunlerServereKayitTarih).Value + TimeSpan.FromMilliseconds(1);
                            // Only Urunler2 is read on the server. The local side is still the
                            // Urunler table. On this path the image counter is not reset, and
                            // takilanUrun is neither checked nor set.
                            var serverdeUrunler = context4.Urunler2
                                                          .Where(x => x.islemTarih > maxDate && x.EnSonGuncelleyenSube != GuncelleyenSube)
                                                           .OrderByDescending(x => x.islemTarih)
                                                           .ToList();
                            var serverdekiUrun = serverdeUrunler.FirstOrDefault();


                            string siradakiKarakterler = "";
                            for (int i = serverdeUrunler.Count - 1; i >= 0; i--)
                            {
                                KayitKontrolUrun = DateTime.Now.ToString("y-MM-dd HH:mm:ss");
                                serverdekiUrun = serverdeUrunler[i];
                                // When GorevGunlukKontrol is 1 and the product shows "Etiketi
                                // Çıktı", the first task with this barcode, open or not, is closed
                                // as "Görev Tamam".
                                var serverdekiyenisi2 = context4.GorevlerDb.Where(x => x.G2 == serverdekiUrun.UrunBarkod).FirstOrDefault();
                                if (GorevGunlukKontrol == 1 && serverdekiUrun.Aciklama == "Etiketi Çıktı" && serverdekiyenisi2 != null)
                                {
                                    serverdekiyenisi2.Kullanici = "Görev Tamam";
                                    serverdekiyenisi2.Drum = "1";
                                    // Clearing the note before the update path copies it leaves ""
                                    // on the local row too. It also keeps the label handling below
                                    // from acting on it.
                                    serverdekiUrun.Aciklama = "";
                                    serverdekiyenisi2.Tarih = DateTime.Now;
                                    context.SaveChanges();
                                    context4.SaveChanges();
                                }
                                var YereldekiUrun = context.Urunler.Where(a => a.UrunBarkod == serverdekiUrun.UrunBarkod).FirstOrDefault();
                                var sonIslemTarih = context.IslemKontrol.Where(a => a.Id == 1).FirstOrDefault();
                                // The prefix carries over from the previous item in the same way
                                // as on the other path.
                                if (!string.IsNullOrEmpty(serverdekiUrun.UrunBarkod) && serverdekiUrun.UrunBarkod.Length >= 3)
                                {
                                    siradakiKarakterler = serverdekiUrun.UrunBarkod.Substring(0, 3);
                                }
                                if (serverdekiUrun != null && YereldekiUrun != null && siradakiKarakterler != "Sil")
                                {
                                    YereldekiUrun.UrunAdi = serverdekiUrun.UrunAdi;
                                    YereldekiUrun.UrunBarkod = serverdekiUrun.UrunBarkod;
                                    YereldekiUrun.Birim = serverdekiUrun.Birim;
                                    YereldekiUrun.KdvOrani = serverdekiUrun.KdvOrani;
                                    // Branch "2" copies KDV, Grup2 and images from the server as
                                    // they are, with no rate snapping, categorising or image
                                    // lookup.
                                    YereldekiUrun.KdvTutari = serverdekiUrun.KdvTutari;
                                    if (serverdekiUrun.AlisFiyati == 0)
                                    {
                                        YereldekiUrun.AlisFiyati = serverdekiUrun.SatisFiyati1 / (FirmaOrtalamaKarOran / 100 + 1);
                                    }
                                    else
                                    {
                                        YereldekiUrun.AlisFiyati = serverdekiUrun.AlisFiyati;
                                    }

                                    // In branch "2" this runs on every update that carries a label
                                    // note, with no need for a price change.
                                    if (serverdekiUrun.Aciklama == "Etiketi Çıktı" || serverdekiUrun.Aciklama == "Etiketi Çıkartın" && EtiketKontrolEdilsinmi == "1")
                                    {
                                        var gorev = context4.GorevlerDb.Where(x => x.G2 == serverdekiUrun.UrunBarkod && x.Drum == "0").FirstOrDefault();
                                        if (gorev != null)
                                        {
                                            if (serverdekiUrun.ResimUrl != null && gorev.G1 == null && serverdekiUrun.Aciklama == "Etiketi Çıktı")
                                            {
                                                gorev.G1 = serverdekiUrun.ResimUrl;
                                                gorev.Drum = "1";
                                                serverdekiUrun.Aciklama = "";
                                            }
                                            else if (serverdekiUrun.Aciklama == "Etiketi Çıkartın")
                                            {
                                                gorev.G1 = serverdekiUrun.UrunBarkod + ".jpg";
                                                gorev.Aciklama = "Etiketi Çıkartın";
                                            }
                                            else if (serverdekiUrun.Aciklama == "Etiketi Çıktı")
                                            {
                                                gorev.G1 = serverdekiUrun.UrunBarkod + ".jpg";
                                                gorev.Aciklama = "Etiketi Çıktı";
                                                gorev.Drum = "1";
                                                serverdekiUrun.Aciklama = "";
                                            }
                                            context4.SaveChanges();
                                        }
                                        else
                                        {
                                            if (serverdekiUrun.Aciklama == "Etiketi Çıkartın" &&
                                                context4.GorevlerDb.Any(x => x.EtiketKontrol != serverdekiUrun.Grup3 && x.Drum != "0" && serverdekiUrun.SatisFiyati1.ToString() != x.G4) &&
                                                EtiketKontrolEdilsinmi == "1")
                                            {
                                                GorevlerDb etiketKontrol = new GorevlerDb();
                                                if (serverdekiUrun.UrunAdi.Length > 95)
                                                {
                                                    etiketKontrol.FiyatKontrol = serverdekiUrun.UrunAdi.Substring(0, 95);
                                                }
                                                else
                                                {
                                                    etiketKontrol.FiyatKontrol = serverdekiUrun.UrunAdi;
                                                }
                                                // Branch "2" tasks also record the branch number in
                                                // Sube.
                                                etiketKontrol.Sube = subeNumarasi;
                                                etiketKontrol.Kullanici = "Reyon Görevlisi";
                                                etiketKontrol.G1 = serverdekiUrun.ResimUrl;
                                                etiketKontrol.G2 = serverdekiUrun.UrunBarkod;
                                                etiketKontrol.G3 = Convert.ToString(serverdekiUrun.SatisFiyati1);
                                                etiketKontrol.G4 = Convert.ToString(serverdekiUrun.SatisFiyati2);
                                                etiketKontrol.G1 = serverdekiUrun.UrunBarkod + ".jpg";
                                                etiketKontrol.Aciklama = "Etiketi Çıkartın";
                                                etiketKontrol.EtiketKontrol = serverdekiUrun.SatisFiyati1.ToString();
                                                etiketKontrol.Faturaislemleri = serverdekiUrun.UrunId.ToString();
                                                etiketKontrol.Tarih = DateTime.Now;
                                                etiketKontrol.Drum = "0";
                                                context4.GorevlerDb.Add(etiketKontrol);
                                                context4.SaveChanges();
                                            }
                                            else
                                            {
                                                if (serverdekiUrun.Aciklama == "Etiketi Çıktı")
                                                {
                                                    serverdekiUrun.Aciklama = "";
                                                    context4.SaveChanges();
                                                }
                                            }
                                        }
                                    }
                                    // The note copied here is the one left after the early task
                                    // closing and the label handling above.
                                    YereldekiUrun.Aciklama = serverdekiUrun.Aciklama;
                                    YereldekiUrun.Kullanici = serverdekiUrun.Kullanici;
                                    YereldekiUrun.Tarih = serverdekiUrun.Tarih;
                                    // Branch "2" always takes the server stock, with no
                                    // kontrolStokMiktari merge.
                                    YereldekiUrun.StokMiktari = serverdekiUrun.StokMiktari;
                                    if (serverdekiUrun.SatisFiyati1 != YereldekiUrun.SatisFiyati1)
                                    {
                                        if (YereldekiUrun.Grup3 != null && YereldekiUrun.Grup3 != "")
                                        {
                                            if (YereldekiUrun.Grup3.StartsWith("_"))
                                            {
                                                YereldekiUrun.Grup3 = YereldekiUrun.Grup3.Substring(1);
                                                context.SaveChanges();
                                            }
                                            else
                                            {
                                                double serverFiyati = serverdekiUrun.SatisFiyati1.Value;
                                                double yerelFiyati = YereldekiUrun.SatisFiyati1.Value;
                                                if (serverFiyati == 0)
                                                {
                                                    serverFiyati = 1;
                                                }
                                                if (yerelFiyati == 0)
                                                {
                                                    yerelFiyati = 1;
                                                }
                                                double oran = serverFiyati / yerelFiyati;

                                                var urunler = context.Urunler.Where(x => x.Grup3 == YereldekiUrun.Grup3 && x.UrunBarkod != YereldekiUrun.UrunBarkod).ToList();
                                                foreach (var urun in urunler)
                                                {
                                                    if (urun.SatisFiyati1 == serverdekiUrun.SatisFiyati1)
                                                    {
                                                        if (urun.UrunBarkod != YereldekiUrun.UrunBarkod)
                                                        {

                                                            urun.SatisFiyati1 = serverdekiUrun.SatisFiyati1;
                                                            urun.SatisFiyati2 = serverdekiUrun.SatisFiyati2;
                                                            urun.SatisFiyati3 = serverdekiUrun.SatisFiyati3;
                                                            urun.SatisFiyati4 = serverdekiUrun.SatisFiyati4;
                                                            urun.Tarih = DateTime.Now;
                                                            // Group members are looked up in Urunler2 on the
                                                            // server, matching the table this branch reads.
                                                            var urun2 = context4.Urunler2.Where(x => x.UrunBarkod == urun.UrunBarkod).FirstOrDefault();
                                                            if (urun2 != null)
                                                            {
                                                                urun2.SatisFiyati1 = serverdekiUrun.SatisFiyati1;
                                                                urun2.SatisFiyati2 = serverdekiUrun.SatisFiyati2;
                                                                urun2.SatisFiyati3 = serverdekiUrun.SatisFiyati3;
                                                                urun2.SatisFiyati4 = serverdekiUrun.SatisFiyati4;
                                                                urun2.Grup3 = YereldekiUrun.Grup3;
                                                                urun2.Tarih = DateTime.Now;
                                                            }

                                                            // Both sides are saved once per member, which also
                                                            // stores the pending changes to the current server
                                                            // row.
                                                            context4.SaveChanges();
                                                            context.SaveChanges();
                                                        }
                                                    }
                                                    else if (urun.Aciklama != "Birleştirme Onaylandı")
                                                    {
                                                        // In branch "2" the group notes do not touch Tarih.
                                                        if (urun.UrunBarkod != YereldekiUrun.UrunBarkod)
                                                        {
                                                            urun.Aciklama = "Oran_" + oran.ToString();

                                                            context.SaveChanges();
                                                        }
                                                    }
                                                    else
                                                    {
                                                        urun.Aciklama = "Etiket Çıktı";

                                                        context.SaveChanges();
                                                    }
                                                }
                                            }
                                            YereldekiUrun.SatisFiyati1 = serverdekiUrun.SatisFiyati1;
                                            YereldekiUrun.SatisFiyati2 = serverdekiUrun.SatisFiyati2;
                                            YereldekiUrun.SatisFiyati3 = serverdekiUrun.SatisFiyati3;
                                            YereldekiUrun.SatisFiyati4 = serverdekiUrun.SatisFiyati4;
                                        }
                                        else
                                        {
                                            YereldekiUrun.SatisFiyati1 = serverdekiUrun.SatisFiyati1;
                                            YereldekiUrun.SatisFiyati2 = serverdekiUrun.SatisFiyati2;
                                            YereldekiUrun.SatisFiyati3 = serverdekiUrun.SatisFiyati3;
                                            YereldekiUrun.SatisFiyati4 = serverdekiUrun.SatisFiyati4;



                                        }
                                    }
                                    else
                                    {
                                        YereldekiUrun.SatisFiyati1 = serverdekiUrun.SatisFiyati1;
                                        YereldekiUrun.SatisFiyati2 = serverdekiUrun.SatisFiyati2;
                                        YereldekiUrun.SatisFiyati3 = serverdekiUrun.SatisFiyati3;
                                        YereldekiUrun.SatisFiyati4 = serverdekiUrun.SatisFiyati4;
                                    }
                                    YereldekiUrun.KritikSeviye = Convert.ToDouble(1);
                                    YereldekiUrun.MaximumSeviye = serverdekiUrun.MaximumSeviye;
                                    YereldekiUrun.GirisTarihi = serverdekiUrun.GirisTarihi;
                                    YereldekiUrun.KarOrani = serverdekiUrun.KarOrani;
                                    YereldekiUrun.ResimUrl = serverdekiUrun.ResimUrl;
                                    YereldekiUrun.kayitKontrol = true;
                                    YereldekiUrun.kayitKontrol = true;
                                    // Branch "2" always uses a box quantity of 1 and ignores the
                                    // server's KutuiciAdet.
                                    YereldekiUrun.KutuiciAdet = 1;
                                    sonIslemTarih.UrunlerServereKayitTarih = serverdekiUrun.islemTarih;
                                    // The server is saved first. The watermark is stored only by
                                    // the local save on the next line.
                                    context4.SaveChanges();
                                    context.SaveChanges();
                                    syc10++;
                                    urunYerelSayacEkranaYazdir(syc10.ToString());
                                    UrunGuncelleEkranaYazdir(serverdekiUrun.UrunAdi, "Yerele Güncellendi");
                                    UrunYerelTarihEkranaYazdir(serverdekiUrun.islemTarih.ToString());
                                }
                                // This is the same insert as the other path, but with no rate
                                // snapping, no categorising, no image lookup and no change to the
                                // server ResimUrl.
                                if (serverdekiUrun != null && YereldekiUrun == null && siradakiKarakterler != "Sil")
                                {
                                    Urunler hepsiyeniUrun = new Urunler();
                                    hepsiyeniUrun.UrunAdi = serverdekiUrun.UrunAdi;
                                    hepsiyeniUrun.UrunBarkod = serverdekiUrun.UrunBarkod;
                                    hepsiyeniUrun.Birim = serverdekiUrun.Birim;
                                    hepsiyeniUrun.KdvOrani = serverdekiUrun.KdvOrani;
                                    if (serverdekiUrun.AlisFiyati == 0)
                                    {
                                        hepsiyeniUrun.AlisFiyati = serverdekiUrun.SatisFiyati1 / (FirmaOrtalamaKarOran / 100 + 1);
                                    }
                                    else
                                    {
                                        hepsiyeniUrun.AlisFiyati = serverdekiUrun.AlisFiyati;
                                    }
                                    if (serverdekiUrun.Aciklama == "Etiketi Çıktı" || serverdekiUrun.Aciklama == "Etiketi Çıkartın" && EtiketKontrolEdilsinmi == "1")
                                    {
                                        var gorev = context4.GorevlerDb.Where(x => x.G2 == serverdekiUrun.UrunBarkod && x.Drum == "0").FirstOrDefault();
                                        if (gorev != null)
                                        {
                                            // For a new product in branch "2", "Etiketi Çıktı"
                                            // closes the open task regardless of G1.
                                            if (serverdekiUrun.Aciklama == "Etiketi Çıktı")
                                            {
                                                // G1 is replaced by the server ResimUrl, which may
                                                // be null.
                                                gorev.G1 = serverdekiUrun.ResimUrl;
                                                gorev.Drum = "1";
                                                serverdekiUrun.Aciklama = "";
                                            }

                                            else if (serverdekiUrun.Aciklama == "Etiketi Çıkartın")
                                            {
                                                gorev.G1 = serverdekiUrun.UrunBarkod + ".jpg";
                                                gorev.Aciklama = "Etiketi Çıkartın";
                                            }
                                            context4.SaveChanges();
                                        }
                                        else
                                        {
                                            if (serverdekiUrun.Aciklama == "Etiketi Çıkartın" &&
                                                context4.GorevlerDb.Any(x => x.EtiketKontrol != serverdekiUrun.Grup3 && x.Drum != "0" && serverdekiUrun.SatisFiyati1.ToString() != x.G4) &&
                                                EtiketKontrolEdilsinmi == "1")
                                            {
                                                GorevlerDb etiketKontrol = new GorevlerDb();
                                                if (serverdekiUrun.UrunAdi.Length > 95)
                                                {
                                                    etiketKontrol.FiyatKontrol = serverdekiUrun.UrunAdi.Substring(0, 95);
                                                }
                                                else
                                                {
                                                    etiketKontrol.FiyatKontrol = serverdekiUrun.UrunAdi;
                                                }
                                                etiketKontrol.Sube = subeNumarasi;
                                                etiketKontrol.Kullanici = "Reyon Görevlisi";
                                                etiketKontrol.G1 = serverdekiUrun.UrunBarkod + ".jpg";
                                                etiketKontrol.G2 = serverdekiUrun.UrunBarkod;
                                                etiketKontrol.G3 = Convert.ToString(serverdekiUrun.SatisFiyati1);
                                                etiketKontrol.G4 = Convert.ToString(serverdekiUrun.SatisFiyati2);
                                                etiketKontrol.Aciklama = "Etiketi Çıkartın";
                                                etiketKontrol.EtiketKontrol = serverdekiUrun.SatisFiyati1.ToString();
                                                etiketKontrol.Faturaislemleri = serverdekiUrun.UrunId.ToString();
                                                etiketKontrol.Tarih = DateTime.Now;
                                                etiketKontrol.Drum = "0";
                                                context4.GorevlerDb.Add(etiketKontrol);
                                                context4.SaveChanges();
                                            }
                                            else
                                            {
                                                if (serverdekiUrun.Aciklama == "Etiketi Çıktı")
                                                {
                                                    serverdekiUrun.Aciklama = "";
                                                    context4.SaveChanges();
                                                }
                                            }
                                        }
                                    }

                                    hepsiyeniUrun.SatisFiyati1 = serverdekiUrun.SatisFiyati1;
                                    hepsiyeniUrun.SatisFiyati2 = serverdekiUrun.SatisFiyati2;
                                    hepsiyeniUrun.SatisFiyati3 = serverdekiUrun.SatisFiyati3;
                                    hepsiyeniUrun.SatisFiyati4 = serverdekiUrun.SatisFiyati4;
                                    hepsiyeniUrun.StokMiktari = serverdekiUrun.StokMiktari;
                                    // New rows in branch "2" also get a box quantity of 1.
                                    hepsiyeniUrun.KutuiciAdet = 1;

                                    hepsiyeniUrun.Grup1 = serverdekiUrun.Grup1;
                                    hepsiyeniUrun.Grup2 = serverdekiUrun.Grup2;
                                    hepsiyeniUrun.Aciklama = serverdekiUrun.Aciklama;
                                    hepsiyeniUrun.KritikSeviye = serverdekiUrun.KritikSeviye;
                                    hepsiyeniUrun.MaximumSeviye = serverdekiUrun.MaximumSeviye;
                                    hepsiyeniUrun.Kullanici = serverdekiUrun.Kullanici;
                                    hepsiyeniUrun.Tarih = serverdekiUrun.Tarih;
                                    hepsiyeniUrun.GirisTarihi = serverdekiUrun.GirisTarihi;
                                    hepsiyeniUrun.KarOrani = serverdekiUrun.KarOrani;
                                    hepsiyeniUrun.ResimUrl = serverdekiUrun.ResimUrl;
                                    hepsiyeniUrun.kayitKontrol = true;
                                    if (serverdekiUrun.islemTarih.HasValue)
                                    {
                                        hepsiyeniUrun.islemTarih = serverdekiUrun.islemTarih.Value.AddYears(-1);
                                    }
                                    else
                                    {
                                        hepsiyeniUrun.islemTarih = null; // Default olarak null atıyoruz
                                    }

                                    serverdekiUrun.kayitKontrol = true;
                                    sonIslemTarih.UrunlerServereKayitTarih = serverdekiUrun.islemTarih;
                                    context4.SaveChanges();


                                    context.Urunler.Add(hepsiyeniUrun);
                                    // The watermark assigned above is stored by this save,
                                    // together with the insert.
                                    context.SaveChanges();
                                    UrunYerelTarihEkranaYazdir(serverdekiUrun.islemTarih.ToString());
                                    UrunGuncelleEkranaYazdir(serverdekiUrun.UrunAdi, "Yerele Yeni Kayıt Yapıldı");

                                    syc11++;
                                    urunYerelSayacEkranaYazdir(syc11.ToString());



                                }

                                if (siradakiKarakterler == "Sil" && !string.IsNullOrEmpty(serverdekiUrun.UrunBarkod) && serverdekiUrun.UrunBarkod.Length >= 3)
                                {
                                    string OrjinalYBarkod1 = serverdekiUrun.UrunBarkod.Substring(3);
                                    var urun1Sil = context.Urunler.Where(a => a.UrunBarkod == OrjinalYBarkod1).FirstOrDefault();
                                    if (urun1Sil != null)
                                    {
                                        string harfler = "Sil" + urun1Sil.UrunBarkod;
                                        urun1Sil.UrunBarkod = harfler;
                                        urun1Sil.UrunAdi = "Silinmiş Ürün";
                                        UrunGuncelleEkranaYazdir(serverdekiUrun.UrunAdi, "Yerele Silindi");
                                    }
                                    sonIslemTarih.YBarkodYereleKayitTarih = serverdekiUrun.islemTarih;
                                    context.SaveChanges();
                                    context4.SaveChanges();
                                }


                                if (serverdekiUrun.Aciklama == "Sipariş Geç" + subeNumarasi.ToString() && YereldekiUrun != null)
                                {
                                    // As on the other path, the lookup matches on barcode only, so
                                    // a line from any branch is taken over.
                                    var stokkontrol = context4.StokGirisRaporUrunler.Where(a => a.Barkod == serverdekiUrun.UrunBarkod).FirstOrDefault();
                                    var stokkontrol2 = context.StokGirisRaporUrunler.Where(a => a.Barkod == serverdekiUrun.UrunBarkod).FirstOrDefault();
                                    if (stokkontrol == null)
                                    {
                                        StokGirisRaporUrunler stokg = new StokGirisRaporUrunler();
                                        stokg.Barkod = serverdekiUrun.UrunBarkod;
                                        stokg.Ad = serverdekiUrun.UrunAdi;
                                        stokg.Fiyat = 0;
                                        if (serverdekiUrun.ResimUrl != null)
                                        {
                                            stokg.ResimUrl = serverdekiUrun.ResimUrl;
                                        }
                                        // Branch "2" checks MaximumSeviye itself before using it,
                                        // and defaults it to 12 on the server.
                                        if (serverdekiUrun.MaximumSeviye != null)
                                        {
                                            // The cast drops any fraction, so 7.9 orders 7. Unlike
                                            // the other path, a missing MaximumSeviye leaves the
                                            // server stock unchanged.
                                            stokg.Miktar = (int)serverdekiUrun.MaximumSeviye.Value;
                                        }
                                        else
                                        {
                                            stokg.Miktar = 12;
                                            serverdekiUrun.MaximumSeviye = 12;
                                        }
                                        stokg.iskonto = 20;
                                        stokg.SiparisDurumu = 1;
                                        stokg.SiparisOnay = 0;
                                        stokg.FirmaAdiG1 = YereldekiUrun.Grup1;
                                        stokg.KategoriG2 = YereldekiUrun.Grup2;
                                        stokg.odemeSekli = "Nakit";
                                        stokg.islemTarih = DateTime.Now;
                                        stokg.SubeNo = subeNumarasi;
                                        context4.StokGirisRaporUrunler.Add(stokg);
                                        context4.SaveChanges();
                                    }
                                    else
                                    {
                                        stokkontrol.Barkod = serverdekiUrun.UrunBarkod;
                                        stokkontrol.Ad = serverdekiUrun.UrunAdi;
                                        if (serverdekiUrun.ResimUrl != null)
                                        {
                                            stokkontrol.ResimUrl = serverdekiUrun.ResimUrl;
                                        }
                                        if (serverdekiUrun.MaximumSeviye != null)
                                        {
                                            stokkontrol.Miktar = (int)serverdekiUrun.MaximumSeviye.Value;
                                        }
                                        else
                                        {
                                            stokkontrol.Miktar = 12;
                                            serverdekiUrun.MaximumSeviye = 12;
                                        }
                                        stokkontrol.iskonto = 20;
                                        stokkontrol.SiparisDurumu = 1;
                                        stokkontrol.SiparisOnay = 0;
                                        stokkontrol.FirmaAdiG1 = YereldekiUrun.Grup1;
                                        stokkontrol.KategoriG2 = YereldekiUrun.Grup2;
                                        stokkontrol.odemeSekli = "Nakit";
                                        stokkontrol.islemTarih = DateTime.Now;
                                        stokkontrol.SubeNo = subeNumarasi;
                                        context4.SaveChanges();
                                    }

                                    // Here the server is saved before local, the reverse of the
                                    // other path.
                                    serverdekiUrun.Aciklama = "Sipariş Verildi";
                                    YereldekiUrun.Aciklama = "Sipariş Verildi";
                                    context4.SaveChanges();
                                    context.SaveChanges();

                                }



                            }



                        }
                        // The using blocks dispose both contexts even if this line is not reached.
                        context4.Database.Connection.Close();

                    }


                }
                catch (Exception ex)
                {
                    // Any failure in the cycle lands here and is logged with its stack trace. The
                    // pause and the next step below run either way.
                    LogYaz("Veritabanı bağlantı hatası no3 : " + ex.Message);
                    // Only the message and stack trace are logged. Inner exceptions and entity
                    // validation errors are not, so a failed save may show only a generic message.
                    LogYaz("Hatanın meydana geldiği satır: " + ex.StackTrace);

                }
            }
            // After a pause of MAX_SATIR milliseconds, the opposite direction, from local to
            // server, runs.
            Thread.Sleep(MAX_SATIR);
            // MAX_SATIR of -1 makes Thread.Sleep block forever, and other negative values make it
            // throw outside the catch. The sleep blocks whichever thread runs this method. The
            // next direction starts even when this pass failed.
            UrunlerServereSaniyedeKayit();

        }
    }
}
