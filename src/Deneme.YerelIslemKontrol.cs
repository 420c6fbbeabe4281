using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace telmeTia
{
   public partial class Deneme : Form
{
    #region ========== YENI: GIRIS RAPORU ==========

    private void stokGirisRaporUrunlerKaydet()
    {
        using (drasatro_prinovikDBEntities1 dbContext = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
        using (prinovikDBEntities dbErp = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
        {
            // StokGirisKontrol is a busy flag: while it is not 0 a run is in progress and this
            // call returns without doing anything. It goes back to 0 when the method ends,
            // whether it finishes normally or throws.
            if (StokGirisKontrol != 0)
                return;

            StokGirisKontrol = 1;
            try
            {

            // A negative FisNo marks a local goods-receipt row that has not been copied to the
            // server yet. After a row is copied, its local FisNo is stored as positive, so the
            // next run does not pick it up again. Rows with a null FisNo never match this filter.
            var islemListesi = dbErp.StokGirisRaporUrunler
                .Where(x => x.FisNo < 0)
                .ToList();

            if (islemListesi != null)
            {
                foreach (var islem in islemListesi)
                {
                    // This is the receipt number in the form the server stores it. For example,
                    // -123 becomes 123.
                    var fisNo = Math.Abs(islem.FisNo.Value);

                    // Server rows are matched by barcode only. That keeps one server row per
                    // barcode: a later receipt for the same barcode overwrites the earlier one
                    // instead of adding a row.
                    var serverKayit = dbContext.StokGirisRaporUrunler
                        .FirstOrDefault(a => a.Barkod == islem.Barkod);

                    if (serverKayit != null)
                    {
                        serverKayit.Barkod = islem.Barkod;
                        serverKayit.Ad = islem.Ad;
                        serverKayit.Fiyat = islem.Fiyat;
                        serverKayit.Tutar = islem.Tutar;
                        serverKayit.Miktar = islem.Miktar;
                        serverKayit.Birim = islem.Birim;
                        serverKayit.FisNo = fisNo;
                        serverKayit.FirmaAdiG1 = islem.FirmaAdiG1;
                        serverKayit.KategoriG2 = islem.KategoriG2;
                        serverKayit.KabulOnayTarihi = islem.KabulOnayTarihi;
                        serverKayit.UrunKabul = islem.UrunKabul;
                        serverKayit.ResimUrl = islem.ResimUrl;
                        serverKayit.islemTarih = islem.islemTarih;
                        serverKayit.AlisFiyat = islem.AlisFiyat;
                        serverKayit.YeniAlisFiyat = islem.YeniAlisFiyat;
                        serverKayit.odemeSekli = islem.odemeSekli;
                        serverKayit.SiparisDurumu = 0;

                        // Server rows for helper barcodes linked to this barcode through
                        // KontakBarkod are reset from SiparisDurumu 1 to 0 as well, in step with
                        // the main row.
                        var kontakBarkodlar = dbErp.YardimciBarkod
                            .Where(a => a.KontakBarkod == islem.Barkod)
                            .ToList();

                        if (kontakBarkodlar.Any())
                        {
                            foreach (var item in kontakBarkodlar)
                            {
                                var yardimciSunucu = dbContext.StokGirisRaporUrunler
                                    .FirstOrDefault(a => a.Barkod == item.YBarkod && a.SiparisDurumu == 1);

                                if (yardimciSunucu != null)
                                {
                                    yardimciSunucu.SiparisDurumu = 0;
                                    dbContext.SaveChanges();
                                }
                            }
                        }

                        serverKayit.SiparisOnay = islem.SiparisOnay;
                        serverKayit.iskonto = islem.iskonto;
                        serverKayit.SubeNo = subeNumarasi;

                        dbContext.SaveChanges();

                        // The local row is marked as copied only after the server save succeeds.
                        // If that save throws, the row keeps its negative FisNo and is tried again
                        // on the next run.
                        var lokalKayit = dbErp.StokGirisRaporUrunler
                            .FirstOrDefault(a => a.Id == islem.Id);

                        if (lokalKayit != null)
                        {
                            lokalKayit.FisNo = fisNo;
                            dbErp.SaveChanges();
                        }
                    }
                    else
                    {
                        var yeniKayit = new StokGirisRaporUrunler();

                        yeniKayit.Barkod = islem.Barkod;
                        yeniKayit.Ad = islem.Ad;
                        yeniKayit.Fiyat = islem.Fiyat;
                        yeniKayit.Tutar = islem.Tutar;
                        yeniKayit.Miktar = islem.Miktar;
                        yeniKayit.Birim = islem.Birim;
                        yeniKayit.FisNo = fisNo;
                        yeniKayit.FirmaAdiG1 = islem.FirmaAdiG1;
                        yeniKayit.KategoriG2 = islem.KategoriG2;
                        yeniKayit.KabulOnayTarihi = islem.KabulOnayTarihi;
                        yeniKayit.UrunKabul = islem.UrunKabul;
                        yeniKayit.ResimUrl = islem.ResimUrl;
                        yeniKayit.islemTarih = islem.islemTarih;
                        yeniKayit.AlisFiyat = islem.AlisFiyat;
                        yeniKayit.YeniAlisFiyat = islem.YeniAlisFiyat;
                        yeniKayit.odemeSekli = islem.odemeSekli;
                        yeniKayit.SiparisDurumu = 0;
                        yeniKayit.SiparisOnay = islem.SiparisOnay;
                        yeniKayit.iskonto = islem.iskonto;
                        yeniKayit.SubeNo = subeNumarasi;

                        dbContext.StokGirisRaporUrunler.Add(yeniKayit);
                        dbContext.SaveChanges();

                        // Same rule as the update branch: the local FisNo is flipped to positive
                        // only after the server insert is saved.
                        var lokalKayit = dbErp.StokGirisRaporUrunler
                            .FirstOrDefault(a => a.Id == islem.Id);

                        if (lokalKayit != null)
                        {
                            lokalKayit.FisNo = fisNo;
                            dbErp.SaveChanges();
                        }
                    }
                }
            }

            #region ========== GOREV KONTROLU ==========

            // The task checks run once until something resets GorevGunlukKontrol. The flag is set
            // to 1 at the end of this block.
            if (GorevGunlukKontrol == 0)
            {
                // FiyatKontrolSure counts months of 30 days. The window runs from 6 days further
                // back up to that point. For example, FiyatKontrolSure = 2 gives products last
                // touched between 66 and 60 days ago.
                FiyatKontrolKacGunOnce = DateTime.Now.AddDays(-((FiyatKontrolSure * 30)));
                FiyatKontrolaralık = DateTime.Now.AddDays(-((FiyatKontrolSure * 30) + 6));

                var urunKabul = dbContext.StokGirisRaporUrunler
                    .Where(a => a.UrunKabul == "0")
                    .ToList();

                var urunler = dbErp.Urunler
                    .Where(a => a.islemTarih < FiyatKontrolKacGunOnce
                        && a.islemTarih > FiyatKontrolaralık
                        && a.StokMiktari > 0
                        && a.UrunAdi != "Silinmiş Ürün"
                        && a.UrunAdi != "MUHTELİF ÜRÜN")
                    .ToList();

                var kullanici = "Magaza Sorumlusu";
                var kullanici1 = "Reyon Görevlisi";

                // A single summary task, keyed by G3 = "UKkontrol", covers all products not yet
                // put on the shelf. It is reused and rewritten each time instead of adding one
                // task per run.
                var GorevKontrol = dbContext.GorevlerDb
                    .FirstOrDefault(a => a.G3 == "UKkontrol");

                // This counts server rows with UrunKabul "0", i.e. products not yet put on the
                // shelf.
                YapilmamisGorevAdedi = urunKabul.Count;

                if (YapilmamisGorevAdedi > 0)
                {
                    if (GorevKontrol != null)
                    {
                        GorevKontrol.Sube = subeNumarasi;
                        GorevKontrol.FiyatKontrol = "Rafa Alınmamış " + YapilmamisGorevAdedi.ToString() + " adet Ürün var.";
                        GorevKontrol.Kullanici = kullanici;
                        GorevKontrol.G1 = "urunKabul.png";
                        GorevKontrol.G3 = "UKkontrol";
                        GorevKontrol.ResimUrl = "urnKabul.png";
                        GorevKontrol.Aciklama = "Ürünleri Rafa Alıp , Etiketini Çıkartın";
                        GorevKontrol.Tarih = DateTime.Now;
                        GorevKontrol.Drum = "0";
                        dbContext.SaveChanges();
                    }
                    else
                    {
                        GorevlerDb yeniGorev = new GorevlerDb();
                        yeniGorev.Sube = subeNumarasi;
                        yeniGorev.FiyatKontrol = "Rafa Alınmamış " + YapilmamisGorevAdedi.ToString() + " adet Ürün var.";
                        yeniGorev.Kullanici = kullanici;
                        yeniGorev.G1 = "urunKabul.png";
                        yeniGorev.G3 = "UKkontrol";
                        yeniGorev.ResimUrl = "urunKabul.png";
                        yeniGorev.Aciklama = "Ürünleri Rafa Alıp , Etiketini Çıkartın";
                        yeniGorev.Tarih = DateTime.Now;
                        yeniGorev.Drum = "0";

                        dbContext.GorevlerDb.Add(yeniGorev);
                        dbContext.SaveChanges();
                    }
                }
                else
                {
                    if (urunKabul != null && GorevKontrol != null)
                    {
                        // When nothing is left unshelved, the existing summary task is marked done
                        // with Drum "1".
                        GorevKontrol.Drum = "1";
                        dbContext.SaveChanges();
                    }
                }

                // Per-product tasks are created only when UrunHareketGormediKontrol is "1".
                if (urunler != null && UrunHareketGormediKontrol == "1")
                {
                    foreach (var urun in urunler)
                    {
                        Console.WriteLine(FiyatKontrolKacGunOnce.ToString() + "kontrol süre");

                        var bugun = DateTime.Now.Date;
                        var yediGunOnce = bugun.AddDays(-7);

                        // A new task for this barcode is skipped if there is still an open one
                        // (Drum "0"), or if one was closed within the last 7 days. This stops the
                        // same product getting a new task every day.
                        var gorev = dbContext.GorevlerDb.FirstOrDefault(a =>
                            a.G2 == urun.UrunBarkod &&
                            (
                                a.Drum == "0" ||
                                (a.Drum == "1" && a.Tarih > yediGunOnce)
                            )
                        );

                        if (gorev == null)
                        {
                            GorevlerDb celikGorev = new GorevlerDb();

                            // The product name is capped at 95 characters before it goes into
                            // FiyatKontrol.
                            if (urun.UrunAdi.Length > 95)
                            {
                                celikGorev.FiyatKontrol = urun.UrunAdi.Substring(0, 95);
                            }
                            else
                            {
                                celikGorev.FiyatKontrol = urun.UrunAdi;
                            }

                            celikGorev.Sube = subeNumarasi;
                            celikGorev.Kullanici = kullanici1;
                            celikGorev.G1 = urun.UrunBarkod + ".jpg";
                            celikGorev.G2 = urun.UrunBarkod;
                            celikGorev.G3 = urun.SatisFiyati1.ToString();
                            celikGorev.G4 = urun.SatisFiyati2.ToString();
                            celikGorev.UrunSparis = urun.StokMiktari.ToString();

                            if (urun.islemTarih > FiyatKontrolKacGunOnce)
                            {
                                celikGorev.EtiketKontrol = "Ürün Fiyatı uzun zamandır aynı ,Kontrol edin!";
                                celikGorev.Aciklama = "Etiketi Çıkartın";
                            }
                            else
                            {
                                celikGorev.EtiketKontrol = "Ürün RAFTA duruyor mu ?";
                                celikGorev.Aciklama = "Ürün Uzun Zamandır Hareket Görmedi,Kontrol edin!";
                            }

                            celikGorev.Tarih = DateTime.Now;
                            celikGorev.Drum = "0";

                            dbContext.GorevlerDb.Add(celikGorev);
                            dbContext.SaveChanges();
                        }
                    }
                }

                GorevGunlukKontrol = 1;
            }

            #endregion

            }
            finally
            {
                StokGirisKontrol = 0;
            }
        }
    }

    #endregion

    #region ========== SILINEN BARKOD ==========

    private void SilinenBarkoduGeriGetirButton_Click(object sender, EventArgs e)
    {
        using (drasatro_prinovikDBEntities1 dbContext = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
        using (prinovikDBEntities dbErp = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
        {
            // A deleted product's barcode is stored with a "Sil" prefix. For example, barcode ABC
            // is stored as SilABC. Restoring looks up the prefixed value and writes back the bare
            // barcode typed into the box.
            var SBGetir = "Sil" + SilinenBarkoduGetirTextBox.Text;
            var urun = dbErp.Urunler.FirstOrDefault(a => a.UrunBarkod == SBGetir);
            var urunServer = dbContext.Urunler.FirstOrDefault(a => a.UrunBarkod == SBGetir);

            // The local and server databases are restored independently. Whichever side has the
            // deleted row is restored, even if the other side does not. The name is replaced with
            // a placeholder that asks the user to enter it again.
            if (urun != null)
            {
                urun.UrunBarkod = SilinenBarkoduGetirTextBox.Text;
                urun.UrunAdi = "Ürün Adını Giriniz !";
                dbErp.SaveChanges();
            }

            if (urunServer != null)
            {
                urunServer.UrunBarkod = SilinenBarkoduGetirTextBox.Text;
                urunServer.UrunAdi = "Ürün Adını Giriniz !";
                dbContext.SaveChanges();
            }
        }
    }

    #endregion

    #region ========== YARDIMCI METODLAR ==========

    private static List<string> GetUrunAdiFromDatabase()
    {
        List<string> urunAdilari = new List<string>();
        string connectionString = "your_connection_string_here";
        string query = "SELECT UrunAdi FROM Urunler";

        using (System.Data.SqlClient.SqlConnection connection =
            new System.Data.SqlClient.SqlConnection(connectionString))
        {
            System.Data.SqlClient.SqlCommand command =
                new System.Data.SqlClient.SqlCommand(query, connection);

            connection.Open();

            System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                urunAdilari.Add(reader["UrunAdi"].ToString());
            }
            reader.Close();
        }

        return urunAdilari;
    }

    /// <summary>
    /// Edit distance counts the single-character inserts, deletes and substitutions needed to turn
    /// s into t. It uses a table of size (s.Length+1) × (t.Length+1). For example, "kitten" to
    /// "sitting" gives 3. If s is null or empty the result is t.Length, so t must not be null in
    /// that case.
    /// </summary>
    public int LevenshteinDistance(string s, string t)
    {
        if (string.IsNullOrEmpty(s)) return t.Length;
        if (string.IsNullOrEmpty(t)) return s.Length;

        int[,] d = new int[s.Length + 1, t.Length + 1];

        // The first column and first row hold the cost of building a prefix from nothing, so cell
        // [i,0] is i and cell [0,j] is j.
        for (int i = 0; i <= s.Length; i++) d[i, 0] = i;
        for (int j = 0; j <= t.Length; j++) d[0, j] = j;

        for (int i = 1; i <= s.Length; i++)
        {
            for (int j = 1; j <= t.Length; j++)
            {
                int cost = (s[i - 1] == t[j - 1]) ? 0 : 1;
                d[i, j] = Math.Min(
                    Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1),
                    d[i - 1, j - 1] + cost
                );
            }
        }

        return d[s.Length, t.Length];
    }

    /// <summary>
    /// The result is 1 minus the distance divided by the longer length. For example, "abc" vs "abd"
    /// gives 1 − 1/3 ≈ 0.67. Two empty strings count as identical (1.0). Neither argument may be
    /// null.
    /// </summary>
    public double Similarity(string s, string t)
    {
        int maxLength = Math.Max(s.Length, t.Length);
        if (maxLength == 0) return 1.0;

        int distance = LevenshteinDistance(s, t);
        return 1.0 - (double)distance / maxLength;
    }

    #endregion

    #region ========== YEREL KONTROLLER ==========

    public void yerelislemKontrol()
    {
        using (prinovikDBEntities dbErp = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
        {
            // The shared "OrtakKontrol" row being online, together with the checkbox being ticked,
            // means there are web orders waiting.
            if (dbErp.Bilgisayar.Any(a =>
                a.BilgisayarAdi == "OrtakKontrol" &&
                a.online == 1) &&
                f.checkBoxinternetSiparis.Checked)
            {
                // The form controls are reached through Invoke because this method is called off
                // the UI thread.
                f.Invoke(new MethodInvoker(delegate
                {
                    f.pictureBox1.Visible = true;

                    // The balloon appears on the first call after the flag turns on, then on every
                    // 10th call, not on every check.
                    if (baloncuk == 0 || baloncuk % 10 == 0)
                    {
                        notifyIcon1.Visible = true;
                        notifyIcon1.ShowBalloonTip(
                            3000,
                            "B2B Siparişi",
                            "Sepette siparişleriniz var!",
                            ToolTipIcon.Info
                        );
                    }

                    baloncuk++;
                }));
            }
            else
            {
                try
                {
                    f.Invoke(new MethodInvoker(delegate
                    {
                        f.pictureBox1.Visible = false;
                        baloncuk = 0;
                    }));
                }
                catch (Exception ex)
                {
                }
            }

            #region OKC KONTROL

            if (OKCkontrol == 1)
            {
                // EtiketTuru 19 on the shared row requests continuous fiscal-register running. It
                // is cleared back to 0 only on the pass where OkcTur equals 5.
                if (dbErp.Bilgisayar.Any(a =>
                    a.BilgisayarAdi == "OrtakKontrol" &&
                    a.EtiketTuru == 19))
                {
                    f.OKCsurekliCalis = 1;
                    var kontrol = dbErp.Bilgisayar.FirstOrDefault(a =>
                        a.BilgisayarAdi == "OrtakKontrol" &&
                        a.EtiketTuru == 19);

                    if (kontrol != null && OkcTur == 5)
                    {
                        kontrol.EtiketTuru = 0;
                        dbErp.SaveChanges();
                    }

                    OkcTur++;
                }

                var kontrolKasa = dbErp.Bilgisayar.FirstOrDefault(a =>
                    a.BilgisayarAdi == bilgisayarAdi);

                var OKC = dbErp.Bilgisayar.FirstOrDefault(x =>
                    x.BilgisayarAdi == "OKC");

                if (OKC != null)
                {
                    if (kontrolKasa != null && kontrolKasa.Timer2 == 1)
                    {
                        // "1-24" in either hours field means the register runs all day. Any other
                        // value is read as "start-end" working hours.
                        if (OKC.YaziciAdi1 == "1-24" || OKC.YaziciAdi2 == "1-24")
                        {
                            f.OKCsurekliCalis = 1;
                            f.okcAcKapa = OKC.BilgisayarNo;
                            OKCkontrol = OKC.BilgisayarNo;
                        }
                        else
                        {
                            f.OKCsurekliCalis = 0;
                            f.okcAcKapa = OKC.BilgisayarNo;
                            OKCkontrol = OKC.BilgisayarNo;

                            string secilen = "10-17";

                            // Days 1 to 5 (Monday to Friday) use YaziciAdi1; Saturday and Sunday
                            // use YaziciAdi2.
                            if ((int)DateTime.Now.DayOfWeek >= 1 &&
                                (int)DateTime.Now.DayOfWeek <= 5)
                            {
                                secilen = OKC.YaziciAdi1;
                            }
                            else
                            {
                                secilen = OKC.YaziciAdi2;
                            }

                            // The value must be in the form "start-end" with whole numbers. For
                            // example, "10-17" gives a start of 10 and an end of 17. Any other
                            // format makes int.Parse throw.
                            string[] BT = secilen.Split('-');

                            f.OKCbasla = int.Parse(BT[0]);
                            f.OKCbitir = int.Parse(BT[1]);
                            f.OKCnakit = OKC.B2;
                            f.OKCKart = OKC.B1;
                        }

                        OKCkontrol = OKC.BilgisayarNo;

                        f.xCompanyName = OKC.BilgisayarGorev;
                        f.xTerminalId = OKC.Aciklama;
                        f.xApplicationResource = "RENRELIX";
                        f.xTokenUrl = OKC.YaziciAdi3;
                        f.xBaseUrl = OKC.YaziciTuru;
                        f.xBasketUrl = OKC.YerelBaglanti;
                        f.xClientId = OKC.ServerBaglanti;
                        f.xClientSecret = OKC.Sube;
                        f.xBranchId = OKC.B3;
                    }

                    // Timer1 packs the enabled VAT rates as digits. First a trailing "20" is
                    // removed, then a trailing "10", and what remains is searched for the digits 1
                    // and 5. For example, 151020 gives 20, then 10, then 1 and 5. A rate is only
                    // ever set here, never cleared.
                    if (OKC.Timer1 > 0)
                    {
                        string kombinasyon = OKC.Timer1.ToString();

                        if (kombinasyon.EndsWith("20"))
                        {
                            kdvOran1 = 20;
                            kombinasyon = kombinasyon.Substring(0, kombinasyon.Length - 2);
                        }

                        if (kombinasyon.EndsWith("10"))
                        {
                            kdvOran2 = 10;
                            kombinasyon = kombinasyon.Substring(0, kombinasyon.Length - 2);
                        }

                        if (kombinasyon.Contains("1"))
                        {
                            kdvOran3 = 1;
                        }

                        if (kombinasyon.Contains("5"))
                        {
                            kdvOran4 = 5;
                        }
                    }

                    f.MuhtelifKDV = OKC.Timer2;
                }
                else
                {
                    // On first use a default "OKC" row is created, with hours 10-17 on weekdays
                    // and 12-18 at weekends.
                    var yeniOKC = new Bilgisayar()
                    {
                        BilgisayarAdi = "OKC",
                        BilgisayarNo = 0,
                        B1 = 0,
                        B2 = 0,
                        YaziciAdi1 = "10-17",
                        YaziciAdi2 = "12-18"
                    };

                    dbErp.Bilgisayar.Add(yeniOKC);
                    dbErp.SaveChanges();
                }
            }

            #endregion
        }
    }

    #endregion

    #region ========== RESIM KONTROL ==========

    /// <summary>
    /// The image is checked with a HEAD request, so no image data is downloaded. Any error,
    /// including a missing file or a network failure, counts as "no image".
    /// </summary>
    public bool ResimMevcutMu(string resimUrl)
    {
        try
        {
            var istek = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(
                "https://renrelix.example/uploads/urunresimleri/" + resimUrl);

            istek.Method = "HEAD";

            using (var cevap = (System.Net.HttpWebResponse)istek.GetResponse())
            {
                return cevap.StatusCode == System.Net.HttpStatusCode.OK;
            }
        }
        catch
        {
            return false;
        }
    }

    #endregion

    #region ========== BUTONLAR ==========

    private void button21_Click(object sender, EventArgs e)
    {
    }

    private void button16_Click(object sender, EventArgs e)
    {
        googleResimYukle mfx = new googleResimYukle();
        mfx.Show();
    }

    private void button17_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Opens the image finder for the barcode out of sight, as StokPDF's picture click does; it
    /// finds an image and saves it.
    /// </summary>
    private void ResimYerelYukle(string barkod)
    {
        Invoke(new Action(() =>
        {
            var frm = new webOtoResimBul(barkod);
            frm.Show();
            frm.Hide();
        }));
    }

    /// <summary>
    /// Redirects are not followed and the request gives up after 5 seconds. Any status other than
    /// 404, including a 3xx, counts as present. Every exception counts as absent.
    /// </summary>
    private bool ResimVarMi(string url)
    {
        var request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
        request.Method = "HEAD";
        request.AllowAutoRedirect = false;
        request.Timeout = 5000;

        try
        {
            using (var response = (System.Net.HttpWebResponse)request.GetResponse())
            {
                return response.StatusCode != System.Net.HttpStatusCode.NotFound;
            }
        }
        catch (System.Net.WebException ex)
        {
            var response = ex.Response as System.Net.HttpWebResponse;
            if (response != null)
            {
                return false;
            }
            return false;
        }
    }

    private void button18_Click(object sender, EventArgs e)
    {
    }

    #endregion

    #region ========== KATEGORI ANALIZ ==========

    /// <summary>
    /// The product name is split on spaces and hyphens, keeping only words GecerliKelimeMi accepts.
    /// If the name is blank or no words are left, the result is null.
    /// </summary>
    private string KategoriyeAyir(string kategoriBul, List<UrunKategori> kategoriler)
    {
        if (string.IsNullOrWhiteSpace(kategoriBul))
            return null;

        var kelimeler = kategoriBul
            .Trim()
            .Split(new[] { ' ', '-' }, StringSplitOptions.RemoveEmptyEntries)
            .Select(x => x.Trim())
            .Where(x => x.Length > 0 && GecerliKelimeMi(x))
            .ToList();

        if (kelimeler.Count == 0)
            return null;

        // 1. Öncelik: Alt5-Alt9 sütunlarında eşleşenler
        var oncelikliEslesme = kategoriler
            .Select(x => new
            {
                Satir = x,
                Alt5Skor = EslesenKelimeSayisi(x.Alt5, kelimeler),
                Alt6Skor = EslesenKelimeSayisi(x.Alt6, kelimeler),
                Alt7Skor = EslesenKelimeSayisi(x.Alt7, kelimeler),
                Alt8Skor = EslesenKelimeSayisi(x.Alt8, kelimeler),
                Alt9Skor = EslesenKelimeSayisi(x.Alt9, kelimeler)
            })
            .Select(x => new
            {
                x.Satir,
                EnYuksekSkor = Math.Max(
                    x.Alt5Skor,
                    Math.Max(
                        x.Alt6Skor,
                        Math.Max(
                            x.Alt7Skor,
                            Math.Max(x.Alt8Skor, x.Alt9Skor)
                        )
                    )
                )
            })
            .Where(x => x.EnYuksekSkor > 0)
            .OrderByDescending(x => x.EnYuksekSkor)
            .FirstOrDefault();

        // The most specific non-blank level of the winning row is returned, checked in the order
        // Alt3, Alt2, Alt1, Kategori.
        if (oncelikliEslesme != null)
        {
            if (!string.IsNullOrWhiteSpace(oncelikliEslesme.Satir.Alt3))
                return oncelikliEslesme.Satir.Alt3;

            if (!string.IsNullOrWhiteSpace(oncelikliEslesme.Satir.Alt2))
                return oncelikliEslesme.Satir.Alt2;

            if (!string.IsNullOrWhiteSpace(oncelikliEslesme.Satir.Alt1))
                return oncelikliEslesme.Satir.Alt1;

            return oncelikliEslesme.Satir.Kategori;
        }

        // 2. Öncelik: ana kategoriye denk gelenler
        var ustKategoriEslesme = kategoriler
            .Where(x =>
                string.IsNullOrWhiteSpace(x.Alt1) &&
                !string.IsNullOrWhiteSpace(x.Kategori) &&
                kelimeler.All(k => HucredeKelimeVarMi(x.Kategori, k))
            )
            .FirstOrDefault();

        if (ustKategoriEslesme != null)
            return ustKategoriEslesme.Kategori;

        // When nothing matches, the product falls into "GENEL".
        return "GENEL";
    }

    /// <summary>
    /// Each distinct word in the cell counts once if any product word matches it after
    /// KarakterDuzelt. The score is therefore at most the number of distinct valid words in the
    /// cell.
    /// </summary>
    private int EslesenKelimeSayisi(string hucre, List<string> urunKelimeleri)
    {
        if (string.IsNullOrWhiteSpace(hucre))
            return 0;

        var hucreKelimeleri = hucre
            .Trim()
            .Split(new[] { ' ', '-' }, StringSplitOptions.RemoveEmptyEntries)
            .Select(x => x.Trim())
            .Where(GecerliKelimeMi)
            .Distinct(StringComparer.OrdinalIgnoreCase)
            .ToList();

        int skor = 0;

        foreach (var hucreKelime in hucreKelimeleri)
        {
            bool esleşti = urunKelimeleri.Any(urunKelime =>
                KarakterDuzelt(urunKelime) == KarakterDuzelt(hucreKelime));

            if (esleşti)
                skor += 1;
        }

        return skor;
    }

    /// <summary>
    /// Both sides are uppercased and Turkish letters are folded to ASCII, so spelling with or
    /// without the special letters still matches. For example, "şeker" and "Seker" both become
    /// "SEKER". Blank input gives "".
    /// </summary>
    private string KarakterDuzelt(string text)
    {
        if (string.IsNullOrWhiteSpace(text))
            return "";

        return text
            .ToUpperInvariant()
            .Replace("İ", "I")
            .Replace("I", "I")
            .Replace("Ş", "S")
            .Replace("Ğ", "G")
            .Replace("Ü", "U")
            .Replace("Ö", "O")
            .Replace("Ç", "C");
    }

    /// <summary>
    /// Words shorter than 3 characters, and any word containing a digit such as "500g", never count
    /// as keywords.
    /// </summary>
    private bool GecerliKelimeMi(string kelime)
    {
        if (string.IsNullOrWhiteSpace(kelime))
            return false;

        // çok kısa kelimeleri saymayalım
        if (kelime.Length < 3)
            return false;

        // rakam içeren kelimeleri kategori anahtarı gibi kullanmayalım
        if (kelime.Any(char.IsDigit))
            return false;

        return true;
    }

    /// <summary>
    /// Splits on more separators than the word lists use (/, \, comma, semicolon, colon) and
    /// compares whole pieces ordinal-ignore-case. A partial word therefore does not match.
    /// </summary>
    private bool HucredeKelimeVarMi(string hucre, string aranan)
    {
        if (string.IsNullOrWhiteSpace(hucre) || string.IsNullOrWhiteSpace(aranan))
            return false;

        var parcalar = hucre.Split(new[] { '-', ' ', '/', '\\', ',', ';', ':' }, StringSplitOptions.RemoveEmptyEntries)
                           .Select(s => s.Trim())
                           .Where(s => s.Length > 0);

        return parcalar.Any(p => string.Equals(p, aranan, StringComparison.OrdinalIgnoreCase));
    }

    #endregion

    #region ========== VEGA ==========

    private void btnVegaSorgula_Click(object sender, EventArgs e)
    {
    }

    #endregion

    #region ========== LOG ==========

    /// <summary>
    /// Can be called from any thread: off the UI thread it posts itself back with BeginInvoke and
    /// returns at once.
    /// </summary>
    private void LogYaz(string mesaj)
    {
        try
        {
            if (this.IsDisposed)
                return;

            if (richLog.InvokeRequired)
            {
                richLog.BeginInvoke(new Action(() => LogYaz(mesaj)));
                return;
            }

            richLog.AppendText($"[{DateTime.Now:HH:mm:ss}] {mesaj}\n");

            // Only the newest MAX_SATIR lines are kept, so the box does not grow without limit.
            var satirlar = richLog.Lines;
            if (satirlar.Length > MAX_SATIR)
            {
                richLog.Lines = satirlar.Skip(satirlar.Length - MAX_SATIR).ToArray();
            }

            // The caret is moved to the end so the newest line stays in view.
            richLog.SelectionStart = richLog.TextLength;
            richLog.ScrollToCaret();
        }
        catch
        {
        }
    }

    #endregion
}
}
