using telmeTia;
using System;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace telmeTia
{
    class islemler
    {
        /// <summary>
        /// A comma is refused when the text already has one, when the whole text is selected, or
        /// when the box is empty. Otherwise only digits, backspace and one comma get through.
        /// </summary>
        public static void tekVirgul(object sender, KeyPressEventArgs e, TextBox textbox)
        {
            string a; int b; int c;
            a = textbox.Text.IndexOf(",").ToString();
            b = textbox.TextLength;
            c = textbox.SelectionLength;
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar) && e.KeyChar != Convert.ToChar(",") ? true : false;
            if (Convert.ToInt32(a) >= 0 || (b == c && Convert.ToInt32(a) == -1) || (textbox.TextLength == 0) && Convert.ToInt32(a) == -1)
            {
                

                if (e.KeyChar == Convert.ToChar(","))
                {
                    e.Handled = true;
                }
                
            }
            else
            {
                if (!char.IsDigit(e.KeyChar) && e.KeyChar != Convert.ToChar(8) && e.KeyChar != Convert.ToChar(","))
                {
                    e.Handled = true;
                }
               
            }
        }
        /// <summary>
        /// Text that does not parse gives 0. Values below 10 round to a whole number with halves
        /// going up, so 7.5 gives 8. From 10 upward the value goes up to a multiple of 5, so 12
        /// gives 15 and 10 stays 10.
        /// </summary>
        public static double Yuvarla5inKatlari(String text)
        {
            if (!double.TryParse(text, out double deger))
                return 0;

            // 0-10 arası küsüratlı girilenler için çalışacak
            if (deger < 10)
                return Math.Round(deger, MidpointRounding.AwayFromZero);

            // 10 dan büyükse 5 katları
            return Math.Ceiling(deger / 5) * 5;
        }
        /// <summary>
        /// Rounds up to the next quarter, taking the nearest whole number as the base. For example,
        /// 12.1 gives 12.25, 12.3 gives 12.5, 12.6 gives 12.75, 12.8 gives 13 and 12.0 stays 12.
        /// </summary>
        public static double yuvarla(String text)
        {
            double sonuc;
            double maliyet;
            if (double.TryParse(text, out maliyet))
                maliyet = Convert.ToDouble(text);
            else
                Console.WriteLine("Geçersiz veri, sayı değil.");
            // Halves round down to the whole number, so 12.5 and 13.5 stay through the +0.5 branch.
            double YuvarlanmasıDüşünülen = Math.Ceiling(maliyet - 0.5);
            if (maliyet < YuvarlanmasıDüşünülen)
            {
                if (maliyet > YuvarlanmasıDüşünülen - 0.25)
                    sonuc = YuvarlanmasıDüşünülen;
                else
                    sonuc = YuvarlanmasıDüşünülen - 0.25;
            }
            else if (maliyet > YuvarlanmasıDüşünülen + 0.25)
                sonuc = YuvarlanmasıDüşünülen + 0.5;
            else if (maliyet > YuvarlanmasıDüşünülen)
                sonuc = YuvarlanmasıDüşünülen + 0.25;
            else
                sonuc = YuvarlanmasıDüşünülen;
            return sonuc;
        }
        /// <summary>
        /// Rounds up to a price ending in .90. For example, 12.3 and 12.7 give 12.9, while a whole
        /// number such as 12 stays 12.
        /// </summary>
        public static double yuvarla90(string text)
        {
            double sonuc;
            double maliyet = Convert.ToDouble(text);
            double YuvarlanmasıDüşünülen = Math.Round(maliyet);
            if (maliyet > YuvarlanmasıDüşünülen)
            
                    sonuc = YuvarlanmasıDüşünülen+0.9;
                
                else if (YuvarlanmasıDüşünülen > maliyet)
                    sonuc = YuvarlanmasıDüşünülen-0.1;
                else
                    sonuc = YuvarlanmasıDüşünülen;
            

            return sonuc;
        }
        public static double tamsayiyayuvarla(String text)
        {
            return Math.Round(Convert.ToDouble(text), MidpointRounding.AwayFromZero);
        }
        public static double DoubleYap(string deger)
        {
            double donus;
            // This uses the current UI culture with currency style, so symbols and group
            // separators are accepted. If parsing fails the result is 0.
            bool basarili = double.TryParse(deger, System.Globalization.NumberStyles.Currency, System.Globalization.CultureInfo.CurrentUICulture.NumberFormat, out donus);
            return donus;
        }
        public static void SabitVarsayilan()
        {
            using (var db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                // Seeds the single settings row only when the table is empty, so repeated calls
                // change nothing.
                if (!db.Sabit.Any())
                {
                    db.Sabit.Add(new Sabit
                    {
                        KartKomisyon = 0,
                        Yazici = false,
                        Adres = "admin",
                        Unvan = "admin",
                        AdSoyad = "admin",
                        Telefon = "admin",
                        Eposta = "admin"
                    });
                    db.SaveChanges();
                }
            }
        }
        /// <summary>
        /// When the barcode matches exactly one product, its sold count goes up by miktar. When it
        /// matches more than one, nothing is counted. The cheaper of the first and last match gets
        /// a "Sil" prefix on its barcode and is renamed, so the barcode stops being shared. On
        /// equal prices the last match is the one renamed.
        /// </summary>
        public static void StokAzalt(string barkod, double miktar)
        {
	        using (var db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
	        {
		        try
		        {
			        var urunler = db.Urunler.Where(x => x.UrunBarkod == barkod).ToList();

			        if (urunler.Count == 1)
			        {
				        var urun = urunler.FirstOrDefault();
				        if (urun.SatilanMiktar == null)
				        {
					        urun.SatilanMiktar = 0;
				        }

				        urun.SatilanMiktar = urun.SatilanMiktar + miktar;
				        urun.islemTarih = DateTime.Now;
				        db.SaveChanges();
			        }
			        else
			        {
				        var urun = urunler.FirstOrDefault();
				        var urun2 = urunler.LastOrDefault();

				        if (urun.SatisFiyati1 >= urun2.SatisFiyati1)
				        {
					        var a = "Sil" + urun2.UrunBarkod;
					        urun2.UrunBarkod = a;
					        urun2.UrunAdi = "Silinmiş Ürün";
					        db.SaveChanges();
				        }
				        else
				        {
					        var a = "Sil" + urun.UrunBarkod;
					        urun.UrunBarkod = a;
					        urun.UrunAdi = "Silinmiş Ürün";
					        db.SaveChanges();
				        }
			        }
		        }
		        catch (Exception e)
		        {
			        // Hatanın ana mesajını al
			        string message = e.Message;

			        // İç hata varsa ekle
			        if (e.InnerException != null)
			        {
				        message += "\n\nInner: " + e.InnerException.Message;
			        }

			        MessageBox.Show(message, "StokAzalt Hatası", MessageBoxButtons.OK, MessageBoxIcon.Error);
		        }
            }
        }
        /// <summary>
        /// This lowers the sold count, for example on a return. Only the first product with the
        /// barcode changes, and an empty count counts as 0.
        /// </summary>
        public static void StokArttir(string barkod, double miktar)
        {
	        using (var db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
	        {
		        try
		        {
			        var urun = db.Urunler.FirstOrDefault(x => x.UrunBarkod == barkod);
			        if (urun != null)
			        {
				        if (urun.SatilanMiktar == null)
				        {
					        urun.SatilanMiktar = 0;
				        }

				        urun.SatilanMiktar = urun.SatilanMiktar - miktar;
				        urun.islemTarih = DateTime.Now;
				        db.SaveChanges();
			        }
		        }
		        catch (Exception e)
		        {
			        // Hatanın ana mesajını al
			        string message = e.Message;

			        // İç hata varsa ekle
			        if (e.InnerException != null)
			        {
				        message += "\n\nInner: " + e.InnerException.Message;
			        }

			        MessageBox.Show(message, "StokArttır Hatası", MessageBoxButtons.OK, MessageBoxIcon.Error);
		        }
	        }
        }
        public static void Backup()
        {
	        SaveFileDialog diyalog = new SaveFileDialog();
	        diyalog.Filter = "Veri yedek dosyası|*.bak";
	        diyalog.FileName = "telmeTia_yedek_" + DateTime.Now.ToShortDateString();   
	        if (diyalog.ShowDialog() == DialogResult.OK)
	        {
		        try
		        {
			        Cursor.Current = Cursors.WaitCursor;
			        // SQL Server appends to an existing backup file, so the old one is removed
			        // first to keep a single backup set.
			        if (System.IO.File.Exists(diyalog.FileName))
			        {
				        System.IO.File.Delete(diyalog.FileName);
			        }

			        var secilendosya = diyalog.FileName;
			        var veritabani = Application.StartupPath + @"\prinovikDB.mdf";
			        using(var  db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
			        {
				        string guery = "BACKUP DATABASE @veritabani TO DISK = @dosya";
				        // BACKUP DATABASE cannot run inside a user transaction, so EF must not
				        // wrap it in one.
				        db.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, guery,
					        new SqlParameter("@veritabani", veritabani),
					        new SqlParameter("@dosya", secilendosya));
			        }

			        Cursor.Current = Cursors.Default;
			        MessageBox.Show("Yedekleme tamamlanmıştır");
		        }
		        catch (Exception e)
		        {
			        MessageBox.Show(e.ToString());
		        }
	        }

        }

        /// <summary>
        /// Ürünün resmi yoksa resim bulucuyu (webOtoResimBul) gizli başlatır; StokPDF.ResimBul.cs'deki gibi.
        /// Bir hata, çağıranların attığı Task'ta kalır (kayıt sürer).
        /// </summary>
        public static async System.Threading.Tasks.Task Hangikisiyapilacak(string calismaSekli, string barkod, int adet)
        {
            var frm = new webOtoResimBul(barkod);
            frm.Show();
            frm.Hide();
        }
    }
}
