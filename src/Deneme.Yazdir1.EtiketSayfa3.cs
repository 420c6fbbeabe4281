using System;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Zen.Barcode;

namespace telmeTia
{
    public partial class Deneme : Form
    {
        internal partial class Yazdir1
        {
            /// <summary>
            /// Prints one shelf label per call. It takes the first queued label whose print status
            /// matches this workstation's label type and branch. Both the local and the server
            /// database are used, and the local context is released in the outer finally.
            /// </summary>
            private void Pdf_PrintPage3(object sender, PrintPageEventArgs e)
            {
                var db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString);
                int indirimsizMi = 0;
                int no = 0;
                try
                {


                    // If the server cannot be reached, Open below throws and the catch block
                    // redraws the label from the local database alone. That path never marks a
                    // server task done.
                    using (var dbSunucu = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
                    {
                        Sabit SabitBilgilerim = db.Sabit.FirstOrDefault();
                        // The company title is drawn at the end only when the settings row has s2
                        // equal to "100".
                        bool dokumanEtiket = SabitBilgilerim != null && SabitBilgilerim.s2 == "100";
                        string FirmaAdiBilgim = SabitBilgilerim?.Unvan ?? "";

                        try
                        {
                            dbSunucu.Database.Connection.Open();

                            if (dbSunucu != null)
                            {
                                var EtiketCesit = "0";
                                string SubeNo = "0";
                              // If the workstation has no settings row, the type and branch stay
                              // "0" after the message. The queue lookup then runs with those
                              // values.
                              var  Bilgisayarim = db.Bilgisayar.FirstOrDefault(a => a.BilgisayarAdi == bilgisayarAdi);

                                if (Bilgisayarim != null)
                                {
                                    EtiketCesit = Bilgisayarim.EtiketTuru.ToString();
                                    SubeNo = Bilgisayarim.Sube;
                                }
                                else
                                {
                                    MessageBox.Show("Etiket Bilgisi veya Şube Adı bilgileri eksik. Lütfen Gerekli bilgileri Ayarlar Bölümğnden eksiksiz Girin!");
                                }

                                // The local queue is checked first. The server is queried only
                                // when nothing local matches, so local labels take priority.
                                var etiketYazdir = db.Etiketdb
                                                .Where(x => x.YazdirmaDurumu == EtiketCesit && x.Sube == SubeNo.ToString())
                                                .FirstOrDefault();

                                if (etiketYazdir == null)
                                {
                                    // A value of 1 means the label came from the server, so the
                                    // product must also be read from the server. It is reset right
                                    // after so nothing later sees it as 1.
                                    indirimsizMi = 1;
                                    etiketYazdir = dbSunucu.Etiketdb
                                                .Where(x => x.YazdirmaDurumu == EtiketCesit && x.Sube == SubeNo.ToString())
                                                .FirstOrDefault();
                                }

                                // The local product lookup always runs first. The server lookup
                                // below overwrites it whenever the label came from the server or
                                // the product is missing locally.
                                var YerelUrunBilgi = db.Urunler
                                                     .Where(x => x.UrunBarkod == etiketYazdir.Barkod)
                                                     .FirstOrDefault();

                                if (indirimsizMi == 1 || YerelUrunBilgi == null)
                                {
                                    YerelUrunBilgi = dbSunucu.Urunler
                                                    .Where(x => x.UrunBarkod == etiketYazdir.Barkod)
                                                    .FirstOrDefault();

                                    indirimsizMi = 0;
                                }

                                if (etiketYazdir != null)
                                {
                                    var YazdirilacakBarkod = etiketYazdir.Barkod;
                                    if (db.YardimciBarkod.Where(x => x.YBarkod == YazdirilacakBarkod).FirstOrDefault() != null)
                                    {
                                        YazdirilacakBarkod = db.YardimciBarkod.Where(x => x.YBarkod == YazdirilacakBarkod).FirstOrDefault().KontakBarkod;
                                    
                                    }
                                    
                                    if ( YerelUrunBilgi != null)
                                    {

                                        string Fiyat = "FİYAT";
                                        string indirim = "İNDR";
                                        string barkod = etiketYazdir.Barkod;
                                       

                                        // Only the first open task for this barcode is closed, by
                                        // setting Drum from "0" to "1". It uses the label's
                                        // original barcode before any numeric substitute is
                                        // chosen, and is saved on the server at once.
                                        var g2 = dbSunucu.GorevlerDb.FirstOrDefault(a => a.G2 == barkod && a.Drum == "0");
                                        if (g2 != null) { g2.Drum = "1";
                                            dbSunucu.SaveChanges();
                                        }

                                        // Any non-digit character means the barcode needs a
                                        // numeric helper barcode for printing. An empty barcode
                                        // counts as all digits and skips this.
                                        bool hasAlpha = false;
                                        foreach (char c in barkod)
                                        {
                                            if (!Char.IsDigit(c))
                                            {
                                                hasAlpha = true;
                                                break;
                                            }
                                        }

                                        if (hasAlpha)
                                        {
                                           
                                            // ToList brings the rows into memory so Char.IsDigit
                                            // can run. Entity Framework cannot translate that
                                            // method into SQL. The first all-digit helper linked
                                            // to this product is reused.
                                            var yBarkod = db.YardimciBarkod
                                                            .Where(x => x.KontakBarkod == barkod )
                                                                .ToList()
                                                             .FirstOrDefault(y => y.YBarkod.All(Char.IsDigit));
                                            if (yBarkod != null) 
                                            { 
                                                barkod = yBarkod.YBarkod;
                                            }
                                            else
                                            {
                                                // No numeric helper exists yet, so one is made from
                                                // the current time and stored. Later prints then
                                                // find it through the lookup above.
                                                Random random = new Random();
                                                var barkodTemp= barkod;

                                                // HHmmss always gives six digits. For example,
                                                // 13:11:04 gives "131104".
                                                string tarihBarkod = DateTime.Now.ToString("HHmmss"); // 131104 gibi (Saat-Dakika-Saniye)
                                                // If that code is already taken, its last digit is
                                                // replaced with a random 0 to 9. For example,
                                                // "131104" becomes "13110" + 7 = "131107". The
                                                // digits are tried from there until one is not yet
                                                // taken; if all ten are taken, no code is stored and
                                                // the label keeps its own barcode.
                                                if (!this.db.YardimciBarkod.Any(x => x.YBarkod == tarihBarkod))
                                                {
                                                    barkod = tarihBarkod;

                                                    var ysk = new YardimciBarkod();
                                                    ysk.KontakID = 1;
                                                    ysk.YBarkod = tarihBarkod;
                                                    ysk.KontakBarkod = barkodTemp;
                                                    ysk.Birim = "ADET";
                                                    ysk.Miktar = 1;
                                                    ysk.Carpim = 1;
                                                    ysk.YKontrol = true;
                                                    ysk.kayitKontrol = false;
                                                    ysk.islemTarih = DateTime.Now;
                                                    // The helper row links the new numeric code
                                                    // (YBarkod) to the original barcode (KontakBarkod),
                                                    // counted as one piece (ADET, quantity 1, multiplier
                                                    // 1).
                                                    db.YardimciBarkod.AddOrUpdate(ysk);
                                                    db.SaveChanges();
                                                }
                                                else
                                                {
                                                    int sayi = random.Next(0, 10);
                                                    string bosBarkod = BosYardimciBarkod(db, tarihBarkod, sayi);

                                                    if (bosBarkod != null)
                                                    {
                                                    tarihBarkod = bosBarkod;
                                                    barkod = tarihBarkod;
                                                    var ysk = new YardimciBarkod();
                                                    ysk.KontakID = 1;
                                                    ysk.YBarkod = tarihBarkod;
                                                    ysk.KontakBarkod = barkodTemp;
                                                    ysk.Birim = "ADET";
                                                    ysk.Miktar = 1;
                                                    ysk.Carpim = 1;
                                                    ysk.YKontrol = true;
                                                    ysk.kayitKontrol = false;
                                                    ysk.islemTarih = DateTime.Now;
                                                    db.YardimciBarkod.AddOrUpdate(ysk);
                                                    db.SaveChanges();
                                                    }
                                                }



                                            }
                                           

                                        }
                                        else
                                        {
                                            barkod = etiketYazdir.Barkod;
                                        }

                                        string productName = etiketYazdir.Urunadi;
                                        string price = YerelUrunBilgi.SatisFiyati1.ToString();
                                        string saleprice = YerelUrunBilgi.SatisFiyati2.ToString();

                                        // The product is stamped as label-printed and saved before
                                        // any drawing. A drawing failure later does not undo this.
                                        YerelUrunBilgi.Aciklama = "Etiketi Çıktı";
                                        YerelUrunBilgi.islemTarih=DateTime.Now;
                                        db.SaveChanges();
                                        dbSunucu.SaveChanges();
                                        // The sale price appears only when the two price strings
                                        // differ and the form's discounted-label switch is 1.
                                        // Otherwise the sale price and the discount text are
                                        // cleared, which also hides the rotated side price and the
                                        // discount word.
                                        if (saleprice != price && etiket.indirimliFiyatEtiketYazdir == 1)
                                        {
                                            Fiyat = "FİYAT";
                                            indirim = "İNDR";
                                            price = YerelUrunBilgi.SatisFiyati1.ToString();
                                            saleprice = YerelUrunBilgi.SatisFiyati2.ToString();
                                        }
                                        else
                                        {
                                            saleprice = "";
                                            indirim = "";
                                        }

                                        // Print status "4" is a label without a price. The price
                                        // caption, "TL" and the main price are skipped, but the
                                        // name and barcode are still drawn.
                                        if (etiketYazdir.YazdirmaDurumu == "4")
                                        {
                                            Fiyat = "Fiyatsız";
                                        }

                                            // An empty barcode or product name draws nothing for
                                            // that label, though the product stamp above has
                                            // already been saved.
                                            if (barkod != "" && productName != "")
                                            {
                                                Font productNameFont = new Font("Calibri", 10, FontStyle.Bold);
                                                Font productPriceFont = new Font("Calibri", 25, FontStyle.Bold);
                                                Font productNoFont = new Font("Arial", 10);
                                                StringFormat fmt = new StringFormat(StringFormatFlags.FitBlackBox)
                                                { Alignment = StringAlignment.Center };
                                                RectangleF rectf = new RectangleF(95, 3, 200, 45);
                                                RectangleF rectf2 = new RectangleF(130, 46, 150, 40);
                                                RectangleF rectBarcode = new RectangleF(90, 115, 180, 30);
                                                RectangleF rectFiyat = new RectangleF(55, 54, 125, 100);
                                                
                                                RectangleF rectTL = new RectangleF(235, 67, 60, 20);

                                                // The barcode image is rendered at bar height 40 and
                                                // then scaled into a 180 by 25 box at (95, 90). The
                                                // barcode digits are written under it in
                                                // rectBarcode.
                                                etiket.pictureBox4.Image = BarcodeDrawFactory.Code128WithChecksum.Draw(barkod, 40);

                                                // 52 karakter veya fazlaysa ilk 52 karakteri alıp yazdırır
                                                if (productName.Length >= 52)
                                                {
                                                    // İlk 52 karakteri alıp yazdırır
                                                    e.Graphics.DrawString(productName.Substring(0, 52), productNameFont, Brushes.Black, rectf, fmt);
                                                }
                                                else
                                                {
                                                    // Eğer 52 karakterden az ise normal şekilde yazdırır
                                                    e.Graphics.DrawString(productName, productNameFont, Brushes.Black, rectf, fmt);
                                                }


                                                // A product counts as domestic when the company
                                                // named in its Grup1 field has Xpat6 set to "yerli".
                                                // The domestic logo then takes the left strip from x
                                                // 55.
                                                int ybarkodMu = 0;
                                                var FirmaYerliBilgi = this.db.Firma
                                                .Where(x => x.FirmaAdi == YerelUrunBilgi.Grup1).FirstOrDefault();
                                                if(FirmaYerliBilgi != null && FirmaYerliBilgi.Xpat6 == "yerli")
                                                {
                                                    ybarkodMu = 1;
                                                }

                                                e.Graphics.DrawString(barkod, productNameFont, Brushes.Black, rectBarcode, fmt);
                                                e.Graphics.DrawImage(etiket.pictureBox4.Image, 95, 90, 180, 25);
                                                   
                                                // no is set to 1 on both branches, so the rotated
                                                // discount text and side price depend only on their
                                                // strings being non-empty.
                                                if (ybarkodMu == 1)
                                                {
                                                    e.Graphics.DrawImage(etiket.pictureBoxYerliUrun.Image, 55, 5, 40, 130);
                                                    no = 1;
                                                }
                                                else
                                                {
                                                    // The other left-side image is drawn only on
                                                    // non-discount labels. This keeps the left edge free
                                                    // for the rotated sale price and discount word.
                                                    if(saleprice == "")
                                                    {
                                                        e.Graphics.DrawImage(etiket.pictureBox5.Image, 5, 5, 80, 130);                         
                                                    }

                                                    
                                                   no = 1;
                                                }


                                                if (Fiyat != "Fiyatsız")
                                                {
                                                    e.Graphics.DrawString(Fiyat, productNoFont, Brushes.Black, rectFiyat, fmt);
                                                    e.Graphics.DrawString("TL", productNoFont, Brushes.Black, rectTL, fmt);
                                                    // The price string comes from the number's ToString
                                                    // and is parsed back under the same current culture.
                                                    // N2 then prints two decimals with group separators,
                                                    // so 1234.5 prints as "1,234.50" under an English
                                                    // culture.
                                                    e.Graphics.DrawString(Convert.ToDouble(price).ToString("N2"), productPriceFont, Brushes.Black, rectf2, fmt);

                                                }


                                                ybarkodMu = 0;



                                            Font nFont1 = new Font("Arial", 10);
                                            Brush brush = new SolidBrush(System.Drawing.Color.Black);
                                            var str1 = "";
                                            if (YerelUrunBilgi.Tarih.HasValue)
                                            {
                                                // The product's own date is printed when it has one.
                                                // Otherwise today's date is printed, in yyyy-MM-dd
                                                // form.
                                                str1 = YerelUrunBilgi.Tarih.Value.ToString("yyyy-MM-dd");
                                            }
                                            else
                                            {
                                                str1 = DateTime.Now.ToString("yyyy-MM-dd");
                                            }

                                            var strIndir = indirim;
                                            var strPrice = saleprice;

                                            // Sol kenar için yazı rotasyonu (Örn: strIndir)
                                            GraphicsState sonDurumSolKenarYazi = e.Graphics.Save();
                                            // The left edge is rotated -90 degrees around (25,
                                            // 100) so the discount word reads bottom to top.
                                            e.Graphics.TranslateTransform(25, 100);
                                            e.Graphics.RotateTransform(-90);
                                            if (no == 1 && !string.IsNullOrWhiteSpace(strIndir))
                                                e.Graphics.DrawString(strIndir, nFont1, brush, -25, 4);
                                            // The transform is reset so the right-edge rotation
                                            // starts from page coordinates rather than stacking on
                                            // the left-edge rotation.
                                            e.Graphics.ResetTransform();

                                            // Sağ kenar için yazı rotasyonu (Örn: str1)
                                            e.Graphics.TranslateTransform(292, 8);
                                            e.Graphics.RotateTransform(90);
                                            e.Graphics.DrawString(str1, nFont1, brush, 0, 0);
                                            e.Graphics.ResetTransform();

                                            // Sağ kenar için ek yazı rotasyonu (Örn: strPrice)
                                            if (no == 1 && !string.IsNullOrWhiteSpace(strPrice))
                                            {
                                                // The sale price gets its own saved state, so
                                                // restoring it returns to the state without its
                                                // translate and rotate.
                                                GraphicsState sonDurumSağKenarYazi2 = e.Graphics.Save();
                                                e.Graphics.TranslateTransform(15, 65);   // Sağ kenarda dik yazım
                                                e.Graphics.RotateTransform(-90);
                                                using (Font nFont2 = new Font("Calibri", 16, FontStyle.Bold))
                                                    e.Graphics.DrawString(Convert.ToDouble(strPrice).ToString("N2"), nFont2, brush, -22, 4);
                                                e.Graphics.Restore(sonDurumSağKenarYazi2);
                                            }

                                            e.Graphics.Restore(sonDurumSolKenarYazi); // Sol kenardaki rotasyonu geri al
                                            e.Graphics.ResetTransform();

                                            // The company title is drawn last, on an identity
                                            // transform.
                                            if (dokumanEtiket)
                                            {
                                                FirmaUnvaniCiz(e.Graphics, FirmaAdiBilgim);
                                            }
                                        }
                                        
                                    }
                                    

                                }
                            }

                        }
                        catch (Exception cek)
                        {
                            // This path repeats the label lookup using only the local database. It
                            // has no server fallback for the queue or the product, and it does not
                            // close any server task.
                            Console.WriteLine("Veritabanı bağlantı hatası no6 : " + cek.Message);
                            var EtiketCesit = "0";
                            string SubeNo = "0";
                            var Bilgisayarim = db.Bilgisayar.FirstOrDefault(a => a.BilgisayarAdi == bilgisayarAdi);

                            if (Bilgisayarim != null)
                            {
                                EtiketCesit = Bilgisayarim.EtiketTuru.ToString();
                                SubeNo = Bilgisayarim.Sube;
                            }
                            else
                            {
                                MessageBox.Show("Etiket Bilgisi veya Şube Adı bilgileri eksik. Lütfen Gerekli bilgileri Ayarlar Bölümğnden eksiksiz Girin!");
                            }

                            var etiketYazdir = db.Etiketdb
                                            .Where(x => x.YazdirmaDurumu == EtiketCesit && x.Sube == SubeNo.ToString())
                                            .FirstOrDefault();

                            // A missing local label makes this path draw nothing.
                            if (etiketYazdir != null)
                            {

                                var YerelUrunBilgi = db.Urunler
                                                     .Where(x => x.UrunBarkod == etiketYazdir.Barkod)
                                                     .FirstOrDefault();

                                if (etiketYazdir != null)
                                {
                                    var YazdirilacakBarkod = etiketYazdir.Barkod;
                                    if (db.YardimciBarkod.Where(x => x.YBarkod == YazdirilacakBarkod).FirstOrDefault() != null)
                                    {
                                        YazdirilacakBarkod = db.YardimciBarkod.Where(x => x.YBarkod == YazdirilacakBarkod).FirstOrDefault().KontakBarkod;

                                    }

                                    if (YerelUrunBilgi != null)
                                    {

                                        string Fiyat = "FİYAT";
                                        string indirim = "İNDR";
                                        string barkod = etiketYazdir.Barkod;

                                        bool hasAlpha = false;
                                        foreach (char c in barkod)
                                        {
                                            if (!Char.IsDigit(c))
                                            {
                                                hasAlpha = true;
                                                break;
                                            }
                                        }

                                        if (hasAlpha)
                                        {

                                            var yBarkod = db.YardimciBarkod
                                                            .Where(x => x.KontakBarkod == barkod)
                                                                .ToList()
                                                             .FirstOrDefault(y => y.YBarkod.All(Char.IsDigit));
                                            if (yBarkod != null)
                                            {
                                                barkod = yBarkod.YBarkod;
                                            }
                                            else
                                            {
                                                Random random = new Random();
                                                var barkodTemp = barkod;

                                                string tarihBarkod = DateTime.Now.ToString("HHmmss"); // 131104 gibi (Saat-Dakika-Saniye)
                                                if (!this.db.YardimciBarkod.Any(x => x.YBarkod == tarihBarkod))
                                                {
                                                    barkod = tarihBarkod;

                                                    var ysk = new YardimciBarkod();
                                                    ysk.KontakID = 1;
                                                    ysk.YBarkod = tarihBarkod;
                                                    ysk.KontakBarkod = barkodTemp;
                                                    ysk.Birim = "ADET";
                                                    ysk.Miktar = 1;
                                                    ysk.Carpim = 1;
                                                    ysk.YKontrol = true;
                                                    ysk.kayitKontrol = false;
                                                    ysk.islemTarih = DateTime.Now;
                                                    db.YardimciBarkod.AddOrUpdate(ysk);
                                                    db.SaveChanges();
                                                }
                                                else
                                                {
                                                    int sayi = random.Next(0, 10);
                                                    string bosBarkod = BosYardimciBarkod(db, tarihBarkod, sayi);

                                                    if (bosBarkod != null)
                                                    {
                                                    tarihBarkod = bosBarkod;
                                                    barkod = tarihBarkod;
                                                    var ysk = new YardimciBarkod();
                                                    ysk.KontakID = 1;
                                                    ysk.YBarkod = tarihBarkod;
                                                    ysk.KontakBarkod = barkodTemp;
                                                    ysk.Birim = "ADET";
                                                    ysk.Miktar = 1;
                                                    ysk.Carpim = 1;
                                                    ysk.YKontrol = true;
                                                    ysk.kayitKontrol = false;
                                                    ysk.islemTarih = DateTime.Now;
                                                    db.YardimciBarkod.AddOrUpdate(ysk);
                                                    db.SaveChanges();
                                                    }
                                                }



                                            }


                                        }
                                        else
                                        {
                                            barkod = etiketYazdir.Barkod;
                                        }

                                        string productName = etiketYazdir.Urunadi;
                                        string price = YerelUrunBilgi.SatisFiyati1.ToString();
                                        string saleprice = YerelUrunBilgi.SatisFiyati2.ToString();

                                        YerelUrunBilgi.Aciklama = "Etiketi Çıktı";
                                        YerelUrunBilgi.islemTarih = DateTime.Now;
                                        db.SaveChanges();
                                        // The same sale-price rule as the server path applies
                                        // here.
                                        if (saleprice != price && etiket.indirimliFiyatEtiketYazdir == 1)
                                        {
                                            Fiyat = "FİYAT";
                                            indirim = "İNDR";
                                            price = YerelUrunBilgi.SatisFiyati1.ToString();
                                            saleprice = YerelUrunBilgi.SatisFiyati2.ToString();
                                        }
                                        else
                                        {
                                            saleprice = "";
                                            indirim = "";
                                        }

                                        if (etiketYazdir.YazdirmaDurumu == "4")
                                        {
                                            Fiyat = "Fiyatsız";
                                        }


                                        if (barkod != "" && productName != "")
                                        {
                                            Font productNameFont = new Font("Calibri", 10, FontStyle.Bold);
                                            Font productPriceFont = new Font("Calibri", 25, FontStyle.Bold);
                                            Font productNoFont = new Font("Arial", 10);
                                            StringFormat fmt = new StringFormat(StringFormatFlags.FitBlackBox)
                                            { Alignment = StringAlignment.Center };
                                            RectangleF rectf = new RectangleF(95, 3, 200, 45);
                                            RectangleF rectf2 = new RectangleF(130, 46, 150, 40);
                                            RectangleF rectBarcode = new RectangleF(90, 115, 180, 30);
                                            RectangleF rectFiyat = new RectangleF(55, 54, 125, 100);

                                            RectangleF rectTL = new RectangleF(235, 67, 60, 20);

                                            etiket.pictureBox4.Image = BarcodeDrawFactory.Code128WithChecksum.Draw(barkod, 40);

                                            // 52 karakter veya fazlaysa ilk 52 karakteri alıp yazdırır
                                            if (productName.Length >= 52)
                                            {
                                                // İlk 52 karakteri alıp yazdırır
                                                e.Graphics.DrawString(productName.Substring(0, 52), productNameFont, Brushes.Black, rectf, fmt);
                                            }
                                            else
                                            {
                                                // Eğer 52 karakterden az ise normal şekilde yazdırır
                                                e.Graphics.DrawString(productName, productNameFont, Brushes.Black, rectf, fmt);
                                            }


                                            int ybarkodMu = 0;
                                            var FirmaYerliBilgi = this.db.Firma
                                            .Where(x => x.FirmaAdi == YerelUrunBilgi.Grup1).FirstOrDefault();
                                            if (FirmaYerliBilgi != null && FirmaYerliBilgi.Xpat6 == "yerli")
                                            {
                                                ybarkodMu = 1;
                                            }

                                            e.Graphics.DrawString(barkod, productNameFont, Brushes.Black, rectBarcode, fmt);
                                            e.Graphics.DrawImage(etiket.pictureBox4.Image, 95, 90, 180, 25);

                                            if (ybarkodMu == 1)
                                            {
                                                e.Graphics.DrawImage(etiket.pictureBoxYerliUrun.Image, 55, 5, 40, 130);
                                                no = 1;
                                            }
                                            else
                                            {
                                                if (saleprice == "")
                                                {
                                                    e.Graphics.DrawImage(etiket.pictureBox5.Image, 5, 5, 80, 130);
                                                }


                                                no = 1;
                                            }


                                            if (Fiyat != "Fiyatsız")
                                            {
                                                e.Graphics.DrawString(Fiyat, productNoFont, Brushes.Black, rectFiyat, fmt);
                                                e.Graphics.DrawString("TL", productNoFont, Brushes.Black, rectTL, fmt);
                                                e.Graphics.DrawString(Convert.ToDouble(price).ToString("N2"), productPriceFont, Brushes.Black, rectf2, fmt);

                                            }


                                            ybarkodMu = 0;



                                            Font nFont1 = new Font("Arial", 10);
                                            Brush brush = new SolidBrush(System.Drawing.Color.Black);
                                            
                                            var strIndir = indirim;
                                            var strPrice = saleprice;

                                            // Sol kenar için yazı rotasyonu (Örn: strIndir)
                                            e.Graphics.TranslateTransform(25, 100);
                                            e.Graphics.RotateTransform(-90);
                                            // Only no is tested here. An empty discount string
                                            // simply draws nothing.
                                            if (no == 1 )
                                                e.Graphics.DrawString(strIndir, nFont1, brush, -25, 4);

                                            // Sağ kenar için yazı rotasyonu (Örn: str1)

                                            var str1 = "";
                                            if (YerelUrunBilgi.Tarih.HasValue)
                                            {
                                                str1 = YerelUrunBilgi.Tarih.Value.ToString("yyyy-MM-dd");
                                            }
                                            else
                                            {
                                                str1 = DateTime.Now.ToString("yyyy-MM-dd");
                                            }

                                            // The date is drawn in the rotated space, offset by a
                                            // further (20, 90) and drawn at (-22, 170).
                                            e.Graphics.TranslateTransform(20, 90);
                                            e.Graphics.DrawString(str1, nFont1, brush, -22, 170);

                                            // Sağ kenar için ek yazı rotasyonu (Örn: strPrice)
                                            Font nFont2 = new Font("Calibri", 16, FontStyle.Bold);

                                            e.Graphics.TranslateTransform(30, -90);
                                            // A rotation of 0 leaves the current rotated space
                                            // unchanged for the sale price.
                                            e.Graphics.RotateTransform(0);
                                            if (no == 1 && !string.IsNullOrWhiteSpace(strPrice))
                                            {
                                                e.Graphics.DrawString(Convert.ToDouble(strPrice).ToString("N2"), nFont2, brush, -22, 4);
                                            }
                                            // The reset puts the page back to identity before the
                                            // company title is drawn.
                                            e.Graphics.ResetTransform();

                                            if (dokumanEtiket)
                                            {
                                                FirmaUnvaniCiz(e.Graphics, FirmaAdiBilgim);
                                            }

                                        }

                                    }






                                }
                            }

                        }
                        finally
                        {
                            // The server context is released here whether the primary path or the
                            // local-only path ran.
                            if (dbSunucu != null)
                                ((IDisposable)dbSunucu).Dispose(); // bağlantıyı kapat
                        }
                    }
                }
                finally
                {
                    // The local context is released even when the server path throws outside the
                    // inner catch.
                    if (db != null)
                        ((IDisposable)db).Dispose(); // bağlantıyı kapat
                }
            }

        }
    }
}
