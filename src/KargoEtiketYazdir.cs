/*
 * A Windows Forms dialog that edits recipient and sender details and prints them on one 100 by 100
 * millimetre label. Callers set the five string properties before showing the form. Load copies
 * them into the text boxes, and SyncFromInputs copies the trimmed text back before a preview or
 * print, because the page handler draws from the properties rather than from the controls. When
 * the form is shown, the printer list is fetched in the background under a timeout, and a printer
 * is then picked from a per-computer database record or the system default. Preview and print
 * share one PrintDocument, so both use the same paper, margins and printer.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace telmeTia
{
    public class KargoEtiketYazdir : Form
    {
        /// <summary>
        /// Label data for Pd_PrintPage; a null set here reaches the text boxes as an empty string
        /// on Load.
        /// </summary>
        public string MusteriAdi { get; set; } = "";
        public string Adresi { get; set; } = "";
        public string Telefonu { get; set; } = "";
        public string Gonderen { get; set; } = "";
        public string GonderenTel { get; set; } = "";

        private PrintDocument _pd;
        private TextBox txtMusteri, txtAdres, txtTel, txtGonderen, txtGonTel;
        private Button btnYazdir, btnOnizleme;
        private ComboBox cmbPrinter;
        /// <summary>
        /// Set only after a fetch that returned at least one printer, so a timed-out or empty fetch
        /// lets a later call try again.
        /// </summary>
        private bool _printersLoaded = false;
        private System.ComponentModel.IContainer components;

        public KargoEtiketYazdir()
        {
            // BuildUi runs after InitializeComponent, so its 520 by 380 size and caption replace
            // the 800 by 450 size set there.
            InitializeComponent();
            BuildUi();
            InitPrinter();

            this.Shown += KargoEtiketYazdir_Shown;
            this.Load += KargoEtiketYazdir_Load;
        }

        private void KargoEtiketYazdir_Load(object sender, EventArgs e)
        {
            txtMusteri.Text = (MusteriAdi ?? "");
            txtAdres.Text = (Adresi ?? "");
            txtTel.Text = (Telefonu ?? "");
            txtGonderen.Text = (Gonderen ?? "");
            txtGonTel.Text = (GonderenTel ?? "");
        }

        /// <summary>
        /// Runs on the UI thread; after the await the continuation comes back to it, so the combo
        /// box can be changed directly.
        /// </summary>
        private async void KargoEtiketYazdir_Shown(object sender, EventArgs e)
        {
            this.UseWaitCursor = true;
            try
            {
                // Printer list’i async & timeout’lu yükle
                await LoadPrintersWithTimeoutAsync(3000);

                // DB’den yazıcı adı
                string dbPrinterName = ResolvePrinterNameFromDb();

                // A stored name that is missing from the list is still added at the top and
                // selected, because the drop-down list style allows only listed items; after a
                // timeout the list is empty and this name becomes its only entry.
                if (!string.IsNullOrWhiteSpace(dbPrinterName))
                {
                    int idx = cmbPrinter.Items.IndexOf(dbPrinterName);
                    if (idx >= 0)
                    {
                        cmbPrinter.SelectedIndex = idx;
                    }
                    else
                    {
                        cmbPrinter.Items.Insert(0, dbPrinterName);
                        cmbPrinter.SelectedIndex = 0;
                    }
                }
                else
                {
                    // DB boşsa varsayılan
                    string def = new PrinterSettings().PrinterName;
                    // If the system default is not in the list, nothing is selected and printing
                    // falls back to the PrintDocument's own printer.
                    int idx = cmbPrinter.Items.IndexOf(def);
                    if (idx >= 0) cmbPrinter.SelectedIndex = idx;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Yazıcı hazırlama hatası: " + ex.Message);
            }
            finally
            {
                this.UseWaitCursor = false;
            }
        }

        private void BuildUi()
        {
            Text = "10x10 Kargo Etiket Yazdır";
            StartPosition = FormStartPosition.CenterParent;
            Width = 520; Height = 380;

            Label l1 = new Label { Left = 12, Top = 12, Text = "Müşteri Adı:", AutoSize = true };
            txtMusteri = new TextBox { Left = 120, Top = 10, Width = 360 };

            Label l2 = new Label { Left = 12, Top = 44, Text = "Adresi:", AutoSize = true };
            txtAdres = new TextBox { Left = 120, Top = 42, Width = 360, Height = 80, Multiline = true, ScrollBars = ScrollBars.Vertical };

            Label l3 = new Label { Left = 12, Top = 132, Text = "Alıcı Telefon:", AutoSize = true };
            txtTel = new TextBox { Left = 120, Top = 130, Width = 360 };

            Label l4 = new Label { Left = 12, Top = 164, Text = "Gönderen:", AutoSize = true };
            txtGonderen = new TextBox { Left = 120, Top = 162, Width = 360 };

            Label l5 = new Label { Left = 12, Top = 196, Text = "Gönderen Tel:", AutoSize = true };
            txtGonTel = new TextBox { Left = 120, Top = 194, Width = 360 };

            Label l6 = new Label { Left = 12, Top = 226, Text = "Yazıcı:", AutoSize = true };
            // DropDownList allows no free typing, so the selected item is always one of the listed
            // names.
            cmbPrinter = new ComboBox { Left = 120, Top = 224, Width = 360, DropDownStyle = ComboBoxStyle.DropDownList };

            btnOnizleme = new Button { Left = 120, Top = 270, Width = 120, Text = "Önizleme" };
            btnOnizleme.Click += (s, e) => ShowPreview();

            btnYazdir = new Button { Left = 260, Top = 270, Width = 120, Text = "Yazdır" };
            btnYazdir.Click += (s, e) => PrintNow();

            Controls.AddRange(new Control[] { l1, txtMusteri, l2, txtAdres, l3, txtTel, l4, txtGonderen, l5, txtGonTel, l6, cmbPrinter, btnOnizleme, btnYazdir });
        }

        private void InitPrinter()
        {
            _pd = new PrintDocument();
            // PaperSize takes hundredths of an inch: 100 * 394 / 100 = 394, about 3.94 inches or
            // 100 mm on each side.
            int sizeMm = 100 * 394 / 100;
            _pd.DefaultPageSettings.PaperSize = new PaperSize("10x10cm", sizeMm, sizeMm);
            // Zero margins let Pd_PrintPage place everything itself in millimetres from the paper
            // edge.
            _pd.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
            _pd.PrintPage += Pd_PrintPage;
        }

        private void SyncFromInputs()
        {
            MusteriAdi = (txtMusteri.Text ?? "").Trim();
            Adresi = (txtAdres.Text ?? "").Trim();
            Telefonu = (txtTel.Text ?? "").Trim();
            Gonderen = (txtGonderen.Text ?? "").Trim();
            GonderenTel = (txtGonTel.Text ?? "").Trim();
        }

        private void ShowPreview()
        {
            SyncFromInputs();

            // With no selection, the PrintDocument keeps whatever printer it already has, by
            // default the system default.
            string selectedName = cmbPrinter.SelectedItem as string;
            if (!string.IsNullOrWhiteSpace(selectedName))
                _pd.PrinterSettings.PrinterName = selectedName;

            using (PrintPreviewDialog dlg = new PrintPreviewDialog())
            {
                // The dialog renders pages by raising the same PrintPage handler that a real print
                // uses.
                dlg.Document = _pd;
                dlg.Width = 1000; dlg.Height = 800;
                dlg.ShowDialog(this);
            }
        }

        private void PrintNow()
        {
            SyncFromInputs();

            string selectedName = cmbPrinter.SelectedItem as string;
            if (!string.IsNullOrWhiteSpace(selectedName))
                _pd.PrinterSettings.PrinterName = selectedName;

            try
            {
                _pd.Print();
            }
            catch (InvalidPrinterException ex)
            {
                // Only InvalidPrinterException, raised for a printer name that is not valid, is
                // reported here.
                MessageBox.Show("Yazdırma hatası: " + ex.Message);
            }
        }

        private void Pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            var g = e.Graphics;

            // With millimetre units, all coordinates below are in mm, while font sizes stay in
            // points.
            g.PageUnit = GraphicsUnit.Millimeter;

            // Hard margins are in hundredths of an inch; for example 20 * 25.4 / 100 = 5.08 mm.
            // Shifting back by them puts (0,0) at the physical paper corner instead of the
            // printable area's corner.
            float xOffset = (e.PageSettings.HardMarginX * 25.4f) / 100f;
            float yOffset = (e.PageSettings.HardMarginY * 25.4f) / 100f;
            g.TranslateTransform(-xOffset, -yOffset);

            // A 5 mm inner margin inside the 100 mm border drawn below.
            RectangleF content = new RectangleF(5, 5, 90, 90);

            using (Font fTitle = new Font("Segoe UI", 9.5f, FontStyle.Bold))
            using (Font fLabel = new Font("Segoe UI", 8f, FontStyle.Bold))
            using (Font fText = new Font("Segoe UI", 8f, FontStyle.Regular))
            using (Pen pen = new Pen(Color.Black, 0.3f))
            {
                g.DrawRectangle(pen, 0, 0, 100, 100);

                float y = content.Top;

                StringFormat centerFmt = new StringFormat
                {
                    Alignment = StringAlignment.Center,
                    LineAlignment = StringAlignment.Near
                };
                g.DrawString("MÜŞTERİ GÖNDERİ BİLGİSİ", fTitle, Brushes.Black,
                    new RectangleF(content.Left, y, content.Width, 7), centerFmt);

                // Trace of y: title at 5, rule at 13, name from 15 to 21, address from 22.2 to
                // 50.2, phone from 51.4 to 57.4, rule at 59.4, sender from 61.4 to 67.4, sender
                // phone from 68.6 to 74.6, all inside the 95 mm content bottom.
                y += 8;
                g.DrawLine(pen, content.Left, y, content.Right, y);
                y += 2;

                float gap = 1.2f;

                y = DrawLabelValue(g, "Müşteri Adı", MusteriAdi, fLabel, fText, content, y, false);
                y += gap;

                // The address gets a fixed 28 mm box; longer text is cut off rather than moving
                // later rows down.
                y = DrawLabelValue(g, "Adresi", Adresi, fLabel, fText, content, y, true, 28);
                y += gap;

                y = DrawLabelValue(g, "Alıcı Telefon", Telefonu, fLabel, fText, content, y, false);

                y += 2;
                g.DrawLine(pen, content.Left, y, content.Right, y);
                y += 2;

                y = DrawLabelValue(g, "Gönderen", Gonderen, fLabel, fText, content, y, false);
                y += gap;

                y = DrawLabelValue(g, "Gönderen Tel", GonderenTel, fLabel, fText, content, y, false);
            }

            e.HasMorePages = false;
        }

        /// <summary>
        /// Draws a label in the left 35 percent of the content width (31.5 mm of 90) and the value
        /// in the rest. It returns y plus the fixed row height, 6 mm for one line or the height
        /// hint for multi-line, whatever the text length.
        /// </summary>
        private float DrawLabelValue(Graphics g, string label, string value,
                                     Font fontLabel, Font fontText, RectangleF content,
                                     float y, bool multiLine, float valueHeightHint = 0)
        {
            float leftWidth = content.Width * 0.35f;
            float rightWidth = content.Width - leftWidth;
            float lineH = 6f;

            g.DrawString(label + ":", fontLabel, Brushes.Black,
                new RectangleF(content.Left, y, leftWidth, lineH));

            if (!multiLine)
            {
                g.DrawString(value ?? "", fontText, Brushes.Black,
                    new RectangleF(content.Left + leftWidth, y, rightWidth, lineH));
                return y + lineH;
            }
            else
            {
                // LineLimit keeps only lines that fit whole in the box, so no line is shown half
                // clipped.
                StringFormat fmt = new StringFormat(StringFormatFlags.LineLimit);
                // A hint of zero or less falls back to 20 mm.
                float h = (valueHeightHint > 0) ? valueHeightHint : 20f;
                g.DrawString(value ?? "", fontText, Brushes.Black,
                    new RectangleF(content.Left + leftWidth, y, rightWidth, h), fmt);
                return y + h;
            }
        }

        private async Task LoadPrintersWithTimeoutAsync(int timeoutMs)
        {
            // Once a non-empty list has loaded, later calls keep it and do not fetch again.
            if (_printersLoaded) return;

            var fetchTask = Task.Run(() =>
            {
                // InstalledPrinters ilk çağrıda spooler/RPC ile konuşabilir
                return PrinterSettings.InstalledPrinters
                    .Cast<string>()
                    .Distinct(StringComparer.OrdinalIgnoreCase)
                    .ToArray();
            });

            // On timeout the method returns with the combo box untouched; the fetch keeps running
            // in the background and its result is dropped.
            var winner = await Task.WhenAny(fetchTask, Task.Delay(timeoutMs));
            if (winner != fetchTask)
            {
                return;
            }

            var printers = await fetchTask;

            cmbPrinter.BeginUpdate();
            try
            {
                cmbPrinter.Items.Clear();
                cmbPrinter.Items.AddRange(printers);
                // Duplicate names differing only by case were already removed in the fetch, so
                // each printer appears once.
                _printersLoaded = (printers.Length > 0);
            }
            finally
            {
                cmbPrinter.EndUpdate();
            }
        }

        // DB’den PC 2 Yazıcı Adı
        private string ResolvePrinterNameFromDb()
        {
            try
            {
                // The computer's name is the key for looking up its stored printer in the
                // Bilgisayar table.
                string pcName = Environment.MachineName;

                using (var db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                {
                    db.Configuration.AutoDetectChangesEnabled = false;
                    db.Configuration.LazyLoadingEnabled = false;
                    db.Configuration.ProxyCreationEnabled = false;
                    // Ten seconds, after which the query fails and the catch below returns null.
                    db.Database.CommandTimeout = 10;

                    var bilgisayar = db.Bilgisayar
                                       .AsNoTracking()                   // hız
                                       .FirstOrDefault(b => b.BilgisayarAdi == pcName);

                    return bilgisayar?.YaziciAdi2;
                }
            }
            catch
            {
                // Any failure, such as an unreachable database, gives null, so the caller falls
                // back to the system default printer.
                return null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Name = "KargoEtiketYazdir";
            this.Text = "KargoEtiketYazdir";
            this.Load += new System.EventHandler(this.KargoEtiketYazdir_Load);
            this.ResumeLayout(false);
        }
    }
}
