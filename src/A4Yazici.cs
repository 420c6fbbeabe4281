using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace telmeTia
{
    internal class A4Yazici
    {
        private PrintDocument printDocument;
        private DataGridView dataGridView;
        private Dictionary<int, float> sutunGenişlikleri;
        private string baslik;
        private string firmaBilgileri;  // Firma ismi
        private string adres;          // Firma adresi
        private string telefon;        // Telefon
        private string islem;
        private readonly float numColWidth = 35; // No kolonu için sabit genişlik
        
        private string StunuTopla;  // Sağ alt
        private string kdvToplamText; // Sağ alt
        private string genelToplamText; // Sağ alt

        private List<int> f2FormatliSutunlar;

        public A4Yazici(
            DataGridView dgv,
            Dictionary<int, float> sutunlarVeGenişlikler,
            string baslik,
            string firmaBilgileri,
            string adres,
            string telefon,
            string islem,
            string StunuTopla,
            string KDVtoplam,
            string GenelToplam,
            List<int> f2FormatliSutunlar)
        {
            this.dataGridView = dgv;
            // With a null or empty dictionary, only the No column is drawn.
            this.sutunGenişlikleri = sutunlarVeGenişlikler ?? new Dictionary<int, float>();
            this.baslik = baslik;
            this.islem = islem;

            this.firmaBilgileri = firmaBilgileri;
            this.adres = adres;
            this.telefon = telefon;

            this.StunuTopla = StunuTopla;
            this.kdvToplamText = KDVtoplam;
            this.genelToplamText = GenelToplam;

            // A null list means no column gets two-decimal formatting.
            this.f2FormatliSutunlar = f2FormatliSutunlar ?? new List<int>();

            this.printDocument = new PrintDocument();
            this.printDocument.PrintPage += PrintDocument_PrintPage;
            // PrintPage fires once per page and resumes from currentRowIndex, so the counter is
            // reset when the job ends. Without this, a second Yazdir call would start after the
            // rows already printed.
            this.printDocument.EndPrint += (s, ev) => { currentRowIndex = 0; };
        }

        int currentRowIndex = 0;
        private prinovikDBEntities db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString);

        public void Yazdir()
        {
            try
            {
                string bilgisayarAdi = Environment.MachineName;
                // The printer is looked up by this machine's name, so each workstation can have
                // its own printer.
                var bilgisayar = db.Bilgisayar.Where(a => a.BilgisayarAdi == bilgisayarAdi).FirstOrDefault();
                PrinterSettings printerSettings = new PrinterSettings();
                // With no record for this machine or an empty YaziciAdi3, PrinterSettings keeps
                // the default printer.
                if (bilgisayar != null && !string.IsNullOrWhiteSpace(bilgisayar.YaziciAdi3))
                {
                    printerSettings.PrinterName = bilgisayar.YaziciAdi3;
                }
                printDocument.PrinterSettings = printerSettings;
                printDocument.Print();
            }
            catch (Exception ex)
            {
                // Any failure, including the database lookup, is shown to the user and not
                // rethrown.
                MessageBox.Show(ex.ToString());
            }

        }

        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            Font headerFont = new Font("Arial", 14, FontStyle.Bold);
            Font normalFont = new Font("Arial", 10);

            // The heading starts 60 units above the top margin to gain space on the page.
            float topMarginAdjust = -60;
            float yPos = e.MarginBounds.Top + topMarginAdjust;
            float xPos = e.MarginBounds.Left;

            // --- Satır 1: [Fatura Başlığı] ... [Fiş No] + [Tarih] aşağıda
            float baslikWidth = e.Graphics.MeasureString(baslik ?? "", headerFont).Width;

            // "FiŞ NO :" sabit string
            float fisNoWidth = e.Graphics.MeasureString("Fiş No : ", normalFont).Width;

            // The receipt-number label follows the title at a fixed 300-unit gap. For example,
            // with a 150-wide title and left margin 100, it starts at 550.
            float fisXpos = xPos + baslikWidth + 300f;
            float dataXpos = fisXpos + fisNoWidth + 10;

            e.Graphics.DrawString(baslik ?? "", headerFont, Brushes.Black, xPos, yPos);
            e.Graphics.DrawString("Fiş No : ", normalFont, Brushes.Black, fisXpos, yPos);
            e.Graphics.DrawString(islem ?? "", normalFont, Brushes.Black, dataXpos, yPos);

            // Tarih sağ başlığın altına
            string bugun = DateTime.Now.ToString("dd.MM.yyyy");
            // The date sits under the receipt-number label, one text line plus 5 units lower.
            e.Graphics.DrawString(bugun, normalFont, Brushes.Black, fisXpos, yPos + normalFont.GetHeight(e.Graphics) + 5);

            // 1. satırı bitir, sonrakine geç
            yPos += headerFont.GetHeight(e.Graphics) + normalFont.GetHeight(e.Graphics) + 15;

            // --- Satır 2,3,4: FIRMA BİLGİLERİ (sol taraf) 
            e.Graphics.DrawString(firmaBilgileri ?? "", normalFont, Brushes.Black, xPos, yPos);
            yPos += normalFont.GetHeight(e.Graphics) + 5;

            e.Graphics.DrawString(adres ?? "", normalFont, Brushes.Black, xPos, yPos);
            yPos += normalFont.GetHeight(e.Graphics) + 5;

            e.Graphics.DrawString(telefon ?? "", normalFont, Brushes.Black, xPos, yPos);
            yPos += normalFont.GetHeight(e.Graphics) + 20;

            // ---------- TABLO ÇİZİMİ ----------
            float rowHeight = Math.Max(20, dataGridView.RowTemplate.Height);
            float columnHeaderHeight = 30;
            float startX = e.MarginBounds.Left;
            using (StringFormat centerFormat = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                // No kolonu başlığı
                e.Graphics.DrawRectangle(Pens.Black, new Rectangle((int)startX, (int)yPos, (int)numColWidth, (int)columnHeaderHeight));
                e.Graphics.DrawString("No", dataGridView.Font, Brushes.Black,
                    new RectangleF(startX, yPos, numColWidth, columnHeaderHeight), centerFormat);
                startX += numColWidth;

                // DataGridView sütun başlıkları
                foreach (DataGridViewColumn column in dataGridView.Columns)
                {
                    int columnIndex = column.Index;
                    // A column is printed only if it is visible and its index is a key in the
                    // width dictionary. The dictionary value is its printed width.
                    if (column.Visible && sutunGenişlikleri.ContainsKey(columnIndex))
                    {
                        float colWidth = sutunGenişlikleri[columnIndex];
                        e.Graphics.DrawRectangle(Pens.Black, new Rectangle((int)startX, (int)yPos, (int)colWidth, (int)columnHeaderHeight));
                        e.Graphics.DrawString(column.HeaderText, dataGridView.Font, Brushes.Black,
                            new RectangleF(startX, yPos, colWidth, columnHeaderHeight), centerFormat);
                        startX += colWidth;
                    }
                }
            }

            // Sütun başlıklarını çizdikten sonra startX'i sol kenara al, yPos'u başlık altına taşı
            startX = e.MarginBounds.Left;
            yPos += columnHeaderHeight;
            // The totals are placed below this point. If no rows are printed, it stays at the
            // bottom of the column headers.
            float lastRowBottom = yPos;
            // Resumes after the rows printed on earlier pages of the same job. The first page
            // skips none.
            var rows = dataGridView.Rows.Cast<DataGridViewRow>().Skip(currentRowIndex);

            foreach (DataGridViewRow row in rows)
            {
                // The grid's blank entry row is neither drawn nor counted.
                if (row.IsNewRow) continue;

                startX = e.MarginBounds.Left;
                float actualRowHeight = rowHeight;
                // Numbering follows the running counter, so it continues across pages. For
                // example, if page one ends at row 30, page two starts at 31.
                int yazilacakNo = currentRowIndex + 1;

                e.Graphics.DrawRectangle(Pens.Black, new Rectangle((int)startX, (int)yPos, (int)numColWidth, (int)actualRowHeight));
                using (StringFormat centerFormat = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                {
                    e.Graphics.DrawString(yazilacakNo.ToString(), dataGridView.Font, Brushes.Black,
                        new RectangleF(startX, yPos, numColWidth, actualRowHeight), centerFormat);
                }
                startX += numColWidth;

                foreach (DataGridViewCell cell in row.Cells)
                {
                    int columnIndex = cell.ColumnIndex;
                    // Uses the same visible-and-in-dictionary filter as the header loop, so each
                    // cell lines up under its header box.
                    if (dataGridView.Columns[columnIndex].Visible && sutunGenişlikleri.ContainsKey(columnIndex))
                    {
                        float colWidth = sutunGenişlikleri[columnIndex];
                        e.Graphics.DrawRectangle(Pens.Black, new Rectangle((int)startX, (int)yPos, (int)colWidth, (int)actualRowHeight));

                        string cellText = cell.Value?.ToString() ?? "";

                        // f2 formatlı sütunlar
                        if (f2FormatliSutunlar.Contains(columnIndex))
                        {
                            // Only text that parses as a number under the current culture is
                            // reformatted, for example "12.5" becomes "12.50". Any other text
                            // prints unchanged.
                            if (decimal.TryParse(cellText, out decimal sayi))
                            {
                                cellText = sayi.ToString("F2");
                            }
                        }

                        // Inset by 2 on each side so the text does not touch the cell border.
                        RectangleF cellRectangle = new RectangleF(
                            startX + 2,
                            yPos + 2,
                            colWidth - 4,
                            actualRowHeight - 4
                        );

                        // Text too long for the cell width is cut with an ellipsis rather than
                        // spilling into the next cell.
                        StringFormat cellStringFormat = new StringFormat
                        {
                            Alignment = StringAlignment.Near,
                            LineAlignment = StringAlignment.Center,
                            Trimming = StringTrimming.EllipsisCharacter
                        };

                        e.Graphics.DrawString(cellText, dataGridView.Font, Brushes.Black,
                            cellRectangle, cellStringFormat);

                        startX += colWidth;
                    }
                }

                yPos += actualRowHeight;
                lastRowBottom = yPos;
                currentRowIndex++;

                // Checks whether one more row of the same height still fits above the bottom
                // margin. If not, another page is requested. Returning here skips the totals, so
                // they print only on the page where the rows run out.
                if (yPos + actualRowHeight > e.MarginBounds.Bottom)
                {
                    e.HasMorePages = true;
                    return;
                }
            }

            // --------- SAĞ ALT TOPLAMLAR (Stunu Topla, KDV, Genel Toplam) -----------
            string toplamYazisi = this.StunuTopla ?? "";
            if (!string.IsNullOrWhiteSpace(toplamYazisi))
            {
                float toplamYazisiWidth = e.Graphics.MeasureString(toplamYazisi, normalFont).Width;
                // Subtracting the measured width from the right margin right-aligns the text. For
                // example, with Right 780 and width 120, drawing starts at 660.
                float toplamRightX = e.MarginBounds.Right - toplamYazisiWidth;
                float toplamY = lastRowBottom + 10;
                e.Graphics.DrawString(toplamYazisi, normalFont, Brushes.Black, toplamRightX, toplamY);
            }

            float lineSpacing = normalFont.GetHeight(e.Graphics) + 2;

            if (!string.IsNullOrWhiteSpace(kdvToplamText))
            {
                float kdvYaziWidth = e.Graphics.MeasureString(kdvToplamText, normalFont).Width;
                float kdvRightX = e.MarginBounds.Right - kdvYaziWidth;
                // Each total sits one line below the previous one. This keeps its slot even when
                // the line above is empty.
                float kdvY = lastRowBottom + 10 + lineSpacing; // bir satır aşağı
                e.Graphics.DrawString(kdvToplamText, normalFont, Brushes.Black, kdvRightX, kdvY);
            }

            if (!string.IsNullOrWhiteSpace(genelToplamText))
            {
                float genelWidth = e.Graphics.MeasureString(genelToplamText, normalFont).Width;
                float genelRightX = e.MarginBounds.Right - genelWidth;
                float genelY = lastRowBottom + 10 + (lineSpacing * 2); // iki satır aşağı
                e.Graphics.DrawString(genelToplamText, normalFont, Brushes.Black, genelRightX, genelY);
            }
        }
    }
}
