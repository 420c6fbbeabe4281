using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;

namespace telmeTia
{
    class Yazdir
    {
        public int? islemno { get; set; }
        prinovikDBEntities db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString);
        drasatro_prinovikDBEntities1 dbserver = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString);
        Form1 f = (Form1)Application.OpenForms["Form1"];

        double termalfisGenislik = 80;
        PrintDocument pd = new PrintDocument();

        public Yazdir(int? islemNo)
        {
            islemno = islemNo;
        }

        public void yazdirmayaBasla()
        {
            try
            {
                string bilgisayarAdi = System.Environment.MachineName;
                var b = db.Bilgisayar.Where(a => a.BilgisayarAdi == bilgisayarAdi).FirstOrDefault();
                PrinterSettings pn = new PrinterSettings();
                pn.PrinterName = b.YaziciAdi1;
                pd.PrinterSettings = pn;
                // The paper size is chosen before printing starts, because a size set inside
                // PrintPage does not apply to the page that is being drawn.
                var sabitAyar = db.Sabit.FirstOrDefault();
                bool fis58 = sabitAyar != null && sabitAyar.s3 == 58;
                int? tersNo = -islemno;
                int urunSayisi = db.Satis1.Count(x => x.IslemNo == islemno);
                if (urunSayisi == 0)
                    urunSayisi = db.Satis1.Count(x => x.IslemNo == tersNo);
                if (urunSayisi == 0)
                    urunSayisi = dbserver.Satis1.Count(x => x.IslemNo == islemno);
                pd.DefaultPageSettings.PaperSize = new PaperSize(fis58 ? "58mm Termal" : "80mm Termal", fis58 ? 228 : 315, 140 + 20 * urunSayisi + 105);
                pd.PrintPage += Pd_PrintPage;
                pd.Print();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private void Pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            var sabit = db.Sabit.FirstOrDefault();
            if (sabit != null)
            {
                termalfisGenislik = sabit.s3;
            }

            var fatura = db.Satis1.Where(x => x.IslemNo == islemno).FirstOrDefault();
            var faturaurun = db.Satis1.Where(x => x.IslemNo == islemno).ToList();
            if (fatura == null)
            { //iade ise
                // A return slip is stored locally under the negated IslemNo, so the lookup retries
                // with the sign flipped. The field keeps whichever sign matched, so a local return
                // leaves islemno negative after this page.
                islemno = -islemno;
                fatura = db.Satis1.Where(x => x.IslemNo == islemno).FirstOrDefault();
                faturaurun = db.Satis1.Where(x => x.IslemNo == islemno).ToList();
                if (fatura == null)
                { //yerel veri tabanı null ise sunucudan getir
                    // If neither sign is found locally, the original positive number is restored
                    // and only that number is queried on the server database.
                    islemno = -islemno;
                    fatura = dbserver.Satis1.Where(x => x.IslemNo == islemno).FirstOrDefault();
                    faturaurun = dbserver.Satis1.Where(x => x.IslemNo == islemno).ToList();
                }
            }


            if (sabit != null && faturaurun != null && fatura != null)
            {
                // Only an exact s3 value of 58 selects the narrow layout. Any other value,
                // including the default of 80 when Sabit has no row, gets the 80 mm coordinates.
                bool fis58mm = termalfisGenislik == 58;

                // The page height grows 20 units per line item. For 3 items it is 140 + 60 = 200,
                // and the paper is 200 + 105 = 305 tall, which leaves room for the total and
                // footer lines.
                int yukseklik = 140;
                for (int i = 0; i < faturaurun.Count; i++)
                {
                    yukseklik += 20;
                }

                // PaperSize takes hundredths of an inch, so 228 and 315 are roughly 58 mm and 80
                // mm.
                int fisGenislik = fis58mm ? 228 : 315;
                PaperSize cKagit = new PaperSize(fis58mm ? "58mm Termal" : "80mm Termal", fisGenislik, yukseklik + 105);
                pd.DefaultPageSettings.PaperSize = cKagit;

                Font f1 = new Font("Calibri", fis58mm ? 10 : 12, FontStyle.Bold);
                Font f2 = new Font("Calibri", fis58mm ? 6 : 7, FontStyle.Bold);
                Font f3 = new Font("Calibri", fis58mm ? 7 : 8, FontStyle.Underline);
                StringFormat format = new StringFormat(StringFormatFlags.FitBlackBox);
                format.Alignment = StringAlignment.Center;

                int unvanGenislik = fis58mm ? 220 : 300;
                int urunlerX = 5;
                int miktarX = fis58mm ? 95 : 145;
                int fiyatX = fis58mm ? 118 : 165;
                int altFiyatX = fis58mm ? 140 : 195;
                int altTutarX = fis58mm ? 180 : 245;
                int altToplamX = fis58mm ? 95 : 145;
                e.Graphics.DrawString(sabit.Unvan, f1, Brushes.Black, new RectangleF(0, 10, unvanGenislik, 20), format);

                e.Graphics.DrawString("Telefon : " + sabit.Telefon, f2, Brushes.Black, new Point(5, 45));
                e.Graphics.DrawString("Adres : " + sabit.Adres, f2, Brushes.Black, new Point(5, 60));
                // This is the print time, not the time of the sale, so reprinting an old slip
                // shows today's date.
                e.Graphics.DrawString("Tarih: " + DateTime.Now.ToString(), f2, Brushes.Black, new Point(5, 75));
                e.Graphics.DrawString(fatura.islemTuru + " Detay Fişi", f2, Brushes.Black, new Point(fis58mm ? 55 : 80, 90));
                string cizgi = fis58mm ? "------------------------------------------------------------" : "---------------------------------------------------------------------------------------------";
                e.Graphics.DrawString(cizgi, f2, Brushes.Black, new Point(5, 100));
                e.Graphics.DrawString("Ürün Adı", f3, Brushes.Black, new Point(urunlerX, 110));
                e.Graphics.DrawString("Miktar", f3, Brushes.Black, new Point(miktarX, 110));
                e.Graphics.DrawString("Fiyat", f3, Brushes.Black, new Point(altFiyatX, 110));
                e.Graphics.DrawString("Tutar", f3, Brushes.Black, new Point(altTutarX, 110));

                int addHeight = 125;
                double len = 0;
                foreach (var item in faturaurun)
                {
                    var ad = item.UrunAd ?? "";
                    // The name is cut so it ends before the Miktar column at x = 95 or 145. A
                    // 20-character name on 58 mm paper keeps its first 17 characters.
                    int maxAd = fis58mm ? 17 : 29;
                    if (ad.Length > maxAd)
                    {
                        ad = ad.Substring(0, maxAd);
                    }
                    e.Graphics.DrawString(ad, f2, Brushes.Black, new Point(urunlerX, addHeight));
                    e.Graphics.DrawString(item.Miktar.ToString(), f2, Brushes.Black, new Point(miktarX, addHeight));
                    e.Graphics.DrawString(item.Birim.ToString(), f2, Brushes.Black, new Point(fiyatX, addHeight));
                    e.Graphics.DrawString(Convert.ToDouble(item.SatisFiyat).ToString("N2"), f2, Brushes.Black, new Point(altFiyatX, addHeight));
                    e.Graphics.DrawString(Convert.ToDouble(item.Toplam).ToString("N2"), f2, Brushes.Black, new Point(altTutarX, addHeight));
                    addHeight += 20;
                    // The printed total is the sum of the Toplam values of the printed rows. For
                    // rows of 12.50 and 7.50 it prints 20.00.
                    len += Convert.ToDouble(item.Toplam);
                }

                e.Graphics.DrawString(cizgi, f2, Brushes.Black, new Point(5, addHeight));
                e.Graphics.DrawString("TOPLAM: " + len.ToString("N2"), f1, Brushes.Black, new Point(altToplamX, addHeight + 20));
                // Only a "MusteriSatis" sale prints the customer's tax number instead of a
                // payment-type line. If no customer is found, that line is left blank.
                if (fatura.OdemeSekli != "MusteriSatis")
                {
                    e.Graphics.DrawString(fatura.OdemeSekli + " Ödeme Yapılmıştır", f2, Brushes.Black, new Point(5, addHeight + 40));
                }
                else
                { //musteri satis ise musteridekini yazdir

                    // FaturaMusid is read from the open Form1 when the page is drawn, not from the
                    // sale record. "0" means no customer is selected.
                    if (f.FaturaMusid != "0")
                    {
                        // A non-numeric id throws here, inside PrintPage. The exception comes back
                        // out of pd.Print and is shown by the catch in yazdirmayaBasla.
                        var ntMusid = Convert.ToInt32(f.FaturaMusid);
                        var m = db.Musteriler.Where(x => x.Id == ntMusid).FirstOrDefault();
                        if (m != null)
                        {
                            e.Graphics.DrawString("Vergi No : " + m.VergiNumarasi + " - FATURA MAİLE GÖNDERİLMİŞTİR", f2, Brushes.Black, new Point(5, addHeight + 40));
                        }
                    }
                }
                e.Graphics.DrawString("(Bizi Tercih Ettiğiniz için Teşekkür ederiz)", f2, Brushes.Black, new Point(fis58mm ? 15 : 35, addHeight + 60));
                e.Graphics.DrawString("(Mali değeri yoktur!)", f2, Brushes.Black, new Point(fis58mm ? 55 : 85, addHeight + 80));
            }

        }


        public void TahsilatYazdir(string evrakNo, string makbuzNo, string musteriAdi, double tahsilatTutari, double yeniBakiye, string odemeSekli, string aciklama)
        {
            try
            {
                string bilgisayarAdi = System.Environment.MachineName;
                var b = db.Bilgisayar.FirstOrDefault(x => x.BilgisayarAdi == bilgisayarAdi);

                // This stops before any printing when the station has no row or no printer name,
                // so the receipt is never sent to the default printer.
                if (b == null || string.IsNullOrWhiteSpace(b.YaziciAdi1))
                {
                    MessageBox.Show("Termal yazıcı tanımlı değil.");
                    return;
                }

                var sabit = db.Sabit.FirstOrDefault();

                // 58mm veya 80mm tespiti
                bool fis58mm = (sabit != null && sabit.s3 == 58);
                int paperWidth = fis58mm ? 228 : 315;
                // The receipt height starts from a fixed base. The optional Makbuz No and Açıklama
                // lines, and the extra height of a long wrapped address, are added to it below.
                int paperHeight = 370;

                // Missing Sabit data becomes empty text, so the receipt still prints without a
                // header instead of failing.
                string unvan = sabit != null ? sabit.Unvan ?? "" : "";
                string telefon = sabit != null ? sabit.Telefon ?? "" : "";
                string adres = sabit != null ? sabit.Adres ?? "" : "";

                using (PrintDocument pd = new PrintDocument())
                {
                    pd.PrinterSettings.PrinterName = b.YaziciAdi1;

                    // IsValid is false when no installed printer has this name. Without the check,
                    // a mistyped name would only fail inside Print.
                    if (!pd.PrinterSettings.IsValid)
                    {
                        MessageBox.Show("Termal yazıcı bulunamadı.");
                        return;
                    }

                    using (Bitmap olcuResim = new Bitmap(1, 1))
                    using (Graphics g = Graphics.FromImage(olcuResim))
                    using (Font fOlcu = new Font("Calibri", fis58mm ? 7 : 9))
                    {
                        // Measured in hundredths of an inch, the unit of the page and of PaperSize.
                        g.PageUnit = GraphicsUnit.Inch;
                        g.PageScale = 0.01f;
                        int olcuGenislik = fis58mm ? 220 : 300;
                        paperHeight += Math.Max(0, (int)Math.Ceiling(g.MeasureString("Adres: " + adres, fOlcu, olcuGenislik).Height) + 2 - 20);
                        if (!string.IsNullOrWhiteSpace(makbuzNo))
                            paperHeight += Math.Max(18, (int)Math.Ceiling(g.MeasureString("Makbuz No: " + makbuzNo, fOlcu, olcuGenislik).Height) + 2);
                        if (!string.IsNullOrWhiteSpace(aciklama))
                            paperHeight += Math.Max(20, (int)Math.Ceiling(g.MeasureString("Açıklama: " + aciklama, fOlcu, olcuGenislik).Height) + 2);
                    }

                    pd.DefaultPageSettings.PaperSize = new PaperSize(
                        fis58mm ? "58mm Termal" : "80mm Termal",
                        paperWidth,
                        paperHeight);

                    // The lambda captures the arguments, so the page handler needs no instance
                    // fields and cannot be affected by an earlier sale print.
                    pd.PrintPage += (sender, e) =>
                    {
                        TahsilatPrintPage(
                            e,
                            fis58mm,
                            unvan,
                            telefon,
                            adres,
                            evrakNo,
                            makbuzNo,
                            musteriAdi,
                            tahsilatTutari,
                            yeniBakiye,
                            odemeSekli,
                            aciklama);
                    };

                    pd.Print();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Tahsilat makbuzu yazdırılamadı:\n" + ex.Message);
            }
        }

        private void TahsilatPrintPage(PrintPageEventArgs e, bool fis58mm, string unvan, string telefon, string adres,
                                      string evrakNo, string makbuzNo, string musteriAdi, double tahsilatTutari,
                                      double yeniBakiye, string odemeSekli, string aciklama)
        {
            int genislik = fis58mm ? 220 : 300;
            int y = 10;

            using (Font fBaslik = new Font("Calibri", fis58mm ? 10 : 12, FontStyle.Bold))
            using (Font fNormal = new Font("Calibri", fis58mm ? 7 : 9))
            using (Font fBold = new Font("Calibri", fis58mm ? 8 : 10, FontStyle.Bold))
            using (Font fBuyuk = new Font("Calibri", fis58mm ? 13 : 16, FontStyle.Bold))
            using (StringFormat center = new StringFormat { Alignment = StringAlignment.Center })
            {
                // Each row is at least bosluk units tall and grows to the measured wrapped height
                // plus 2. Text measured at 25.3 high becomes 26 + 2 = 28, which replaces a minimum
                // of 20. Advancing y by that amount keeps wrapped lines from overlapping the next
                // row.
                Action<string, Font, int> yaz = (metin, font, bosluk) =>
                {
                    // Measuring with genislik as the width limit makes long text wrap at the
                    // receipt width, so the height covers every wrapped line.
                    SizeF ol = e.Graphics.MeasureString(metin ?? "", font, genislik);
                    float satirYuksekligi = Math.Max(bosluk, (int)Math.Ceiling(ol.Height) + 2);

                    e.Graphics.DrawString(
                        metin ?? "",
                        font,
                        Brushes.Black,
                        new RectangleF(5, y, genislik - 10, satirYuksekligi));

                    y += (int)satirYuksekligi;
                };

                // The separator advances y by 10 so that the next row starts below the line.
                Action cizgi = () =>
                {
                    e.Graphics.DrawLine(
                        Pens.Black,
                        5,
                        y,
                        genislik - 5,
                        y);

                    y += 10;
                };

                // The title is centered in a fixed 35-unit band. A title that wraps past two lines
                // is clipped rather than pushing later rows down.
                e.Graphics.DrawString(unvan, fBaslik, Brushes.Black, new RectangleF(0, y, genislik, 35), center);
                y += 35;

                yaz("Telefon: " + telefon, fNormal, 15);
                yaz("Adres: " + adres, fNormal, 20);

                y += 5;
                cizgi();

                e.Graphics.DrawString(
                    "MÜŞTERİ TAHSİLAT MAKBUZU",
                    fBold,
                    Brushes.Black,
                    new RectangleF(0, y, genislik, 25),
                    center);

                y += 30;
                cizgi();

                // An explicit date format keeps the receipt date independent of the machine's
                // culture. The N2 amounts still follow the current culture's separators.
                yaz("Tarih: " + DateTime.Now.ToString("dd.MM.yyyy HH:mm"), fNormal, 18);
                yaz("Evrak No: " + evrakNo, fNormal, 18);

                if (!string.IsNullOrWhiteSpace(makbuzNo))
                    yaz("Makbuz No: " + makbuzNo, fNormal, 18);

                yaz("Müşteri: " + musteriAdi, fBold, 20);

                cizgi();

                yaz("TAHSİLAT TUTARI", fBold, 20);

                // The amount uses the largest font in a 35-unit band, and y then advances by 40 to
                // leave a 5-unit gap before the separator.
                e.Graphics.DrawString(
                    tahsilatTutari.ToString("N2") + " TL",
                    fBuyuk,
                    Brushes.Black,
                    new RectangleF(0, y, genislik, 35),
                    center);

                y += 40;

                cizgi();

                yaz("Ödeme Şekli: " + odemeSekli, fNormal, 20);
                yaz("Kalan Bakiye: " + yeniBakiye.ToString("N2") + " TL", fBold, 20);

                if (!string.IsNullOrWhiteSpace(aciklama))
                    yaz("Açıklama: " + aciklama, fNormal, 20);

                cizgi();

                e.Graphics.DrawString(
                    "Tahsilatınız için teşekkür ederiz.",
                    fNormal,
                    Brushes.Black,
                    new RectangleF(0, y, genislik, 25),
                    center);

                y += 25;

                e.Graphics.DrawString(
                    "(Mali değeri yoktur!)",
                    fNormal,
                    Brushes.Black,
                    new RectangleF(0, y, genislik, 20),
                    center);
            }

            // The receipt is always a single page, so Print never raises PrintPage a second time.
            e.HasMorePages = false;
        }

    }
}
