using ExcelDataReader;
using Microsoft.Web.WebView2.WinForms;
using System;
using System.ComponentModel.Design;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace telmeTia
{
    public partial class Deneme : Form
    {

        /// <summary>
        /// One sync pass from the local product table to the server. Local products changed after
        /// the stored checkpoint are handled oldest first. A deletion marker renames the matching
        /// server row, a product already on the server updates it, and any other product is
        /// inserted. Along the way, label tasks in GorevlerDb and order lines in
        /// StokGirisRaporUrunler are raised or closed. Branch "2" writes to Urunler2 instead of
        /// Urunler. After the pass, the method waits and then runs the barcode sync.
        /// </summary>
        public void UrunlerServereSaniyedeKayit()
        {
            DateTime? maxDate = null; // Değişkeni null olarak tanımlayın
            // The status starts as "Server Off" and only changes to "Başarılı" once the connection
            // opens.
            CalisKontrolEkranaYazdir("", "", "", "Server Off", "");

            // The two contexts share no transaction. Each SaveChanges commits on its own, so the
            // order of the saves decides what state a failure part way through leaves on each
            // side.
            using (drasatro_prinovikDBEntities1 serverDb = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
            using (prinovikDBEntities localDb = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))

            {
                try
                {
                    Start = false;
                    // Opening the connection explicitly keeps one connection for all the queries
                    // and saves in this pass. It is closed at the end of the try block.
                    serverDb.Database.Connection.Open();

                    if (serverDb != null)
                    {
                        CalisKontrolEkranaYazdir("", "", "", "Başarılı", "");

                        LogYaz("Etiket Kontrol : " + EtiketKontrolEdilsinmi);

                        // The checkpoint is read from the first IslemKontrol row. The updates
                        // below write to the row with Id 1.
                        var islemKontrolKaydi = localDb.IslemKontrol.FirstOrDefault();
                        // Burada null kontrolü yaparak güvenli bir atama yapabiliriz
                        DateTime? maxLastUpdate = islemKontrolKaydi?.UrunlerYereleKayitTarih; // Null olabilir

                        // The stored checkpoint is pushed forward by 1 ms, and only products with
                        // islemTarih strictly after that value are picked up. For a checkpoint of
                        // 10:00:00.000 the filter is "> 10:00:00.001", so the product saved at the
                        // checkpoint itself is not sent again. This step needs an IslemKontrol row
                        // with a date. If there is none, .Value throws, the catch at the bottom
                        // logs it and nothing is synced in this pass.
                        maxDate = maxLastUpdate.Value.AddMilliseconds(1);

                        // The category list is loaded once, untracked, for the name-based category
                        // lookup.
                        var unitsList = localDb.UrunKategori.AsNoTracking().ToList();

                        var gorevList = serverDb.GorevlerDb.Where(x => x.Drum == "0").ToList();
                        // Rows with a null islemTarih never satisfy the "greater than" filter, so
                        // this method never sends them. The filter and the sort use the same
                        // column, which lets the loop below treat the last element as the oldest.
                        var localList = localDb.Urunler
                                .Where(x => x.islemTarih > maxDate)
                                .OrderByDescending(x => x.islemTarih).ToList();

                        if (localList != null)
                        {
                            enFazlaKacAdetResimBul = 0;
                        }
                        string TemsilBarkod = "";

                        if (subeNumarasi != "2")
                        {
                            // The list is sorted newest first and read from the end, so products
                            // go to the server oldest first. The checkpoint written after each
                            // product therefore only moves forward. If a pass stops part way, the
                            // next pass resumes after the last product whose local save went
                            // through.
                            for (int i = localList.Count - 1; i >= 0; i--)
                            {
                                var yerelUrun = localList[i];

                                if (!string.IsNullOrEmpty(yerelUrun.UrunBarkod) && yerelUrun.UrunBarkod.Length >= 3)
                                {

                                    // The first three characters of the barcode decide the path. A
                                    // "Sil" prefix means the local row is a deletion marker whose
                                    // remaining characters are the real barcode. Any other prefix
                                    // means a normal update or insert.
                                    TemsilBarkod = yerelUrun.UrunBarkod.Substring(0, 3);
                                }

                                // The checkpoint writes further down go to the row with Id 1. If
                                // there is no such row, localDatabaseConfig is null and the first
                                // checkpoint write throws. The catch then ends the pass, and
                                // whatever was already saved for this product stays saved.
                                var localDatabaseConfig = localDb.IslemKontrol.FirstOrDefault(a => a.Id == 1);

                                // takilanUrun holds the barcode of a product whose pass did not
                                // finish; it is cleared after each finished product. When the
                                // current product has that same barcode, the element at index
                                // Count-2 is used in its place. With a single-element list,
                                // Skip(-1) keeps that one element.
                                if (yerelUrun.UrunBarkod == takilanUrun)
                                {
                                    yerelUrun = localList.Skip(localList.Count - 2).Take(1).FirstOrDefault();
                                }
                                // Recorded before any server work, so it already holds this
                                // barcode if a later step throws.
                                takilanUrun = yerelUrun.UrunBarkod;
                                // When the server holds several rows with the same barcode, only
                                // the first one returned is read and updated.
                                Urunler serverUrun = serverDb.Urunler
                                    .FirstOrDefault(a => a.UrunBarkod == yerelUrun.UrunBarkod);

                                LogYaz("Yerel de ürün işleniyor  : " + yerelUrun.UrunBarkod);

                                // ---------- Server’dan çektiğin değerleri alıyorsun ----------
                                // serverUrun veritabanından gelen kayıt
                                if (serverUrun != null)
                                {
                                    // A null server stock is saved as 0 straight away, before any
                                    // other field changes.
                                    if (serverUrun.StokMiktari == null)
                                    {
                                        serverUrun.StokMiktari = 0;
                                        serverDb.SaveChanges();
                                        var StokMiktariBos = serverUrun.UrunId;
                                    }
                                    else
                                    {
                                        var StokMiktariVar = serverUrun.UrunId;
                                    }


                                }





                                //-------Ürün işlemleri artan ürünler---


                                if (yerelUrun != null && serverUrun != null && TemsilBarkod != "Sil")
                                {
                                    // This update path runs when the server already holds the
                                    // barcode and the row is not a deletion marker.
                                    serverUrun.UrunAdi = yerelUrun.UrunAdi;

                                    serverUrun.UrunBarkod = yerelUrun.UrunBarkod;

                                    // A null local image URL keeps the server's image.
                                    if (yerelUrun.ResimUrl != null)
                                    {
                                        serverUrun.ResimUrl = yerelUrun.ResimUrl;
                                    }
                                    serverUrun.Birim = yerelUrun.Birim;
                                    // On update, the VAT rate is copied as it is. Snapping to the
                                    // configured rates only happens when a new product is created
                                    // below.
                                    serverUrun.KdvOrani = yerelUrun.KdvOrani;
                                    serverUrun.KdvTutari = yerelUrun.KdvTutari;


                                    if (yerelUrun.AlisFiyati == 0)
                                    {

                                        // When the local purchase price is 0, it is derived from
                                        // sale price 1 and the company's average margin percent.
                                        // With a sale price of 118 and a 18% margin, 118 / (0.18 +
                                        // 1) = 100. A null sale price gives a null purchase price.
                                        serverUrun.AlisFiyati = yerelUrun.SatisFiyati1 / (((double)FirmaOrtalamaKarOran / 100) + 1);
                                    }
                                    else
                                    {
                                        // Any local purchase price other than exactly 0 is copied
                                        // unchanged.
                                        serverUrun.AlisFiyati = yerelUrun.AlisFiyati;
                                    }

                                    // This compares the server price before it is overwritten
                                    // further down at the SatisFiyati assignments. Moving those
                                    // assignments above this block would make the comparison
                                    // always equal, and no label task would ever be raised.
                                    if (serverUrun.SatisFiyati1 != yerelUrun.SatisFiyati1)
                                    {

                                        // A price change closes an open "Ürün Fiyatı Toptancıda
                                        // Değişti" task for this barcode by setting Drum to "1".
                                        // Drum "0" means an open task everywhere in this method.
                                        var gorevDuzenlemeDB = serverDb.GorevlerDb.FirstOrDefault(x => x.G2 == yerelUrun.UrunBarkod && x.Aciklama == "Ürün Fiyatı Toptancıda Değişti" && x.Drum == "0");
                                        if (gorevDuzenlemeDB != null)
                                        {
                                            gorevDuzenlemeDB.Drum = "1";
                                            serverDb.SaveChanges();
                                        }






                                        // Label tasks are only touched when the
                                        // EtiketKontrolEdilsinmi setting is "1". An open task for
                                        // the barcode is reopened as "Etiketi Çıkartın" and given
                                        // the new price. A new task is created only when the
                                        // product is flagged "Etiket Çıkacak".
                                        if (serverUrun.SatisFiyati1 != yerelUrun.SatisFiyati1 && EtiketKontrolEdilsinmi == "1")
                                        {

                                            GorevGunlukKontrol = 0;
                                            // The wholesale-price task closed just above was saved
                                            // with Drum "1" first, so this lookup for an open task
                                            // for the barcode does not pick it up again.
                                            var EtiketKontrol = serverDb.GorevlerDb.FirstOrDefault(x => x.G2 == yerelUrun.UrunBarkod && x.Drum == "0");

                                            if (EtiketKontrol != null && EtiketKontrolEdilsinmi == "1")
                                            {

                                                EtiketKontrol.G1 = yerelUrun.UrunBarkod + ".jpg";
                                                EtiketKontrol.Aciklama = "Etiketi Çıkartın";
                                                // A reopened task stores the new local price in
                                                // EtiketKontrol. A newly created task below stores
                                                // the old server price there instead.
                                                EtiketKontrol.EtiketKontrol = yerelUrun.SatisFiyati1.ToString();
                                                EtiketKontrol.Faturaislemleri = serverUrun.UrunId.ToString();
                                                EtiketKontrol.Drum = "0";
                                                serverDb.SaveChanges();
                                            }



                                            else if (yerelUrun.Aciklama == "Etiket Çıkacak")
                                            {
                                                // A new task is created only when no open task
                                                // exists whose G2 equals the product's Grup3 and
                                                // whose EtiketKontrol and G4 both differ from the
                                                // new price text. The price is compared as text from
                                                // ToString, so the culture's decimal separator
                                                // affects the match.
                                                if (!serverDb.GorevlerDb.Any(x => x.EtiketKontrol != yerelUrun.SatisFiyati1.ToString() && x.G2 == yerelUrun.Grup3 && x.Drum == "0" && x.G4 != (yerelUrun.SatisFiyati1.ToString())))

                                                {

                                                    // A null product name throws at the length check
                                                    // below, and the pass ends in the catch.
                                                    var urun = new GorevlerDb();
                                                    // FiyatKontrol keeps at most 95 characters of the
                                                    // name. A 120-character name is cut to its first 95.
                                                    if (yerelUrun.UrunAdi.Length > 95)
                                                    {
                                                        urun.FiyatKontrol = yerelUrun.UrunAdi.Substring(0, 95);
                                                    }
                                                    else
                                                    {
                                                        urun.FiyatKontrol = yerelUrun.UrunAdi;
                                                    }


                                                    urun.Sube = subeNumarasi;
                                                    urun.Kullanici = "Reyon Görevlisi";
                                                    urun.G2 = yerelUrun.UrunBarkod;
                                                    // Convert.ToString gives an empty string for a null
                                                    // price.
                                                    urun.G3 = Convert.ToString(yerelUrun.SatisFiyati1);
                                                    urun.G4 = Convert.ToString(yerelUrun.SatisFiyati2);
                                                    urun.G1 = yerelUrun.UrunBarkod + ".jpg";
                                                    urun.Aciklama = "Etiketi Çıkartın";

                                                    // EtiketKontrol stores the old server price, because
                                                    // serverUrun has not been updated yet. G3 and G4
                                                    // store the new local prices.
                                                    urun.EtiketKontrol = serverUrun.SatisFiyati1.ToString();

                                                    urun.Faturaislemleri = serverUrun.UrunId.ToString();
                                                    urun.Tarih = DateTime.Now;
                                                    urun.Drum = "0";
                                                    serverDb.GorevlerDb.Add(urun);
                                                    serverDb.SaveChanges();




                                                }



                                            }


                                        }
                                        else
                                        {
                                            // && binds tighter than ||, so this reads as Çıktı ||
                                            // (Çıkartın && setting is "1"). A product marked
                                            // "Etiketi Çıktı" enters this block even when the
                                            // label setting is off.
                                            if ((yerelUrun.Aciklama == ("Etiketi Çıktı") || (yerelUrun.Aciklama == ("Etiketi Çıkartın")) && EtiketKontrolEdilsinmi == "1"))
                                            {




                                                // An open task for the barcode is advanced by the
                                                // local note. "Etiketi Çıktı" closes the task (Drum
                                                // "1") and clears the local note. "Etiketi Çıkartın"
                                                // only sets or keeps the task text, filling G1 from
                                                // the image URL when G1 is empty.
                                                var EtiketKontrol = serverDb.GorevlerDb.FirstOrDefault(x => x.G2 == yerelUrun.UrunBarkod && x.Drum == "0");

                                                if (EtiketKontrol != null)
                                                {
                                                    if (yerelUrun.ResimUrl != null && EtiketKontrol.G1 == null && yerelUrun.Aciklama == ("Etiketi Çıktı"))
                                                    {
                                                        EtiketKontrol.G1 = yerelUrun.ResimUrl;
                                                        EtiketKontrol.Drum = "1";
                                                        // Clearing the local note here also clears the
                                                        // server note. serverUrun.Aciklama is copied from
                                                        // yerelUrun.Aciklama further down in this update,
                                                        // and the local row is saved with the checkpoint.
                                                        yerelUrun.Aciklama = ("");
                                                    }
                                                    else if (yerelUrun.ResimUrl != null && EtiketKontrol.G1 == null && yerelUrun.Aciklama == "Etiketi Çıkartın")
                                                    {
                                                        EtiketKontrol.Aciklama = "Etiketi Çıkartın";
                                                        EtiketKontrol.G1 = yerelUrun.ResimUrl;
                                                    }
                                                    else if (EtiketKontrol.G1 != null && yerelUrun.Aciklama == "Etiketi Çıkartın")
                                                    {
                                                        EtiketKontrol.Aciklama = "Etiketi Çıkartın";

                                                    }
                                                    else if (EtiketKontrol.G1 != null && yerelUrun.Aciklama == "Etiketi Çıktı")
                                                    {

                                                        EtiketKontrol.Aciklama = "Etiketi Çıktı";
                                                        EtiketKontrol.Drum = "1";
                                                        yerelUrun.Aciklama = "";
                                                    }
                                                    else if (yerelUrun.ResimUrl == null && yerelUrun.Aciklama == ("Etiketi Çıktı"))
                                                    {

                                                        EtiketKontrol.Drum = "1";
                                                        yerelUrun.Aciklama = "";
                                                    }

                                                    serverDb.SaveChanges();
                                                }
                                                else if (yerelUrun.Aciklama == "Etiketi Çıkartın")
                                                {
                                                    // With no open task for the barcode, an "Etiketi
                                                    // Çıkartın" note creates one, under the same Grup3
                                                    // check as the price-change path.
                                                    if (!serverDb.GorevlerDb.Any(x => x.EtiketKontrol != yerelUrun.SatisFiyati1.ToString() && x.G2 == yerelUrun.Grup3 && x.Drum == "0" && x.G4 != (yerelUrun.SatisFiyati1.ToString())))

                                                    {

                                                        var urun = new GorevlerDb();
                                                        if (yerelUrun.UrunAdi.Length > 95)
                                                        {
                                                            urun.FiyatKontrol = yerelUrun.UrunAdi.Substring(0, 95);
                                                        }
                                                        else
                                                        {
                                                            urun.FiyatKontrol = yerelUrun.UrunAdi;
                                                        }


                                                        urun.Sube = subeNumarasi;
                                                        urun.Kullanici = "Reyon Görevlisi";
                                                        urun.G2 = yerelUrun.UrunBarkod;
                                                        urun.G3 = Convert.ToString(yerelUrun.SatisFiyati1);
                                                        urun.G4 = Convert.ToString(yerelUrun.SatisFiyati2);
                                                        urun.G1 = yerelUrun.UrunBarkod + ".jpg";
                                                        urun.Aciklama = "Etiketi Çıkartın";
                                                        urun.EtiketKontrol = serverUrun.SatisFiyati1.ToString();
                                                        urun.Faturaislemleri = serverUrun.UrunId.ToString();
                                                        urun.Tarih = DateTime.Now;
                                                        urun.Drum = "0";
                                                        serverDb.GorevlerDb.Add(urun);
                                                        serverDb.SaveChanges();




                                                    }


                                                }

                                                // Eğer Aciklama == "Etiketi Çıktı" ama serverde kayıt yoksa hiç kimseye dokunmayacağız. Görsel olarak etiketi çıkartın yazıyor.
                                                // Fakat arkaplanda başka bir işlem yapmanıza gerek yok

                                                else if (yerelUrun.Aciklama == ("Etiketi Çıktı")) { yerelUrun.Aciklama = ""; }



                                            }

                                        }
                                    }




                                    LogYaz(" yerelde ürün güncelleniyor aşama : E4 " + yerelUrun.UrunBarkod);

                                    // A null local stock is sent as 0.
                                    if (yerelUrun.StokMiktari == null)
                                    {
                                        serverUrun.StokMiktari = 0;
                                    }
                                    else
                                    {
                                        // The cast through float rounds the stock to single
                                        // precision before it is stored as double. For example,
                                        // 0.1 becomes 0.100000001490116.
                                        serverUrun.StokMiktari = (double)(float)yerelUrun.StokMiktari;
                                    }
                                    if (yerelUrun.SatilanMiktar == null)
                                    {
                                        yerelUrun.SatilanMiktar = 0;
                                    }
                                    // The server stock has just been set to the local stock, and
                                    // the unsent sold quantity is now taken off it. Local stock 10
                                    // with 3 sold gives 7 on the server.
                                    if (yerelUrun.SatilanMiktar != 0)
                                    {
                                        if (serverUrun.StokMiktari != null)
                                        {
                                            double? kontrolUrun;
                                            kontrolUrun = (serverUrun.StokMiktari - yerelUrun.SatilanMiktar);
                                            if (kontrolUrun != null)
                                            {
                                                serverUrun.StokMiktari = (double)(float)kontrolUrun;
                                            }
                                            else
                                            {
                                                serverUrun.StokMiktari = 0;
                                            }






                                            // kontrolStokMiktari is added on top of the local
                                            // stock only when it is non-zero and larger than the
                                            // local stock. Local 5 with kontrolStokMiktari 20
                                            // gives 25, and that is saved right away with a fresh
                                            // islemTarih.
                                            if (kontrolStokMiktari != 0)
                                            {
                                                if (kontrolStokMiktari > yerelUrun.StokMiktari)
                                                {
                                                    // This replaces the after-sales value set just
                                                    // above. The sum uses the local stock before the
                                                    // sold quantity is taken off. With local stock 5, 3
                                                    // sold and kontrolStokMiktari 20, the server gets
                                                    // 25, not 22, and 25 is then copied back to the
                                                    // local row.
                                                    serverUrun.StokMiktari = kontrolStokMiktari + yerelUrun.StokMiktari;
                                                    serverUrun.islemTarih = DateTime.Now;
                                                    serverDb.SaveChanges();
                                                }

                                            }
                                            if (otoSparisKontrol == 1)
                                            {
                                                // An automatic reorder line is raised when the stock
                                                // after sales is at or below KritikSeviye.
                                                // KritikSeviye is set to 1 on every update below, so
                                                // after the first sync the threshold is 1. A null
                                                // kontrolUrun or KritikSeviye makes the comparison
                                                // false, and no line is raised.
                                                if (kontrolUrun <= serverUrun.KritikSeviye)
                                                {
                                                    // The check for an existing line is limited to this
                                                    // barcode and this branch and to rows with
                                                    // SiparisDurumu not equal to 1.
                                                    var tSatirKontrol = serverDb.StokGirisRaporUrunler.FirstOrDefault(a => a.Barkod == yerelUrun.UrunBarkod &&
                                                   a.SubeNo == subeNumarasi &&
                                                    a.SiparisDurumu != 1);
                                                    if (tSatirKontrol == null)
                                                    {

                                                        var db = new StokGirisRaporUrunler();
                                                        db.Barkod = serverUrun.UrunBarkod;
                                                        db.Ad = serverUrun.UrunAdi;
                                                        db.Fiyat = 0;
                                                        db.ResimUrl = serverUrun.ResimUrl;
                                                        // The order quantity is the maximum level.
                                                        // Convert.ToInt32 rounds half to even (12.5 gives
                                                        // 12, 13.5 gives 14), and a null value gives 0.
                                                        db.Miktar = Convert.ToInt32(serverUrun.MaximumSeviye);
                                                        db.iskonto = 20;
                                                        db.SiparisDurumu = 1;
                                                        db.FirmaAdiG1 = yerelUrun.Grup1;
                                                        db.KategoriG2 = yerelUrun.Grup2;
                                                        db.odemeSekli = "Nakit";
                                                        db.islemTarih = DateTime.Now;
                                                        db.SubeNo = subeNumarasi;
                                                        serverDb.StokGirisRaporUrunler.Add(db);
                                                        serverDb.SaveChanges();
                                                    }
                                                }

                                            }







                                            // The computed server stock is copied back and the
                                            // sold quantity is reset to 0. Without this, the same
                                            // sales would be subtracted again on the next pass.
                                            yerelUrun.StokMiktari = serverUrun.StokMiktari;
                                            yerelUrun.SatilanMiktar = 0;


                                            // The local stock is saved here already reduced, with
                                            // sales at 0, before the main server save further
                                            // down. If a later step for this product throws, the
                                            // checkpoint has not moved. The next pass reads the
                                            // row again and sends the reduced stock with nothing
                                            // left to subtract, so the sales are not taken off
                                            // twice.
                                            localDb.SaveChanges();



                                        }
                                    }
                                    //localDB'de var olan fiyat server fiyatına eşit değilse
                                    //localdeki satışFiyat1 != server satısFiyat1
                                    if (yerelUrun.SatisFiyati1 != serverUrun.SatisFiyati1 && yerelUrun.Grup3 != null && yerelUrun.Grup3 != "")  // Eğer Grup3 boş değilse ve localdekiyle uyuşmuyorsa eşitler 
                                    {
                                        // A Grup3 starting with "_" only loses its underscore in
                                        // this pass. The group price spread below is skipped for
                                        // it, and the next change of this product runs with the
                                        // cleaned group name.
                                        if (yerelUrun.Grup3.StartsWith("_")) //Eğer grup3 başı "_" ile başlıyorsa altçizgiyi sil grup3 başını eşitle
                                        {
                                            yerelUrun.Grup3 = yerelUrun.Grup3.Substring(1);
                                            localDb.SaveChanges();
                                        }


                                        else
                                        {
                                            //----------
                                            double serverFiyat = (double)serverUrun.SatisFiyati1;
                                            // If either price is null, the cast above or on this
                                            // line throws. The pass then ends in the catch before
                                            // the server prices for this product are written.
                                            double localFiyat = (double)yerelUrun.SatisFiyati1;

                                            // A zero price is replaced with 1 only for the ratio,
                                            // so the division never divides by zero. The stored
                                            // prices stay as they are.
                                            if (serverFiyat == 0) serverFiyat = 1;
                                            if (localFiyat == 0) localFiyat = 1;

                                            // oran is the new price over the old server price. A
                                            // local price of 12 against a server price of 10 gives
                                            // 1.2. A server price of 0 against a local 12 gives
                                            // 12.
                                            double oran = localFiyat / serverFiyat;
                                            // The members are matched on serverUrun.SatisFiyati1
                                            // while it still holds the old server price. The four
                                            // server prices are only overwritten after this block.
                                            // Moving those assignments above this query would make
                                            // members match the new price instead, and the wrong
                                            // products would be repriced.
                                            var urunler = localDb.Urunler
                                                .Where(x => x.Grup3 == yerelUrun.Grup3 && x.UrunBarkod != yerelUrun.UrunBarkod)
                                                .ToList(); // tüm grup ürünlerini localden çek
                                            foreach (var urun in urunler)
                                            {
                                                // Group members still at the product's old server
                                                // price take over all four new prices, locally and
                                                // on the server. The others are not repriced. They
                                                // get an "Oran_<ratio>" note, such as "Oran_1.2",
                                                // unless they carry "Birleştirme Onaylandı", which
                                                // becomes "Etiket Çıktı".
                                                if (urun.SatisFiyati1 == serverUrun.SatisFiyati1)
                                                {
                                                    if (urun.UrunBarkod != yerelUrun.UrunBarkod)
                                                    {
                                                        urun.SatisFiyati1 = yerelUrun.SatisFiyati1;
                                                        urun.SatisFiyati2 = yerelUrun.SatisFiyati2;
                                                        urun.SatisFiyati3 = yerelUrun.SatisFiyati3;
                                                        urun.SatisFiyati4 = yerelUrun.SatisFiyati4;
                                                        urun.Tarih = DateTime.Now;

                                                        // VarUrun değişkenini burada tanımlayın
                                                        var VarUrun = serverDb.Urunler.FirstOrDefault(x => x.UrunBarkod == urun.UrunBarkod);
                                                        if (VarUrun != null)
                                                        {
                                                            VarUrun.SatisFiyati1 = yerelUrun.SatisFiyati1;
                                                            VarUrun.SatisFiyati2 = yerelUrun.SatisFiyati2;
                                                            VarUrun.SatisFiyati3 = yerelUrun.SatisFiyati3;
                                                            VarUrun.SatisFiyati4 = yerelUrun.SatisFiyati4;
                                                            VarUrun.Grup3 = yerelUrun.Grup3;
                                                            VarUrun.Tarih = DateTime.Now;
                                                            serverDb.SaveChanges();
                                                            localDb.SaveChanges();
                                                        }
                                                    }



                                                }
                                                else if (urun.Aciklama != "Birleştirme Onaylandı")
                                                {
                                                    if (urun.UrunBarkod != yerelUrun.UrunBarkod)
                                                    {
                                                        // oran.ToString uses the current culture and is not
                                                        // rounded. A comma may appear as the decimal
                                                        // separator, and 12 against 9 gives a long run of 3s
                                                        // after it.
                                                        urun.Aciklama = "Oran_" + oran.ToString();
                                                        localDb.SaveChanges();
                                                    }
                                                }
                                                else
                                                {
                                                    urun.Aciklama = "Etiket Çıktı";
                                                    localDb.SaveChanges();
                                                }

                                            }
                                        }

                                        // A null local price is sent to the server as 0.
                                        serverUrun.SatisFiyati1 = yerelUrun.SatisFiyati1 ?? 0;
                                        serverUrun.SatisFiyati2 = yerelUrun.SatisFiyati2 ?? 0;
                                        serverUrun.SatisFiyati3 = yerelUrun.SatisFiyati3 ?? 0;
                                        serverUrun.SatisFiyati4 = yerelUrun.SatisFiyati4 ?? 0;


                                        LogYaz(" Yerelde Grup güncelleme yapılıyor  " + yerelUrun.UrunBarkod);

                                    }
                                    else
                                    {
                                        serverUrun.SatisFiyati1 = yerelUrun.SatisFiyati1 ?? 0;
                                        serverUrun.SatisFiyati2 = yerelUrun.SatisFiyati2 ?? 0;
                                        serverUrun.SatisFiyati3 = yerelUrun.SatisFiyati3 ?? 0;
                                        serverUrun.SatisFiyati4 = yerelUrun.SatisFiyati4 ?? 0;
                                    }
                                    // After this, MaximumSeviye on an updated product is never
                                    // null. A missing local level is stored as 0, so the order
                                    // request handling below sends a quantity of 0 rather than
                                    // falling back to 12.
                                    serverUrun.MaximumSeviye = yerelUrun.MaximumSeviye ?? 0;
                                    // KritikSeviye is overwritten with 1 on every update, whatever
                                    // the local value is. This feeds the reorder check above on
                                    // later passes.
                                    serverUrun.KritikSeviye = 1;
                                    // EnSonGuncelleyenSube is set to the branch number here, and
                                    // the save right after stores it. It is replaced with
                                    // GuncelleyenSube further down before the final save.
                                    serverUrun.EnSonGuncelleyenSube = subeNumarasi.ToString();
                                    serverDb.SaveChanges();

                                    // An empty, whitespace-only or "Seçilmedi" category is treated
                                    // as missing. In that case a category is worked out from the
                                    // product name and the category list, and the result is
                                    // written back to the local row so both sides hold the same
                                    // value. A null result is stored as "".
                                    var hamGrup = yerelUrun.Grup2?.Trim();
                                    // "SEÇİLMEDİ" uses the dotted capital İ, which an ordinal
                                    // case-insensitive comparison keeps apart from i, so the two
                                    // spellings are checked separately. Case variants such as
                                    // "SEÇILMEDI" or "seçilmedi" match the second check.
                                    if (!string.IsNullOrWhiteSpace(hamGrup)
                                        && !hamGrup.Equals("SEÇİLMEDİ", StringComparison.OrdinalIgnoreCase)
                                        && !hamGrup.Equals("Seçilmedi", StringComparison.OrdinalIgnoreCase))
                                    {
                                        serverUrun.Grup2 = yerelUrun.Grup2;
                                    
                                    }
                                    else
                                    {
                                        serverUrun.Grup2 = KategoriyeAyir(yerelUrun.UrunAdi, unitsList) ?? "";
                                        yerelUrun.Grup2 = serverUrun.Grup2;
                                      
                                    }


                                    serverUrun.Aciklama = yerelUrun.Aciklama;


                                    serverUrun.Kullanici = yerelUrun.Kullanici;
                                    serverUrun.Tarih = yerelUrun.Tarih;

                                    serverUrun.GirisTarihi = yerelUrun.GirisTarihi;

                                    serverUrun.KarOrani = yerelUrun.KarOrani;
                                    serverUrun.kayitKontrol = true;
                                    serverUrun.islemTarih = DateTime.Now;
                                    serverUrun.EnSonGuncelleyenSube = GuncelleyenSube;
                                    if (yerelUrun.KutuiciAdet != null)
                                    {
                                        serverUrun.KutuiciAdet = yerelUrun.KutuiciAdet;
                                    }
                                    else
                                    {


                                        // A missing units-per-box value is stored as 1.
                                        serverUrun.KutuiciAdet = 1;

                                    }
                                    // The checkpoint moves to this product's islemTarih. The local
                                    // save comes first, then the server save.
                                    localDatabaseConfig.UrunlerYereleKayitTarih = yerelUrun.islemTarih;

                                    //------
                                    // 7) Değişiklikleri kaydet
                                    localDb.SaveChanges();
                                    serverDb.SaveChanges();
                                    UrunYeniKayitEkranaYazdir(serverUrun.UrunAdi, "Servere Güncellendi");
                                    // syc12 is not reset in this method, so the count shown keeps
                                    // growing across passes.
                                    syc12++;
                                    urunServerSayacEkranaYazdir(syc12.ToString());
                                    var Tarih = yerelUrun.islemTarih;
                                    UrunServerTarihEkranaYazdir(Tarih.ToString());



                                }
                                if (serverUrun != null)
                                {
                                    // For an updated product, serverUrun.Aciklama was already
                                    // overwritten with the local note a few steps above. This
                                    // check therefore matches only when the local note reads
                                    // "Sipariş Geç" plus this branch's number. For a product
                                    // inserted in this pass, serverUrun is still null here and the
                                    // check is skipped.
                                    LogYaz("Ürün Sipariş Kontrol " + yerelUrun.UrunBarkod);
                                    // A server note of "Sipariş Geç" followed by this branch's
                                    // number asks for an order. An existing row with the same
                                    // barcode, from any branch, is updated. Otherwise a new row is
                                    // added.
                                    if (serverUrun.Aciklama == "Sipariş Geç" + subeNumarasi)
                                    {
                                        var ServerSepetKontrol = serverDb.StokGirisRaporUrunler.FirstOrDefault(a => a.Barkod == serverUrun.UrunBarkod);
                                        var localSepetKontrol = localDb.StokGirisRaporUrunler.FirstOrDefault(a => a.Barkod == serverUrun.UrunBarkod);
                                        if (ServerSepetKontrol == null)
                                        {

                                            var db = new StokGirisRaporUrunler();
                                            db.Barkod = serverUrun.UrunBarkod;
                                            db.Ad = serverUrun.UrunAdi;
                                            db.Fiyat = 0;
                                            if (serverUrun.ResimUrl != null)
                                            {
                                                db.ResimUrl = serverUrun.ResimUrl;
                                            }
                                            if (serverUrun.MaximumSeviye != null)
                                            {
                                                // When the level has a fractional part, this cast
                                                // drops it, so 12.9 gives 12. The automatic reorder
                                                // line above rounds with Convert.ToInt32 instead.
                                                db.Miktar = (int)serverUrun.MaximumSeviye;
                                            }
                                            else
                                            {
                                                // A missing maximum level defaults the order
                                                // quantity to 12 and also writes 12 back to the
                                                // product.
                                                db.Miktar = 12;
                                                serverUrun.MaximumSeviye = 12;
                                            }


                                            db.iskonto = 20;
                                            db.SiparisDurumu = 1;
                                            db.SiparisOnay = 0;
                                            db.UrunKabul = "1";
                                            db.FirmaAdiG1 = yerelUrun.Grup1;
                                            db.KategoriG2 = yerelUrun.Grup2;
                                            db.odemeSekli = "Nakit";

                                            db.islemTarih = DateTime.Now;
                                            db.SubeNo = subeNumarasi;
                                            serverDb.StokGirisRaporUrunler.Add(db);
                                            serverDb.SaveChanges();

                                        }
                                        else
                                        {

                                            ServerSepetKontrol.Barkod = serverUrun.UrunBarkod;
                                            ServerSepetKontrol.Ad = serverUrun.UrunAdi;

                                            if (serverUrun.ResimUrl != null)
                                            {
                                                ServerSepetKontrol.ResimUrl = serverUrun.ResimUrl;
                                            }

                                            if (serverUrun.MaximumSeviye != null)
                                            {
                                                ServerSepetKontrol.Miktar = (int)serverUrun.MaximumSeviye;
                                            }
                                            else
                                            {
                                                ServerSepetKontrol.Miktar = 12;
                                                serverUrun.MaximumSeviye = 12;
                                            }


                                            ServerSepetKontrol.iskonto = 20;
                                            ServerSepetKontrol.SiparisDurumu = 1;
                                            ServerSepetKontrol.SiparisOnay = 0;
                                            ServerSepetKontrol.FirmaAdiG1 = yerelUrun.Grup1;
                                            ServerSepetKontrol.KategoriG2 = yerelUrun.Grup2;
                                            ServerSepetKontrol.odemeSekli = "Nakit";

                                            ServerSepetKontrol.islemTarih = DateTime.Now;
                                            // An existing basket row is found by barcode alone. It
                                            // is moved to this branch and its order flags are
                                            // reset, whichever branch created it.
                                            ServerSepetKontrol.SubeNo = subeNumarasi;
                                            serverDb.SaveChanges();
                                        }


                                        // The note is switched to "Sipariş Verildi" on both sides,
                                        // so the same request is not placed again on the next
                                        // pass.
                                        serverUrun.Aciklama = ("Sipariş Verildi");
                                        yerelUrun.Aciklama = ("Sipariş Verildi");

                                        localDb.SaveChanges();
                                        serverDb.SaveChanges();
                                    }
                                }
                                if (yerelUrun != null && serverUrun == null && TemsilBarkod != "Sil")
                                {





                                    var urun = new Urunler();

                                    urun.UrunAdi = yerelUrun.UrunAdi;
                                    urun.UrunBarkod = yerelUrun.UrunBarkod;
                                    urun.Birim = yerelUrun.Birim;

                                    // The VAT rate of a new product is taken from KdvTutari
                                    // rounded to an integer, half to even. It is then snapped to
                                    // the nearest configured rate above 0. With rates 1, 10 and
                                    // 20, an incoming 18 becomes 20. On a tie, the earlier rate
                                    // wins because OrderBy is stable: with rates 10 and 20, 15
                                    // becomes 10. With no rate configured, the rounded value is
                                    // kept.
                                    int gelenKdv = Convert.ToInt32(yerelUrun.KdvTutari);
                                    // If KdvTutari is null, Convert.ToInt32 gives 0. That is not a
                                    // configured rate, so it is snapped like any other value: with
                                    // rates 1, 10 and 20 it becomes 1.
                                    int[] gecerliKdvler = new int[] { kdvOran1, kdvOran2, kdvOran3, kdvOran4 }
                                    .Where(x => x > 0) // aktif kdv oranları
                                    .ToArray();

                                    if (gecerliKdvler.Length > 0 && !gecerliKdvler.Contains(gelenKdv))
                                    {
                                        // eşleşme yoksa en yakın olanı seç
                                        gelenKdv = gecerliKdvler.OrderBy(x => Math.Abs(x - gelenKdv)).First();
                                    }


                                    urun.KdvOrani = gelenKdv;
                                    urun.KdvTutari = yerelUrun.KdvTutari;


                                    if (yerelUrun.AlisFiyati == 0)
                                    {
                                        // This is the same margin back-calculation as for updates.
                                        // 118 at an 18% margin gives 100.
                                        urun.AlisFiyati = yerelUrun.SatisFiyati1 / (((double)FirmaOrtalamaKarOran / 100) + 1);
                                    }
                                    else
                                    {
                                        urun.AlisFiyati = yerelUrun.AlisFiyati;
                                    }

                                    urun.SatisFiyati1 = yerelUrun.SatisFiyati1;
                                    urun.SatisFiyati2 = yerelUrun.SatisFiyati2;
                                    urun.SatisFiyati3 = yerelUrun.SatisFiyati3;
                                    urun.SatisFiyati4 = yerelUrun.SatisFiyati4;

                                    urun.Grup1 = yerelUrun.Grup1;

                                    // override bad grup2 using local unit DB (UrunKategori)
                                    var grupHam = yerelUrun.Grup2?.Trim();
                                    if (!string.IsNullOrWhiteSpace(grupHam)
                                        && !grupHam.Equals("SEÇİLMEDİ", StringComparison.OrdinalIgnoreCase)
                                        && !grupHam.Equals("Seçilmedi", StringComparison.OrdinalIgnoreCase))
                                    {
                                        urun.Grup2 = yerelUrun.Grup2; // valid local category
                                    }
                                    else
                                    {
                                        urun.Grup2 = KategoriyeAyir(yerelUrun.UrunAdi, unitsList) ?? "";
                                    }
                                    yerelUrun.Grup2 = urun.Grup2;
                                    urun.Aciklama = yerelUrun.Aciklama;

                                    // A new server product takes the local KritikSeviye. Every
                                    // later update sets the server value to 1, so the local
                                    // threshold only applies until the product's first update.
                                    urun.KritikSeviye = yerelUrun.KritikSeviye;
                                    urun.MaximumSeviye = yerelUrun.MaximumSeviye;

                                    urun.Kullanici = yerelUrun.Kullanici;
                                    urun.Tarih = yerelUrun.Tarih;

                                    if (yerelUrun.SatilanMiktar != 0 && yerelUrun.SatilanMiktar != null)
                                    {
                                        if (yerelUrun.StokMiktari == null)
                                        {
                                            yerelUrun.StokMiktari = 0;

                                        }
                                        // A new server product with unsent sales starts at the local
                                        // stock minus the sold quantity. Local 10 with 3 sold gives
                                        // 7, and local stock and sales are overwritten to match.
                                        urun.StokMiktari = yerelUrun.StokMiktari - yerelUrun.SatilanMiktar;
                                        yerelUrun.StokMiktari = urun.StokMiktari;
                                        yerelUrun.SatilanMiktar = 0;

                                        SatisEkranaYazdir(yerelUrun.UrunAdi, "SatışYapıldı", DateTime.Now.ToString());
                                        // The local stock is saved already reduced, with sales at
                                        // 0, before the server insert. If the insert then fails,
                                        // the checkpoint has not moved. The next pass reads the
                                        // row again and sends the reduced stock with no sales left
                                        // to subtract.
                                        localDb.SaveChanges();
                                    }
                                    else
                                    {
                                        if (yerelUrun.SatilanMiktar == null)
                                        {
                                            yerelUrun.SatilanMiktar = 0;

                                        }
                                        // Without sales, the local stock is copied to the new
                                        // server row as it is, null included.
                                        urun.StokMiktari = yerelUrun.StokMiktari;
                                    }

                                    urun.GirisTarihi = yerelUrun.GirisTarihi;

                                    urun.KarOrani = yerelUrun.KarOrani;
                                    urun.ResimUrl = yerelUrun.ResimUrl;
                                    urun.kayitKontrol = true;
                                    urun.islemTarih = DateTime.Now;

                                    urun.EnSonGuncelleyenSube = GuncelleyenSube;

                                    if (yerelUrun.KutuiciAdet != null)
                                    {
                                        urun.KutuiciAdet = yerelUrun.KutuiciAdet;
                                    }
                                    else
                                    {
                                        urun.KutuiciAdet = 1;
                                    }

                                    // The local row is marked as sent. The checkpoint moves to its
                                    // islemTarih in the same local save.
                                    yerelUrun.kayitKontrol = true;
                                    localDatabaseConfig.UrunlerYereleKayitTarih = yerelUrun.islemTarih;
                                    serverDb.Urunler.Add(urun);
                                    // The server insert is saved before the local save that moves
                                    // the checkpoint. If the local save then fails, the next pass
                                    // reads the row again. It finds the new server row by barcode
                                    // and takes the update path instead of inserting a second row.
                                    serverDb.SaveChanges();
                                    (localDb).SaveChanges();
                                    // UrunId is only filled after SaveChanges, because the server
                                    // assigns it.
                                    var VarOlanUrunBarkod = urun.UrunId;

                                    // An open task for this barcode is reopened as "Etiketi
                                    // Çıkartın" only when the label setting is "1".
                                    var UrunEtiket = serverDb.GorevlerDb.FirstOrDefault(x => x.G2 == yerelUrun.UrunBarkod && x.Drum == "0");
                                    if (UrunEtiket != null && EtiketKontrolEdilsinmi == "1")
                                    {

                                        UrunEtiket.G1 = yerelUrun.UrunBarkod + ".jpg";
                                        UrunEtiket.Aciklama = "Etiketi Çıkartın";
                                        UrunEtiket.Drum = "0";
                                        serverDb.SaveChanges();
                                    }


                                    else if (yerelUrun.Aciklama == "Etiketi Çıkartın" && EtiketKontrolEdilsinmi == "1")
                                    {
                                        if (!serverDb.GorevlerDb.Any(x => x.EtiketKontrol != yerelUrun.SatisFiyati1.ToString() && x.G2 == yerelUrun.Grup3 && x.Drum == "0" && x.G4 != (yerelUrun.SatisFiyati1.ToString())))

                                        {

                                            var sayac = new GorevlerDb();
                                            if (yerelUrun.UrunAdi.Length > 95)
                                            {
                                                sayac.FiyatKontrol = yerelUrun.UrunAdi.Substring(0, 95);
                                            }
                                            else
                                            {
                                                sayac.FiyatKontrol = yerelUrun.UrunAdi;
                                            }


                                            sayac.Sube = subeNumarasi;
                                            sayac.Kullanici = "Reyon Görevlisi";
                                            sayac.G2 = yerelUrun.UrunBarkod;
                                            sayac.G3 = Convert.ToString(yerelUrun.SatisFiyati1);
                                            sayac.G4 = Convert.ToString(yerelUrun.SatisFiyati2);
                                            sayac.G1 = yerelUrun.UrunBarkod + ".jpg";
                                            sayac.Aciklama = "Etiketi Çıkartın";
                                            // A new product has no earlier server price, so
                                            // EtiketKontrol holds the new price, the same value as
                                            // G3.
                                            sayac.EtiketKontrol = urun.SatisFiyati1.ToString();

                                            sayac.Faturaislemleri = urun.UrunId.ToString();
                                            sayac.Tarih = DateTime.Now;
                                            sayac.Drum = "0";
                                            serverDb.GorevlerDb.Add(sayac);
                                            serverDb.SaveChanges();




                                        }


                                    }
                                    LogYaz("Servere Kayıt işlemi yapılıyor : " + yerelUrun.UrunBarkod);
                                    GorevGunlukKontrol = 0;
                                    UrunYeniKayitEkranaYazdir(urun.UrunAdi, "Servere Yeni Kayıt Oluşturuldu");
                                    // syc13 is not reset in this method either, so the count of
                                    // new server products keeps growing across passes.
                                    syc13++;
                                    urunServerSayacEkranaYazdir(syc13.ToString());
                                    var Tarih = yerelUrun.islemTarih;
                                    UrunServerTarihEkranaYazdir(Tarih.ToString());
                                }
                                // This is a deletion marker. The server row with the real barcode,
                                // the part after "Sil", is renamed to "Sil" + barcode and
                                // "Silinmiş Ürün" instead of being removed. Its islemTarih is
                                // taken from the local marker.
                                if (TemsilBarkod == "Sil")
                                {
                                    if (!string.IsNullOrEmpty(yerelUrun.UrunBarkod) && yerelUrun.UrunBarkod.Length >= 3)
                                    {

                                        // A marker that is exactly "Sil" gives an empty barcode
                                        // here, so only a server row with an empty barcode would
                                        // be renamed.
                                        var OrjinalYBarkod = yerelUrun.UrunBarkod.Substring(3);
                                        var VarUrun = serverDb.Urunler
                                            .FirstOrDefault(a => a.UrunBarkod == OrjinalYBarkod);

                                        if (VarUrun != null)
                                        {
                                            // After the rename, no server row carries the original
                                            // barcode. A product later saved with that barcode
                                            // takes the new-product path and gets a fresh server
                                            // row.
                                            var DeğerKontrol = ("Sil" + VarUrun.UrunBarkod);
                                            VarUrun.UrunBarkod = DeğerKontrol;
                                            VarUrun.UrunAdi = "Silinmiş Ürün";
                                            VarUrun.EnSonGuncelleyenSube = GuncelleyenSube;
                                            VarUrun.islemTarih = yerelUrun.islemTarih;
                                            UrunYeniKayitEkranaYazdir((yerelUrun.UrunAdi), "Servere Silindi");
                                        }
                                        // Deletions move YBarkodServereKayitTarih, not the product
                                        // checkpoint, even when no server row matched.
                                        localDatabaseConfig.YBarkodServereKayitTarih = yerelUrun.islemTarih;
                                        // The product checkpoint is not moved for a deletion
                                        // marker. If no newer product moves it past the marker,
                                        // the marker is read again on the next pass. By then the
                                        // server row already carries the "Sil" barcode, so the
                                        // lookup finds nothing to rename and only
                                        // YBarkodServereKayitTarih is written again.
                                        localDb.SaveChanges();

                                        serverDb.SaveChanges();
                                    }
                                    LogYaz("Ürün Siliniyor " + yerelUrun.UrunBarkod);

                                }


                                takilanUrun = null;
                            }
                        }

                        // Branch "2" runs the same flow against the Urunler2 table.
                        if (subeNumarasi == "2")
                        {
                            // Same oldest-first order as the other branch, so the checkpoint only
                            // moves forward.
                            for (int i = localList.Count - 1; i >= 0; i--)
                            {
                                var yerelUrun = localList[i];
                                //Silmede kullanacağız.
                                if (!string.IsNullOrEmpty(yerelUrun.UrunBarkod) && yerelUrun.UrunBarkod.Length >= 3)
                                {

                                    TemsilBarkod = yerelUrun.UrunBarkod.Substring(0, 3);
                                }

                                var localDatabaseConfig = localDb.IslemKontrol.FirstOrDefault(a => a.Id == 1);
                                if (yerelUrun.UrunBarkod == takilanUrun)
                                {
                                    yerelUrun = localList.Skip(localList.Count - 2).Take(1).FirstOrDefault();


                                }
                                takilanUrun = yerelUrun.UrunBarkod;
                                Urunler2 serverUrun = serverDb.Urunler2
                                    .FirstOrDefault(a => a.UrunBarkod == yerelUrun.UrunBarkod);

                                // ---------- Server’dan çektiğin değerleri alıyorsun ----------
                                // serverUrun veritabanından gelen kayıt
                                if (serverUrun != null)
                                {


                                    if (serverUrun.StokMiktari == null)
                                    {
                                        serverUrun.StokMiktari = 0;
                                        serverDb.SaveChanges();
                                        var StokMiktariBos = serverUrun.UrunId;
                                    }
                                    else
                                    {
                                        var StokMiktariVar = serverUrun.UrunId;
                                    }


                                }


                                //-------Ürün işlemleri artan ürünler---


                                if (yerelUrun != null && serverUrun != null && TemsilBarkod != "Sil")
                                {
                                    serverUrun.UrunAdi = yerelUrun.UrunAdi;

                                    serverUrun.UrunBarkod = yerelUrun.UrunBarkod;

                                    if (yerelUrun.ResimUrl != null)
                                    {
                                        serverUrun.ResimUrl = yerelUrun.ResimUrl;
                                    }
                                    serverUrun.Birim = yerelUrun.Birim;
                                    serverUrun.KdvOrani = yerelUrun.KdvOrani;
                                    serverUrun.KdvTutari = yerelUrun.KdvTutari;


                                    if (yerelUrun.AlisFiyati == 0)
                                    {

                                        // Same margin back-calculation as the other branches: 118
                                        // at 18% gives 100.
                                        serverUrun.AlisFiyati = yerelUrun.SatisFiyati1 / (((double)FirmaOrtalamaKarOran / 100) + 1);
                                    }
                                    else
                                    {
                                        serverUrun.AlisFiyati = yerelUrun.AlisFiyati;
                                    }

                                    if (serverUrun.SatisFiyati1 != yerelUrun.SatisFiyati1)
                                    {
                                        var gorevDuzenlemeDB = serverDb.GorevlerDb.FirstOrDefault(x => x.G2 == yerelUrun.UrunBarkod && x.Aciklama == "Ürün Fiyatı Toptancıda Değişti" && x.Drum == "0");
                                        if (gorevDuzenlemeDB != null)
                                        {
                                            gorevDuzenlemeDB.Drum = "1";
                                            serverDb.SaveChanges();
                                        }



                                        // Same label-task handling as the other branches, keyed on
                                        // the price before the overwrite further down.
                                        if (serverUrun.SatisFiyati1 != yerelUrun.SatisFiyati1 && EtiketKontrolEdilsinmi == "1")
                                        {
                                            GorevGunlukKontrol = 0;
                                            var EtiketKontrol = serverDb.GorevlerDb.FirstOrDefault(x => x.G2 == yerelUrun.UrunBarkod && x.Drum == "0");

                                            if (EtiketKontrol != null && EtiketKontrolEdilsinmi == "1")
                                            {

                                                // Unlike the other branch, a reopened task here
                                                // keeps its existing EtiketKontrol and
                                                // Faturaislemleri values.
                                                EtiketKontrol.G1 = yerelUrun.UrunBarkod + ".jpg";
                                                EtiketKontrol.Aciklama = "Etiketi Çıkartın";
                                                EtiketKontrol.Drum = "0";
                                                serverDb.SaveChanges();
                                            }



                                            else if (yerelUrun.Aciklama == "Etiket Çıkacak")
                                            {
                                                if (!serverDb.GorevlerDb.Any(x => x.EtiketKontrol != yerelUrun.SatisFiyati1.ToString() && x.G2 == yerelUrun.Grup3 && x.Drum == "0" && x.G4 != (yerelUrun.SatisFiyati1.ToString())))

                                                {

                                                    var urun = new GorevlerDb();
                                                    if (yerelUrun.UrunAdi.Length > 95)
                                                    {
                                                        urun.FiyatKontrol = yerelUrun.UrunAdi.Substring(0, 95);
                                                    }
                                                    else
                                                    {
                                                        urun.FiyatKontrol = yerelUrun.UrunAdi;
                                                    }


                                                    urun.Sube = subeNumarasi;
                                                    urun.Kullanici = "Reyon Görevlisi";
                                                    urun.G2 = yerelUrun.UrunBarkod;
                                                    urun.G3 = Convert.ToString(yerelUrun.SatisFiyati1);
                                                    urun.G4 = Convert.ToString(yerelUrun.SatisFiyati2);
                                                    urun.G1 = yerelUrun.UrunBarkod + ".jpg";
                                                    urun.Aciklama = "Etiketi Çıkartın";
                                                    urun.EtiketKontrol = serverUrun.SatisFiyati1.ToString();
                                                    urun.Faturaislemleri = serverUrun.UrunId.ToString();
                                                    urun.Tarih = DateTime.Now;
                                                    urun.Drum = "0";
                                                    serverDb.GorevlerDb.Add(urun);
                                                    serverDb.SaveChanges();




                                                }



                                            }


                                        }
                                        else
                                        {
                                            // As above, && binds tighter than ||, so "Etiketi
                                            // Çıktı" enters even when the label setting is off.
                                            if ((yerelUrun.Aciklama == ("Etiketi Çıktı") || (yerelUrun.Aciklama == ("Etiketi Çıkartın")) && EtiketKontrolEdilsinmi == "1"))
                                            {




                                                var EtiketKontrol = serverDb.GorevlerDb.FirstOrDefault(x => x.G2 == yerelUrun.UrunBarkod && x.Drum == "0");

                                                if (EtiketKontrol != null)
                                                {
                                                    if (yerelUrun.ResimUrl != null && EtiketKontrol.G1 == null && yerelUrun.Aciklama == ("Etiketi Çıktı"))
                                                    {
                                                        EtiketKontrol.G1 = yerelUrun.ResimUrl;
                                                        EtiketKontrol.Drum = "1";
                                                        yerelUrun.Aciklama = ("");
                                                    }
                                                    else if (yerelUrun.ResimUrl != null && EtiketKontrol.G1 == null && yerelUrun.Aciklama == "Etiketi Çıkartın")
                                                    {
                                                        EtiketKontrol.Aciklama = "Etiketi Çıkartın";
                                                        EtiketKontrol.G1 = yerelUrun.ResimUrl;
                                                    }
                                                    else if (EtiketKontrol.G1 != null && yerelUrun.Aciklama == "Etiketi Çıkartın")
                                                    {
                                                        EtiketKontrol.Aciklama = "Etiketi Çıkartın";

                                                    }
                                                    else if (yerelUrun.Aciklama == ("Etiketi Çıktı"))
                                                    {
                                                        EtiketKontrol.G1 = yerelUrun.UrunBarkod + ".jpg";
                                                        EtiketKontrol.Aciklama = "Etiketi Çıktı";
                                                        EtiketKontrol.Drum = "1";
                                                        yerelUrun.Aciklama = "";
                                                    }

                                                    serverDb.SaveChanges();
                                                }
                                                else if (yerelUrun.Aciklama == "Etiketi Çıkartın")
                                                {
                                                    if (!serverDb.GorevlerDb.Any(x => x.EtiketKontrol != yerelUrun.SatisFiyati1.ToString() && x.G2 == yerelUrun.Grup3 && x.Drum == "0" && x.G4 != (yerelUrun.SatisFiyati1.ToString())))

                                                    {

                                                        var urun = new GorevlerDb();
                                                        if (yerelUrun.UrunAdi.Length > 95)
                                                        {
                                                            urun.FiyatKontrol = yerelUrun.UrunAdi.Substring(0, 95);
                                                        }
                                                        else
                                                        {
                                                            urun.FiyatKontrol = yerelUrun.UrunAdi;
                                                        }


                                                        urun.Sube = subeNumarasi;
                                                        urun.Kullanici = "Reyon Görevlisi";
                                                        urun.G2 = yerelUrun.UrunBarkod;
                                                        urun.G3 = Convert.ToString(yerelUrun.SatisFiyati1);
                                                        urun.G4 = Convert.ToString(yerelUrun.SatisFiyati2);
                                                        urun.G1 = yerelUrun.UrunBarkod + ".jpg";
                                                        urun.Aciklama = "Etiketi Çıkartın";
                                                        urun.EtiketKontrol = serverUrun.SatisFiyati1.ToString();
                                                        urun.Faturaislemleri = serverUrun.UrunId.ToString();
                                                        urun.Tarih = DateTime.Now;
                                                        urun.Drum = "0";
                                                        serverDb.GorevlerDb.Add(urun);
                                                        serverDb.SaveChanges();




                                                    }


                                                }

                                                else if (yerelUrun.Aciklama == ("Etiketi Çıktı")) { yerelUrun.Aciklama = ""; serverDb.SaveChanges(); }



                                            }

                                        }
                                    }




                                    LogYaz("Ürün Siliniyor işlem E8 : " + yerelUrun.UrunBarkod);

                                    // When the server stock is known, it is rebuilt from local
                                    // stock minus sales, as in the other branch. When it is null,
                                    // it is computed from local stock minus sales in the else
                                    // part, with no prior server value.
                                    if (serverUrun.StokMiktari != null)
                                    {
                                        if (yerelUrun.StokMiktari == null)
                                        {
                                            serverUrun.StokMiktari = 0;

                                        }
                                        else
                                        {
                                            serverUrun.StokMiktari = (double)(float)yerelUrun.StokMiktari;
                                        }
                                        if (yerelUrun.SatilanMiktar == null)
                                        {
                                            yerelUrun.SatilanMiktar = 0;

                                        }
                                        if (yerelUrun.SatilanMiktar != 0)
                                        {
                                            if (serverUrun.StokMiktari != null)
                                            {
                                                double? kontrolUrun;
                                                kontrolUrun = (serverUrun.StokMiktari - yerelUrun.SatilanMiktar);
                                                if (kontrolUrun != null)
                                                {
                                                    serverUrun.StokMiktari = (double)(float)kontrolUrun;
                                                }
                                                else
                                                {
                                                    serverUrun.StokMiktari = 0;
                                                }




                                                // This branch has no kontrolStokMiktari top-up. The
                                                // after-sales stock is the value that stands and is
                                                // copied back.
                                                if (otoSparisKontrol == 1)
                                                {
                                                    if (kontrolUrun <= serverUrun.KritikSeviye)
                                                    {
                                                        var tSatirKontrol = serverDb.StokGirisRaporUrunler.FirstOrDefault(a => a.Barkod == yerelUrun.UrunBarkod &&
                                                       a.SubeNo == subeNumarasi &&
                                                        a.SiparisDurumu != 1);
                                                        if (tSatirKontrol == null)
                                                        {

                                                            var db = new StokGirisRaporUrunler();
                                                            db.Barkod = serverUrun.UrunBarkod;
                                                            db.Ad = serverUrun.UrunAdi;
                                                            db.Fiyat = 0;
                                                            db.ResimUrl = serverUrun.ResimUrl;
                                                            db.Miktar = Convert.ToInt32(serverUrun.MaximumSeviye);
                                                            db.iskonto = 20;
                                                            db.SiparisDurumu = 1;
                                                            db.FirmaAdiG1 = yerelUrun.Grup1;
                                                            db.KategoriG2 = yerelUrun.Grup2;
                                                            db.odemeSekli = "Nakit";

                                                            db.islemTarih = DateTime.Now;
                                                            db.SubeNo = subeNumarasi;
                                                            serverDb.StokGirisRaporUrunler.Add(db);
                                                            serverDb.SaveChanges();
                                                        }
                                                    }

                                                }


                                                // The sales are copied back and reset so they are
                                                // not subtracted twice.
                                                yerelUrun.StokMiktari = serverUrun.StokMiktari;
                                                yerelUrun.SatilanMiktar = 0;


                                                localDb.SaveChanges();



                                            }
                                        }
                                        //localDB'de var olan fiyat server fiyatına eşit değilse
                                        //localdeki satışFiyat1 != server satısFiyat1
                                        if (yerelUrun.SatisFiyati1 != serverUrun.SatisFiyati1 && yerelUrun.Grup3 != null && yerelUrun.Grup3 != "")  // Eğer Grup3 boş değilse ve localdekiyle uyuşmuyorsa eşitler 
                                        {
                                            if (yerelUrun.Grup3.StartsWith("_")) //Eğer grup3 başı "_" ile başlıyorsa altçizgiyi sil grup3 başını eşitle
                                            {
                                                yerelUrun.Grup3 = yerelUrun.Grup3.Substring(1);
                                                localDb.SaveChanges();
                                            }


                                            else
                                            {
                                                //----------
                                                double serverFiyat = (double)serverUrun.SatisFiyati1;
                                                // As in the other branch, a null price on either
                                                // side makes a cast here throw, and the pass ends in
                                                // the catch.
                                                double localFiyat = (double)yerelUrun.SatisFiyati1;

                                                // Zero prices become 1 only for the ratio, so the
                                                // division never divides by zero.
                                                if (serverFiyat == 0) serverFiyat = 1;
                                                if (localFiyat == 0) localFiyat = 1;

                                                // 12 against 10 gives a ratio of 1.2.
                                                double oran = localFiyat / serverFiyat;
                                                // Members are matched against the old server price,
                                                // which is only overwritten after this block.
                                                var urunler = localDb.Urunler
                                                    .Where(x => x.Grup3 == yerelUrun.Grup3 && x.UrunBarkod != yerelUrun.UrunBarkod)
                                                    .ToList(); // tüm grup ürünlerini localden çek
                                                foreach (var urun in urunler)
                                                {
                                                    if (urun.SatisFiyati1 == serverUrun.SatisFiyati1)
                                                    {
                                                        if (urun.UrunBarkod != yerelUrun.UrunBarkod)
                                                        {
                                                            urun.SatisFiyati1 = yerelUrun.SatisFiyati1;
                                                            urun.SatisFiyati2 = yerelUrun.SatisFiyati2;
                                                            urun.SatisFiyati3 = yerelUrun.SatisFiyati3;
                                                            urun.SatisFiyati4 = yerelUrun.SatisFiyati4;
                                                            urun.Tarih = DateTime.Now;
                                                            // VarUrun değişkenini burada tanımlayın
                                                            var VarUrun = serverDb.Urunler2.FirstOrDefault(x => x.UrunBarkod == urun.UrunBarkod);
                                                            if (VarUrun != null)
                                                            {
                                                                VarUrun.SatisFiyati1 = yerelUrun.SatisFiyati1;
                                                                VarUrun.SatisFiyati2 = yerelUrun.SatisFiyati2;
                                                                VarUrun.SatisFiyati3 = yerelUrun.SatisFiyati3;
                                                                VarUrun.SatisFiyati4 = yerelUrun.SatisFiyati4;
                                                                VarUrun.Grup3 = yerelUrun.Grup3;
                                                                VarUrun.Tarih = DateTime.Now;
                                                                serverDb.SaveChanges();
                                                                localDb.SaveChanges();
                                                            }
                                                        }



                                                    }
                                                    else if (urun.Aciklama != "Birleştirme Onaylandı")
                                                    {
                                                        if (urun.UrunBarkod != yerelUrun.UrunBarkod)
                                                        {
                                                            // The ratio text follows the current culture and is
                                                            // not rounded, as in the other branch.
                                                            urun.Aciklama = "Oran_" + oran.ToString();
                                                            localDb.SaveChanges();
                                                        }
                                                    }
                                                    else
                                                    {
                                                        urun.Aciklama = "Etiket Çıktı";
                                                        localDb.SaveChanges();
                                                    }

                                                }
                                            }

                                            serverUrun.SatisFiyati1 = yerelUrun.SatisFiyati1 ?? 0;
                                            serverUrun.SatisFiyati2 = yerelUrun.SatisFiyati2 ?? 0;
                                            serverUrun.SatisFiyati3 = yerelUrun.SatisFiyati3 ?? 0;
                                            serverUrun.SatisFiyati4 = yerelUrun.SatisFiyati4 ?? 0;

                                        }
                                        else
                                        {
                                            serverUrun.SatisFiyati1 = yerelUrun.SatisFiyati1 ?? 0;
                                            serverUrun.SatisFiyati2 = yerelUrun.SatisFiyati2 ?? 0;
                                            serverUrun.SatisFiyati3 = yerelUrun.SatisFiyati3 ?? 0;
                                            serverUrun.SatisFiyati4 = yerelUrun.SatisFiyati4 ?? 0;
                                        }
                                        serverUrun.MaximumSeviye = yerelUrun.MaximumSeviye ?? 0;
                                        serverUrun.KritikSeviye = 1;
                                        // This branch stores GuncelleyenSube at this point, where
                                        // the other branch stores the branch number first.
                                        serverUrun.EnSonGuncelleyenSube = GuncelleyenSube;   


                                        serverDb.SaveChanges();
                                    }
                                    else
                                    {
                                        if (yerelUrun.SatilanMiktar != 0)
                                        {
                                            double? kontrolUrun;
                                            // Stock is local stock minus sold quantity: 10 with 3
                                            // sold gives 7. A null local stock makes the result
                                            // null, which is stored as 0.
                                            kontrolUrun = (yerelUrun.StokMiktari - yerelUrun.SatilanMiktar);
                                            if (kontrolUrun != null)
                                            {
                                                serverUrun.StokMiktari = (double)(float)kontrolUrun;
                                            }
                                            else
                                            {
                                                serverUrun.StokMiktari = 0;
                                            }

                                            if (otoSparisKontrol == 1)
                                            {
                                                // Here the threshold is the local KritikSeviye, not
                                                // the server one.
                                                if (kontrolUrun <= yerelUrun.KritikSeviye)
                                                {
                                                    var tSatirKontrol = serverDb.StokGirisRaporUrunler.FirstOrDefault(a => a.Barkod == yerelUrun.UrunBarkod &&
                                                   a.SubeNo == subeNumarasi &&
                                                    a.SiparisDurumu != 1);
                                                    if (tSatirKontrol == null)
                                                    {

                                                        var db = new StokGirisRaporUrunler();
                                                        db.Barkod = serverUrun.UrunBarkod;
                                                        db.Ad = serverUrun.UrunAdi;
                                                        db.Fiyat = 0;
                                                        db.ResimUrl = serverUrun.ResimUrl;
                                                        db.Miktar = Convert.ToInt32(serverUrun.MaximumSeviye);
                                                        db.iskonto = 20;
                                                        db.SiparisDurumu = 1;
                                                        db.FirmaAdiG1 = yerelUrun.Grup1;
                                                        db.KategoriG2 = yerelUrun.Grup2;
                                                        db.odemeSekli = "Nakit";

                                                        db.islemTarih = DateTime.Now;
                                                        db.SubeNo = subeNumarasi;
                                                        serverDb.StokGirisRaporUrunler.Add(db);
                                                        serverDb.SaveChanges();
                                                    }
                                                }

                                            }
                                        }
                                        else
                                        {

                                            if (yerelUrun.StokMiktari != null)
                                            {
                                                serverUrun.StokMiktari = (double)(float)yerelUrun.StokMiktari;
                                            }
                                            else
                                            {
                                                serverUrun.StokMiktari = 0;
                                            }
                                        }
                                        serverDb.SaveChanges();
                                    }

                                    var hamGrup = yerelUrun.Grup2?.Trim();
                                    if (!string.IsNullOrWhiteSpace(hamGrup)
                                        && !hamGrup.Equals("SEÇİLMEDİ", StringComparison.OrdinalIgnoreCase)
                                        && !hamGrup.Equals("Seçilmedi", StringComparison.OrdinalIgnoreCase))
                                    {
                                        serverUrun.Grup2 = yerelUrun.Grup2;
                                    }
                                    else
                                    {
                                        serverUrun.Grup2 = KategoriyeAyir(yerelUrun.UrunAdi, unitsList) ?? "";
                                        yerelUrun.Grup2 = serverUrun.Grup2;
                                    }


                                    // Grup2 has already been set by the block just above, so this
                                    // assigns the same value again.
                                    serverUrun.Grup2 = yerelUrun.Grup2;
                                    serverUrun.Aciklama = yerelUrun.Aciklama;


                                    serverUrun.Kullanici = yerelUrun.Kullanici;
                                    serverUrun.Tarih = yerelUrun.Tarih;

                                    serverUrun.GirisTarihi = yerelUrun.GirisTarihi;

                                    serverUrun.KarOrani = yerelUrun.KarOrani;
                                    serverUrun.kayitKontrol = true;
                                    serverUrun.islemTarih = DateTime.Now;

                                    // Neither updates nor inserts in this branch write
                                    // KutuiciAdet, so the server keeps whatever value it had.
                                    serverUrun.EnSonGuncelleyenSube = GuncelleyenSube;

                                    localDatabaseConfig.UrunlerYereleKayitTarih = yerelUrun.islemTarih;



                                    //------
                                    // 7) Değişiklikleri kaydet
                                    localDb.SaveChanges();
                                    serverDb.SaveChanges();
                                    UrunYeniKayitEkranaYazdir(serverUrun.UrunAdi, "Servere Güncellendi");
                                    syc12++;
                                    urunServerSayacEkranaYazdir(syc12.ToString());
                                    var Tarih = yerelUrun.islemTarih;
                                    UrunServerTarihEkranaYazdir(Tarih.ToString());

                                }
                                if (serverUrun != null && serverUrun.Aciklama == "Sipariş Geç" + subeNumarasi)
                                {
                                    // As in the other branch, serverUrun.Aciklama was overwritten
                                    // with the local note above. For an updated product, this
                                    // fires only when the local note holds the order request.
                                    var ServerSepetKontrol = serverDb.StokGirisRaporUrunler.FirstOrDefault(a => a.Barkod == serverUrun.UrunBarkod);
                                    var localSepetKontrol = localDb.StokGirisRaporUrunler.FirstOrDefault(a => a.Barkod == serverUrun.UrunBarkod);
                                    if (ServerSepetKontrol == null)
                                    {

                                        var db = new StokGirisRaporUrunler();
                                        db.Barkod = serverUrun.UrunBarkod;
                                        db.Ad = serverUrun.UrunAdi;
                                        db.Fiyat = 0;
                                        if (serverUrun.ResimUrl != null)
                                        {
                                            db.ResimUrl = serverUrun.ResimUrl;
                                        }
                                        if (serverUrun.MaximumSeviye != null)
                                        {
                                            db.Miktar = (int)serverUrun.MaximumSeviye;
                                        }
                                        else
                                        {
                                            db.Miktar = 12;
                                            serverUrun.MaximumSeviye = 12;
                                        }


                                        db.iskonto = 20;
                                        db.SiparisDurumu = 1;
                                        db.SiparisOnay = 0;
                                        db.FirmaAdiG1 = yerelUrun.Grup1;
                                        db.KategoriG2 = yerelUrun.Grup2;
                                        db.odemeSekli = "Nakit";

                                        db.islemTarih = DateTime.Now;
                                        db.SubeNo = subeNumarasi;
                                        serverDb.StokGirisRaporUrunler.Add(db);
                                        serverDb.SaveChanges();

                                    }
                                    else
                                    {

                                        ServerSepetKontrol.Barkod = serverUrun.UrunBarkod;
                                        ServerSepetKontrol.Ad = serverUrun.UrunAdi;

                                        if (serverUrun.ResimUrl != null)
                                        {
                                            ServerSepetKontrol.ResimUrl = serverUrun.ResimUrl;
                                        }

                                        if (serverUrun.MaximumSeviye != null)
                                        {
                                            ServerSepetKontrol.Miktar = (int)serverUrun.MaximumSeviye;
                                        }
                                        else
                                        {
                                            ServerSepetKontrol.Miktar = 12;
                                            serverUrun.MaximumSeviye = 12;
                                        }


                                        ServerSepetKontrol.iskonto = 20;
                                        ServerSepetKontrol.SiparisDurumu = 1;
                                        ServerSepetKontrol.SiparisOnay = 0;
                                        ServerSepetKontrol.FirmaAdiG1 = yerelUrun.Grup1;
                                        ServerSepetKontrol.KategoriG2 = yerelUrun.Grup2;
                                        ServerSepetKontrol.odemeSekli = "Nakit";

                                        ServerSepetKontrol.islemTarih = DateTime.Now;
                                        ServerSepetKontrol.SubeNo = subeNumarasi;
                                        serverDb.SaveChanges();
                                    }


                                    serverUrun.Aciklama = ("Sipariş Verildi");
                                    yerelUrun.Aciklama = ("Sipariş Verildi");

                                    serverDb.SaveChanges();
                                    localDb.SaveChanges();
                                }
                                if (yerelUrun != null && serverUrun == null && TemsilBarkod != "Sil")
                                {





                                    var urun = new Urunler2();

                                    urun.UrunAdi = yerelUrun.UrunAdi;
                                    urun.UrunBarkod = yerelUrun.UrunBarkod;
                                    urun.Birim = yerelUrun.Birim;

                                    // Same VAT snapping as the other branch: with rates 1, 10 and
                                    // 20, an incoming 18 becomes 20, and on a tie the earlier rate
                                    // wins.
                                    int gelenKdv = Convert.ToInt32(yerelUrun.KdvTutari);
                                    int[] gecerliKdvler = new int[] { kdvOran1, kdvOran2, kdvOran3, kdvOran4 }
                                    .Where(x => x > 0) // aktif kdv oranları
                                    .ToArray();

                                    if (gecerliKdvler.Length > 0 && !gecerliKdvler.Contains(gelenKdv))
                                    {
                                        // eşleşme yoksa en yakın olanı seç
                                        gelenKdv = gecerliKdvler.OrderBy(x => Math.Abs(x - gelenKdv)).First();
                                    }


                                    urun.KdvOrani = gelenKdv;
                                    urun.KdvTutari = yerelUrun.KdvTutari;


                                    if (yerelUrun.AlisFiyati == 0)
                                    {
                                        urun.AlisFiyati = yerelUrun.SatisFiyati1 / (((double)FirmaOrtalamaKarOran / 100) + 1);
                                    }
                                    else
                                    {
                                        urun.AlisFiyati = yerelUrun.AlisFiyati;
                                    }

                                    urun.SatisFiyati1 = yerelUrun.SatisFiyati1;
                                    urun.SatisFiyati2 = yerelUrun.SatisFiyati2;
                                    urun.SatisFiyati3 = yerelUrun.SatisFiyati3;
                                    urun.SatisFiyati4 = yerelUrun.SatisFiyati4;

                                    urun.Grup1 = yerelUrun.Grup1;

                                    // override bad grup2 using local unit DB (UrunKategori)
                                    var grupHam = yerelUrun.Grup2?.Trim();
                                    if (!string.IsNullOrWhiteSpace(grupHam)
                                        && !grupHam.Equals("SEÇİLMEDİ", StringComparison.OrdinalIgnoreCase)
                                        && !grupHam.Equals("Seçilmedi", StringComparison.OrdinalIgnoreCase))
                                    {
                                        urun.Grup2 = yerelUrun.Grup2; // valid local category
                                    }
                                    else
                                    {
                                        urun.Grup2 = KategoriyeAyir(yerelUrun.UrunAdi, unitsList) ?? "";

                                    }
                                    yerelUrun.Grup2 = urun.Grup2;
                                    urun.Aciklama = yerelUrun.Aciklama;

                                    urun.KritikSeviye = yerelUrun.KritikSeviye;
                                    urun.MaximumSeviye = yerelUrun.MaximumSeviye;

                                    urun.Kullanici = yerelUrun.Kullanici;
                                    urun.Tarih = yerelUrun.Tarih;

                                    if (yerelUrun.SatilanMiktar != 0 && yerelUrun.SatilanMiktar != null)
                                    {
                                        if (yerelUrun.StokMiktari == null)
                                        {
                                            yerelUrun.StokMiktari = 0;

                                        }
                                        // A new row with sales starts at the local stock minus the
                                        // sold quantity: local 10 with 3 sold gives 7.
                                        urun.StokMiktari = yerelUrun.StokMiktari - yerelUrun.SatilanMiktar;
                                        yerelUrun.StokMiktari = urun.StokMiktari;
                                        yerelUrun.SatilanMiktar = 0;

                                        SatisEkranaYazdir(yerelUrun.UrunAdi, "SatışYapıldı", DateTime.Now.ToString());
                                        // The reduced stock is saved locally before the insert. If
                                        // the insert fails, the next pass sends it again with no
                                        // sales left to subtract.
                                        localDb.SaveChanges();
                                    }
                                    else
                                    {
                                        if (yerelUrun.SatilanMiktar == null)
                                        {
                                            yerelUrun.SatilanMiktar = 0;

                                        }
                                        urun.StokMiktari = yerelUrun.StokMiktari;
                                    }

                                    urun.GirisTarihi = yerelUrun.GirisTarihi;

                                    urun.KarOrani = yerelUrun.KarOrani;
                                    urun.ResimUrl = yerelUrun.ResimUrl;
                                    urun.kayitKontrol = true;
                                    urun.islemTarih = DateTime.Now;
                                    yerelUrun.kayitKontrol = true;
                                    urun.EnSonGuncelleyenSube = GuncelleyenSube;

                                    localDatabaseConfig.UrunlerYereleKayitTarih = yerelUrun.islemTarih;


                                    serverDb.Urunler2.Add(urun);
                                    serverDb.SaveChanges();
                                    // The server insert is saved before the local checkpoint. If
                                    // the local save fails, the next pass finds the new row by
                                    // barcode and updates it instead of inserting again.
                                    localDb.SaveChanges();
                                    // The identity value is only available after SaveChanges.
                                    var VarOlanUrunBarkod = urun.UrunId;

                                    var UrunEtiket = serverDb.GorevlerDb.FirstOrDefault(x => x.G2 == yerelUrun.UrunBarkod && x.Drum == "0");
                                    if (UrunEtiket != null && EtiketKontrolEdilsinmi == "1")
                                    {

                                        UrunEtiket.G1 = yerelUrun.UrunBarkod + ".jpg";
                                        UrunEtiket.Aciklama = "Etiketi Çıkartın";
                                        UrunEtiket.Drum = "0";
                                        serverDb.SaveChanges();
                                    }


                                    else if (yerelUrun.Aciklama == "Etiketi Çıkartın" && EtiketKontrolEdilsinmi == "1")
                                    {
                                        if (!serverDb.GorevlerDb.Any(x => x.EtiketKontrol != yerelUrun.SatisFiyati1.ToString() && x.G2 == yerelUrun.Grup3 && x.Drum == "0" && x.G4 != (yerelUrun.SatisFiyati1.ToString())))

                                        {

                                            var sayac = new GorevlerDb();
                                            if (yerelUrun.UrunAdi.Length > 95)
                                            {
                                                sayac.FiyatKontrol = yerelUrun.UrunAdi.Substring(0, 95);
                                            }
                                            else
                                            {
                                                sayac.FiyatKontrol = yerelUrun.UrunAdi;
                                            }


                                            sayac.Sube = subeNumarasi;
                                            sayac.Kullanici = "Reyon Görevlisi";
                                            sayac.G2 = yerelUrun.UrunBarkod;
                                            sayac.G3 = Convert.ToString(yerelUrun.SatisFiyati1);
                                            sayac.G4 = Convert.ToString(yerelUrun.SatisFiyati2);
                                            sayac.G1 = yerelUrun.UrunBarkod + ".jpg";
                                            // As in the other branch, EtiketKontrol holds the new
                                            // price here, because the product has no earlier
                                            // server price.
                                            sayac.EtiketKontrol = urun.SatisFiyati1.ToString();

                                            sayac.Faturaislemleri = urun.UrunId.ToString();
                                            sayac.Tarih = DateTime.Now;
                                            sayac.Drum = "0";
                                            serverDb.GorevlerDb.Add(sayac);
                                            serverDb.SaveChanges();




                                        }


                                    }
                                    GorevGunlukKontrol = 0;
                                    UrunYeniKayitEkranaYazdir(urun.UrunAdi, "Servere Yeni Kayıt Oluşturuldu");
                                    syc13++;
                                    urunServerSayacEkranaYazdir(syc13.ToString());
                                    var Tarih = yerelUrun.islemTarih;
                                    UrunServerTarihEkranaYazdir(Tarih.ToString());
                                }
                                // Deletion markers look up and rename the row in Urunler2, with the
                                // same "Sil" prefix rule.
                                if (TemsilBarkod == "Sil")
                                {
                                    if (!string.IsNullOrEmpty(yerelUrun.UrunBarkod) && yerelUrun.UrunBarkod.Length >= 3)
                                    {

                                        var OrjinalYBarkod = yerelUrun.UrunBarkod.Substring(3);
                                        var VarUrun = serverDb.Urunler2
                                            .FirstOrDefault(a => a.UrunBarkod == OrjinalYBarkod);

                                        if (VarUrun != null)
                                        {
                                            // After the rename, the original barcode is free, so a
                                            // product later saved with it is inserted as a new
                                            // Urunler2 row.
                                            var DeğerKontrol = ("Sil" + VarUrun.UrunBarkod);
                                            VarUrun.UrunBarkod = DeğerKontrol;
                                            VarUrun.UrunAdi = "Silinmiş Ürün";
                                            VarUrun.EnSonGuncelleyenSube = GuncelleyenSube;
                                            VarUrun.islemTarih = yerelUrun.islemTarih;
                                            UrunYeniKayitEkranaYazdir((yerelUrun.UrunAdi), "Servere Silindi");
                                        }
                                        // Deletions move YBarkodServereKayitTarih, even when no
                                        // server row matched.
                                        localDatabaseConfig.YBarkodServereKayitTarih = yerelUrun.islemTarih;
                                        // As in the other branch, the product checkpoint is not
                                        // moved here. If no newer product follows the marker, it
                                        // is read again on the next pass, and the lookup then
                                        // finds nothing to rename.
                                        localDb.SaveChanges();

                                        serverDb.SaveChanges();
                                    }
                                }
                                takilanUrun = null;
                            }
                        }

                    }
                    // On an exception this line is skipped. The connection is then closed when
                    // serverDb is disposed at the end of the using block.
                    serverDb.Database.Connection.Close();
                }
                catch (Exception ex)
                {
                    // Every failure in the pass ends up here and is only logged. Work saved before
                    // the failure stays saved, and the next call starts from the stored
                    // checkpoint.
                    LogYaz("Veritabanı bağlantı hatası no4: " + ex.Message);
                }

            }


            // This blocks the calling thread for MAX_SATIR milliseconds before the barcode sync
            // runs. It also runs after a failed pass.
            Thread.Sleep(MAX_SATIR);

            // This call runs outside the try, so an exception from it is not caught here.
            YardimciBarkodServereSaniyedeKayit();



        }

    }
}
