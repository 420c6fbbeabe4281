using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace telmeTia
{
    /// <summary>
    /// Prints the statement from the rows of the given grid. The row cursor is kept as a field
    /// because PrintPage is called once for each page.
    /// </summary>
    internal class A4MusteriHareketYazdir
    {
        private readonly DataGridView _grid;
        private readonly string _musteriAdi;
        private readonly string _bakiye;

        private int _currentRow;
        private PrintDocument _pd;

        public A4MusteriHareketYazdir(DataGridView grid, string musteriAdi, string bakiye)
        {
            _grid = grid;
            _musteriAdi = musteriAdi;
            _bakiye = bakiye;
        }

        public void Yazdir()
        {
            // When the only row is the grid's new-entry row, Count is 1, so this check passes. In
            // that case a page with just the headers is printed.
            if (_grid == null || _grid.Rows.Count == 0)
            {
                MessageBox.Show("Yazdırılacak hareket bulunamadı.");
                return;
            }

            _currentRow = 0;

            _pd = new PrintDocument();
            // PaperSize takes hundredths of an inch, so 827 x 1169 is A4's 210 x 297 mm.
            _pd.DefaultPageSettings.PaperSize = new PaperSize("A4", 827, 1169);
            _pd.DefaultPageSettings.Margins = new Margins(35, 35, 40, 40);
            _pd.PrintPage += Pd_PrintPage;
            _pd.Print();
        }

        private void Pd_PrintPage(object sender, PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;

            Rectangle rect = ev.MarginBounds;

            using (Font fWaterFrame = new Font("Arial", 15f, FontStyle.Bold))
            using (Font fNormal = new Font("Arial", 9f))
            using (Font fBold = new Font("Arial", 9f, FontStyle.Bold))
            using (Font fSmall = new Font("Arial", 8f))
            {
                Pen pen = Pens.Black;

                int x = rect.Left;
                int y = rect.Top;

                int rowH = 26;

                // These widths add up to 705, which is less than the 757 wide margin area left on
                // A4 by the 35 side margins.
                int wEvrak = 90;
                int wTip = 130;
                int wAciklama = 170;
                int wTarih = 130;
                int wTutar = 90;
                int wBakiye = 95;

                StringFormat stringFormatCenter = new StringFormat();
                stringFormatCenter.Alignment = StringAlignment.Center;
                stringFormatCenter.LineAlignment = StringAlignment.Center;

                StringFormat stringFormatLeft = new StringFormat();
                stringFormatLeft.Alignment = StringAlignment.Near;
                stringFormatLeft.LineAlignment = StringAlignment.Center;
                stringFormatLeft.Trimming = StringTrimming.EllipsisCharacter;
                stringFormatLeft.FormatFlags = StringFormatFlags.NoWrap;

                StringFormat stringFormatRight = new StringFormat();
                stringFormatRight.Alignment = StringAlignment.Far;
                stringFormatRight.LineAlignment = StringAlignment.Center;
                stringFormatRight.Trimming = StringTrimming.EllipsisCharacter;
                stringFormatRight.FormatFlags = StringFormatFlags.NoWrap;

                g.DrawString("MÜŞTERİ EKSTRESİ", fWaterFrame, Brushes.Black, x, y);
                y += 30;

                g.DrawString("Müşteri : " + _musteriAdi, fBold, Brushes.Black, x, y);
                g.DrawString("Tarih : " + DateTime.Now.ToString("dd.MM.yyyy HH:mm"), fNormal, Brushes.Black, x + 500, y);

                y += 22;

                decimal bakiyeTutar = 0;
                // Unparsable text (including empty) leaves bakiyeTutar at 0, so the header then
                // shows a zero balance rather than failing. A null _bakiye throws here.
                decimal.TryParse(
                    _bakiye.Replace("₺", "").Replace("TL", "").Trim(),
                    System.Globalization.NumberStyles.Any,
                    new System.Globalization.CultureInfo("tr-TR"),
                    out bakiyeTutar);

                // Parsing and formatting both use tr-TR, so comma is the decimal separator. For
                // example, "1.234,50 TL" parses to 1234.50.
                string bakiyeGosterim = bakiyeTutar.ToString("C2", new System.Globalization.CultureInfo("tr-TR"));

                g.DrawString("Bakiye : " + bakiyeGosterim, fBold, Brushes.Black, x, y);

                y += 30;

                int cx = x;

                g.FillRectangle(Brushes.Gainsboro, cx, y, wEvrak, rowH);
                g.DrawRectangle(pen, cx, y, wEvrak, rowH);
                g.DrawString("Evrak No", fBold, Brushes.Black,
                    new RectangleF(cx, y, wEvrak, rowH), stringFormatCenter);
                cx += wEvrak;

                g.FillRectangle(Brushes.Gainsboro, cx, y, wTip, rowH);
                g.DrawRectangle(pen, cx, y, wTip, rowH);
                g.DrawString("İşlem Türü", fBold, Brushes.Black,
                    new RectangleF(cx, y, wTip, rowH), stringFormatCenter);
                cx += wTip;

                g.FillRectangle(Brushes.Gainsboro, cx, y, wAciklama, rowH);
                g.DrawRectangle(pen, cx, y, wAciklama, rowH);
                g.DrawString("Açıklama", fBold, Brushes.Black,
                    new RectangleF(cx, y, wAciklama, rowH), stringFormatCenter);
                cx += wAciklama;

                g.FillRectangle(Brushes.Gainsboro, cx, y, wTarih, rowH);
                g.DrawRectangle(pen, cx, y, wTarih, rowH);
                g.DrawString("Tarih", fBold, Brushes.Black,
                    new RectangleF(cx, y, wTarih, rowH), stringFormatCenter);
                cx += wTarih;

                g.FillRectangle(Brushes.Gainsboro, cx, y, wTutar, rowH);
                g.DrawRectangle(pen, cx, y, wTutar, rowH);
                g.DrawString("Fiş Tutarı", fBold, Brushes.Black,
                    new RectangleF(cx, y, wTutar, rowH), stringFormatCenter);
                cx += wTutar;

                g.FillRectangle(Brushes.Gainsboro, cx, y, wBakiye, rowH);
                g.DrawRectangle(pen, cx, y, wBakiye, rowH);
                g.DrawString("Bakiye", fBold, Brushes.Black,
                    new RectangleF(cx, y, wBakiye, rowH), stringFormatCenter);

                y += rowH;

                while (_currentRow < _grid.Rows.Count)
                {
                    DataGridViewRow row = _grid.Rows[_currentRow];

                    // The grid's blank new-entry row is skipped without using up any vertical
                    // space on the page.
                    if (row.IsNewRow)
                    {
                        _currentRow++;
                        continue;
                    }

                    // A row is printed only if it ends at least 40 units above the bottom margin.
                    // When it does not fit, _currentRow is left on that row so the next PrintPage
                    // call starts with it, after redrawing the title, header and column titles.
                    if (y + rowH > rect.Bottom - 40)
                    {
                        ev.HasMorePages = true;
                        return;
                    }

                    string evrak = Hucre(row, "Column5");
                    string tip = Hucre(row, "Column1");
                    string aciklama = Hucre(row, "Column2");
                    string tarih = Hucre(row, "Column3");
                    string fisTutar = Hucre(row, "Column4");
                    string bakiye = Hucre(row, "Column6");

                    fisTutar = ParaFormatla(fisTutar);
                    bakiye = ParaFormatla(bakiye);

                    cx = x;

                    g.DrawRectangle(pen, cx, y, wEvrak, rowH);
                    g.DrawString(evrak, fSmall, Brushes.Black,
                        new RectangleF(cx + 3, y, wEvrak - 6, rowH), stringFormatLeft);
                    cx += wEvrak;

                    g.DrawRectangle(pen, cx, y, wTip, rowH);
                    g.DrawString(tip, fSmall, Brushes.Black,
                        new RectangleF(cx + 3, y, wTip - 6, rowH), stringFormatLeft);
                    cx += wTip;

                    g.DrawRectangle(pen, cx, y, wAciklama, rowH);
                    g.DrawString(aciklama, fSmall, Brushes.Black,
                        new RectangleF(cx + 3, y, wAciklama - 6, rowH), stringFormatLeft);
                    cx += wAciklama;

                    g.DrawRectangle(pen, cx, y, wTarih, rowH);
                    // The date column is centred and the two money columns are right-aligned. The
                    // other text columns are left-aligned, and overlong text is cut off with an
                    // ellipsis instead of wrapping.
                    g.DrawString(tarih, fSmall, Brushes.Black,
                        new RectangleF(cx + 3, y, wTarih - 6, rowH), stringFormatCenter);
                    cx += wTarih;

                    g.DrawRectangle(pen, cx, y, wTutar, rowH);
                    g.DrawString(fisTutar, fSmall, Brushes.Black,
                        new RectangleF(cx + 3, y, wTutar - 6, rowH), stringFormatRight);
                    cx += wTutar;

                    g.DrawRectangle(pen, cx, y, wBakiye, rowH);
                    g.DrawString(bakiye, fSmall, Brushes.Black,
                        new RectangleF(cx + 3, y, wBakiye - 6, rowH), stringFormatRight);

                    y += rowH;
                    _currentRow++;
                }

                ev.HasMorePages = false;
                // Resetting after the last page lets the same PrintDocument be printed again from
                // the first row. Yazdir also resets it before each print.
                _currentRow = 0;
            }
        }

        private string ParaFormatla(string deger)
        {
            decimal tutar = 0;

            // Convert.ToString turns null into an empty string, and a failed parse leaves tutar at
            // 0. So an empty or non-numeric cell prints as "0,00 TL" instead of being left blank.
            decimal.TryParse(
                Convert.ToString(deger).Replace("₺", "").Replace("TL", "").Trim(),
                System.Globalization.NumberStyles.Any,
                new System.Globalization.CultureInfo("tr-TR"),
                out tutar);

            // Unlike the header balance, which uses the culture's currency format, grid amounts
            // use N2 with a literal " TL" suffix. For example, 1234.5 becomes "1.234,50 TL".
            return tutar.ToString("N2", new System.Globalization.CultureInfo("tr-TR")) + " TL";
        }

        private string Hucre(DataGridViewRow row, string kolonAdi)
        {
            try
            {
                // Cells are looked up by designer column name. A missing column or a failing read
                // gives an empty string, so that cell prints blank, or as 0,00 TL in the money
                // columns.
                if (row.DataGridView.Columns.Contains(kolonAdi))
                {
                    return Convert.ToString(row.Cells[kolonAdi].Value);
                }
            }
            catch { }

            return "";
        }
    }
}
