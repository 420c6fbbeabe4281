using System;
using System.Data.Entity.Migrations;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Zen.Barcode;

namespace telmeTia
{
    public partial class Deneme : Form
    {
        internal partial class Yazdir1
        {
            public void Pdf_PrintPage5(object sender, PrintPageEventArgs e)
            {
                e.Graphics.ResetTransform();
                // The hard margins are moved back so that design coordinates start at the physical
                // page corner rather than the printable area.
                e.Graphics.TranslateTransform(-e.PageSettings.HardMarginX, -e.PageSettings.HardMarginY);
                // These values are 2 cm and 4 cm in hundredths of an inch, e.g. 2 / 2.54 × 100 ≈
                // 78.74.
                float labelWidth = 78.74016f;
                float labelHeight = 157.48032f;
                float designWidth = 185f;
                float designHeight = 140f;
                // scaleX and scaleY apply to an unrotated layout; the loop uses its own scale
                // factors with width and height swapped for the rotated layout.
                float scaleX = labelWidth / designWidth;
                float scaleY = labelHeight / designHeight;
                string barkod = "";
                string urunAdi = "";
                string fiyat1 = "";
                string fiyat2 = "";
                string etiketTipi = "İNDR";
                string eklenmeTarihi = "";
                using (Font rotatedFont = new Font("Arial", 6, FontStyle.Regular))
                using (Brush errorBrush = new SolidBrush(Color.Black))
                {
                    string okunanBarkod = "";
                    try
                    {
                        using (prinovikDBEntities db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                        using (drasatro_prinovikDBEntities1 db2 = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
                        {
                            db2.Database.Connection.Open();
                            int eklemeVar = 0;
                            
                            // The machine record is keyed on the machine name plus the "EK001"
                            // suffix; a missing record aborts the whole page through the outer
                            // catch.
                            string bilgisayarAdiEK = bilgisayarAdi + "EK001";

                            string EtiketCesit = "0";
                            string SubeNo = "0";

                            var pc = db.Bilgisayar.FirstOrDefault(a => a.BilgisayarAdi == bilgisayarAdiEK);
                            if (pc == null)
                                throw new Exception("Bilgisayar kaydi yok: " + bilgisayarAdi);

                            EtiketCesit = pc.EtiketTuru.ToString(); // "0","1","2"
                            SubeNo = pc.Sube;            // "0","1","2"

                            // Önce lokalden etiketi çek
                            var bg = db.Etiketdb
                                       .FirstOrDefault(x =>
                                           x.YazdirmaDurumu == EtiketCesit &&
                                           x.Sube == SubeNo.ToString());

                            // Lokalde yoksa Server’dan çek ve eklenmiş say
                            if (bg == null)
                            {
                                // The flag records that the label came from the server, so the
                                // product must later be read from the server too; it is reset once
                                // used.
                                eklemeVar = 1;
                                bg = db2.Etiketdb
                                                .FirstOrDefault(x =>
                                                    x.YazdirmaDurumu == EtiketCesit &&
                                                    x.Sube == SubeNo.ToString());
                            }

                            if (bg == null)
                                throw new Exception("Etiketdb kaydi bulunamadi");

                            // Barkod ve ürün adı
                            barkod = bg.Barkod ?? "";
                            // okunanBarkod, not barkod, is what ends up encoded and printed, so
                            // the numeric alias chosen further down for a barcode with non-digit
                            // characters is written to it.
                            okunanBarkod = bg.Barkod ?? "";

                            // Yardımcı barkod varsa eşleştir
                            if (db.YardimciBarkod.Any(x => x.YBarkod == barkod))
                                okunanBarkod = db.YardimciBarkod.Where(x => x.YBarkod == barkod).FirstOrDefault().KontakBarkod;

                            // Uzun barkodun son 6 hanesi yardımcı barkod olarak eklenir
                            if (!string.IsNullOrEmpty(okunanBarkod) && okunanBarkod.Length > 6)
                            {
                                string son6 = okunanBarkod.Substring(okunanBarkod.Length - 6);
                                // The alias is added only when no YardimciBarkod row already uses
                                // son6.
                                if (!db.YardimciBarkod.Any(x => x.YBarkod == son6))
                                {
                                    db.YardimciBarkod.AddOrUpdate(new YardimciBarkod
                                    {
                                        KontakID = 1,
                                        YBarkod = son6,
                                        KontakBarkod = barkod,
                                        Birim = "ADET",
                                        Miktar = 1,
                                        Carpim = 1,
                                        YKontrol = true,
                                        kayitKontrol = false,
                                        islemTarih = DateTime.Now
                                    });
                                    db.SaveChanges();
                                    // From here on the printed barcode is the last six characters,
                                    // e.g. "8690123456789" prints as "456789".
                                    okunanBarkod = son6;
                                }
                            }

                            urunAdi = bg.Urunadi ?? "";

                            // Ürün ve fiyatlar
                            Urunler um = db.Urunler.FirstOrDefault(x => x.UrunBarkod == barkod);

                            if (eklemeVar == 1 || um == null)
                            {
                                // This replaces the local product even when one was found locally,
                                // so a server label always pairs with the server's product row; a
                                // product missing locally is read from the server too.
                                um = db2.Urunler.FirstOrDefault(x => x.UrunBarkod == barkod);
                                eklemeVar = 0;
                            }


                            // Reaching this throw leaves the task open, since it is closed only
                            // below.
                            if (um == null)
                                throw new Exception("Urunler kaydi bulunamadi: " + barkod);

                            //Gorev Sonra ait drum degeri 1 olarak ayarlanır.

                            GorevlerDb sdb = db2.GorevlerDb
                                .FirstOrDefault(a => a.G2 == barkod && a.Drum == "0");

                            // Only the first open task (Drum "0") for this barcode is closed per
                            // page; any other open task for the same barcode stays open.
                            if (sdb != null)
                            {
                                sdb.Drum = "1";
                                db2.SaveChanges();
                            }

                            // Sayısal barkod kontrol
                            bool yabanciBarkod = false;
                            // An empty barcode has no characters, so it counts as numeric and gets
                            // no alias.
                            for (int i = 0; i < barkod.Length; i++)
                                if (!char.IsDigit(barkod[i])) { yabanciBarkod = true; break; }

                            if (yabanciBarkod)
                            {
                                var yb = db.YardimciBarkod.Where(x => x.KontakBarkod == barkod)
                                     .ToList()
                                     .FirstOrDefault(y => y.YBarkod.All(char.IsDigit));
                                if (yb != null)
                                    okunanBarkod = yb.YBarkod;
                                else
                                {
                                    // The alias is the current time as six digits, e.g. 14:05:09
                                    // gives "140509"; two labels in the same second would collide.
                                    string tarihBarkod = DateTime.Now.ToString("HHmmss");
                                    if (!db.YardimciBarkod.Any(x => x.YBarkod == tarihBarkod))
                                    {
                                        okunanBarkod = tarihBarkod;
                                        db.YardimciBarkod.AddOrUpdate(new YardimciBarkod
                                        {
                                            KontakID = 1,
                                            YBarkod = tarihBarkod,
                                            KontakBarkod = bg.Barkod,
                                            Birim = "ADET",
                                            Miktar = 1,
                                            Carpim = 1,
                                            YKontrol = true,
                                            kayitKontrol = false,
                                            islemTarih = DateTime.Now
                                        });
                                        db.SaveChanges();
                                    }
                                    else
                                    {
                                        int random = new Random().Next(0, 10);
                                        // On a collision the last digit is replaced, starting from
                                        // a random 0 to 9, by the first one not yet taken. If all
                                        // ten are taken, no alias is stored.
                                        string bosBarkod = BosYardimciBarkod(db, tarihBarkod, random);

                                        if (bosBarkod != null)
                                        {
                                        tarihBarkod = bosBarkod;
                                        okunanBarkod = tarihBarkod;

                                        db.YardimciBarkod.AddOrUpdate(new YardimciBarkod
                                        {
                                            KontakID = 1,
                                            YBarkod = tarihBarkod,
                                            KontakBarkod = bg.Barkod,
                                            Birim = "ADET",
                                            Miktar = 1,
                                            Carpim = 1,
                                            YKontrol = true,
                                            kayitKontrol = false,
                                            islemTarih = DateTime.Now
                                        });
                                        db.SaveChanges();
                                        }
                                    }
                                }
                            }
                            // Fiyatlar
                            fiyat1 = string.Format(new CultureInfo("tr-TR"), "{0:N2}", um.SatisFiyati1);
                            // This uses the current thread culture, unlike fiyat1, which is forced
                            // to the Turkish format, e.g. 1234.5 becomes "1.234,50".
                            fiyat2 = um.SatisFiyati2.ToString();

                            //Tarih
                            eklenmeTarihi = um.Tarih.HasValue ? um.Tarih.Value.ToString("yyyy-MM-dd") : DateTime.Now.ToString("yyyy-MM-dd");

                            // DB Güncelle
                            um.Aciklama = "Etiketi Çıktı";
                            um.islemTarih = DateTime.Now;

                            // The local save comes first; if the server save then fails, the local
                            // changes are kept and the page shows the error text.
                            db.SaveChanges();
                            db2.SaveChanges();
                            

                        }

                        // Barkod Image

                        Image bcImage = null;
                       
                        try
                        {
                            try
                            {
                                // Any barcode failure is shown in a message box and the label then
                                // prints the barcode as plain text in place of the image.
                                barkod = okunanBarkod;
                                if (!string.IsNullOrWhiteSpace(barkod))
                                {
                                    string etikettebarkod = barkod.Trim();
                                    // The height argument of 60 sets the bar height of the
                                    // generated bitmap; it is stretched to the 180 by 50 design
                                    // box below.
                                    bcImage = BarcodeDrawFactory.Code128WithChecksum.Draw(etikettebarkod, 60, 1);
                                }
                                else
                                {
                                    bcImage = null;
                                }
                            }
                            
                            catch (Exception exBc)
                            {
                                System.Windows.Forms.MessageBox.Show(exBc.ToString());
                                bcImage = null;
                            }
                        }
                        catch
                        {
                            bcImage = null;
                        }

                        // Fonts
                        Font fontBarkod = new Font("Calibri", 8, FontStyle.Bold);
                        Font fontUrun = new Font("Calibri", 14, FontStyle.Bold);
                        Font fontRotated = new Font("Arial", 6);

                        StringFormat format = new StringFormat(StringFormatFlags.FitBlackBox)
                        {
                            Alignment = StringAlignment.Center
                        };

                        // Ürün Adı Alanı
                        RectangleF rectText = new RectangleF(15, 4, 140, 25);
                        RectangleF rectBarkod = new RectangleF(0, 25, 185, 25);
                        RectangleF rectFiyat = new RectangleF(0, 60, 160, 130);
                        RectangleF rectBW = new RectangleF(0, 28, 90, 100);
                        RectangleF rectBwFiyat = new RectangleF(100, 38, 50, 15);
                        Font fontLabel = new Font("Arial", 6);
                        SolidBrush renkLabel = new SolidBrush(Color.Black);

                        Font fontFiyat = new Font("Calibri", 8, FontStyle.Bold);

                        // ---------------- ÇOKLU ETİKET ----------------
                        int tekrar = 4;

                        for (int i = 0; i < tekrar; i++)
                        {
                            GraphicsState state = e.Graphics.Save();
                            // Each of the four labels sits one label width to the right of the
                            // previous one, e.g. label 3 starts at 236.22.
                            e.Graphics.TranslateTransform(i * labelWidth, 0);

                            // ---------------- Robotic Format ----------------
                            e.Graphics.TranslateTransform(labelWidth, 0); // sola kaydır
                            e.Graphics.RotateTransform(90); // tüm içeriği döndür
                            // The 185-unit design width is mapped onto the 157.48 label height
                            // (≈0.851) and the 140-unit design height onto the 78.74 width
                            // (≈0.562).
                            float robotScaleX = labelHeight / designWidth;
                            float robotScaleY = labelWidth / designHeight;
                            e.Graphics.ScaleTransform(robotScaleX, robotScaleY);
                            RectangleF rectText1 = new RectangleF(50, 24, 185, 22);

                            using (Font fontFiyat1 = new Font("Calibri", 12, FontStyle.Bold))
                                e.Graphics.DrawString(fiyat1 + " TL", fontFiyat1, Brushes.Black, rectText1, format);

                            // Names are cut at 30 characters so they fit the 140-unit name box in
                            // one line at 8pt.
                            if (urunAdi.Length > 30)
                                e.Graphics.DrawString(urunAdi.Substring(0, 30), fontBarkod, Brushes.Black, rectText, format);
                            else
                                e.Graphics.DrawString(urunAdi, fontBarkod, Brushes.Black, rectText, format);

                            float x = 8;
                            float y = 48;
                            float bcWidth = 180;
                            float bcHeight = 50;


                            if (bcImage != null)
                            {
                                SmoothingMode oldSmoothing = e.Graphics.SmoothingMode;
                                InterpolationMode oldInterp = e.Graphics.InterpolationMode;
                                // Nearest-neighbour scaling without smoothing keeps bar edges
                                // sharp when the bitmap is stretched, which a scanner needs.
                                e.Graphics.SmoothingMode = SmoothingMode.None;
                                e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;

                                Rectangle barcodeRect = new Rectangle((int)x, (int)y, (int)bcWidth, (int)bcHeight);
                                e.Graphics.DrawImage(bcImage, barcodeRect);

                                // The previous modes are put back so later text drawing on this
                                // page is not affected.
                                e.Graphics.SmoothingMode = oldSmoothing;
                                e.Graphics.InterpolationMode = oldInterp;


                                RectangleF barkodTextRect = new RectangleF(x, y + bcHeight + 4, bcWidth, 28);
                                using (Font fontBarkodText = new Font("Arial", 16, FontStyle.Bold))
                                    e.Graphics.DrawString(barkod, fontBarkodText, Brushes.Black, barkodTextRect, format);
                            }
                            else
                            {
                                RectangleF rectError = new RectangleF(0, 55, 185, 15);
                                using (Font errorFont = new Font("Arial", 13, FontStyle.Bold))
                                    e.Graphics.DrawString(barkod, errorFont, Brushes.Black, rectError, format);
                            }

                            // Restoring drops this label's translate, rotate and scale, so the
                            // next label starts again from the page-level transform.
                            e.Graphics.Restore(state);
                        }
                        // -------------------------------------------------

                        bcImage?.Dispose();


                    }
                    catch (Exception ex)
                    {
                        string hata = ex.ToString();
                        System.Windows.Forms.MessageBox.Show(hata, "Pdf_PrintPage5 Hatası");
                        for (int i = 0; i < 4; i++)
                        {
                            GraphicsState state = e.Graphics.Save();
                            e.Graphics.TranslateTransform(i * labelWidth, 0);

                            // Error output is not rotated or scaled, so each copy is drawn at the
                            // raw label offset; the text is cut to 160 characters.
                            e.Graphics.DrawString("HATA:", new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 0, 0);
                            string kisa = hata.Length > 160 ? hata.Substring(0, 160) : hata;
                            e.Graphics.DrawString(kisa, rotatedFont, errorBrush, 0, 18);
                            
                            e.Graphics.Restore(state);
                        }
                        // Only one page is ever printed, whether drawing succeeded or failed.
                        e.HasMorePages = false;
                        return;
                    }
                }

              
                e.HasMorePages = false;
            }
            /// <summary>
            /// Draws the company name inside a rounded frame, with the first word large and the
            /// rest in one smaller line, rotated to read bottom to top. Empty or whitespace-only
            /// names draw nothing.
            /// </summary>
            private void FirmaUnvaniCiz(System.Drawing.Graphics g, string firmaAdi)
            {
                if (string.IsNullOrWhiteSpace(firmaAdi))
                    return;

                firmaAdi = firmaAdi.Trim();

                // Kelimelere ayır
                string[] kelimeler = firmaAdi.Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
                if (kelimeler.Length == 0)
                    return;

                // The Turkish culture is used so that "i" becomes "İ" when the first word is
                // uppercased.
                string ilkKelime = kelimeler[0].ToUpper(new System.Globalization.CultureInfo("tr-TR"));
                string kalan = string.Join(" ", kelimeler.Skip(1));

                // Çerçeve dikdörtgeni
                System.Drawing.RectangleF frameRect = new System.Drawing.RectangleF(310f, 5f, 75f, 130f);

                // Grafik durumunu kaydet
                System.Drawing.Drawing2D.GraphicsState state = g.Save();

                try
                {
                    // Varsayılan transformları sıfırla
                    g.ResetTransform();

                    // Çerçeveyi çiz (oval)
                    g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                    float radius = 12f; // ***BURAYI BÜYÜTÜP KÜÇÜLTEBİLİRSİN - Oval köşe yarıçapı***
                    using (GraphicsPath path = new GraphicsPath())
                    using (Pen framePen = new Pen(Color.Black, 2f))
                    {
                        float x = frameRect.X;
                        float y = frameRect.Y;
                        float w = frameRect.Width;
                        float h = frameRect.Height;

                        // The four 90° arcs run clockwise from the top-left corner; CloseFigure
                        // adds the straight edges between them.
                        path.AddArc(x, y, radius * 2, radius * 2, 180, 90);
                        path.AddArc(x + w - radius * 2, y, radius * 2, radius * 2, 270, 90);
                        path.AddArc(x + w - radius * 2, y + h - radius * 2, radius * 2, radius * 2, 0, 90);
                        path.AddArc(x, y + h - radius * 2, radius * 2, radius * 2, 90, 90);
                        path.CloseFigure();

                        g.DrawPath(framePen, path);
                    }

                    // Yazılar için döndürme: sorun olmaz, çerçeve zaten sabit
                    g.TranslateTransform(310f, 135f);
                    g.RotateTransform(-90f);

                    // Biraz boşluk bırakmak için sınır alanları (çerçeve içi padding)
                    using (System.Drawing.StringFormat format = new System.Drawing.StringFormat())
                    {
                        format.Alignment = System.Drawing.StringAlignment.Center;
                        format.LineAlignment = System.Drawing.StringAlignment.Center;
                        format.Trimming = System.Drawing.StringTrimming.None;
                        format.FormatFlags = System.Drawing.StringFormatFlags.NoWrap;

                        // ---------------- ÇERÇEVE İÇİ ALAN ----------------
                        // İlk kelime için ana alan
                        System.Drawing.RectangleF firstWordRect = new System.Drawing.RectangleF(
                            5f,   // sol padding
                            5f,   // üst padding
                            120f, // çerçeve genişliği - 2*padding
                            42f   // ***BURAYI BÜYÜTÜP KÜÇÜLTEBİLİRSİN - İlk kelime karelerinin yüksekliği***
                        );

                        // Kalan metin için ana alan
                        System.Drawing.RectangleF restRect = new System.Drawing.RectangleF(
                            5f,   // sol padding
                            47f,  // ikinci kare başlıyor
                            120f, // çerçeve genişliği - 2*padding
                            23f   // ***BURAYI BÜYÜTÜP KÜÇÜLTEBİLİRSİN - Kalan yazı satırlarının yüksekliği***
                        );
                        // --------------------------------------------------

                        // İlk kelime için font
                        float firstHeight = 25f;
                        // The size steps down by 0.5 from 25 until the word fits 120 by 42. If
                        // nothing fits, the loop ends at 4, a size that was never measured.
                        for (; firstHeight > 4f; firstHeight -= 0.5f)
                        {
                            using (Font f = new Font("Arial", firstHeight, FontStyle.Bold)) // ***MAX HARF YUKSEKLIGI***
                            {
                                var size = g.MeasureString(ilkKelime, f, new System.Drawing.PointF(0, 0), format).ToSize();
                                if (size.Width <= firstWordRect.Width && size.Height <= firstWordRect.Height)
                                {
                                    break; // ***BURAYI AYARLAYARAK KELİMENİN FİT OLMASINI SAĞLA***
                                }
                            }
                        }

                        // Kalan metin için font (ilk kelimeden hızlı küçülecek)
                        float restHeight = 10f;
                        // The same search for the rest of the name runs from 10 to 3 against 120
                        // by 23. With NoWrap, the rest stays on one line and only shrinks.
                        for (; restHeight > 3f; restHeight -= 0.5f)
                        {
                            using (Font f = new Font("Arial", restHeight, FontStyle.Bold)) // ***KALAN KELİMELERİN MAX HARF YUKSEKLIGI***
                            {
                                var size = g.MeasureString(kalan, f, new System.Drawing.PointF(0, 0), format).ToSize();
                                if (size.Width <= restRect.Width && size.Height <= restRect.Height)
                                {
                                    break; // ***ÖLÇÜYÜ AYARLAYARAK UYGULAMALISIN***
                                }
                            }
                        }

                        // Fontları geometriye yakın aralıkta oluştur
                        using (Font firstFont = new Font("Arial", firstHeight, FontStyle.Bold))
                        using (Font restFont = new Font("Arial", restHeight, FontStyle.Bold))
                        {
                            // İlk kelime
                            g.DrawString(ilkKelime, firstFont, Brushes.Black, firstWordRect, format);

                            // Kalan metin
                            if (!string.IsNullOrWhiteSpace(kalan))
                                g.DrawString(kalan, restFont, Brushes.Black, restRect, format);
                        }
                    }
                }
                finally
                {
                    g.Restore(state);
                }
            }

            private prinovikDBEntities db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString);
            private Deneme etiket = (Deneme)Application.OpenForms["Deneme"];
            private string bilgisayarAdi = Environment.MachineName;
        }

        public class GoFiyatDegisenDto
        {
            public int ItemRef { get; set; }

            public string StokKodu { get; set; }

            public string UrunAdi { get; set; }

            public int Active { get; set; }

            public string Barkod { get; set; }

            public decimal? SatisFiyati { get; set; }

            public DateTime? SatisFiyatDegisimTarihi { get; set; }

            public decimal? AlisFiyati { get; set; }

            public DateTime? AlisFiyatDegisimTarihi { get; set; }

            public decimal? NetStok { get; set; }

            public DateTime? StokDegisimTarihi { get; set; }

            public string BirimKodu { get; set; }
        }
    }


}
