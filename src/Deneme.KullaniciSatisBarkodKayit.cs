using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace telmeTia
{
    public partial class Deneme : Form
    {
        public void KullaniciServereKayit()
        {
            using (drasatro_prinovikDBEntities1 ServerDb = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
            using (prinovikDBEntities LocalDb = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                try
                {
                    ServerDb.Database.Connection.Open();

                    if (ServerDb != null)
                    {
                        // Only users whose Aciklama is not the marker string are pushed. The
                        // marker assigned after each save must match this literal exactly, or the
                        // same users are pushed again on every run.
                        var localList = LocalDb.Kullanici.Where(x => x.Aciklama != "ServereTaŞındı").ToList();
                        if (localList != null)
                        {
                            // KullaniciStart stays false while the push runs and becomes true only
                            // after the whole list is done. An exception jumps to the catch and
                            // leaves it false.
                            KullaniciStart = false;
                            // Walks the list from the end, but each user is saved and marked on
                            // its own. If one save throws, the users already handled stay marked
                            // and the rest are retried on the next run.
                            for (int i = localList.Count - 1; i >= 0; i--)
                            {
                                Kullanici YereldeKiKullanici = localList[i];
                                // Server users are matched on KullaniciAdi alone. An existing
                                // server row is overwritten with the local values, and a missing
                                // one is created.
                                Kullanici SevelreKontrol = ServerDb.Kullanici.Where(x => x.KullaniciAdi == YereldeKiKullanici.KullaniciAdi).FirstOrDefault();

                                if (SevelreKontrol == null)
                                {
                                    Kullanici k = new Kullanici();

                                    k.KullaniciAdi = YereldeKiKullanici.KullaniciAdi;
                                    k.Sifre = YereldeKiKullanici.Sifre;
                                    k.Barkod = YereldeKiKullanici.Barkod;
                                    k.AdSoyad = YereldeKiKullanici.AdSoyad;
                                    k.Telefon = YereldeKiKullanici.Telefon;
                                    k.Eposta = YereldeKiKullanici.Eposta;
                                    k.Eposta = YereldeKiKullanici.Eposta;
                                    k.Satis = YereldeKiKullanici.Satis;
                                    k.Rapor = YereldeKiKullanici.Rapor;
                                    k.Stok = YereldeKiKullanici.Stok;
                                    k.Odeme = YereldeKiKullanici.Odeme;
                                    k.B2B = YereldeKiKullanici.B2B;
                                    k.FiyatGuncelle = YereldeKiKullanici.FiyatGuncelle;
                                    k.UrunGiris = YereldeKiKullanici.UrunGiris;
                                    k.Ayarlar = YereldeKiKullanici.Ayarlar;
                                    k.Yedekleme = YereldeKiKullanici.Yedekleme;
                                    k.Aciklama = "Kayıt Oluşturuldu";
                                    k.SparisOnay = YereldeKiKullanici.SparisOnay;
                                    k.Gorev1 = YereldeKiKullanici.Gorev1;
                                    k.Gorev2 = YereldeKiKullanici.Gorev2;
                                    k.Gorev3 = YereldeKiKullanici.Gorev3;
                                    k.Gorev4 = YereldeKiKullanici.Gorev4;
                                    k.Gorev5 = YereldeKiKullanici.Gorev5;
                                    k.Gorev6 = YereldeKiKullanici.Gorev6;
                                    k.Sube = YereldeKiKullanici.Sube;
                                    ServerDb.Kullanici.Add(k);
                                    // The server is saved before the local row is marked. If the
                                    // server save throws, the local marker is never set and the
                                    // user is picked up again next time.
                                    ServerDb.SaveChanges();
                                    YereldeKiKullanici.Aciklama = "ServereTaŞındı";
                                    LocalDb.SaveChanges();
                                }
                                else
                                {
                                    SevelreKontrol.KullaniciAdi = YereldeKiKullanici.KullaniciAdi;
                                    SevelreKontrol.Sifre = YereldeKiKullanici.Sifre;
                                    SevelreKontrol.Barkod = YereldeKiKullanici.Barkod;
                                    SevelreKontrol.AdSoyad = YereldeKiKullanici.AdSoyad;
                                    SevelreKontrol.Telefon = YereldeKiKullanici.Telefon;
                                    SevelreKontrol.Eposta = YereldeKiKullanici.Eposta;
                                    SevelreKontrol.Eposta = YereldeKiKullanici.Eposta;
                                    SevelreKontrol.Satis = YereldeKiKullanici.Satis;
                                    SevelreKontrol.Rapor = YereldeKiKullanici.Rapor;
                                    SevelreKontrol.Stok = YereldeKiKullanici.Stok;
                                    SevelreKontrol.Odeme = YereldeKiKullanici.Odeme;
                                    SevelreKontrol.B2B = YereldeKiKullanici.B2B;
                                    SevelreKontrol.FiyatGuncelle = YereldeKiKullanici.FiyatGuncelle;
                                    SevelreKontrol.UrunGiris = YereldeKiKullanici.UrunGiris;
                                    SevelreKontrol.Ayarlar = YereldeKiKullanici.Ayarlar;
                                    SevelreKontrol.Yedekleme = YereldeKiKullanici.Yedekleme;
                                    SevelreKontrol.Aciklama = "Güncellendi";
                                    SevelreKontrol.SparisOnay = YereldeKiKullanici.SparisOnay;
                                    SevelreKontrol.Gorev1 = YereldeKiKullanici.Gorev1;
                                    SevelreKontrol.Gorev2 = YereldeKiKullanici.Gorev2;
                                    SevelreKontrol.Gorev3 = YereldeKiKullanici.Gorev3;
                                    SevelreKontrol.Gorev4 = YereldeKiKullanici.Gorev4;
                                    SevelreKontrol.Gorev5 = YereldeKiKullanici.Gorev5;
                                    SevelreKontrol.Gorev6 = YereldeKiKullanici.Gorev6;
                                    SevelreKontrol.Sube = YereldeKiKullanici.Sube;
                                    ServerDb.SaveChanges();
                                    YereldeKiKullanici.Aciklama = "ServereTaŞındı";
                                    LocalDb.SaveChanges();
                                }
                            }
                            KullaniciStart = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Iterate through inner exceptions
                    for (Exception currentEx = ex; currentEx != null; currentEx = currentEx.InnerException)
                    {
                        LogYaz("HATA: " + currentEx.GetType().FullName);
                        LogYaz("MESAJ: " + currentEx.Message);
                    }
                }
        }

        #region Silinen Ürünler Kontrol Edilende
        public void SilinenUrunServereKayit()
        {

        }

        #endregion
        #region Satış Detay Sunucuya Kaydetme
        public void SatisDetayServereKayit()
        {

            double nakit = 0;
            double kart = 0;
            double iadeOdeme = 0;
            double NakitTahsilat = 0;
            double KartTahsilat = 0;
            double KasadanOdenen = 0;
            double indirimler = 0;
            double Gider = 0;
            double Toplam = 0;
            bool sunucuHatasi = false;

            Cursor.Current = Cursors.WaitCursor;

            using (prinovikDBEntities LocalDb = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                // The window start is moved to today's midnight on the first call of a new day, so
                // the totals never reach back into an earlier day.
                if (satisKayitBasla.Date != DateTime.Today)
                {
                    satisKayitBasla = DateTime.Today;
                }

                // The window runs from satisKayitBasla to satisKayitBitis. The end is the time of
                // the previous call, so sales made after that call are counted on the next one.
                var yerelSatisBilgileri = LocalDb.IslemOzet
                  .Where(x => x.Tarih >= satisKayitBasla && x.Tarih <= satisKayitBitis)
                  .OrderByDescending(x => x.Tarih)
                  .ToList();

                //income
                nakit = Convert.ToDouble(yerelSatisBilgileri.Where(x => x.Iade == false).Sum(x => x.Nakit));
                kart = Convert.ToDouble(yerelSatisBilgileri.Where(x => x.Iade == false).Sum(x => x.Kart));

                //return
                iadeOdeme = Convert.ToDouble(yerelSatisBilgileri.Where(x => x.Iade == true).Sum(x => x.iadeOdeme));

                NakitTahsilat = Convert.ToDouble(yerelSatisBilgileri.Where(x => x.Iade == false).Sum(x => x.NakitTahsilat));
                KartTahsilat = Convert.ToDouble(yerelSatisBilgileri.Where(x => x.Iade == false).Sum(x => x.KartTahsilat));
                KasadanOdenen = Convert.ToDouble(yerelSatisBilgileri.Where(x => x.Iade == false).Sum(x => x.KasadanOdenen));
                indirimler = Convert.ToDouble(yerelSatisBilgileri.Where(x => x.Iade == false).Sum(x => x.indirimler));
                Gider = Convert.ToDouble(yerelSatisBilgileri.Where(x => x.Iade == false).Sum(x => x.Gider));

                // Example: nakit 100, kart 50, NakitTahsilat 20, KartTahsilat 10, KasadanOdenen 30
                // and iadeOdeme 15 give 100+50+20+10-30-15 = 135. indirimler and Gider are sent to
                // the server but do not change this total.
                Toplam = nakit + kart + NakitTahsilat + KartTahsilat - KasadanOdenen - iadeOdeme;
            }
            using (drasatro_prinovikDBEntities1 ServerDb = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
            {
                try
                {
                    ServerDb.Database.Connection.Open();

                    if (ServerDb != null)
                    {

                        // The push happens only when the total differs from the one seen on the
                        // previous call. A change that leaves the total equal, such as a discount,
                        // is not sent.
                        if (SatisVarmi != Toplam)
                        {
                            // There is one server summary row per day and branch, matched by Tarih
                            // equal to today's midnight and Sube equal to the branch number as
                            // text.
                            var serverSatisBilgileri = ServerDb.IslemOzet
                            .Where(a => a.Tarih == satisKayitBasla && a.Sube == subeNumarasi.ToString())
                            .FirstOrDefault();
                            if (serverSatisBilgileri != null)
                            {
                                serverSatisBilgileri.Nakit = nakit;
                                serverSatisBilgileri.Kart = kart;
                                serverSatisBilgileri.iadeOdeme = iadeOdeme;
                                serverSatisBilgileri.NakitTahsilat = NakitTahsilat;
                                serverSatisBilgileri.KartTahsilat = KartTahsilat;
                                serverSatisBilgileri.KasadanOdenen = KasadanOdenen;
                                serverSatisBilgileri.indirimler = indirimler;
                                serverSatisBilgileri.Gider = Gider;
                                serverSatisBilgileri.Kullanci = subeNumarasi.ToString();
                                serverSatisBilgileri.Sube = subeNumarasi.ToString();
                                ServerDb.SaveChanges();
                            }
                            else
                            {
                                // Iade is written as false on the new row, even though its
                                // iadeOdeme field carries the day's return payments.
                                IslemOzet Yeni = new IslemOzet()
                                {
                                    Nakit = nakit,
                                    Kart = kart,
                                    Iade = false,
                                    iadeOdeme = iadeOdeme,
                                    NakitTahsilat = NakitTahsilat,
                                    KartTahsilat = KartTahsilat,
                                    KasadanOdenen = KasadanOdenen,
                                    indirimler = indirimler,
                                    Gider = Gider,
                                    Tarih = satisKayitBasla,
                                    Kullanci = subeNumarasi.ToString(),
                                    Sube = subeNumarasi.ToString()
                                };
                                ServerDb.IslemOzet.Add(Yeni);
                                ServerDb.SaveChanges();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    sunucuHatasi = true;
                    LogYaz("Satış özeti sunucuya kaydedilemedi: " + ex.Message);
                }
            }
            Cursor.Current = Cursors.Default;

            // This becomes the upper bound of the next call's query.
            satisKayitBitis = DateTime.Now;

            // The check runs before SatisVarmi is overwritten below, so it sees the same "total
            // changed" condition as the server push.
            if (islemOzetKontrol == 0)
            {
                if (SatisVarmi != Toplam)
                {
                    islemOzetKaydet();
                }
            }
            // SatisVarmi is updated only when the server write did not throw, so a later call with
            // the same total retries the push.
            if (!sunucuHatasi)
            {
                SatisVarmi = Toplam;
            }
        }
        #endregion
        #region Ürünleri Sunucuya Kaydetme
        public void YardimciBarkodServereSaniyedeKayit()
        {
            CalisKontrolEkranaYazdir("", "Server Off", "", "", "");
            string time = DateTime.Now.ToString();
            CalismaZamaniEkranaYazdir(time);

            using (drasatro_prinovikDBEntities1 ServerDb = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
            using (prinovikDBEntities LocalDb = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                try
                {
                    ServerDb.Database.Connection.Open();

                    if (ServerDb != null)
                    {
                        CalisKontrolEkranaYazdir("", "Başarılı", "", "", "");
                        var YBarkodServereKayitTarih = LocalDb.IslemKontrol.FirstOrDefault()?.YBarkodServereKayitTarih;
                        ServerTarihEkranaYazdir(YBarkodServereKayitTarih.ToString());

                        // Local rows stamped after the checkpoint go to the server oldest first,
                        // matched by YBarkod; after each row the checkpoint moves to its stamp.
                        DateTime maxDate = YBarkodServereKayitTarih.Value + TimeSpan.FromMilliseconds(1);
                        var YerelListesi = LocalDb.YardimciBarkod.Where(x => x.islemTarih > maxDate).OrderByDescending(x => x.islemTarih).ToList();
                        var listele = LocalDb.IslemKontrol.Where(a => a.Id == 1).FirstOrDefault();

                        for (int i = YerelListesi.Count - 1; i >= 0; i--)
                        {
                            YardimciBarkod YereldekiUrun = YerelListesi[i];
                            YardimciBarkod ServerdekiUrun = ServerDb.YardimciBarkod.Where(a => a.YBarkod == YereldekiUrun.YBarkod).FirstOrDefault();
                            if (ServerdekiUrun == null)
                            {
                                ServerdekiUrun = new YardimciBarkod();
                                ServerDb.YardimciBarkod.Add(ServerdekiUrun);
                            }
                            ServerdekiUrun.KontakID = YereldekiUrun.KontakID;
                            ServerdekiUrun.YBarkod = YereldekiUrun.YBarkod;
                            ServerdekiUrun.Miktar = YereldekiUrun.Miktar;
                            ServerdekiUrun.Carpim = YereldekiUrun.Carpim;
                            ServerdekiUrun.Ozellik = YereldekiUrun.Ozellik;
                            ServerdekiUrun.YKontrol = YereldekiUrun.YKontrol;
                            ServerdekiUrun.Birim = YereldekiUrun.Birim;
                            ServerdekiUrun.KontakBarkod = YereldekiUrun.KontakBarkod;
                            ServerdekiUrun.kayitKontrol = true;
                            // Stamped now, so other computers' pulls see it after their checkpoint.
                            ServerdekiUrun.islemTarih = DateTime.Now;
                            ServerDb.SaveChanges();
                            YereldekiUrun.kayitKontrol = true;
                            listele.YBarkodServereKayitTarih = YereldekiUrun.islemTarih;
                            LocalDb.SaveChanges();
                            syc6 = syc6 + 1;
                            YardimciBarkodServerEkranaYazdir(YereldekiUrun.YBarkod, "Servere Kaydediliyor");
                            YBarkodServerSayacEkranaYazdir(syc6.ToString());
                        }
                    }
                }
                catch (Exception E)
                {
                    LogYaz("Veritabanı bağlantı hatası No2: " + E.Message);
                }
            }
            Thread.Sleep(MAX_SATIR);
            YardimciBarkodYereleSaniyedeKayit();
        }

        public void YardimciBarkodYereleSaniyedeKayit()
        {
            // "Server Off" is shown first and replaced by "Başarılı" only after the connection
            // opens. If opening throws, the screen keeps showing "Server Off".
            CalisKontrolEkranaYazdir("Server Off", "", "", "", "");
            string time = DateTime.Now.ToString();
            CalismaZamaniEkranaYazdir(time);

            using (drasatro_prinovikDBEntities1 ServerDb = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
            using (prinovikDBEntities LocalDb  = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                {
                    Start = false;
                    try
                    {
                        ServerDb.Database.Connection.Open();

                        if (ServerDb != null)
                        {
                            CalisKontrolEkranaYazdir("Başarılı", "", "", "", "");



                            var BilgisayarVarmi = LocalDb.Bilgisayar.Where(a => a.BilgisayarAdi == bilgisayarAdi).FirstOrDefault();
                            if (BilgisayarVarmi != null)
                            {
                                // A computer not registered locally under bilgisayarAdi gets
                                // number 0.
                                bilgisayarNo2 = Convert.ToInt32(BilgisayarVarmi.BilgisayarNo);
                            }
                            else
                            {
                                bilgisayarNo2 = 0;
                            }
                            // The checkpoint is read from the first IslemKontrol row, and the
                            // updates further down go to the row with Id 1.
                            var YBarkodYereleKayitTarih = LocalDb.IslemKontrol.FirstOrDefault()?.YBarkodYereleKayitTarih;

                            YerelTarihEkranaYazdir(YBarkodYereleKayitTarih.ToString());

                            // İsteğe bağlı olarak YBarkodYereleKayitTarih'ı 1 milisaniye geç
                            TimeSpan delay = TimeSpan.FromMilliseconds(1);
                            // Only server rows strictly newer than checkpoint + 1 ms are pulled.
                            // Example: with a checkpoint of 10:00:00.000, a row stamped
                            // 10:00:00.001 is skipped and one stamped 10:00:00.002 is pulled.
                            DateTime maxDate = YBarkodYereleKayitTarih.Value + delay;
                            var ServerListesi = ServerDb.YardimciBarkod.Where(x => x.islemTarih > maxDate).OrderByDescending(x => x.islemTarih).ToList();

                            var listele = LocalDb.IslemKontrol.Where(a => a.Id == 1).FirstOrDefault();
                            string KarakterKontrol = "";

                            // The list is sorted newest first and walked from the end, so rows are
                            // applied oldest first. After each saved row the checkpoint moves to
                            // that row's islemTarih, so an interrupted run resumes after the last
                            // row it applied.
                            for (int i = ServerListesi.Count - 1; i >= 0; i--)
                            {
                                YardimciBarkod ServerListedekiSonUrun = ServerListesi[i];
                                // Local rows are matched by the full YBarkod text. A row renamed
                                // with the "Sil" prefix no longer matches its original barcode.
                                YardimciBarkod UrunVarmi = LocalDb.YardimciBarkod.Where(a => a.YBarkod == ServerListedekiSonUrun.YBarkod).FirstOrDefault();
                                // Barkodun ilk üç karakterini kontrol et
                                if (!string.IsNullOrEmpty(ServerListedekiSonUrun.YBarkod) && ServerListedekiSonUrun.YBarkod.Length >= 3)
                                {
                                    KarakterKontrol = ServerListedekiSonUrun.YBarkod.Substring(0, 3);
                                }



                                // Rows with KontakID of 1000 or more are skipped in every branch
                                // and are never written locally.
                                if (UrunVarmi != null && ServerListedekiSonUrun.YKontrol == true && KarakterKontrol != "Sil" )
                                {
                                    //istisna Olmasın
                                    if (ServerListedekiSonUrun.KontakID < 1000)
                                    {
                                        syc1 = syc1 + 1;
                                        YardimciBarkodEkranaYazdir(UrunVarmi.YBarkod, "Yerele Güncelleniyor");
                                        YBarkodSayacEkranaYazdir(syc1.ToString());
                                        UrunVarmi.YBarkod = ServerListedekiSonUrun.YBarkod;
                                        UrunVarmi.Miktar = ServerListedekiSonUrun.Miktar;
                                        UrunVarmi.Carpim = ServerListedekiSonUrun.Carpim;
                                        UrunVarmi.Ozellik = ServerListedekiSonUrun.Ozellik;
                                        UrunVarmi.YKontrol = ServerListedekiSonUrun.YKontrol;
                                        UrunVarmi.Birim = ServerListedekiSonUrun.Birim;
                                        UrunVarmi.KontakBarkod = ServerListedekiSonUrun.KontakBarkod;
                                        // kayitKontrol is set on both copies, locally and on the
                                        // server row, once the row has been applied.
                                        UrunVarmi.kayitKontrol = true;
                                        listele.YBarkodYereleKayitTarih = ServerListedekiSonUrun.islemTarih;
                                        LocalDb.SaveChanges();
                                        ServerListedekiSonUrun.kayitKontrol = true;
                                        ServerDb.SaveChanges();
                                    }
                                }
                                if (UrunVarmi == null && ServerListedekiSonUrun.YKontrol == true && KarakterKontrol != "Sil")
                                {
                                    if (ServerListedekiSonUrun.KontakID < 1000)
                                    {
                                        YardimciBarkod y = new YardimciBarkod();
                                        y.YBarkod = ServerListedekiSonUrun.YBarkod;
                                        y.Miktar = ServerListedekiSonUrun.Miktar;
                                        y.Carpim = ServerListedekiSonUrun.Carpim;
                                        y.Ozellik = ServerListedekiSonUrun.Ozellik;
                                        y.YKontrol = ServerListedekiSonUrun.YKontrol;
                                        y.Birim = ServerListedekiSonUrun.Birim;
                                        y.KontakBarkod = ServerListedekiSonUrun.KontakBarkod;
                                        y.kayitKontrol = true;
                                        // New local rows get a fixed islemTarih instead of the
                                        // server's time. The pull position is tracked only by the
                                        // checkpoint in IslemKontrol.
                                        y.islemTarih = new DateTime(2002, 1, 1, 0, 0, 0, 0);
                                        listele.YBarkodYereleKayitTarih = ServerListedekiSonUrun.islemTarih;
                                        LocalDb.YardimciBarkod.Add(y);
                                        LocalDb.SaveChanges();
                                        ServerListedekiSonUrun.kayitKontrol = true;
                                        ServerDb.SaveChanges();
                                        syc2 = syc2 + 1;
                                        YardimciBarkodEkranaYazdir(ServerListedekiSonUrun.YBarkod, "Yerele Oluşturuluyor");
                                        YBarkodSayacEkranaYazdir(syc2.ToString());
                                    }

                                }


                                // A deactivated server row is renamed with the "Sil" prefix,
                                // reactivated and re-stamped with the current time. It then comes
                                // back in a later pull as a "Sil" row and is handled by the
                                // offline branch below.
                                if (ServerListedekiSonUrun.YKontrol == false && KarakterKontrol != "Sil")
                                {
                                    //istisna Olmasın
                                    if (ServerListedekiSonUrun.KontakID < 1000)
                                    {
                                        ServerListedekiSonUrun.YBarkod = ("Sil" + ServerListedekiSonUrun.YBarkod);
                                        ServerListedekiSonUrun.KontakBarkod = ("Sil" + ServerListedekiSonUrun.KontakBarkod);
                                        ServerListedekiSonUrun.Ozellik = "Silinecek";
                                        ServerListedekiSonUrun.YKontrol = true;
                                        // The checkpoint takes the row's old stamp before the
                                        // stamp is replaced with the current time, so the renamed
                                        // row stays newer than the checkpoint.
                                        var eskiIslemTarih = ServerListedekiSonUrun.islemTarih;
                                        listele.YBarkodYereleKayitTarih = eskiIslemTarih;
                                        ServerListedekiSonUrun.islemTarih = DateTime.Now;
                                        ServerDb.SaveChanges();
                                        LocalDb.SaveChanges();
                                        syc3 = syc3 + 1;
                                        YardimciBarkodEkranaYazdir(ServerListedekiSonUrun.YBarkod, "Yerelde Siliniyor1");
                                        YBarkodSayacEkranaYazdir(syc3.ToString());
                                        if (UrunVarmi != null)
                                        {
                                            // The local copy, if any, is renamed the same way so
                                            // that it no longer matches the original barcode.
                                            UrunVarmi.YBarkod = ("Sil" + UrunVarmi.YBarkod);
                                            UrunVarmi.KontakBarkod = ("Sil" + UrunVarmi.KontakBarkod);
                                            UrunVarmi.Ozellik = "Silinecek";
                                            UrunVarmi.YKontrol = true;
                                            listele.YBarkodYereleKayitTarih = eskiIslemTarih;
                                            syc4 = syc4 + 1;
                                            YardimciBarkodEkranaYazdir(UrunVarmi.YBarkod, "Yerelde Siliniyor2");
                                            YBarkodSayacEkranaYazdir(syc4.ToString());
                                            ServerDb.SaveChanges();
                                            LocalDb.SaveChanges();
                                        }
                                    }
                                }

                                // A "Sil" row is applied locally by stripping the three-character
                                // prefix and renaming the local row with that original barcode.
                                // Rows whose KontakID equals KayitKontrolUrun are left alone.
                                if (KarakterKontrol == "Sil" &&
                                    KayitKontrolUrun != ServerListedekiSonUrun.KontakID.ToString() &&
                                    ServerListedekiSonUrun.KontakID < 1000 &&
                                    !string.IsNullOrEmpty(ServerListedekiSonUrun.YBarkod) &&
                                    ServerListedekiSonUrun.YBarkod.Length >= 3)
                                {
                                    // Silinecek ürünü ofline olarak uygulamak
                                    string OrjinalYBarkod = ServerListedekiSonUrun.YBarkod.Substring(3);
                                    YardimciBarkod SonUrunBilgi2 = LocalDb.YardimciBarkod.Where(a => a.YBarkod == OrjinalYBarkod).FirstOrDefault();
                                    if (SonUrunBilgi2 != null)
                                    {
                                        SonUrunBilgi2.YBarkod = ("Sil" + SonUrunBilgi2.YBarkod);
                                        SonUrunBilgi2.KontakBarkod = ("Sil" + SonUrunBilgi2.KontakBarkod);
                                        SonUrunBilgi2.Ozellik = "Silinecek";
                                        SonUrunBilgi2.YKontrol = true;
                                        SonUrunBilgi2.islemTarih = DateTime.Now;
                                        YardimciBarkodEkranaYazdir(ServerListedekiSonUrun.YBarkod, "Ofline işlem Yerelde Siliniyor2");

                                        syc5 = syc5 + 1;
                                        YBarkodSayacEkranaYazdir(syc5.ToString());
                                    }
                                    // The checkpoint advances even when no local row matched, so
                                    // the same "Sil" row is not pulled again.
                                    listele.YBarkodYereleKayitTarih = ServerListedekiSonUrun.islemTarih;
                                    LocalDb.SaveChanges();
                                    ServerDb.SaveChanges();
                                }



                            }
                        }

                    }
                    catch (Exception E)
                    {
                        // Any failure, including one in the middle of the loop, ends this pull.
                        // Rows saved before the failure keep their checkpoint.
                        LogYaz("Veritabanı bağlantı hatası No1: " + E.Message);
                    }
                }
            // This blocks the calling thread for MAX_SATIR milliseconds before the next sync step
            // runs.
            Thread.Sleep(MAX_SATIR);
            digerKayitislemleri();
        }
        #endregion
    }
}
