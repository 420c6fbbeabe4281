using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace telmeTia
{
    public partial class Deneme : Form
    {
        private void button5_Click_1(object sender, EventArgs e)
        {
            using (prinovikDBEntities db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                // The sale number typed in islemNOtextBox filters the lines by EvrakNo.
                if (islemNOtextBox.Text != "")
                {
                    this.SilinenBarkodDataGridView.DataSource = null;
                    SilinenBarkodDataGridView.Rows.Clear();
                    SilinenBarkodDataGridView.Refresh();
                    var SilinenBarkod = db.Satis1.Where(u => u.EvrakNo == islemNOtextBox.Text).ToList();
                    SilinenBarkodDataGridView.DataSource = SilinenBarkod;
                }
                else
                {
                    this.SilinenBarkodDataGridView.DataSource = null;
                    SilinenBarkodDataGridView.Rows.Clear();
                    SilinenBarkodDataGridView.Refresh();
                    // EvrakNo is text, so "0" is compared as a string; rows with a null EvrakNo
                    // are also left out.
                    var SilinenBarkod = db.Satis1.Where(u => u.EvrakNo != "0").ToList();
                    SilinenBarkodDataGridView.DataSource = SilinenBarkod;
                }

            }
        }

        private void label25_Click(object sender, EventArgs e)
        {

        }

        private void button7_Click(object sender, EventArgs e)
        {
            using (prinovikDBEntities db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                if (islemNOtextBox.Text != "")
                {
                    this.SilinenBarkodDataGridView.DataSource = null;
                    SilinenBarkodDataGridView.Rows.Clear();
                    SilinenBarkodDataGridView.Refresh();
                    // The number is converted before the query, which EF could not translate
                    // with Convert.ToInt32 inside; non-numeric text throws here.
                    int islemNo = Convert.ToInt32(islemNOtextBox.Text);
                    var SilinenBarkod = db.IslemOzet.Where(u => u.IslemNo == islemNo).ToList();
                    SilinenBarkodDataGridView.DataSource = SilinenBarkod;
                }
                else
                {
                    this.SilinenBarkodDataGridView.DataSource = null;
                    SilinenBarkodDataGridView.Rows.Clear();
                    SilinenBarkodDataGridView.Refresh();
                    // Every summary except number 0 is listed, including unsent negative ones.
                    var SilinenBarkod = db.IslemOzet.Where(u => u.IslemNo !=0).ToList();
                    SilinenBarkodDataGridView.DataSource = SilinenBarkod;
                }

            }
        }

        private void button9_Click(object sender, EventArgs e)
        {

            using (prinovikDBEntities db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                if (label29.Text != "0")
                {
                    // bilgi is null when no product has the barcode in label29 any more, e.g. one
                    // just deleted; then nothing is asked or changed.
                    Urunler bilgi = db.Urunler.Where(x => x.UrunBarkod == label29.Text).FirstOrDefault();
                    if (bilgi != null && MessageBox.Show("Ürünü Silmek üzeresiniz! ", " Ürün Silinsin mi?  !", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                    {
                        {
                            // The original barcode is kept here because the local barcode is
                            // prefixed with "Sil" below and the server lookup must use the
                            // unprefixed value.
                            string SilinecekBarkodSV = bilgi.UrunBarkod;
                            bilgi.UrunBarkod = "Sil" + SilinecekBarkodSV;
                            bilgi.UrunAdi = "Silinmiş Ürün";
                            bilgi.kayitKontrol = false;
                            bilgi.islemTarih = DateTime.Now;

                            // The server row is changed inside the local edit, but the local
                            // SaveChanges runs only after the server save, so a server failure
                            // leaves the local product unchanged.
                            using (var dbRenreLixSV = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
                            {
                                dbRenreLixSV.Database.Connection.Open();
                                if (dbRenreLixSV != null)
                                {

                                    Urunler urunler = dbRenreLixSV.Urunler.Where(a => a.UrunBarkod == SilinecekBarkodSV).FirstOrDefault();

                                    if (urunler != null)
                                    {
                                        string urunSBarkod = urunler.UrunBarkod;
                                        urunler.UrunBarkod = "Sil" + urunSBarkod;
                                        urunler.UrunAdi = "Silinmiş Ürün";
                                        urunler.kayitKontrol = false;
                                        urunler.islemTarih = DateTime.Now;
                                        
                                        dbRenreLixSV.SaveChanges();
                                    }
                                }
                            }

                        }
                        // Only reached after the user answers Yes; answering No leaves both
                        // databases untouched.
                        db.SaveChanges();
                        YardimciBarkodtextBox.Clear();
                        AnaBarkodlabel.Text = "0";
                    }
                }
                else
                {
                    MessageBox.Show(" Yardımcı Barkod Bulunamadı");

                }

            }
        }

        private void button10_Click(object sender, EventArgs e)
        {

            int kaldirilan = 0;
            using (prinovikDBEntities db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                // Ids are taken as positive, so this loads every extra barcode row.
                var MyYardimciBarkod = db.YardimciBarkod.Where(a => a.Id > 0).ToList();
                foreach (YardimciBarkod row in MyYardimciBarkod)
                {
                    string yardimciBarkod = row.YBarkod;
                    // Barcodes shorter than three characters keep the placeholder and so never
                    // count as already marked.
                    string Kontrol = "Kontrol";
                    if (yardimciBarkod.Length >= 3)
                    {
                        Kontrol = yardimciBarkod.Substring(0, 3);
                    }
                    // Rows already marked with "Sil" by an earlier pass or by the product delete
                    // are removed for good here.
                    if (Kontrol == "Sil")
                    {
                        db.YardimciBarkod.Remove(row);
                        db.SaveChanges();
                        kaldirilan = kaldirilan + 1;
                    }
                    else
                    {
                        // The duplicate check queries the database, so it sees prefixes saved for
                        // earlier rows in this same loop.
                        var YBarkod = db.YardimciBarkod.Where(a => a.YBarkod == yardimciBarkod).ToList();
                        if (YBarkod.Count > 1)
                        {
                            YardimciBarkod ilkbarkod = YBarkod.Where(a => a.YBarkod == yardimciBarkod).FirstOrDefault();

                            YardimciBarkod SonBarkod = YBarkod.Where(a => a.YBarkod == yardimciBarkod).LastOrDefault();

                            // Two rows with the same barcode but different main barcodes conflict;
                            // the last one is marked and the first is kept. Duplicates pointing at
                            // the same main barcode are left alone.
                            if (ilkbarkod.KontakBarkod != SonBarkod.KontakBarkod)
                            {
                                string yBkod = "Sil" + yardimciBarkod;
                                SonBarkod.YBarkod = yBkod;
                                string kBkod = "Sil" + SonBarkod.KontakBarkod;
                                SonBarkod.KontakBarkod = kBkod;
                                db.SaveChanges();
                                kaldirilan = kaldirilan + 1;
                            }


                        }
                        // An extra barcode equal to a main product barcode is marked too, since a
                        // scan could match either.
                        if (db.Urunler.Any(b => b.UrunBarkod == yardimciBarkod))
                        {
                            yardimciBarkod = "Sil" + yardimciBarkod;
                            row.YBarkod = yardimciBarkod;
                            string yBkod = "Sil" + row.KontakBarkod;
                            row.KontakBarkod = yBkod;
                            db.SaveChanges();
                            // The count covers both removals and "Sil" markings, so one row can be
                            // counted twice in a single pass.
                            kaldirilan = kaldirilan + 1;
                        }


                    }
                }

            }
            MessageBox.Show(kaldirilan + " Çakışan Kayıt yerel bilgisayardan kaldırıldı");

        }
        private void Getir_Click(object sender, EventArgs e)
        {
            using (prinovikDBEntities db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                // Each table name is checked separately; a text matching none leaves the grid
                // unchanged.
                if (comboBoxFilitre.Text == "Urunler")
                {
                    var urun = db.Urunler.Where(a => a.UrunId > 0).ToList();

                    dataGridView5.DataSource = urun;
                }

                if (comboBoxFilitre.Text == "YardimciBarkod")
                {
                    var urun = db.YardimciBarkod.Where(a => a.Id > 0).ToList();

                    dataGridView5.DataSource = urun;

                }
                if (comboBoxFilitre.Text == "islemOzet")
                {
                    var urun = db.IslemOzet.Where(a => a.Id > 0).ToList();

                    dataGridView5.DataSource = urun;

                }
                if (comboBoxFilitre.Text == "Musteri_Hareket")
                {
                    var urun = db.IslemOzetMusHareket.Where(a => a.Id > 0).ToList();

                    dataGridView5.DataSource = urun;

                }
                if (comboBoxFilitre.Text == "Satis1")
                {
                    var urun = db.Satis1.Where(a => a.SatisId > 0).ToList();

                    dataGridView5.DataSource = urun;

                }
                if (comboBoxFilitre.Text == "StokGiris")
                {
                    var urun = db.StokGirisRaporUrunler.Where(a => a.Id > 0).ToList();

                    dataGridView5.DataSource = urun;

                }
                if (comboBoxFilitre.Text == "Kullanıcı")
                {
                    var urun = db.Kullanici.Where(a => a.Id > 0).ToList();

                    dataGridView5.DataSource = urun;

                }
            }
        }


        private void button9_Click_1(object sender, EventArgs e)
        {
            using (var dbRenreLixSV = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
            {
                using (prinovikDBEntities db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                {

                    // Null stock is set to zero in both databases; the message is shown before
                    // saving, so it appears even if a save then fails.
                    var miktar = db.Urunler.Where(u => u.StokMiktari == null).ToList();
                    foreach (var ur in miktar)
                    {
                        ur.StokMiktari = 0;
                    }
                    var miktar2 = dbRenreLixSV.Urunler.Where(u => u.StokMiktari == null).ToList();
                    foreach (var ur2 in miktar2)
                    {
                        ur2.StokMiktari = 0;
                    }

                    MessageBox.Show("Stok Miktarı Düzeltildi");
                    db.SaveChanges();
                    // The local save runs first, so a server failure still leaves the local fix in
                    // place.
                    dbRenreLixSV.SaveChanges();
                }
            }
        }

        private void button11_Click(object sender, EventArgs e)
        {
            using (prinovikDBEntities db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                // The settings row with Id 1 must exist; a missing row throws on the assignment
                // below.
                VeriKayit veriKayit = db.VeriKayit.Where(a => a.Id == 1).FirstOrDefault();
                // Convert.ToInt16 throws on empty, non-numeric or out-of-range text such as 40000,
                // and nothing is saved.
                veriKayit.a3 = (Convert.ToInt16(SaniyetextBox.Text));
                db.SaveChanges();
                MessageBox.Show("Kayıt Başarılı");
            }
        }
        private void button12_Click(object sender, EventArgs e)
        {
            Deneme_Load(sender, e);
        }


        private void SatisislemNoKayitButton_Click(object sender, EventArgs e)
        {
            using (prinovikDBEntities db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                // The counter row is the one with Id 0, unlike the settings row with Id 1, and it
                // must exist.
                Islem state = db.Islem.Where(a => a.Id == 0).FirstOrDefault();
                state.IslemNo = Convert.ToInt32(SatisislemNoTextBox.Text);
                db.SaveChanges();

            }
        }

        private void button13_Click(object sender, EventArgs e)
        {
            using (prinovikDBEntities db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                // UrunKabul is stored as text; "1" marks stock entries already shelved, and these
                // are deleted with one save.
                var raf = db.StokGirisRaporUrunler.Where(a => a.UrunKabul == "1").ToList();

                foreach (var row in raf)
                {
                    db.StokGirisRaporUrunler.Remove(row);
                }
                db.SaveChanges();
                MessageBox.Show("Rafa Alınan ürünler Silindi");
            }
        }

        private void button14_Click(object sender, EventArgs e)
        {
            using (prinovikDBEntities db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                // Only computers with a main-computer value set are listed.
                var MyBilgisayar = db.Bilgisayar.Where(a =>a.AnaBilgisayar!=null).ToList();

                BilgisayarDataGridView.DataSource = MyBilgisayar;

            }
        }

        private void button15_Click(object sender, EventArgs e)
        {
            using (prinovikDBEntities db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                VeriKayit veriKayit = db.VeriKayit.Where(a => a.Id == 1).FirstOrDefault();
                veriKayit.a2 = (Convert.ToInt16(YsaniyetextBox.Text));
                db.SaveChanges();
                MessageBox.Show("Kayıt Başarılı");
            }
        }

        private void tabPage9_Click(object sender, EventArgs e)
        {

        }

        void islemOzetKaydet()
        {
            using (var dbRenreLixSV = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
            {

                using (prinovikDBEntities db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                {

                    // islemOzetKontrol is 1 while the push runs and is set back to 0 when it
                    // ends, whether it finishes normally or throws.
                    islemOzetKontrol = 1;
                    try
                    {
                    // Negative IslemNo marks a summary not yet pushed; the server copy is keyed by
                    // the positive number, e.g. local -57 is stored on the server as 57.
                    var satis = db.IslemOzet.Where(x => x.IslemNo < 0).ToList();
                    foreach (var islem in satis)
                    {
                        // An existing server row with the same number is overwritten instead of
                        // duplicated, so a push that saved on the server but failed locally can be
                        // repeated.
                        if (!dbRenreLixSV.IslemOzet.Any(x => x.IslemNo == -islem.IslemNo))
                        {
                            dbRenreLixSV.IslemOzet.Add(new IslemOzet()
                            {

                                IslemNo = -islem.IslemNo,
                                Iade = islem.Iade,
                                OdemeSekli = islem.OdemeSekli,
                                Nakit = islem.Nakit,
                                Kart = islem.Kart,
                                ToplamAdet = islem.ToplamAdet,
                                Gider = islem.Gider,
                                AlisFiyatiToplam = islem.AlisFiyatiToplam,
                                Aciklama = islem.Aciklama,
                                Tarih = islem.Tarih,
                                Kullanci = islem.Kullanci,
                                NakitTahsilat = islem.NakitTahsilat,
                                KartTahsilat = islem.KartTahsilat,
                                KasadanOdenen = islem.KasadanOdenen,
                                indirimler = islem.indirimler,
                                iadeOdeme = islem.iadeOdeme,
                                Firma = islem.Firma,
                                Sube = islem.Sube

                            });
                            dbRenreLixSV.SaveChanges();
                            // The local row is negated back to positive only after the server save
                            // succeeds, so a failed push leaves it negative and it is retried on
                            // the next run.
                            islem.IslemNo = Math.Abs((int)islem.IslemNo);
                            db.SaveChanges();
                        }

                        else
                        {
                            var item = dbRenreLixSV.IslemOzet.FirstOrDefault(x => x.IslemNo == -islem.IslemNo);
                            if (item != null)
                            {
                                // Assigning the same key keeps the server number positive,
                                // matching the lookup above.
                                item.IslemNo = -islem.IslemNo;
                                item.Iade = islem.Iade;
                                item.OdemeSekli = islem.OdemeSekli;
                                item.Nakit = islem.Nakit;
                                item.Kart = islem.Kart;
                                item.ToplamAdet = islem.ToplamAdet;
                                item.Gider = islem.Gider;
                                item.AlisFiyatiToplam = islem.AlisFiyatiToplam;
                                item.Aciklama = islem.Aciklama;
                                item.Tarih = islem.Tarih;
                                item.Kullanci = islem.Kullanci;
                                item.NakitTahsilat = islem.NakitTahsilat;
                                item.KartTahsilat = islem.KartTahsilat;
                                item.KasadanOdenen = islem.KasadanOdenen;
                                item.indirimler = islem.indirimler;
                                item.iadeOdeme = islem.iadeOdeme;
                                item.Firma = islem.Firma;
                                item.Sube = islem.Sube;
                                dbRenreLixSV.SaveChanges();

                                islem.IslemNo = Math.Abs((int)islem.IslemNo);
                                db.SaveChanges();

                            };
                        }
                    }
                    }
                    finally
                    {
                        islemOzetKontrol = 0;
                    }
                }
            }
        }

    }
}
