/*
 * Handles order preparation on the basket form. It writes the quantities and net prices edited in
 * the grid back to the server's basket rows for the selected order, and it marks rows that were
 * removed from the grid as cancelled. It can also write a barcode-and-quantity text file,
 * refreshes the open-orders grid, and can print the order. Receipt printing goes through
 * yazdirmayaBasla, which picks this machine's printer and a paper height from the row count, and
 * then pd_PrintPage, which draws the receipt and saves the current status onto every row. The
 * status chosen in button8_Click is kept in the siparisDurumu field, so it reaches pd_PrintPage
 * when printing follows. A separate method copies newly flagged customers from the server database
 * into the local one on a background task.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Cryptography;
using System.IO;
using System.Data.Entity.Validation;
using OpenQA.Selenium;
using System.Text.RegularExpressions;


namespace telmeTia
{
public   partial class SepetListe :Form
    {
        /// <summary>
        /// Does nothing at all when the filter shows a cancelled or completed order. Otherwise it
        /// saves grid edits only on a Yes answer, and the optional print runs either way.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {

            // Only null or the literal "0" reaches the prompt in the else branch. An empty label
            // text passes this check and simply matches no rows.
            if (labelislemNo.Text!=null && labelislemNo.Text != "0")
            {

                if (comboBoxFilitre.Text !="Sipariş iptal")
                {
                    if (comboBoxFilitre.Text !="Sipariş Tamamlandı")
                    {
                        // Set before the dialog, so even after a No answer a print that follows
                        // still saves this status onto the rows through pd_PrintPage.
                        siparisDurumu = "Sipariş Hazırlanıyor";
                        DialogResult dlt = MessageBox.Show("Sparişi Hazırlayacakmısınız ?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        using (drasatro_prinovikDBEntities1 sepets = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
                        using (var lc = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                        {
                            // Answering No skips every database edit and the refresh. The print
                            // block below sits outside this check, so it still runs.
                            if (dlt == DialogResult.Yes)
                            {
                                // Loaded once and tracked by the server context, so the changes
                                // made in both loops below are written by the single SaveChanges.
                                var editlist = sepets.Sepet.Where(a => a.sparisNo == labelislemNo.Text).ToList();
                                foreach (DataGridViewRow row in dataGridView1.Rows)
                                {
                                    if (row.IsNewRow) continue;

                                    string gridBarkod = Convert.ToString(row.Cells["UBarkod"].Value)?.Trim();
                                    if (string.IsNullOrEmpty(gridBarkod)) continue;

                                    // Both sides are trimmed before matching. If the order holds
                                    // duplicate barcodes, only the first is edited. If the grid
                                    // repeats a barcode, the last grid row's values win.
                                    var hedef = editlist.FirstOrDefault(x => x.Barkod?.Trim() == gridBarkod);
                                    if (hedef == null) continue;

                                    // A null quantity cell keeps the stored quantity.
                                    // Convert.ToInt32 throws on text that is not a number.
                                    if (row.Cells["UMiktar"].Value != null)
                                        hedef.Miktar = Convert.ToInt32(row.Cells["UMiktar"].Value);

            
                                    if (row.Cells["NetFiyat"].Value != null)
                                    {
                                        // Both price fields get the net price. Status is written
                                        // only inside this branch, so a row without a price cell
                                        // keeps its previous status.
                                        double nf = Convert.ToDouble(row.Cells["NetFiyat"].Value);
                                        hedef.Fiyat1 = nf;
                                        hedef.Fiyat2 = nf;

                                        hedef.SepetDurumu = siparisDurumu;
                                        hedef.sparisDurumu = siparisDurumu;

                                    }
                                }
                                // Gridde kalmayan satırları tamamlandı / iptal olarak işaretle
                                foreach (var item in editlist)
                                {
                                    // Both the grid value and item.Barkod are trimmed, so a
                                    // stored barcode with spaces still counts as present.
                                    // Marking sparisDurumu as completed drops the order from the
                                    // open-orders query below, while SepetDurumu records the
                                    // cancel.
                                    bool hala = dataGridView1.Rows
                                                  .Cast<DataGridViewRow>()
                                                  .Any(r => !r.IsNewRow &&
                                                            Convert.ToString(r.Cells["UBarkod"].Value)?.Trim() == item.Barkod?.Trim());
                                    if (!hala)
                                    {
                                        item.sparisDurumu = "Sipariş Tamamlandı";
                                        item.SepetDurumu = "Sipariş iptal";
                                    }
                                }

                                // The grouping below reads these same in-memory entities, so the
                                // cancel marks just set already exclude removed rows from the
                                // file.
                                sepets.SaveChanges();

                                // Vega dosyasını bu sparisNo ile gelen satırlardan üret
                                if (editlist.Count > 0 && vegaVarmi == "1")
                                {
                                    // Dosya adında yalnızca rakamları bırak
                                    string sparis = System.Text.RegularExpressions.Regex.Replace(labelislemNo.Text ?? "", @"\D", "");
                                    // When the order number has no digits, a fixed name is used,
                                    // so all such orders overwrite the same file.
                                    if (string.IsNullOrWhiteSpace(sparis)) sparis = "1111222233333";

                                    string klasor = VegaDosyaYolu;
                                    // CreateDirectory does nothing if the folder already exists.
                                    // The file has no extension and is overwritten on each run for
                                    // the same order.
                                    Directory.CreateDirectory(klasor);
                                    string hedefYol = Path.Combine(klasor, sparis);

                                    // Aynı barkod satır yeterli; miktarları topluyoruz
                                    var toplu = editlist
                                        .Where(x => !string.IsNullOrWhiteSpace(x.Barkod) && x.SepetDurumu != "Sipariş iptal")
                                        .GroupBy(x => x.Barkod)
                                        .Select(bg => new
                                        {
                                            Barkod = bg.Key,
                                            Miktar = bg.Sum(z => z.Miktar ?? 0)
                                        })
                                        .ToList();

                                    // Rows marked as cancelled, such as those just removed from
                                    // the grid, are left out of the totals. Each line is
                                    // padded to 18 characters. For example, barcode
                                    // "8690000000001" (13 chars) with quantity "12" gets 18-13-2=3
                                    // spaces. When barcode and quantity together reach 18
                                    // characters, one space is still kept and the line grows
                                    // longer.
                                    var sb = new StringBuilder();
                                    foreach (var v in toplu)
                                    {
                                        int kolon = 18;
                                        string b = (v.Barkod ?? "").Trim();
                                        string m = v.Miktar.ToString();
                                        int bosluk = Math.Max(1, kolon - b.Length - m.Length);
                                        sb.AppendLine(b + new string(' ', bosluk) + m);
                                    }

                                    try
                                    {
                                        // Written as UTF-8 without a byte-order mark. A write
                                        // failure is only shown to the user and does not undo the
                                        // database save above.
                                        File.WriteAllText(hedefYol, sb.ToString(), new UTF8Encoding(false));
                                    }
                                    catch (Exception ex)
                                    {
                                        MessageBox.Show(ex.ToString());
                                    }
                                }

                                // Rebuilds the open orders for all customers from the server, one
                                // row per order number and customer name pair. Status and date
                                // come from one row of the group, and the current time stands in
                                // when that date is null.
                                var items = from a in sepets.Sepet
                                            where a.sparisDurumu != "Sipariş Tamamlandı"
                                            group a by new { a.sparisNo, a.MusteriAdi } into g
                                            select new
                                            {
                                                MusteriAdi = g.Key.MusteriAdi,
                                                SiparisNo = g.Key.sparisNo,
                                                SiparisDurumu = g.FirstOrDefault().sparisDurumu,
                                                Tarih = g.FirstOrDefault().Tarih ?? DateTime.Now
                                            };

                                // ToList runs the query while the server context is still open,
                                // and the result binds to the grid as a plain list.
                                dataGridView5.DataSource = items.ToList();
                            }

                            // Printing reads the order from labelislemNo again, so it prints the
                            // stored rows as just saved, or unchanged after a No answer.
                            if (yazcheckBox.Checked)
                            {
                                // Any printer type text other than these two prints nothing.
                                if (YaziciTuruComboBox.Text == "A4")
                                {
                                    a4Yazdir();
                                }
                                else if (YaziciTuruComboBox.Text == "Fiş")
                                {
                                    yazdirmayaBasla();
                                }
                            }
                        }


                    }
                }
            }
            else
            {
                MessageBox.Show(" Yazdırılacak Fişi seçin !");
            }

             
        }



        /// <summary>
        /// The caller does not wait for the task. Each call handles at most one server customer
        /// with Grup3 "Yeni", so several waiting customers need several calls.
        /// </summary>
        private void MusteriSenkronBaslat()
        {
            Task.Run(() =>
            {
                try
                {
                    using (var serverDb = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
                    using (var localDb = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                    {
                        // Sunucudaki yeni müşteri
                        var ekleServerden = serverDb.Musteriler
                            .Where(x => x.Grup3 == "Yeni")
                            .FirstOrDefault();

                        if(ekleServerden != null)
                        {
                            // Bu müşteri numarası yerel DB'de var mı?
                            var localMusteri = localDb.Musteriler
                                .Any(y => y.musteriNo == ekleServerden.musteriNo);

                            // Both branches set the server row to "Guncellendi" so it is not
                            // picked again. A local copy is made only when its musteriNo is
                            // missing locally, and that copy also carries "Guncellendi".
                            if (!localMusteri)
                            {
                                localDb.Musteriler.Add(new Musteriler
                                {
                                    musteriNo = ekleServerden.musteriNo,
                                    MusteriAdi = ekleServerden.MusteriAdi,
                                    Telefon = ekleServerden.Telefon,
                                    CepTelefon = ekleServerden.CepTelefon,
                                    VergiDairesi = ekleServerden.VergiDairesi,
                                    VergiNumarasi = ekleServerden.VergiNumarasi,
                                    Grup1 = ekleServerden.Grup1,
                                    Grup2 = ekleServerden.Grup2,
                                    Grup3= "Guncellendi",
                                    Adres = ekleServerden.Adres,
                                    Sehir = ekleServerden.Sehir,
                                    ilce = ekleServerden.ilce,
                                    Ulke = ekleServerden.Ulke,
                                    FaturaAdres = ekleServerden.FaturaAdres,
                                    email = ekleServerden.email,
                                    Risklimit = ekleServerden.Risklimit,
                                    FiyatSecenegi = ekleServerden.FiyatSecenegi,
                                    Doviz = ekleServerden.Doviz,
                                    Aciklama = ekleServerden.Aciklama,
                                    Bakiye = ekleServerden.Bakiye,
                                    Unvan = ekleServerden.Unvan,
                                    FirmaAdi= ekleServerden.FirmaAdi,
                                    sifre = ekleServerden.sifre,
                                });
                                // Shown from the background task, not the form's thread, and it
                                // blocks the task until closed, so both saves wait for the user.
                                MessageBox.Show(ekleServerden.MusteriAdi + " adlı müşteri serverden eklendi");
                                ekleServerden.Grup3 = "Guncellendi";
                                // The local save comes first. If the server save then fails, the
                                // customer already exists locally and later runs only mark the
                                // server row.
                                localDb.SaveChanges();
                                serverDb.SaveChanges();
                            }
                            else
                            {
                                ekleServerden.Grup3 = "Guncellendi";
                                serverDb.SaveChanges();
                            }
                        } 
                    }
                }
                catch(Exception ex)
                {
                    
                    // Errors go only to the console and the user sees nothing. If neither save
                    // ran, the server row stays "Yeni" and the next call tries it again.
                    Console.WriteLine(ex.Message);
                }
            });
        }

        /// <summary>
        /// Picks the printer recorded for this computer, sets the page height for the order's rows,
        /// and prints. pd_PrintPage does the drawing.
        /// </summary>
        public  void yazdirmayaBasla()
        {
           

            try
            {
                using (var lc = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                {
                    string bilgisayarAdi = System.Environment.MachineName;
               // The printer name comes from this machine's Bilgisayar row. Without such a row
               // cihazBilgi is null, the next line throws, and the catch below shows the
               // exception.
               var   cihazBilgi = (from a in lc.Bilgisayar
                                where a.BilgisayarAdi == bilgisayarAdi
                                select a).FirstOrDefault();


                    System.Drawing.Printing.PrinterSettings theprintersetting = new System.Drawing.Printing.PrinterSettings();
                    theprintersetting.PrinterName = cihazBilgi.YaziciAdi1;
                    pd.PrinterSettings = theprintersetting;
                    // Removing before adding keeps exactly one subscription on the reused pd. A
                    // second handler would draw the page twice.
                    pd.PrintPage -= new System.Drawing.Printing.PrintPageEventHandler(pd_PrintPage);
                    pd.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(pd_PrintPage);
                    // The paper size is chosen before printing starts, because a size set inside
                    // PrintPage does not apply to the page that is being drawn.
                    using (drasatro_prinovikDBEntities1 sepets = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
                        pd.DefaultPageSettings.PaperSize = new System.Drawing.Printing.PaperSize("80mm Termal", 500, 140 + 20 * sepets.Sepet.Count(a => a.sparisNo == labelislemNo.Text) + 105);
                    // For example, an order with 3 rows gives 140 + 60 + 105 = 305 hundredths of
                    // an inch, the height the layout in pd_PrintPage needs. Print raises PrintPage
                    // before it returns.
                    pd.Print();



                }



            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());

            }
        }
        /// <summary>
        /// Draws the whole receipt on one page, since HasMorePages is never set. The rows are read
        /// again from the server for the order in labelislemNo.
        /// </summary>
        private void pd_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
      

            using (drasatro_prinovikDBEntities1 sepets = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
            using (var lc = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                var entry = from a in lc.Sabit
                            select a;
                // Only the first Sabit row supplies the header's title, phone and address. With no
                // such row, nothing is drawn.
                var sbt = entry.FirstOrDefault();

                var gent = from a in sepets.Sepet
                           where a.sparisNo == labelislemNo.Text
                           select a;

                var lb = gent.ToList();

                // lb comes from ToList and so is never null. An order with no rows still prints
                // the header and a zero total.
                if (sbt != null && lb != null)
                {
                    // Same height formula as yazdirmayaBasla. Setting it here only changes pd's
                    // default for later prints.
                    int height = 140;
                    for (int i = 0; i < lb.Count; i++)
                    {
                        height = height + 20;
                    }
                    System.Drawing.Printing.PaperSize papersize;
                    papersize = new System.Drawing.Printing.PaperSize("80mm Termal", 500, (height + 105));
                    pd.DefaultPageSettings.PaperSize = papersize;


                    var fnt = new Font("Calibri", 12, FontStyle.Bold);
                    var Udfnt = new Font("Calibri", 7, FontStyle.Bold);
                    var Ufnt = new Font("Calibri", 8, FontStyle.Underline);
                    StringFormat formatmerkez = new StringFormat(StringFormatFlags.FitBlackBox);
                    formatmerkez.Alignment = StringAlignment.Center;

                    
                    // The title is centred in a box 300 units wide. All other text is placed at
                    // fixed points, with column x positions 5, 145/150, 195 and 240/245.
                    RectangleF drawrectmerkez = new RectangleF(0, 10, 300, 20);

                    e.Graphics.DrawString(sbt.Unvan, fnt, Brushes.Black, drawrectmerkez, formatmerkez);
                    e.Graphics.DrawString("Telefon : " + sbt.Telefon, Udfnt, Brushes.Black, new Point(5, 45));
                    e.Graphics.DrawString("Adres : " + sbt.Adres, Udfnt, Brushes.Black, new Point(5, 60));

                    e.Graphics.DrawString("Tarih: " + DateTime.Now.ToString(), Udfnt, Brushes.Black, new Point(5, 75));
                    e.Graphics.DrawString("Sipariş Listesi Detay Fişi", Udfnt, Brushes.Black, new Point(80, 90));
                    e.Graphics.DrawString("---------------------------------------------------------------------------------------------", Udfnt, Brushes.Black, new Point(5, 100));
                    e.Graphics.DrawString("Ürün Adı", Ufnt, Brushes.Black, new Point(5, 110));
                    e.Graphics.DrawString("Miktar", Ufnt, Brushes.Black, new Point(145, 110));
                    e.Graphics.DrawString("Fiyat", Ufnt, Brushes.Black, new Point(195, 110));
                    e.Graphics.DrawString("Tutar", Ufnt, Brushes.Black, new Point(245, 110));

                    // Item rows start at y = 125 and move down 20 per row. This matches the 20 per
                    // row in the paper height.
                    int i1 = 125;
                    // Reset on every page, so a reprint does not add onto the previous total.
                    genelToplam = 0;
                    foreach (var item in lb)
                    {
                        // siparisDurumu is the field last set by the button handler; before any
                        // is set, the row keeps its own. Each row is saved one by one as it is drawn.
                        item.sparisDurumu = siparisDurumu ?? item.sparisDurumu;
                       
     
                        // Each save writes the row just changed, so a failure partway leaves
                        // earlier rows already updated.
                        sepets.SaveChanges();

                        // Names longer than 29 characters are cut so they stay clear of the
                        // quantity column at x = 150.
                        if (item.UrunAdi.Length > 29)
                        {
                            e.Graphics.DrawString(item.UrunAdi.Substring(0, 29), Udfnt, Brushes.Black, new Point(5, i1));
                        }
                        else
                        {
                            e.Graphics.DrawString(item.UrunAdi, Udfnt, Brushes.Black, new Point(5, i1));
                        }
                       
                        // A null quantity prints as empty text.
                        e.Graphics.DrawString(item.Miktar.ToString(), Udfnt, Brushes.Black, new Point(150, i1));
                        e.Graphics.DrawString("Adet", Udfnt, Brushes.Black, new Point(165, i1));

                        e.Graphics.DrawString(Convert.ToDouble(item.Fiyat2).ToString("N2"), Udfnt, Brushes.Black, new Point(195, i1));
                        e.Graphics.DrawString(Convert.ToDouble(item.Miktar * item.Fiyat2).ToString("N2"), Udfnt, Brushes.Black, new Point(240, i1));

                        i1 = i1 + 20;

                      
                        genelToplam = genelToplam + Convert.ToDouble(item.Miktar * item.Fiyat2);


  

                    }

                    e.Graphics.DrawString("---------------------------------------------------------------------------------------------", Udfnt, Brushes.Black, new Point(5, i1));



                    // Footer lines follow in 20-unit steps. With 3 rows i1 is 185, so the last
                    // footer line sits at 265, inside the 305 paper height.
                    e.Graphics.DrawString("TOPLAM: " + genelToplam.ToString("N2"), fnt, Brushes.Black, new Point(145, i1 + 20));


                    e.Graphics.DrawString(" Kapıda Ödeme -------------------------------------------------------", Udfnt, Brushes.Black, new Point(5, i1 + 40));
                    e.Graphics.DrawString("(Bizi Tercih Ettiğiniz için Teşekkür ederiz)", Udfnt, Brushes.Black, new Point(35, i1 + 60));
                    e.Graphics.DrawString("(Mali değeri yoktur!)", Udfnt, Brushes.Black, new Point(85, i1 + 80));



                }
            }
        }



    }
}
