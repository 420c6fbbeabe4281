using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace telmeTia
{
    internal class A4Yazdir
    {
        private readonly int? _islemNo;
        private readonly int _musteriId;
        private readonly string _faturaMusid;
        private readonly prinovikDBEntities db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString);
        private List<Satir> _satirlar = new List<Satir>();
        private double _bakiye = 0;
        private string _firma = "Kayıtlı Değil";
        private string _isyeriAdres = "Kayıtlı Değil";
        private string _isyeriTelefon = "Kayıtlı Değil";
        private string _musteriAdi = "Kayıtlı Değil";
        private string _musteriAdres = "Kayıtlı Değil";
        private string _musteriTelefon = "Kayıtlı Değil";
        private string _fisNo = "";
        private string _fisTutari = "0,00";
        private string _alinanOdeme = "0,00";
        private string _kalanTutar = "0,00";
        private string _odemeBilgisi = "";
        private string _aciklama = "";
        private bool _teklifModu = false;
        private int _currentRow = 0;
        private PrintDocument _pd;

        public A4Yazdir(int? islemNo, int musteriId, string faturaMusid = "0")
        {
            _islemNo = islemNo;
            _musteriId = musteriId;
            // "0" stands for no invoice customer and is tested for in AciklamaHazirla.
            _faturaMusid = faturaMusid ?? "0";
        }

        public void Yazdir()
        {
            try
            {
                if (_islemNo == null || _islemNo == 0)
                {
                    MessageBox.Show("Yazdırılacak işlem bulunamadı.");
                    return;
                }

                if (!VerileriHazirla())
                {
                    MessageBox.Show("Yazdırılacak fiş detayı bulunamadı.");
                    return;
                }

                _pd = new PrintDocument();
                // PaperSize is given in hundredths of an inch: 827 x 1169 is 8.27 x 11.69 inches,
                // which is A4.
                _pd.DefaultPageSettings.PaperSize = new PaperSize("A4", 827, 1169);
                _pd.DefaultPageSettings.Margins = new Margins(40, 40, 40, 40);

                // A4 yazıcı atanması
                string bilgisayarAdi = Environment.MachineName;

                var bilgisayar = db.Bilgisayar
                                   .FirstOrDefault(a => a.BilgisayarAdi == bilgisayarAdi);

                if (bilgisayar != null && !string.IsNullOrWhiteSpace(bilgisayar.YaziciAdi3))
                {
                    PrinterSettings printerSettings = new PrinterSettings();
                    printerSettings.PrinterName = bilgisayar.YaziciAdi3;

                    if (printerSettings.IsValid)
                    {
                        _pd.PrinterSettings = printerSettings;
                    }
                }

                _pd.PrintPage += Pd_PrintPage;
                _pd.Print();
            }
            catch (Exception ex)
            {
                MessageBox.Show("A4 yazdırma hatası : " + ex.Message);
            }
        }

        private bool VerileriHazirla()
        {
            using (var db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                var sabit = db.Sabit.FirstOrDefault();

                if (sabit != null)
                {
                    _firma = string.IsNullOrWhiteSpace(sabit.Unvan) ? "Kayıtlı Değil" : sabit.Unvan;
                    _isyeriAdres = string.IsNullOrWhiteSpace(sabit.Adres) ? "Kayıtlı Değil" : sabit.Adres;
                    _isyeriTelefon = string.IsNullOrWhiteSpace(sabit.Telefon) ? "Kayıtlı Değil" : sabit.Telefon;
                }

                int islemNo = _islemNo.Value;

                var islemdetay = db.IslemOzet
                                  .FirstOrDefault(x => x.IslemNo == islemNo);

                var satislar = db.Satis1
                                 .Where(x => x.IslemNo == islemNo)
                                 .ToList();

                // Either a missing summary row or a sale with no lines counts as nothing to print,
                // and the caller shows its own message.
                if (islemdetay == null || satislar == null || satislar.Count == 0)
                    return false;

                // The receipt number printed is the transaction number itself.
                _fisNo = Convert.ToString(_islemNo);

                // A null database value becomes "" for text fields and 0 for amounts, so drawing
                // and summing never see null.
                _satirlar = satislar.Select(x => new Satir
                {
                    UrunBarkod = x.Barkod == null ? "" : x.Barkod,
                    UrunAd = x.UrunAd == null ? "" : x.UrunAd,
                    SatisFiyat = x.SatisFiyat == null ? 0 : Convert.ToDecimal(x.SatisFiyat),
                    Miktar = x.Miktar == null ? 0 : Convert.ToDecimal(x.Miktar),
                    Toplam = x.Toplam == null ? 0 : Convert.ToDecimal(x.Toplam),
                    Birim = x.Birim == null ? "" : x.Birim
                }).ToList();

                // The receipt total is the sum of the line totals, not a stored total from
                // IslemOzet.
                decimal islemTutar = _satirlar.Sum(x => x.Toplam);
                _fisTutari = islemTutar.ToString("N2");

                // A customer id of 0 or less leaves the "Kayıtlı Değil" placeholders and a zero
                // balance.
                if (_musteriId > 0)
                {
                    var musteri = db.Musteriler
                                    .FirstOrDefault(x => x.Id == _musteriId);

                    if (musteri != null)
                    {
                        _musteriAdi = string.IsNullOrWhiteSpace(musteri.MusteriAdi) ? "Kayıtlı Değil" : musteri.MusteriAdi;
                        _musteriAdres = string.IsNullOrWhiteSpace(musteri.Adres) ? "Kayıtlı Değil" : musteri.Adres;
                        _musteriTelefon = string.IsNullOrWhiteSpace(musteri.CepTelefon) ? "Kayıtlı Değil" : musteri.CepTelefon;

                        // bakiye = musteri.Bakiye + fisToplam
                        _bakiye = (musteri.Bakiye ?? 0) + Convert.ToDouble(islemTutar);
                    }
                }

                if (_islemNo == null)
                {
                    MessageBox.Show("_islemNo boş.");
                    return false;
                }

                decimal alinanOdeme = 0;
                decimal kalanTutar = 0;

                if (islemdetay.Nakit != null)
                    alinanOdeme += Convert.ToDecimal(islemdetay.Nakit);

                if (islemdetay.Kart != null)
                    alinanOdeme += Convert.ToDecimal(islemdetay.Kart);

                // The remaining amount is never negative, so an overpayment shows 0,00 and not a
                // credit.
                kalanTutar = islemTutar - alinanOdeme;

                if (kalanTutar < 0)
                    kalanTutar = 0;

                _alinanOdeme = alinanOdeme.ToString("N2");
                _kalanTutar = kalanTutar.ToString("N2");

                _odemeBilgisi = islemdetay.OdemeSekli == null ? "" : islemdetay.OdemeSekli;
                _aciklama = AciklamaHazirla(islemdetay);

                return true;
            }
        }

        public bool TeklifYazdir()
        {
            if (!_teklifModu || _satirlar.Count == 0)
            {
                MessageBox.Show("Yazdırılacak teklif bulunamadı.");
                return false;
            }

            try
            {
                // Resets the row cursor before printing, since an earlier print that failed
                // halfway could leave it in the middle of the list.
                _currentRow = 0;

                using (var pd = new PrintDocument())
                {
                    pd.DefaultPageSettings.PaperSize = new PaperSize("A4", 827, 1169);
                    pd.DefaultPageSettings.Margins = new Margins(40, 40, 40, 40);

                    string bilgisayarAdi = Environment.MachineName;

                    var bilgisayar = db.Bilgisayar
                        .FirstOrDefault(a => a.BilgisayarAdi == bilgisayarAdi);

                    if (bilgisayar != null && !string.IsNullOrWhiteSpace(bilgisayar.YaziciAdi3))
                    {
                        PrinterSettings printerSettings = new PrinterSettings();
                        printerSettings.PrinterName = bilgisayar.YaziciAdi3;

                        // Unlike the sale path, a configured but invalid printer cancels the
                        // quotation print and does not fall back to the default.
                        if (!printerSettings.IsValid)
                        {
                            MessageBox.Show("Tanımlı A4 yazıcı bulunamadı.");
                            return false;
                        }

                        pd.PrinterSettings = printerSettings;
                    }

                    pd.PrintPage += Pd_PrintPage;
                    pd.Print();
                }

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Teklif yazdırma hatası: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The quotation constructor fills BirimFiyat and KdvOrani from the catalogue by barcode; a
        /// line whose barcode is blank or not found keeps the values it came in with.
        /// </summary>
        public A4Yazdir(List<Satir> teklifSatirlari)
        {
            _teklifModu = true;
            _satirlar = teklifSatirlari ?? new List<Satir>();

            using (var db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                foreach (var satir in _satirlar)
                {
                    string barkod = satir.UrunBarkod?.Trim();

                    if (!string.IsNullOrWhiteSpace(barkod))
                    {
                        var yardimciBarkod = db.YardimciBarkod
                                               .FirstOrDefault(x => x.YBarkod == barkod);

                        // A secondary barcode is mapped to its main product barcode before the
                        // product lookup.
                        if (yardimciBarkod != null)
                            barkod = yardimciBarkod.KontakBarkod;

                        var urun = db.Urunler
                                     .FirstOrDefault(x => x.UrunBarkod == barkod);

                        if (urun != null)
                        {
                            satir.BirimFiyat = Convert.ToDecimal(urun.SatisFiyati1);
                            satir.KdvOrani = Convert.ToDecimal(urun.KdvOrani);
                        }
                    }
                }
            }

            _fisNo = "";
            _musteriAdi = "";
            _musteriAdres = "";
            _musteriTelefon = "";

            // The quotation total is the sum of the caller's line totals; it is not recomputed
            // from the catalogue prices looked up above.
            _fisTutari = _satirlar.Sum(x => x.Toplam).ToString("N2");

            _alinanOdeme = "0,00";
            _kalanTutar = "0,00";
            _bakiye = 0;

            _aciklama = "Bu belge 15 gün geçerli fiyat teklifidir. Mali değeri yoktur.";
        }

        /// <summary>
        /// Chooses the payment note in this order: cash only, card only, both with their amounts, a
        /// stored payment type, then the tax number for a "MusteriSatis" invoice customer, and
        /// otherwise the no-payment text.
        /// </summary>
        private string AciklamaHazirla(dynamic islemdetay)
        {
            if (islemdetay == null)
                return "";

            decimal nakit = 0;
            decimal kart = 0;

            if (islemdetay.Nakit != null)
                nakit = Convert.ToDecimal(islemdetay.Nakit);

            if (islemdetay.Kart != null)
                kart = Convert.ToDecimal(islemdetay.Kart);

            if (nakit > 0 && kart == 0)
                return "Nakit ödeme yapılmıştır.";

            if (kart > 0 && nakit == 0)
                return "Kart ile ödeme yapılmıştır.";

            if (nakit > 0 && kart > 0)
                return nakit.ToString("N2") + " TL nakit ve " + kart.ToString("N2") + " TL kart ile ödeme yapılmıştır.";

            // This runs after _odemeBilgisi is assigned in VerileriHazirla, so the stored payment
            // type is already set when this method is called.
            if (!string.IsNullOrWhiteSpace(_odemeBilgisi) && _odemeBilgisi != "MusteriSatis")
                return _odemeBilgisi + " ödeme yapılmıştır.";

            // A _faturaMusid of "0", or one that is not a number, skips the invoice note and falls
            // through to the default text.
            if (_odemeBilgisi == "MusteriSatis" && _faturaMusid != "0")
            {
                int musid;
                if (int.TryParse(_faturaMusid, out musid))
                {
                    var mus = db.Musteriler
                                .FirstOrDefault(x => x.Id == musid);

                    if (mus != null)
                    {
                        string vergino = mus.VergiNumarasi == null ? "" : mus.VergiNumarasi;
                        return "Vergi No : " + vergino + "   FATURA MAİLE GÖNDERİLMİŞTİR.";
                    }
                }
            }

            return "Bu Satışta Ödeme Yapılmadı.";
        }

        private void Pd_PrintPage(object sender, PrintPageEventArgs ev)
        {
            // Quotation mode uses its own nine-column table, so the rest of this method only ever
            // draws the sale layout and its _teklifModu checks are never true.
            if (_teklifModu)
            {
                TeklifTablosunuYazdir(sender, ev);
                return;
            }
            Graphics g = ev.Graphics;
            Rectangle r = ev.MarginBounds;

            using (Font baslik = new Font("Arial", 15, FontStyle.Bold))
            using (Font normal = new Font("Arial", 9))
            using (Font kalin = new Font("Arial", 9, FontStyle.Bold))
            using (Font tablo = new Font("Arial", 8))
            {
                Pen cizgi = Pens.Black;

                int x = r.Left - 5;
                int y = r.Top - 30;
                int w = r.Width;

                int noW = 35;
                int barkodW = 100;
                int urunW = 260;
                int fiyatW = 85;
                int miktarW = 70;
                int tutarW = 85;

                int baslikY = 28;

                StringFormat center = new StringFormat();
                center.Alignment = StringAlignment.Center;
                center.LineAlignment = StringAlignment.Center;

                StringFormat right = new StringFormat();
                right.Alignment = StringAlignment.Far;
                right.LineAlignment = StringAlignment.Center;

                StringFormat left = new StringFormat();
                left.Alignment = StringAlignment.Near;
                left.LineAlignment = StringAlignment.Center;
                left.FormatFlags = StringFormatFlags.NoWrap;
                left.Trimming = StringTrimming.EllipsisCharacter;

                string tabloBaslikYazi = _teklifModu ? "FİYAT TEKLİF LİSTESİ" : "SİPARİŞ / SATIŞ DETAY LİSTESİ";
                g.DrawString(tabloBaslikYazi, baslik, Brushes.Black, x, y);

                int sagSag = x + w - 180;

                if (!_teklifModu)
                {
                    g.DrawString("Fiş No : " + _fisNo, normal, Brushes.Black, sagSag, y + 2);
                }

                g.DrawString("Tarih : " + DateTime.Now.ToString("dd.MM.yyyy HH:mm"), normal, Brushes.Black, sagSag, y + 22);
                y += 40;

                if (!_teklifModu)
                {
                    g.DrawString("Ad Soyad / Firma : " + _musteriAdi, normal, Brushes.Black, x, y);
                    y += 18;

                    g.DrawString("Adres : " + _musteriAdres, normal, Brushes.Black, x, y);
                    y += 18;

                    g.DrawString("Telefon : " + _musteriTelefon, normal, Brushes.Black, x, y);
                    y += 18;
                }
               

                // TABLO BAŞLIK
                int tx = x;

                g.FillRectangle(Brushes.Gainsboro, tx, y, noW, baslikY);
                g.DrawRectangle(cizgi, tx, y, noW, baslikY);
                g.DrawString("No", kalin, Brushes.Black, new RectangleF(tx, y, noW, baslikY), center);
                tx += noW;

                g.FillRectangle(Brushes.Gainsboro, tx, y, barkodW, baslikY);
                g.DrawRectangle(cizgi, tx, y, barkodW, baslikY);
                g.DrawString("Barkod", kalin, Brushes.Black, new RectangleF(tx, y, barkodW, baslikY), center);
                tx += barkodW;

                g.FillRectangle(Brushes.Gainsboro, tx, y, urunW, baslikY);
                g.DrawRectangle(cizgi, tx, y, urunW, baslikY);
                g.DrawString("Ürün Adı", kalin, Brushes.Black, new RectangleF(tx, y, urunW, baslikY), center);
                tx += urunW;

                g.FillRectangle(Brushes.Gainsboro, tx, y, fiyatW, baslikY);
                g.DrawRectangle(cizgi, tx, y, fiyatW, baslikY);
                g.DrawString("Satış Fiyat", kalin, Brushes.Black, new RectangleF(tx, y, fiyatW, baslikY), center);
                tx += fiyatW;

                g.FillRectangle(Brushes.Gainsboro, tx, y, miktarW, baslikY);
                g.DrawRectangle(cizgi, tx, y, miktarW, baslikY);
                g.DrawString("Miktar", kalin, Brushes.Black, new RectangleF(tx, y, miktarW, baslikY), center);
                tx += miktarW;

                g.FillRectangle(Brushes.Gainsboro, tx, y, tutarW, baslikY);
                g.DrawRectangle(cizgi, tx, y, tutarW, baslikY);
                g.DrawString("Toplam", kalin, Brushes.Black, new RectangleF(tx, y, tutarW, baslikY), center);

                y += baslikY;

                while (_currentRow < _satirlar.Count)
                {
                    // Pagination stops 120 units above the bottom margin so the totals, payment
                    // note and balance block still fit under the last row; if the rows overflow,
                    // the page ends here and the PrintPage handler runs again from _currentRow.
                    if (y + baslikY > r.Bottom - 120)
                    {
                        ev.HasMorePages = true;
                        return;
                    }

                    Satir s = _satirlar[_currentRow];

                    tx = x;

                    g.DrawRectangle(cizgi, tx, y, noW, baslikY);
                    g.DrawString((_currentRow + 1).ToString(), tablo, Brushes.Black, new RectangleF(tx, y, noW, baslikY), center);
                    tx += noW;

                    g.DrawRectangle(cizgi, tx, y, barkodW, baslikY);
                    g.DrawString(s.UrunBarkod, tablo, Brushes.Black, new RectangleF(tx + 3, y, barkodW - 6, baslikY), left);
                    tx += barkodW;

                    g.DrawRectangle(cizgi, tx, y, urunW, baslikY);
                    g.DrawString(s.UrunAd, tablo, Brushes.Black, new RectangleF(tx + 3, y, urunW - 6, baslikY), left);
                    tx += urunW;

                    g.DrawRectangle(cizgi, tx, y, fiyatW, baslikY);
                    g.DrawString(s.SatisFiyat.ToString("N2"), tablo, Brushes.Black, new RectangleF(tx + 3, y, fiyatW - 6, baslikY), right);
                    tx += fiyatW;

                    g.DrawRectangle(cizgi, tx, y, miktarW, baslikY);
                    g.DrawString(s.Miktar.ToString("N2") + " " + s.Birim, tablo, Brushes.Black, new RectangleF(tx + 3, y, miktarW - 6, baslikY), center);
                    tx += miktarW;

                    g.DrawRectangle(cizgi, tx, y, tutarW, baslikY);
                    g.DrawString(s.Toplam.ToString("N2"), tablo, Brushes.Black, new RectangleF(tx + 3, y, tutarW - 6, baslikY), right);

                    y += baslikY;
                    _currentRow++;
                }

                y += 15;

                // The summary values line up under the "Toplam" column: 35+100+260+85+70 = 550
                // from x, and each label sits in the 90 units to the left of it.
                int etiketX = x + noW + barkodW + urunW + fiyatW + miktarW;
                int etiketW = 90;
                int degerW = tutarW;
                int oz = 22;

                RectangleF labelRect;
                RectangleF valueRect;

                labelRect = new RectangleF(etiketX - etiketW, y, etiketW, oz);
                valueRect = new RectangleF(etiketX, y, degerW, oz);

                g.DrawString(_teklifModu ? "Teklif Toplamı" : "Fiş Tutarı", kalin, Brushes.Black, labelRect, left);
                g.DrawString(_fisTutari, kalin, Brushes.Black, valueRect, right);
                y += oz;

                if (!_teklifModu)
                {
                    labelRect = new RectangleF(etiketX - etiketW, y, etiketW, oz);
                    valueRect = new RectangleF(etiketX, y, degerW, oz);
                    g.DrawString("Ödenen", kalin, Brushes.Black, labelRect, left);
                    g.DrawString(_alinanOdeme, kalin, Brushes.Black, valueRect, right);
                    y += oz;

                    labelRect = new RectangleF(etiketX - etiketW, y, etiketW, oz);
                    valueRect = new RectangleF(etiketX, y, degerW, oz);
                    g.DrawString("Son Bakiye", kalin, Brushes.Black, labelRect, left);
                    g.DrawString(_bakiye.ToString("N2"), kalin, Brushes.Black, valueRect, right);
                    y += 28;
                }

                    g.DrawString(_aciklama, normal, Brushes.Black, x, y);

                    if (!_teklifModu)
                    {
                        g.DrawString("Mali değeri yoktur.", normal, Brushes.Black, x + w - 120, y);
                    }
             
            }

            ev.HasMorePages = false;
            // _currentRow is reset only after the last page is drawn, so the same instance can be
            // printed again from row one.
            _currentRow = 0;
        }
        private void TeklifTablosunuYazdir(object sender, PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Rectangle margin = ev.MarginBounds;

            // Sağ taraftaki fazla boşluğu kaldır
            g.TranslateTransform(-ev.PageSettings.HardMarginX, 0);

            // The column widths add up to 720, so with a start of 35 the table ends at about 755
            // on a 827-wide page before the hard-margin shift.
            int x = 35;
            int y = margin.Top;
            int rowH = 28;

            int[] widths = new int[]
            {
        30,   // No
        95,   // Barkod
        195,  // Ürün
        55,   // Miktar
        45,   // Birim
        85,   // Birim Fiyat
        75,   // Teklif Fiyatı
        50,   // KDV
        90    // Tutar
            };

            string[] headers = new string[]
            {
        "No",
        "Barkod",
        "Ürün Adı",
        "Miktar",
        "Birim",
        "Birim Fiyat",
        "Teklif Fiyatı",
        "KDV",
        "Tutar"
            };

            using (Font baslik = new Font("Arial", 15, FontStyle.Bold))
            using (Font kalin = new Font("Arial", 7, FontStyle.Bold))
            using (Font normal = new Font("Arial", 7))
            using (Font toplamFont = new Font("Arial", 10, FontStyle.Bold))
            using (StringFormat center = new StringFormat())
            {
                center.Alignment = StringAlignment.Center;
                center.LineAlignment = StringAlignment.Center;
                center.Trimming = StringTrimming.EllipsisCharacter;
                center.FormatFlags = StringFormatFlags.NoWrap;

                g.DrawString("FİYAT TEKLİF LİSTESİ", baslik, Brushes.Black, x, y);
                g.DrawString(DateTime.Now.ToString("dd.MM.yyyy HH:mm"), normal, Brushes.Black, x + 580, y + 5);

                y += 45;

                int curX = x;

                for (int i = 0; i < headers.Length; i++)
                {
                    Rectangle r = new Rectangle(curX, y, widths[i], rowH);

                    g.FillRectangle(Brushes.Gainsboro, r);
                    g.DrawRectangle(Pens.Black, r);
                    g.DrawString(headers[i], kalin, Brushes.Black, r, center);

                    curX += widths[i];
                }

                y += rowH;

                while (_currentRow < _satirlar.Count)
                {
                    // The quotation layout keeps 80 units free under the table for the total line
                    // and the validity note; a row that would cross this limit moves to the next
                    // page.
                    if (y + rowH > margin.Bottom - 80)
                    {
                        ev.HasMorePages = true;
                        return;
                    }

                    Satir s = _satirlar[_currentRow];

                    string[] values = new string[]
                    {
                (_currentRow + 1).ToString(),
                s.UrunBarkod ?? "",
                s.UrunAd ?? "",
                s.Miktar.ToString("N2"),
                s.Birim ?? "",
                s.BirimFiyat.ToString("N2"),
                s.SatisFiyat.ToString("N2"),
                "%" + s.KdvOrani.ToString("0.##"),
                s.Toplam.ToString("N2")
                    };

                    curX = x;

                    for (int i = 0; i < values.Length; i++)
                    {
                        Rectangle r = new Rectangle(curX, y, widths[i], rowH);

                        g.DrawRectangle(Pens.Black, r);
                        g.DrawString(values[i], normal, Brushes.Black, r, center);

                        curX += widths[i];
                    }

                    y += rowH;
                    _currentRow++;
                }

                y += 20;

                decimal toplam = _satirlar.Sum(s => s.Toplam);
                g.DrawString("Teklif Toplamı: " + toplam.ToString("N2") + " TL", toplamFont, Brushes.Black, x + 470, y);
                y += 35;

                g.DrawString(_aciklama, normal, Brushes.Black, x, y);
            }

            // Resetting here as well as in Pd_PrintPage keeps the quotation cursor consistent,
            // because Pd_PrintPage returns before its own reset when quotation mode is on.
            ev.HasMorePages = false;
            _currentRow = 0;
        }

        /// <summary>
        /// Cuts text to at most max characters; blank or null input gives "".
        /// </summary>
        private string Kisalt(string text, int max)
        {
            if (string.IsNullOrWhiteSpace(text))
                return "";

            if (text.Length <= max)
                return text;

            return text.Substring(0, max);
        }
        /// <summary>
        /// Holds one printed line. SatisFiyat is the sale or offered price, and BirimFiyat and
        /// KdvOrani are filled only in quotation mode.
        /// </summary>
        public class Satir
        {
            public string UrunBarkod { get; set; }
            public string UrunAd { get; set; }
            public decimal SatisFiyat { get; set; }
            public decimal Miktar { get; set; }
            public decimal Toplam { get; set; }
            public string Birim { get; set; }

            public decimal BirimFiyat { get; set; }
            public decimal KdvOrani { get; set; }
        }
    }
}
