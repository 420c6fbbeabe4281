/*
 * Filters basket (Sepet) records from the server database into dataGridView5, one row per order
 * number. It also reprices the detail rows in dataGridView1 from the local product table. The
 * combo box text selects the status, and pressing Enter in either text box narrows that list to an
 * exact order number or customer name. Repricing matches each grid row by barcode, writes the
 * price to the Sepet rows of the order shown in labelislemNo, and rebuilds the line amounts and
 * the grand total.
 */
using System;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using System.Data.OleDb;
using ExcelDataReader;
using System.Data.Entity.Core.Metadata.Edm;


namespace telmeTia
{
    public partial class SepetListe : Form
    {
        private void comboBoxFilitre_SelectedIndexChanged(object sender, EventArgs e)
        {
            using (var context = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
            {
                // Filters on SepetDurumu and groups by sparisNo. Each group takes its first row's
                // date, status and customer name, and a null Tarih shows the current time.
                var query = context.Sepet.Where(a => a.SepetDurumu == comboBoxFilitre.Text).GroupBy(a => a.sparisNo).Select(g => new { SiparisNo = g.Key, Tarih = g.Select(x => (DateTime?)x.Tarih).FirstOrDefault() ?? DateTime.Now, SepetDurumu = g.Select(x => x.SepetDurumu).FirstOrDefault(), MusteriAdi = g.Select(x => x.MusteriAdi).FirstOrDefault() }).ToList();
                dataGridView5.DataSource = query;
                // Clears the detail grid so it shows no rows left over from the previous listing.
                dataGridView1.DataSource = null;
                dataGridView1.Rows.Clear();
            }
        }

        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            // Only runs on Enter with a non-empty box; other keys leave the list unchanged.
            if (textBox1.Text != null && textBox1.Text != "" && e.KeyCode == Keys.Enter)
            {
                using (var context = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
                {
                    // Filters on sparisDurumu, not SepetDurumu. Because it groups by both number
                    // and customer name, an order number stored under two names yields two rows.
                    var query = context.Sepet.Where(a => a.sparisDurumu == comboBoxFilitre.Text && a.sparisNo == textBox1.Text)
                                     .GroupBy(a => new { a.sparisNo, a.MusteriAdi })
                                     .Select(g => new { g.Key.MusteriAdi, SiparisNo = g.Key.sparisNo, SiparisDurumu = g.Select(x => x.sparisDurumu).FirstOrDefault(), Tarih = g.Select(x => (DateTime?)x.Tarih).FirstOrDefault() ?? DateTime.Now }).ToList();

                    dataGridView5.DataSource = query;
                }
            }
        }

        private void textBox2_KeyDown(object sender, KeyEventArgs e)
        {
            if (textBox2.Text != null && textBox2.Text != "" && e.KeyCode == Keys.Enter)
            {
                using (var context = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
                {
                    // Same query as the order-number search, but it matches the exact customer
                    // name instead.
                    var query = context.Sepet.Where(a => a.sparisDurumu == comboBoxFilitre.Text && a.MusteriAdi == textBox2.Text)
                                     .GroupBy(a => new { a.sparisNo, a.MusteriAdi })
                                     .Select(g => new { g.Key.MusteriAdi, SiparisNo = g.Key.sparisNo, SiparisDurumu = g.Select(x => x.sparisDurumu).FirstOrDefault(), Tarih = g.Select(x => (DateTime?)x.Tarih).FirstOrDefault() ?? DateTime.Now }).ToList();

                    dataGridView5.DataSource = query;
                }
            }
        }

        private void SFiyat1Buton_Click(object sender, EventArgs e)
        {
            // Commits any cell still being edited so a freshly typed quantity is read below.
            dataGridView1.EndEdit();
            double toplamTutar = 0;

            using (var context = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
            using (var contextLocal = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                foreach (DataGridViewRow row in this.dataGridView1.Rows)
                {
                    if (!row.IsNewRow)
                    {
                        string barkod = row.Cells["UBarkod"]?.Value?.ToString()?.Trim();

                        // A row is skipped and left out of the total when its barcode is empty or
                        // "0", no local product matches, the product's price is null or zero, or
                        // the order has no basket line with that barcode.
                        if (!string.IsNullOrEmpty(barkod) && barkod != "0")
                        {
                            var urunVeri = contextLocal.Urunler.FirstOrDefault(a => a.UrunBarkod == barkod);
                            if (urunVeri != null)
                            {
                                if (urunVeri.SatisFiyati1 != null && urunVeri.SatisFiyati1 != 0)
                                {
                                    // FirstOrDefault means only the first Sepet row with this
                                    // barcode in the order gets the new price.
                                    var sepettekiUrun = context.Sepet.FirstOrDefault(a => a.Barkod == barkod && a.sparisNo == labelislemNo.Text);
                                    if (sepettekiUrun != null)
                                    {
                                        sepettekiUrun.Fiyat2 = urunVeri.SatisFiyati1;

                                        // An unparseable quantity counts as zero, so the row shows
                                        // the price with amount 0. For example, quantity 3 at 12.5
                                        // gives 37.5.
                                        if (!double.TryParse(row.Cells["UMiktar"]?.Value?.ToString(), out double miktar))
                                        {
                                            miktar = 0;
                                        }

                                        double fiyat = Convert.ToDouble(urunVeri.SatisFiyati1);


                                        row.Cells["NetFiyat"].Value = fiyat;
                                        row.Cells["Tutar"].Value = miktar * fiyat;

                                        toplamTutar += Convert.ToDouble(row.Cells["Tutar"].Value);
                                    }
                                }
                            }
                        }
                    }
                }
                // All Fiyat2 changes are saved in one call after the loop; the local context is
                // only read.
                context.SaveChanges();
            }
            // Formats the total with two decimals in the current culture, e.g. 1234.5 becomes
            // 1,234.50 under en-US.
            ToplamTextBox.Text = toplamTutar.ToString("N2");
        }
    }
}
