using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace telmeTia
{
    public partial class Deneme : Form
    {
        /// <summary>
        /// Copies the licence expiry and key from the server's first Sabit row into the local first
        /// Sabit row, at most once per calendar day, and never runs twice at the same time.
        /// </summary>
        private void LisansBilgisiGuncelle()
        {
            // Sets the busy flag to 1 and gets the old value back in one atomic step; a second
            // caller that sees 1 returns at once, and the finally block clears the flag again.
            if (Interlocked.Exchange(ref LisansKontrolCalisiyor, 1) == 1)
                return;

            try
            {
                // Only the date part is compared, so after a check at 09:00 the next real check
                // happens on the following day.
                if (SonLisansKontrol.Date == DateTime.Today)
                    return;

                using (drasatro_prinovikDBEntities1 zenentities = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
                using (prinovikDBEntities istentities = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                {
                    Sabit zenlisans = zenentities.Sabit.FirstOrDefault();
                    Sabit istlocallisans = istentities.Sabit.FirstOrDefault();

                    // With either row missing, the method returns before the day is stored, so the
                    // check runs again on the next call.
                    if (zenlisans == null || istlocallisans == null)
                        return;

                    var yeniBitis = zenlisans.Bitis;
                    bool degisti = false;

                    if (istlocallisans.Bitis != yeniBitis)
                    {
                        istlocallisans.Bitis = yeniBitis;
                        degisti = true;
                    }

                    // A null key on the server never overwrites the local key, but the expiry is
                    // always copied, even when it is null.
                    if (zenlisans.Lisans != null && istlocallisans.Lisans != zenlisans.Lisans)
                    {
                        istlocallisans.Lisans = zenlisans.Lisans;
                        degisti = true;
                    }

                    if (degisti)
                    {
                        istentities.SaveChanges();
                        LogYaz("Lisans bilgisi güncellendi. Yeni bitiş: " + zenlisans.Bitis);
                    }

                    // This is set only after a successful pass; an exception skips it, so a failed
                    // check is retried on the next call.
                    SonLisansKontrol = DateTime.Today;
                }
            }
            catch (Exception ex)
            {
                LogYaz("Lisans kontrol hatası: " + ex.Message);
            }
            finally
            {
                Interlocked.Exchange(ref LisansKontrolCalisiyor, 0);
            }
        }



        private void checkBoxVega_CheckedChanged(object sender, EventArgs e)
        {
            using (var ent = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                var pc = ent.Bilgisayar.FirstOrDefault(x => x.BilgisayarAdi == "ENTEGRE");
                if (pc == null)
                {
                    pc = new Bilgisayar { BilgisayarAdi = "ENTEGRE" , YerelBaglanti = "0"};
                    ent.Bilgisayar.Add(pc);
                }
                pc.YerelBaglanti = checkBoxVega.Checked ? "1" : "0";
                // An empty box keeps the stored address and only the on/off flag changes.
                if(textBoxVega.Text != null && textBoxVega.Text != "")
                {
                    pc.ServerBaglanti = textBoxVega.Text;
                }

                ent.SaveChanges();
            }
        }

        private void button19_Click(object sender, EventArgs e)
        {
            try
            {
                using (prinovikDBEntities ent = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                {
                    // Null rates are read together with 8 and 18, and all of them are saved in one
                    // SaveChanges call.
                    var urunler = ent.Urunler
                        .Where(x => x.KdvOrani == 8 || x.KdvOrani == 18 || x.KdvOrani == null)
                        .ToList();

                    int adet = urunler.Count;

                    foreach (var urun in urunler)
                    {
                        if (urun.KdvOrani == 8)
                            urun.KdvOrani = 10;
                        else if (urun.KdvOrani == 18)
                            urun.KdvOrani = 20;
                        else if (urun.KdvOrani == null)
                            urun.KdvOrani = 20;

                        urun.islemTarih = DateTime.Now;
                    }

                    ent.SaveChanges();

                    MessageBox.Show($"{adet} adet ürünün KDV oranı ve işlem tarihi güncellendi.",
                        "KDV Güncelleme", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("KDV oranları güncellenirken hata oluştu:\n" + ex.Message,
                    "Hata", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }



        /// <summary>
        /// Kullanılan tüm kaynakları temizleyin.
        /// </summary>
        /// <param name="disposing">yönetilen kaynaklar dispose edilmeliyse doğru; aksi halde yanlış.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


    }
}
