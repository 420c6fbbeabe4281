using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Ports;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;
using telmeTia;
using System.Threading.Tasks;

namespace telmeTia
{
    public partial class Deneme : Form
    {
        private void button5_Click(object sender, EventArgs e)
        {
            var conn = CheckInternetConnection();

            if (conn == true)
            {
                System.Windows.Forms.MessageBox.Show("Internet bağlantısı var.");
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Internet bağlantısı yok.");
            }
        }
        /// <summary>
        /// Reports a connection only when the ping succeeds within 300 ms. A slower but working
        /// link counts as no connection.
        /// </summary>
        private bool CheckInternetConnection()
        {
            try
            {
                using (var ping = new Ping())
                {
                    PingReply reply = ping.Send("www.renrelix.com");
                    return reply.Status == IPStatus.Success && reply.RoundtripTime <= 300;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
        private void tabPage1_Click(object sender, EventArgs e)
        {

        }
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {

        }
        public async Task EtiketYazdirMetot()
        {
            int ct = 0;
            if (checkBox1.Checked == true)
            {
                try
                {
                    int serverYaziciKontrol = 0;
                    using (prinovikDBEntities dbYerelyzc = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                    using (drasatro_prinovikDBEntities1 dbServeryzc = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
                    {
                        if (dbServeryzc != null)
                        {
                            string BilgisayarinEtiketTuru, EtiketTuru2;
                            // Status text is shown before the server connection opens, so it also
                            // appears on passes that then fail.
                            YaziciKontrolEkranaYazdir("Yazıcı Çalışıyor");
                            // Opening explicitly makes a missing server surface here, inside the
                            // try, instead of at the first query.
                            dbServeryzc.Database.Connection.Open();
                            yazdirbool = false;
                            // The record named after this computer supplies the primary label
                            // type.
                            Bilgisayar dbBilgisayarlar = dbYerelyzc.Bilgisayar.Where(a => a.BilgisayarAdi == bilgisayarAdi).FirstOrDefault();
                            // A second record, named with the suffix "EK001", supplies the second
                            // type and the printer name kept in
                            // AnaBilgisayarKontrolBilgisayarinEtiketTuru.
                            Bilgisayar dbBilgisayarlarEkranTakipYazici11 = dbYerelyzc.Bilgisayar.Where(a => a.BilgisayarAdi == bilgisayarAdi + "EK001").FirstOrDefault();
                            // With no record for this computer the type becomes "0", so only rows
                            // marked "0" or "00" can match.
                            if (dbBilgisayarlar != null) { BilgisayarinEtiketTuru = dbBilgisayarlar.EtiketTuru.ToString(); } else { BilgisayarinEtiketTuru = "0"; }

                            if (dbBilgisayarlarEkranTakipYazici11 != null)
                            {
                                EtiketTuru2 = dbBilgisayarlarEkranTakipYazici11.EtiketTuru.ToString();
                                AnaBilgisayarKontrolBilgisayarinEtiketTuru = dbBilgisayarlarEkranTakipYazici11.YaziciAdi3;
                                
                            }
                            else
                            {
                                AnaBilgisayarKontrolBilgisayarinEtiketTuru = "0";
                                EtiketTuru2 = "0";
                            }
                            // && binds tighter than ||, so the branch filter applies only to the
                            // EtiketTuru2 match. A row whose YazdirmaDurumu equals this computer's
                            // own label type is taken whatever its Sube.
                            Etiketdb etiketListe = dbYerelyzc.Etiketdb.Where(a => a.YazdirmaDurumu == BilgisayarinEtiketTuru
                            || a.YazdirmaDurumu == EtiketTuru2 && a.Sube == subeNumarasi.ToString()).FirstOrDefault();

                            if (etiketListe == null)
                            {
                                // The second printer's queue uses the computer's type with "0"
                                // appended. For example, type "1" picks rows marked "10". This
                                // lookup is used only when neither the own type nor the EK001 type
                                // had a row.
                                etiketListe = dbYerelyzc.Etiketdb.Where(a => a.YazdirmaDurumu == (BilgisayarinEtiketTuru + "0") && a.Sube == subeNumarasi.ToString()).FirstOrDefault();
                                if (etiketListe == null)
                                {
                                    // 1 means the row came from the server context, 2 means it
                                    // came from the local one. The delete after printing must go
                                    // through the context that loaded the entity, or Remove would
                                    // act on an untracked object.
                                    serverYaziciKontrol = 1;
                                    // The server is only queried when the local queue is empty for
                                    // both the plain and the "0"-suffixed type, so locally queued
                                    // labels always print first.
                                    etiketListe = dbServeryzc.Etiketdb.Where(a => a.YazdirmaDurumu == BilgisayarinEtiketTuru && a.Sube == subeNumarasi.ToString()).FirstOrDefault();
                                    if (etiketListe == null)
                                    {
                                        etiketListe = dbServeryzc.Etiketdb.Where(a => a.YazdirmaDurumu == (BilgisayarinEtiketTuru + "0") && a.Sube == subeNumarasi.ToString()).FirstOrDefault();
                                    }
                                }
                                else
                                {
                                    serverYaziciKontrol = 2;
                                }
                                if (etiketListe != null)
                                {
                                    yazdirilacakUrunID = etiketListe.Id;
                                }
                                else
                                {
                                    YaziciEkranaYazdir("Yazdırılacak Ürün Yok");
                                }
                            }
                            else { serverYaziciKontrol = 2; }

                            if (etiketListe != null)
                            {
                                // TekrarKontrol carries over between passes. A row equal to it is
                                // not printed again; it goes to the else branch, where it is only
                                // removed.
                                if (etiketListe.Barkod != TekrarKontrol)
                                {
                                    string EtiketTurutek = etiketListe.YazdirmaDurumu;

                                    string SubetikTuru = etiketListe.Sube;

                                    int? EtiketBas = etiketListe.EtiketAdet;
                                    Yazdir1 yazdir = new Yazdir1();

                                    // Each branch checks both the row's status and the computer's
                                    // configured type. A row that fits no branch is neither
                                    // printed nor removed, so it stays queued and is found again
                                    // on the next pass.
                                    if (EtiketTurutek == BilgisayarinEtiketTuru.ToString() && EtiketTurutek == "1" && SubetikTuru == subeNumarasi.ToString())
                                    {
                                        // EtiketAdet is nullable. When it is null, the comparison
                                        // is false, nothing prints, and the row is still removed
                                        // below. Zero behaves the same way.
                                        for (int i = 0; i < EtiketBas; i++)
                                        {
                                            await yazdir.Yazdirma1();
                                            YaziciEkranaYazdir("Yazıcı 1 : " + etiketListe.Barkod);
                                        }

                                        // Delete after printing, so a row is removed only once all
                                        // of its copies were sent. If printing throws, the row
                                        // stays for the next pass.
                                        if (serverYaziciKontrol == 1)
                                        {
                                            dbServeryzc.Etiketdb.Remove(etiketListe);
                                            await dbServeryzc.SaveChangesAsync();
                                            // Reset so a later branch in the same pass does not
                                            // delete from the server again.
                                            serverYaziciKontrol = 0;
                                        }
                                        else
                                        {
                                            dbYerelyzc.Etiketdb.Remove(etiketListe);
                                            await dbYerelyzc.SaveChangesAsync();
                                        }

                                    }
                                    else if (EtiketTurutek == (BilgisayarinEtiketTuru + "0") && SubetikTuru == subeNumarasi.ToString())
                                    {
                                        for (int i = 0; i < EtiketBas; i++)
                                        {
                                            await yazdir.Yazdirma2();
                                            YaziciEkranaYazdir("Yazıcı 2 : " + etiketListe.Barkod);
                                        }

                                        if (serverYaziciKontrol == 1)
                                        {
                                            dbServeryzc.Etiketdb.Remove(etiketListe);
                                            await dbServeryzc.SaveChangesAsync();
                                            serverYaziciKontrol = 0;
                                        }
                                        else
                                        {
                                            dbYerelyzc.Etiketdb.Remove(etiketListe);
                                            await dbYerelyzc.SaveChangesAsync();
                                        }



                                    }
                                    else if ((EtiketTurutek == (BilgisayarinEtiketTuru.ToString()) && EtiketTurutek == "3") || (EtiketTurutek == "4" && SubetikTuru == subeNumarasi.ToString()))
                                    {
                                        for (int i = 0; i < EtiketBas; i++)
                                        {
                                            await yazdir.Yazdirma3();
                                            YaziciEkranaYazdir("Yazıcı 3 : " + etiketListe.Barkod);
                                        }
                                        if (serverYaziciKontrol == 1)
                                        {
                                            dbServeryzc.Etiketdb.Remove(etiketListe);
                                            await dbServeryzc.SaveChangesAsync();
                                            serverYaziciKontrol = 0;
                                        }
                                        else
                                        {
                                            dbYerelyzc.Etiketdb.Remove(etiketListe);
                                            await dbYerelyzc.SaveChangesAsync();
                                        }

                                    }
                                    else if (EtiketTurutek == (EtiketTuru2.ToString()) && EtiketTurutek == "5" && SubetikTuru == subeNumarasi.ToString())
                                    {
                                        for (int i = 0; i < EtiketBas; i++)
                                        {
                                            await yazdir.Yazdirma5();
                                            YaziciEkranaYazdir("Yazıcı 5 : " + etiketListe.Barkod);
                                        }

                                        if (serverYaziciKontrol == 1)
                                        {
                                            dbServeryzc.Etiketdb.Remove(etiketListe);
                                            await dbServeryzc.SaveChangesAsync();
                                            serverYaziciKontrol = 0;
                                        }
                                        else
                                        {
                                            dbYerelyzc.Etiketdb.Remove(etiketListe);
                                            await dbYerelyzc.SaveChangesAsync();
                                        }
                                    }
                                    else if (EtiketTurutek == null)
                                    {
                                        if (serverYaziciKontrol == 1)
                                        {
                                            dbServeryzc.Etiketdb.Remove(etiketListe);
                                            await dbServeryzc.SaveChangesAsync();
                                            serverYaziciKontrol = 0;
                                        }
                                        else
                                        {
                                            dbYerelyzc.Etiketdb.Remove(etiketListe);
                                            await dbYerelyzc.SaveChangesAsync();
                                        }
                                    }

                                    // Remembered for the duplicate check at the start of the next
                                    // pass.
                                    TekrarKontrol = etiketListe.islemTarih.ToString();
                                    // Set even when no branch matched. The finally-style reset
                                    // below sets it again anyway.
                                    yazdirbool = true;

                                }
                                else if (etiketListe.Barkod == TekrarKontrol)
                                {
                                    if (serverYaziciKontrol == 1)
                                    {
                                        dbServeryzc.Etiketdb.Remove(etiketListe);
                                        await dbServeryzc.SaveChangesAsync();
                                        serverYaziciKontrol = 0;
                                    }
                                    else
                                    {
                                        dbYerelyzc.Etiketdb.Remove(etiketListe);
                                        await dbYerelyzc.SaveChangesAsync();
                                    }
                                }
                            }
                        }
                    }
                }
                
                catch (Exception ex)
                {
                    // Any failure, whether connecting, querying, printing or saving, is only
                    // logged. The row stays where it was and the next call retries it.
                    LogYaz("Veritabanı bağlantı hatası no5: " + ex.Message);
                }

                // Reached after success and after a logged exception alike, so yazdirbool never
                // stays false once a pass ends.
                yazdirbool = true;
                // ct and bg are locals that start at 0 on every call.
                ct = 0;
            }
            else
            {
                ct++;
            }

            if (ct > 10)
            {
                yazdirbool = true;
            }
        }

        /// <summary>
        /// Local-only variant: same printer routing as EtiketYazdirMetot, but it never falls back
        /// to the server queue and always deletes through the local context.
        /// </summary>
        public async Task YerelEtiketYazdirMetot()
        {
            int bg = 0;
            if (checkBox1.Checked == true)
            {
                try
                {
                    using (prinovikDBEntities dbYerelyzc = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                    {
                        string BilgisayarinEtiketTuru, EtiketTuruYerel;
                        YaziciKontrolEkranaYazdir("Yazıcı Çalışıyor");
                        yazdirbool = false;
                        Bilgisayar dbBilgisayarlar = dbYerelyzc.Bilgisayar.Where(a => a.BilgisayarAdi == bilgisayarAdi).FirstOrDefault();
                        Bilgisayar dbBilgisayarlarEkranTakipYazici11 = dbYerelyzc.Bilgisayar.Where(a => a.BilgisayarAdi == bilgisayarAdi + "EK001").FirstOrDefault();
                        if (dbBilgisayarlar != null) { BilgisayarinEtiketTuru = dbBilgisayarlar.EtiketTuru.ToString(); } else { BilgisayarinEtiketTuru = "0"; }

                        if (dbBilgisayarlarEkranTakipYazici11 != null)
                        {
                            EtiketTuruYerel = dbBilgisayarlarEkranTakipYazici11.EtiketTuru.ToString();
                            AnaBilgisayarKontrolBilgisayarinEtiketTuru = dbBilgisayarlarEkranTakipYazici11.YaziciAdi3;
                        }
                        else
                        {
                            AnaBilgisayarKontrolBilgisayarinEtiketTuru = "0";
                            EtiketTuruYerel = "0";
                        }

                        // Same precedence as in the server-backed method: the Sube check guards
                        // only the EtiketTuruYerel match, not the computer's own type.
                        Etiketdb etiketListe = dbYerelyzc.Etiketdb.Where(a => a.YazdirmaDurumu == BilgisayarinEtiketTuru
                             || a.YazdirmaDurumu == EtiketTuruYerel && a.Sube == subeNumarasi.ToString()).FirstOrDefault();

                        if (etiketListe != null)
                        {
                            if (etiketListe.Barkod != TekrarKontrol)
                            {
                                // Here the id is recorded for every found row. The server-backed
                                // method records it only on the fallback path.
                                yazdirilacakUrunID = etiketListe.Id;

                                string EtiketTurutek = etiketListe.YazdirmaDurumu;

                                string SubetikTuru = etiketListe.Sube;

                                int? EtiketBas = etiketListe.EtiketAdet;
                                Yazdir1 yazdir = new Yazdir1();

                                if (EtiketTurutek == BilgisayarinEtiketTuru.ToString() && EtiketTurutek == "1" && SubetikTuru == subeNumarasi.ToString())
                                {
                                    for (int i = 0; i < EtiketBas; i++)
                                    {
                                        await yazdir.Yazdirma1();
                                        YaziciEkranaYazdir("Yazıcı 1 : " + etiketListe.Barkod);
                                    }

                                    dbYerelyzc.Etiketdb.Remove(etiketListe);
                                    await dbYerelyzc.SaveChangesAsync();
                                }
                                else if (EtiketTurutek == (BilgisayarinEtiketTuru + "0") && SubetikTuru == subeNumarasi.ToString())
                                {
                                    for (int i = 0; i < EtiketBas; i++)
                                    {
                                        await yazdir.Yazdirma2();
                                        YaziciEkranaYazdir("Yazıcı 2 : " + etiketListe.Barkod);
                                    }

                                    dbYerelyzc.Etiketdb.Remove(etiketListe);
                                    await dbYerelyzc.SaveChangesAsync();

                                }
                                else if ((EtiketTurutek == (BilgisayarinEtiketTuru.ToString()) && EtiketTurutek == "3") || (EtiketTurutek == "4" && SubetikTuru == subeNumarasi.ToString()))
                                {
                                    for (int i = 0; i < EtiketBas; i++)
                                    {
                                        await yazdir.Yazdirma3();
                                        YaziciEkranaYazdir("Yazıcı 3 : " + etiketListe.Barkod);
                                    }
                                    dbYerelyzc.Etiketdb.Remove(etiketListe);
                                    await dbYerelyzc.SaveChangesAsync();

                                }
                                else if (EtiketTurutek == (EtiketTuruYerel.ToString()) && EtiketTurutek == "5" && SubetikTuru == subeNumarasi.ToString())
                                {
                                    for (int i = 0; i < EtiketBas; i++)
                                    {
                                        await yazdir.Yazdirma5();
                                        YaziciEkranaYazdir("Yazıcı 5 : " + etiketListe.Barkod);
                                    }

                                    dbYerelyzc.Etiketdb.Remove(etiketListe);
                                    await dbYerelyzc.SaveChangesAsync();
                                }
                                else if (EtiketTurutek == null)
                                {
                                    dbYerelyzc.Etiketdb.Remove(etiketListe);
                                    await dbYerelyzc.SaveChangesAsync();
                                }

                                // This variant remembers the barcode itself, and the check above
                                // compares barcodes.
                                TekrarKontrol = etiketListe.Barkod;
                                yazdirbool = true;

                            }
                            else if (etiketListe.Barkod == TekrarKontrol)
                            {
                                dbYerelyzc.Etiketdb.Remove(etiketListe);
                                await dbYerelyzc.SaveChangesAsync();
                            }


                        }

                    }
                }
                catch (Exception ex)
                {
                    LogYaz("Veritabanı bağlantı hatası no5: " + ex.Message);
                }

                yazdirbool = true;
                bg = 0;
            }
            else
            {
                bg++;
            }
            if (bg > 10)
            {
                yazdirbool = true;
            }
        }

        /// <summary>
        /// Prints at most one pending mobile order per call. Further orders wait for later calls.
        /// </summary>
        public async Task MobilYazdirMetot()
        {
            if (checkBoxMobilYazici.Checked == true)
            {
                using (prinovikDBEntities dbYerelyzc = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                {
                    using (drasatro_prinovikDBEntities1 dbServeryzc = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
                    {
                        // An order with no CalisanAdi counts as not yet printed.
                        if (dbServeryzc.Sepet.Any(x=>x.CalisanAdi==null))
                        {
                            Sepet Sepet = dbServeryzc.Sepet.Where(x => x.CalisanAdi == null).FirstOrDefault();
                            if (Sepet!=null)
                            {
                                Dictionary<int, float> products = new Dictionary<int, float>();
                                List<int> fizikselProducts = new List<int>() { 4, 5 };
                                string baslikText="SİPARİŞ LİSTESİ", zuretText="İSTOÇ POS", adresText="ADRES", telNo="TELEFON";
                                string otuzrakamSiparisNo = Sepet.sparisNo, opturuName="", alanName="", calisanName="";
                                // The products dictionary is empty; the order's lines are read by
                                // YazdirDbden using the order number.
                                MobilA4Yazdir mobilA4Yazdir = new MobilA4Yazdir(products, baslikText, zuretText, adresText, telNo, 
                                                                                otuzrakamSiparisNo, opturuName, alanName, calisanName, fizikselProducts, 24);
                                mobilA4Yazdir.YazdirDbden(otuzrakamSiparisNo);
                                // Stamping the logged-in user's name on every line of the order
                                // marks it as printed, so the same order is not picked again. The
                                // stamp is saved only after YazdirDbden returns, so if printing
                                // throws, the order stays pending.
                                foreach (Sepet satir in dbServeryzc.Sepet.Where(x => x.sparisNo == otuzrakamSiparisNo && x.CalisanAdi == null).ToList())
                                {
                                    satir.CalisanAdi = f.kullaniciLabel.Text;
                                }
                                dbServeryzc.SaveChanges();
                            }
     
                        }

                    }

                }

            }
        }

        private void panel3_Paint(object sender, PaintEventArgs e)
        {

        }

        private void tabPage2_Click(object sender, EventArgs e)
        {

        }

        private void buttonServerTarih_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Round-tripping through ToShortDateString drops the time of day. For example, a
            // picker value of 14:35 on a given day becomes 00:00 of that day. Both use the current
            // culture, so the format stays consistent.
            DateTime TarihSerDBEslemeKayitSilinecek = DateTime.Parse(serverTarihGuncellePicker.Value.ToShortDateString());
            using (prinovikDBEntities dbYerelyzc = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                // Sync dates live on the single IslemKontrol row with Id 1. If that row is
                // missing, the next line throws.
                IslemKontrol islemKontrol = dbYerelyzc.IslemKontrol.Where(a => a.Id == 1).FirstOrDefault();
                // Both the product and secondary-barcode upload dates are set to the same day.
                islemKontrol.UrunlerServereKayitTarih = TarihSerDBEslemeKayitSilinecek;
                islemKontrol.YBarkodServereKayitTarih = TarihSerDBEslemeKayitSilinecek;
                dbYerelyzc.SaveChanges();
            }
        }

        private void buttonYerelTarih_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            DateTime TaribilgisayarEslemeKayitCekilecek = DateTime.Parse(YerelTarihGuncellePicker.Value.ToShortDateString());
            using (prinovikDBEntities dbYerelyzc = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                IslemKontrol islemKontrol = dbYerelyzc.IslemKontrol.Where(a => a.Id == 1).FirstOrDefault();
                // The download dates are set the same way, for both tables.
                islemKontrol.UrunlerYereleKayitTarih = TaribilgisayarEslemeKayitCekilecek;
                islemKontrol.YBarkodYereleKayitTarih = TaribilgisayarEslemeKayitCekilecek;
                dbYerelyzc.SaveChanges();
            }
        }

        private void UrunBiLdirbutton2_Click(object sender, EventArgs e)
        {
            // "0" in AnaBarkodlabel means no secondary barcode has been looked up with button1
            // since the last retirement.
            if (AnaBarkodlabel.Text != "0")
            {
                using (prinovikDBEntities dbYerelyzc = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                {

                    // The lookup uses the text box as it is now. If the text was edited after
                    // button1, this may find nothing; then nothing is asked or retired.
                    YardimciBarkod SilinecekYardimciBarkod = dbYerelyzc.YardimciBarkod.Where(x => x.YBarkod == YardimciBarkodtextBox.Text).FirstOrDefault();
                    if (SilinecekYardimciBarkod != null && MessageBox.Show(
                        "Barkodu Silmek üzeresiniz! ", // mesajı
                        " Barkod Silinsin mi?  !", // üstteki text bar ismi
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Asterisk) == DialogResult.Yes)
                    {

                        // The original value is kept because the server row is found by it after
                        // the local entity is renamed.
                        string SilinecekBarkodSV = SilinecekYardimciBarkod.YBarkod;
                        // Retired barcodes are renamed with a "Sil" prefix instead of being
                        // deleted. For example, "ABC" becomes "SilABC", so scans no longer match,
                        // and the list in button4 finds them by that prefix.
                        SilinecekYardimciBarkod.YBarkod = "Sil" + SilinecekBarkodSV;
                        string cuu = SilinecekYardimciBarkod.KontakBarkod;
                        SilinecekYardimciBarkod.KontakBarkod = "Sil" + cuu;
                        // Clearing kayitKontrol and updating islemTarih marks the local row as
                        // changed for sync.
                        SilinecekYardimciBarkod.kayitKontrol = false;
                        SilinecekYardimciBarkod.islemTarih = DateTime.Now;
                        using (drasatro_prinovikDBEntities1 dbServeryzc = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
                        {
                            dbServeryzc.Database.Connection.Open();
                            if (dbServeryzc != null)
                            {
                                YardimciBarkod SilinecekServer = dbServeryzc.YardimciBarkod.Where(a => a.YBarkod == SilinecekBarkodSV).FirstOrDefault();
                                if (SilinecekServer != null)
                                {
                                    // On the server, the retired barcode is pointed at the product
                                    // barcode shown in label29, the one button1 found for the
                                    // typed text.
                                    SilinecekServer.KontakBarkod = label29.Text;
                                    SilinecekServer.YKontrol = true;
                                    SilinecekServer.islemTarih = DateTime.Now;
                                    // The server is saved before the local database. If the server
                                    // step throws, the local rename is never saved.
                                    dbServeryzc.SaveChanges();
                                }
                            }
                        }
                        dbYerelyzc.SaveChanges();
                        YardimciBarkodtextBox.Clear();
                        // Resets the guard so the same barcode cannot be retired twice without a
                        // fresh lookup.
                        AnaBarkodlabel.Text = "0";
                    }


                }
            }
            else
            {
                MessageBox.Show(" Yardımcı Barkod Bulunamadı");
            }

        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Fills two panels from one input. The first shows the product the typed secondary
            // barcode points to; the second shows a product whose main barcode is the typed text.
            // Either panel may stay unchanged if nothing matches.
            if (YardimciBarkodtextBox.Text != "")
            {
                using (prinovikDBEntities dbYerelyzc = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                {

                    YardimciBarkod silinecek = dbYerelyzc.YardimciBarkod.Where(x => x.YBarkod == YardimciBarkodtextBox.Text).FirstOrDefault();
                    Urunler silinecekUrunler = dbYerelyzc.Urunler.Where(x => x.UrunBarkod == YardimciBarkodtextBox.Text).FirstOrDefault();

                    if (silinecek != null)
                    {
                        Urunler UrunlerBulunan = dbYerelyzc.Urunler.Where(x => x.UrunBarkod == silinecek.KontakBarkod).FirstOrDefault();
                        // The label is set even when the linked product no longer exists, which
                        // enables the retire button.
                        AnaBarkodlabel.Text = silinecek.KontakBarkod;
                        if (UrunlerBulunan != null)
                        {
                            UrunAdilabel27.Text = UrunlerBulunan.UrunAdi;
                            textBox1.Text = UrunlerBulunan.SatisFiyati1.ToString();
                            textBox2.Text = UrunlerBulunan.SatisFiyati2.ToString();
                            textBox3.Text = UrunlerBulunan.SatisFiyati3.ToString();
                            textBox4.Text = UrunlerBulunan.SatisFiyati4.ToString();
                        }
                    }
                    if (silinecekUrunler != null)
                    {
                        label29.Text = silinecekUrunler.UrunBarkod;
                        label27.Text = silinecekUrunler.UrunAdi;
                        textBox8.Text = silinecekUrunler.SatisFiyati1.ToString();
                        textBox7.Text = silinecekUrunler.SatisFiyati2.ToString();
                        textBox6.Text = silinecekUrunler.SatisFiyati3.ToString();
                        textBox5.Text = silinecekUrunler.SatisFiyati4.ToString();
                    }
                }
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            using (drasatro_prinovikDBEntities1 dbServeryzc = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
            {
                dbServeryzc.Database.Connection.Open();
                if (dbServeryzc != null)
                {
                    // "0" marks reported-product rows that are excluded from the list.
                    List<Tableo> TableoServertarafinList = dbServeryzc.Tableo.Where(u => u.UrunBildirBarkod !="0").ToList();
                    this.UrunBildirdataGridView.DataSource = TableoServertarafinList;
                }
            }
        }
        private void UrunBildirdataGridView_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {

            if (e.RowIndex >= 0 && e.RowIndex < this.UrunBildirdataGridView.Rows.Count)
            {
              // Column 1 of the bound Tableo list holds the reported barcode that button3 deletes
              // by. This relies on the property order of Tableo.
              string gelen=  UrunBildirdataGridView.Rows[e.RowIndex].Cells[1].Value.ToString() ;
              this.BildirTextBox.Text = gelen;
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {

            if (BildirTextBox.Text != "")
            {
                using (drasatro_prinovikDBEntities1 dbServeryzc = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
                    {
                    dbServeryzc.Database.Connection.Open();
                    if (dbServeryzc != null)
                    {
                        // Only the first matching report is removed. Duplicates stay and reappear
                        // in the refreshed list.
                        Tableo silinecek = dbServeryzc.Tableo.Where(u => u.UrunBildirBarkod == BildirTextBox.Text).FirstOrDefault();
                        if (silinecek!=null) { 
                                dbServeryzc.Tableo.Remove(silinecek);
                                dbServeryzc.SaveChanges();
                        }

                        List<Tableo> TableoServertarafinList = dbServeryzc.Tableo.Where(u => u.UrunBildirBarkod != "0").ToList();
                            this.UrunBildirdataGridView.DataSource = TableoServertarafinList;
                        }
                    }
                
            }
        }

        private void button4_Click(object sender, EventArgs e)
        {
            using (prinovikDBEntities dbYerelyzc = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                    // Lists products whose barcode carries the "Sil" retirement prefix.
                    List<Urunler> UrnList = dbYerelyzc.Urunler.Where(u => u.UrunBarkod.StartsWith("Sil")).ToList();
                    this.SilinenBarkodDataGridView.DataSource = UrnList;
            }
        }

        private void button6_Click(object sender, EventArgs e)
        {
            using (prinovikDBEntities dbYerelyzc = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                if (DBaraTextBox.Text != "")
                {
                    // The DataSource is detached first because Rows.Clear on a data-bound grid
                    // throws.
                    SilinenBarkodDataGridView.DataSource = null;
                    SilinenBarkodDataGridView.Rows.Clear();
                    SilinenBarkodDataGridView.Refresh();
                    // An exact match on the typed barcode. Retired rows are found only with their
                    // "Sil" prefix included.
                    List<Urunler> UrnList = dbYerelyzc.Urunler.Where(u => u.UrunBarkod == DBaraTextBox.Text).ToList();
                    this.SilinenBarkodDataGridView.DataSource = UrnList;
                }
                else
                {
                    SilinenBarkodDataGridView.DataSource = null;
                    SilinenBarkodDataGridView.Rows.Clear();
                    SilinenBarkodDataGridView.Refresh();
                    // An empty search box lists all products except those with barcode "0".
                    List<Urunler> UrnList = dbYerelyzc.Urunler.Where(u => u.UrunBarkod != "0").ToList();
                    this.SilinenBarkodDataGridView.DataSource = UrnList;
                }


            }
        }

        private void button8_Click(object sender, EventArgs e)
        {
            using (prinovikDBEntities dbYerelyzc = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                if (DBaraTextBox.Text != "")
                {
                    SilinenBarkodDataGridView.DataSource = null;
                    SilinenBarkodDataGridView.Rows.Clear();
                    SilinenBarkodDataGridView.Refresh();
                    List<YardimciBarkod> UrnList = dbYerelyzc.YardimciBarkod.Where(u => u.YBarkod == DBaraTextBox.Text).ToList();
                    this.SilinenBarkodDataGridView.DataSource = UrnList;
                }
                else
                {
                    SilinenBarkodDataGridView.DataSource = null;
                    SilinenBarkodDataGridView.Rows.Clear();
                    SilinenBarkodDataGridView.Refresh();
                    // The same empty-box fallback for secondary barcodes, shown in the same grid.
                    List<YardimciBarkod> UrnList = dbYerelyzc.YardimciBarkod.Where(u => u.YBarkod != "0").ToList();
                    this.SilinenBarkodDataGridView.DataSource = UrnList;
                }


            }
        }
    }
}
