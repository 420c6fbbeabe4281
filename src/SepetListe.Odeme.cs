/*
 * Handles the sale button of the basket form. It first checks that every filled row of
 * dataGridView1 has all seven item columns. Then, unless the filter shows a completed or cancelled
 * list, it settles the customer's payment against the basket total Toplam. Cash plus card is
 * compared with Toplam in three cases: a shortfall (which needs a found customer and a Yes
 * answer), an exact payment, and an overpayment (which needs a Yes answer). Each case passes the
 * difference to f.musteriSatis, calls SatisYap, marks the order's Sepet rows on the server
 * database as completed, reloads the open-order list in dataGridView5 and empties the basket grid.
 * Basket rows come from the server context; customers, account movements and settings come from
 * the local one, and both contexts are disposed when the click ends.
 */
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using ZXing.Common;

namespace telmeTia
{
    public partial class SepetListe : Form
    {
        private void button1_Click(object sender, EventArgs e)
        {
            // dataGridView1 hücrelerinde boş değer var mı kontrolü
            SatisLabel.Visible = true;
            // Rows are checked in order, so the warning names the first incomplete row as a
            // 1-based number, for example index 2 is reported as row 3, and the method stops there
            // without touching either database.
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                // The blank entry row at the bottom of the grid is skipped, so an empty trailing
                // row does not block the sale.
                if (!dataGridView1.Rows[i].IsNewRow)
                {
                    string[] columnNames = new string[] { "UAdi", "UBarkod", "UMiktar", "Birim", "NetFiyat", "Fiyat", "Tutar" };
                    foreach (string columnName in columnNames)
                    {
                        DataGridViewCell cell = dataGridView1.Rows[i].Cells[columnName];
                        // A cell whose value is only spaces counts as empty, just like a missing
                        // value.
                        if (cell == null || cell.Value == null || string.IsNullOrWhiteSpace(cell.Value.ToString()))
                        {
                            MessageBox.Show($"Satır {i + 1}'de boş alan var . Lütfen tüm bilgileri eksiksiz  doldurun.",
                                            "Eksik Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }

            // A list whose filter reads completed or cancelled cannot be sold again. Only open
            // orders reach the payment logic.
            if (comboBoxFilitre.Text != "Sipariş Tamamlandı" && comboBoxFilitre.Text != "Sipariş iptal")
            {

                // Both contexts are created for this click and disposed at the end of the using
                // blocks. Changes tracked on servDb are written only when SaveChanges is called.
                using (var servDb = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
                using (var localDb = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                {
                    if (dataGridView1.Rows.Count > 0)
                    {
                        // While MusidLabel still reads "id", none of the payment branches run.
                        // Only the final SaveChanges executes, and it has nothing pending.
                        if (this.MusidLabel.Text != "id")
                        {
                            if (!double.TryParse(NakitTextBox.Text, out _) || !double.TryParse(KartTextBox.Text, out _))
                            {
                                MessageBox.Show("Nakit ve kart tutarlarını sayı olarak girin.", "Eksik Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                SatisLabel.Visible = false;
                                return;
                            }
                            // Shortfall case. Example: Toplam 100, cash 30, card 50 gives a paid
                            // total of 80, so this branch is taken.
                            if (Toplam > Convert.ToDouble(NakitTextBox.Text) + Convert.ToDouble(KartTextBox.Text))
                            {
                                // A remainder can only be carried on an account, so the shortfall
                                // is refused when the customer label shows that no customer was
                                // found.
                                if (this.MusteriAdiLabel.Text != "Müşteri Bulunamadı")
                                {
                                    DialogResult result = MessageBox.Show("Kalan bakiye olarak müşteri hesabına eklenecek !!! ", "Devam etmek istiyormusunuz ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                                    if (result == DialogResult.Yes)
                                    {
                                        double nakitTutar = Convert.ToDouble(this.NakitTextBox.Text);
                                        double kartTutar = Convert.ToDouble(this.KartTextBox.Text);
                                        // In the example, kalan = 100 - (30 + 50) = 20, the amount
                                        // left owing.
                                        double kalan = Toplam - (nakitTutar + kartTutar);

                                        // The balance shown in bakiyeLabel8 is passed as it was
                                        // before this sale, together with the positive remainder
                                        // and Musid.
                                        f.musteriSatis(MusteriAdiLabel.Text, Convert.ToDouble(bakiyeLabel8.Text), kalan, Musid);

                                        var musteri = localDb.Musteriler.Where(a => a.musteriNo == Musid).FirstOrDefault();
                                        // With a label balance of 15 and kalan 20, the label shows
                                        // 35. It is reset to "0" a few lines later.
                                        bakiyeLabel8.Text = (Convert.ToDouble(bakiyeLabel8.Text) + kalan).ToString();
                                        dataGridView1.Refresh();
                                        siparisDurumu = "Sipariş Tamamlandı";

                                        SatisYap();
                                        Toplam = 0;
                                        ToplamTextBox.Clear();

                                        comboBoxFilitre_SelectedIndexChanged(sender, e);

                                        // ToList loads the rows before they are changed. Every
                                        // basket row carrying the order number from labelislemNo
                                        // gets both status fields set to completed.
                                        foreach (var hk in servDb.Sepet.Where(a => a.sparisNo == labelislemNo.Text).ToList())
                                        {
                                            hk.SepetDurumu = "Sipariş Tamamlandı";
                                            hk.sparisDurumu = "Sipariş Tamamlandı";
                                        }
                                        NakitTextBox.Text = "0";
                                        KartTextBox.Text = "0";
                                        bakiyeLabel8.Text = "0";
                                        // This save happens before the open-order query, so the
                                        // order just completed no longer appears in dataGridView5.
                                        servDb.SaveChanges();
                                        // Open orders are grouped by order number and customer
                                        // name. Each group takes the date of a row whose date is
                                        // set, or the current time when none is set.
                                        var cek = servDb.Sepet.Where(a => a.sparisDurumu != "Sipariş Tamamlandı")
                                            .GroupBy(a => new { a.sparisNo, a.MusteriAdi })
                                            .Select(g => new
                                            {
                                                MusteriAdi = g.Key.MusteriAdi,
                                                SiparisNo = g.Key.sparisNo,
                                                Tarih = g.FirstOrDefault(x => x.Tarih != null).Tarih ?? DateTime.Now // İlk geçerli tarihi al, yoksa DateTime.Now
                                            })
                                            .ToList();



                                        // DataGridView'e bağlama
                                        dataGridView5.DataSource = cek;
                                        // The grid is unbound first because Rows.Clear is not
                                        // allowed on a grid that has a DataSource.
                                        dataGridView1.DataSource = null;

                                        if (FaturaKesCheckBox.Checked == true)
                                        {
                                            // Looks up the customer's most recent account
                                            // movement, the one with the highest Id. The invoice
                                            // message appears only when such a record exists.
                                            var ykn = localDb.IslemOzetMusHareket.Where(x => x.Musid == MusidLabel.Text).OrderByDescending(x => x.Id).FirstOrDefault();
                                            if (ykn != null)
                                            {
                                                MessageBox.Show("Fatura Kesme İşlemi Devre dışı ! ");
                                            }
                                        }

                                        if (checkBoxKargo.Checked == true)
                                        {
                                            // The first settings row supplies the sender name and
                                            // phone number for the cargo label. The receiver
                                            // details come from the customer row loaded above.
                                            var m = localDb.Sabit.FirstOrDefault();
                                            new KargoEtiketYazdir
                                            {
                                                MusteriAdi = musteri.MusteriAdi,
                                                Adresi = musteri.Adres,
                                                Telefonu = musteri.CepTelefon,
                                                Gonderen = m.Unvan,
                                                GonderenTel = m.Telefon
                                            }.ShowDialog();
                                        }
                                        dataGridView1.Rows.Clear();
                                    }
                                }
                                else
                                {
                                    // Without a registered customer a shortfall cannot be carried
                                    // as a balance, so the sale is refused and nothing is
                                    // recorded.
                                    MessageBox.Show(" Kayıtlı Olmayan Kullanıcı ! ödeme alınmadan Satış Yapılamaz..!");
                                }
                            }
                            else if (Toplam == Convert.ToDouble(NakitTextBox.Text) + Convert.ToDouble(KartTextBox.Text))
                            {
                                double nakitTutar = Convert.ToDouble(this.NakitTextBox.Text);
                                double kartTutar = Convert.ToDouble(this.KartTextBox.Text);
                                double kalan = Toplam - (nakitTutar + kartTutar);
                                f.musteriSatis(MusteriAdiLabel.Text, Convert.ToDouble(bakiyeLabel8.Text), kalan, Musid);
                                var musteri = localDb.Musteriler.Where(a => a.musteriNo == Musid).FirstOrDefault();
                                bakiyeLabel8.Text = (Convert.ToDouble(bakiyeLabel8.Text) + kalan).ToString();
                                dataGridView1.Refresh();


                                // The order status field is set before SatisYap and the filter
                                // handler run, the same as in the other two branches.
                                siparisDurumu = "Sipariş Tamamlandı";

                                SatisYap();
                                ToplamTextBox.Clear();

                                comboBoxFilitre_SelectedIndexChanged(sender, e);
                                foreach (var hk in servDb.Sepet.Where(a => a.sparisNo == labelislemNo.Text).ToList())
                                {
                                    hk.SepetDurumu = "Sipariş Tamamlandı";
                                    hk.sparisDurumu = "Sipariş Tamamlandı";
                                }

                                NakitTextBox.Text = "0";
                                KartTextBox.Text = "0";
                                bakiyeLabel8.Text = "0";

                                // The save comes before the open-order query, so the finished
                                // order is already excluded from dataGridView5.
                                servDb.SaveChanges();

                                var cek = servDb.Sepet.Where(a => a.sparisDurumu != "Sipariş Tamamlandı")
                                      .GroupBy(a => new { a.sparisNo, a.MusteriAdi })
                                      .Select(g => new
                                      {
                                          MusteriAdi = g.Key.MusteriAdi,
                                          SiparisNo = g.Key.sparisNo,
                                          Tarih = g.FirstOrDefault(x => x.Tarih != null).Tarih ?? DateTime.Now // İlk geçerli tarihi al, yoksa DateTime.Now
                                      })
                                      .ToList();

                                // DataGridView'e bağlama
                                dataGridView5.DataSource = cek;
                                dataGridView1.DataSource = null;

                                dataGridView1.Rows.Clear();
                            }
                            else if (Toplam < Convert.ToDouble(NakitTextBox.Text) + Convert.ToDouble(KartTextBox.Text))
                            {

                                DialogResult result = MessageBox.Show("Fazla ödenen tutar , tahsilat olarak bakiyeden düşülecek !!! ", "Devam etmek istiyormusunuz ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                                if (result == DialogResult.Yes)
                                {
                                    double nakitTutar = Convert.ToDouble(this.NakitTextBox.Text);
                                    double kartTutar = Convert.ToDouble(this.KartTextBox.Text);
                                    // Here kalan is negative: 100 - 120 = -20. Adding it to a
                                    // label balance of 50 leaves 30, so the extra payment is
                                    // counted as a collection.
                                    double kalan = Toplam - (nakitTutar + kartTutar);
                                    f.musteriSatis(MusteriAdiLabel.Text, Convert.ToDouble(bakiyeLabel8.Text), kalan, Musid);

                                    var musteri = localDb.Musteriler.Where(a => a.musteriNo == Musid).FirstOrDefault();
                                    bakiyeLabel8.Text = (Convert.ToDouble(bakiyeLabel8.Text) + kalan).ToString();
                                    dataGridView1.Refresh();


                                    siparisDurumu = "Sipariş Tamamlandı";

                                    SatisYap();
                                    ToplamTextBox.Clear();

                                    comboBoxFilitre_SelectedIndexChanged(sender, e);

                                    // In this branch the open-order query runs before the status
                                    // changes below. The list is therefore built from the statuses
                                    // as they were before this sale.
                                    var cek = servDb.Sepet.Where(a => a.sparisDurumu != "Sipariş Tamamlandı")
                                         .GroupBy(a => new { a.sparisNo, a.MusteriAdi })
                                         .Select(g => new
                                         {
                                             MusteriAdi = g.Key.MusteriAdi,
                                             SiparisNo = g.Key.sparisNo,
                                             Tarih = g.FirstOrDefault(x => x.Tarih != null).Tarih ?? DateTime.Now // İlk geçerli tarihi al, yoksa DateTime.Now
                                         })
                                         .ToList();

                                    // DataGridView'e bağlama
                                    dataGridView5.DataSource = cek;
                                    dataGridView1.DataSource = null;
                                    dataGridView1.Rows.Clear();

                                    // These status changes stay pending until the SaveChanges
                                    // after this branch.
                                    foreach (var hk in servDb.Sepet.Where(a => a.sparisNo == labelislemNo.Text).ToList())
                                    {
                                        hk.SepetDurumu = "Sipariş Tamamlandı";
                                        hk.sparisDurumu = "Sipariş Tamamlandı";
                                    }
                                }

                                // The payment boxes and the balance label are reset whether or not
                                // the user confirmed.
                                NakitTextBox.Text = "0";
                                KartTextBox.Text = "0";
                                bakiyeLabel8.Text = "0";
                            }
                        }
                        // This commits the status changes made in the overpayment branch. The
                        // shortfall and equal branches have already saved, so a second call only
                        // writes anything still pending.
                        servDb.SaveChanges();
                    }
                }
            }
            else
            {
                // A completed or cancelled list is rejected with a warning, and no database is
                // opened.
                MessageBox.Show("Siparişi Tamamlanan Liste , tekrar satış yapılamaz !!!");
            }
            // Every path that reaches the end hides the sale label again. This includes a declined
            // confirmation and an unset customer id.
            SatisLabel.Visible = false;
        }
    }
}
