/*
 * Reprices basket grid rows from product price tiers, splits the bill between cash and card,
 * records a finished sale and cancels open orders. It works with two Entity Framework contexts: a
 * server one (uow) for Sepet basket rows and a local one (db) for products, sales and the
 * transaction counter. The tier buttons write prices into the grid and the Sepet rows, and
 * SatisYap then reads those grid cells, Toplam and the cash and card boxes to build the sale
 * records. Right-clicking dataGridView5 stores htiRowindex, which the cancel menu item reads
 * afterwards.
 */
using ExcelDataReader;
using Zen.Barcode;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace telmeTia
{
    public partial class SepetListe : Form
    {
        /// <summary>
        /// Switches rows to SatisFiyati2. For each row it looks up the product locally by barcode,
        /// copies the price into the grid and into the Fiyat2 of the server Sepet row, sets Tutar
        /// to quantity × price and shows the sum. A row is left unchanged and out of the sum if it
        /// has no barcode, no product, a null or zero tier price, or no Sepet row in the open
        /// order. For example, 3 × 12.50 and 2 × 4 show 45.50 only if both rows qualify.
        /// </summary>
        private void SatisFiyat2Buton_Click(object sender, EventArgs e)
        {
            // Commits a cell still being edited, so a quantity that was typed but not yet
            // confirmed is read below.
            dataGridView1.EndEdit();
            double toplam = 0;

            // uow reads and saves server basket rows, while db is used here only to read product
            // prices.
            using (var uow = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
            using (var db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    // Skips the blank entry row the grid shows for adding a new row.
                    if (row.IsNewRow) continue;

                    string barkod = row.Cells["UBarkod"]?.Value?.ToString()?.Trim();
                    // A barcode of "0" is handled like an empty one and skipped.
                    if (string.IsNullOrEmpty(barkod) || barkod == "0") continue;

                    var urun = db.Urunler.FirstOrDefault(a => a.UrunBarkod == barkod);
                    // A zero tier price counts as unset, so the row keeps its current price
                    // instead of dropping to 0.
                    if (urun == null || urun.SatisFiyati2 == null || urun.SatisFiyati2 == 0) continue;

                    // The basket row is matched by barcode within the open order; when several of
                    // its rows share a barcode, only the first found is updated.
                    var sepet = uow.Sepet.FirstOrDefault(a => a.Barkod == barkod && a.sparisNo == labelislemNo.Text);
                    if (sepet == null) continue;

                    // The chosen tier price always goes into Fiyat2; all three tier handlers in
                    // this file write this same column.
                    sepet.Fiyat2 = urun.SatisFiyati2;

                    // A quantity that does not parse counts as 0, so the row gets the new price
                    // but a Tutar of 0.
                    if (!double.TryParse(row.Cells["UMiktar"]?.Value?.ToString(), out double miktar))
                        miktar = 0;

                    double fiyat = Convert.ToDouble(urun.SatisFiyati2);
                    row.Cells["NetFiyat"].Value = fiyat;
                    row.Cells["Tutar"].Value = miktar * fiyat;

                    // Reads Tutar back from the cell just written, so the sum matches the values
                    // shown in the grid.
                    toplam += Convert.ToDouble(row.Cells["Tutar"].Value);
                }

                // All Sepet price changes are saved together after the loop; an exception before
                // this point means none of them is stored.
                uow.SaveChanges();
            }

            // Only the text box is updated; the Toplam field is not changed by this handler.
            ToplamTextBox.Text = toplam.ToString("N2");
        }

        /// <summary>
        /// Same steps as the SatisFiyat2 handler, with SatisFiyati3 as the source price.
        /// </summary>
        private void SatisFiyat3Buton_Click(object sender, EventArgs e)
        {
            dataGridView1.EndEdit();
            double toplam = 0;

            using (var uow = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
            using (var db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    if (row.IsNewRow) continue;

                    string barkod = row.Cells["UBarkod"]?.Value?.ToString()?.Trim();
                    if (string.IsNullOrEmpty(barkod) || barkod == "0") continue;

                    var urun = db.Urunler.FirstOrDefault(a => a.UrunBarkod == barkod);
                    if (urun == null || urun.SatisFiyati3 == null || urun.SatisFiyati3 == 0) continue;

                    var sepet = uow.Sepet.FirstOrDefault(a => a.Barkod == barkod && a.sparisNo == labelislemNo.Text);
                    if (sepet == null) continue;

                    // SatisFiyati3 is also stored in the Fiyat2 column.
                    sepet.Fiyat2 = urun.SatisFiyati3;

                    if (!double.TryParse(row.Cells["UMiktar"]?.Value?.ToString(), out double miktar))
                        miktar = 0;

                    double fiyat = Convert.ToDouble(urun.SatisFiyati3);
                    row.Cells["NetFiyat"].Value = fiyat;
                    row.Cells["Tutar"].Value = miktar * fiyat;

                    toplam += Convert.ToDouble(row.Cells["Tutar"].Value);
                }

                uow.SaveChanges();
            }

            ToplamTextBox.Text = toplam.ToString("N2");
        }

        /// <summary>
        /// Same steps as the SatisFiyat2 handler, with SatisFiyati4 as the source price.
        /// </summary>
        private void SatisFiyat4Buton_Click(object sender, EventArgs e)
        {
            dataGridView1.EndEdit();
            double toplam = 0;

            using (var uow = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
            using (var db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    if (row.IsNewRow) continue;

                    string barkod = row.Cells["UBarkod"]?.Value?.ToString()?.Trim();
                    if (string.IsNullOrEmpty(barkod) || barkod == "0") continue;

                    var urun = db.Urunler.FirstOrDefault(a => a.UrunBarkod == barkod);
                    if (urun == null || urun.SatisFiyati4 == null || urun.SatisFiyati4 == 0) continue;

                    var sepet = uow.Sepet.FirstOrDefault(a => a.Barkod == barkod && a.sparisNo == labelislemNo.Text);
                    if (sepet == null) continue;

                    // SatisFiyati4 is also stored in the Fiyat2 column.
                    sepet.Fiyat2 = urun.SatisFiyati4;

                    if (!double.TryParse(row.Cells["UMiktar"]?.Value?.ToString(), out double miktar))
                        miktar = 0;

                    double fiyat = Convert.ToDouble(urun.SatisFiyati4);
                    row.Cells["NetFiyat"].Value = fiyat;
                    row.Cells["Tutar"].Value = miktar * fiyat;

                    toplam += Convert.ToDouble(row.Cells["Tutar"].Value);
                }

                uow.SaveChanges();
            }

            ToplamTextBox.Text = toplam.ToString("N2");
        }

        /// <summary>
        /// Fills cash with whatever the card does not cover. For example, total 250 and card 100
        /// give cash 150. An empty card box is first set to "0" so the payment-type test in
        /// SatisYap sees "0". Card text that is not a number leaves cash as it is.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            if (KartTextBox.Text == "0")
            {
                NakitTextBox.Text = Toplam.ToString();
            }
            else if (KartTextBox.Text == "")
            {
                KartTextBox.Text = "0";
                NakitTextBox.Text = (Toplam - Convert.ToDouble(KartTextBox.Text)).ToString();
            }
            else if (double.TryParse(KartTextBox.Text, out double kart))
            {
                NakitTextBox.Text = (Toplam - kart).ToString();
            }
        }

        /// <summary>
        /// Works like button1_Click_1 with the roles swapped: card gets the part of Toplam that
        /// cash does not cover. For example, total 250 and cash 80 give card 170. An empty cash box
        /// is set to "0" first, and cash text that is not a number leaves card unchanged.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (NakitTextBox.Text == "0")
            {
                KartTextBox.Text = Toplam.ToString();
            }
            else if (NakitTextBox.Text == "")
            {
                NakitTextBox.Text = "0";
                KartTextBox.Text = (Toplam - Convert.ToDouble(NakitTextBox.Text)).ToString();
            }
            else if (double.TryParse(NakitTextBox.Text, out double nakit))
            {
                KartTextBox.Text = (Toplam - nakit).ToString();
            }
        }

        /// <summary>
        /// Records the sale. For each grid row it adds one Satis1 record, marks the matching Sepet
        /// row done and lowers stock. It then writes an IslemOzet summary and an
        /// IslemOzetMusHareket customer entry, may print, and last of all advances the shared
        /// IslemNo counter. Every record uses the IslemNo read at the start, so a return or
        /// exception partway through leaves the counter as it was, while rows saved earlier stay
        /// stored.
        /// </summary>
        private void SatisYap()
        {
            int siraSay = dataGridView1.Rows.Count;
            int siraNo = 0;

            if (siraSay > 0)
            {
                using (var uow = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
                using (prinovikDBEntities db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                {
                    // First() throws if the Islem table is empty; the number read here is used for
                    // every record of this sale.
                    int? islemNo = db.Islem.First().IslemNo;
                    var satis = new Satis1();
                    // Declared outside the loop, so the payment type of the last row is reused for
                    // the summary records below.
                    string odemeSekli = "";

                    for (int r = 0; r < dataGridView1.Rows.Count; r++)
                    {
                        if (!dataGridView1.Rows[r].IsNewRow)
                        {
                            satis = new Satis1();
                            satis.IslemNo = islemNo;
                            satis.EvrakNo = islemNo.ToString();

                            satis.UrunAd = dataGridView1.Rows[r].Cells["UAdi"].Value.ToString();
                            // Product names are cut to their first 45 characters; a 50-character
                            // name loses its last 5.
                            if (satis.UrunAd.Length > 45)
                            {
                                satis.UrunAd = satis.UrunAd.Substring(0, 45);
                            }

                            string Barkod = dataGridView1.Rows[r].Cells["UBarkod"].Value.ToString();
                            satis.Barkod = Barkod;

                            // Marks the server basket row done and saves it right away, one row at
                            // a time, before this row's stock and sale record are written.
                            var sepetItem = uow.Sepet.FirstOrDefault(a => a.Barkod == Barkod && a.sparisNo == labelislemNo.Text);
                            if (sepetItem != null)
                            {
                                sepetItem.sparisDurumu = "Sipariş Tamamlandı";
                                uow.SaveChanges();
                            }

                            var linqData = db.Urunler.FirstOrDefault(a => a.UrunBarkod == Barkod);

                            // NetFiyat, the price last written by the tier handlers or button12,
                            // becomes the stored sale price.
                            satis.SatisFiyat = islemler.DoubleYap(dataGridView1.Rows[r].Cells["NetFiyat"].Value.ToString());
                            satis.Miktar = Convert.ToDouble(dataGridView1.Rows[r].Cells["UMiktar"].Value.ToString());

                            if (satis.Miktar != null)
                            {
                                // Stock is lowered through islemler.StokAzalt for each row before
                                // that row's sale record is saved.
                                islemler.StokAzalt(Barkod, (double)satis.Miktar);
                            }
                            else
                            {
                                MessageBox.Show($"Satır {r + 1}: Miktar boş olduğu için stok azaltılamadı.\nİşlem iptal edildi.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }

                            // The line total is taken from the Tutar cell as shown in the grid.
                            satis.Toplam = islemler.DoubleYap(dataGridView1.Rows[r].Cells["Tutar"].Value.ToString());

                            // With no matching product, KdvTutari, AlisFiyat and Kategori stay
                            // unset.
                            if (linqData != null)
                            {
                                if (linqData.KdvOrani != null)
                                {
                                    // KDV is rate/100 × unit price × quantity; for example, rate
                                    // 10, price 50 and quantity 3 give 15.
                                    satis.KdvTutari = ((linqData.KdvOrani / 100) * satis.SatisFiyat) * satis.Miktar;
                                }
                                else
                                {
                                    // With no rate stored, 20% is used; price 50 and quantity 3
                                    // give 30.
                                    satis.KdvTutari = (0.20 * satis.SatisFiyat) * satis.Miktar;
                                }

                                satis.AlisFiyat = linqData.AlisFiyati;
                                satis.Kategori = linqData.Grup2;
                            }

                            // The payment type comes from exact text matches: cash not "0" with
                            // card "0" gives "Nakit", the reverse gives "Kart", both "0" gives
                            // "Açık Hesap", and both non-zero gives an empty string. A box showing
                            // "0.00" counts as non-zero.
                            odemeSekli = NakitTextBox.Text != "0" && KartTextBox.Text == "0" ? "Nakit" :
                                         NakitTextBox.Text == "0" && KartTextBox.Text != "0" ? "Kart" :
                                         NakitTextBox.Text == "0" && KartTextBox.Text == "0" ? "Açık Hesap" : "";

                            satis.OdemeSekli = odemeSekli;
                            satis.Iade = false;
                            satis.Tarih = DateTime.Now;
                            satis.Kullanici = f.kullaniciLabel.Text;
                            satis.Firma = MusteriAdiLabel.Text;
                            // Birim falls back to "Adet" when the cell is null.
                            satis.Birim = dataGridView1.Rows[r].Cells["Birim"].Value?.ToString() ?? "Adet";
                            satis.islemTuru = "Satış İşlemi";

                            db.Satis1.Add(satis);
                            // Each sale row is saved on its own, so rows before a failing one
                            // remain stored.
                            db.SaveChanges();
                        }
                    }


                    var islemOzet = new IslemOzet();
                    islemOzet.IslemNo = islemNo;
                    islemOzet.Iade = false;
                    // siraNo is not changed after its declaration, so 0 is stored here.
                    islemOzet.AlisFiyatiToplam = siraNo;
                    islemOzet.iadeOdeme = 0;
                    islemOzet.indirimler = 0;
                    // The payment type is joined straight onto the text with no space, for example
                    // "NakitSatış gerçekleşti.".
                    islemOzet.Aciklama = odemeSekli + "Satış gerçekleşti.";
                    islemOzet.Kullanci = f.kullaniciLabel.Text;
                    islemOzet.OdemeSekli = odemeSekli;
                    islemOzet.Tarih = DateTime.Now;
                    islemOzet.Nakit = islemler.DoubleYap(NakitTextBox.Text);
                    islemOzet.Kart = islemler.DoubleYap(KartTextBox.Text);

                    double nakit = Convert.ToDouble(NakitTextBox.Text);
                    double kredikarti = Convert.ToDouble(KartTextBox.Text);
                    double kalan = Toplam - (nakit + kredikarti);
                    islemOzet.Gider = kalan;

                    db.IslemOzet.Add(islemOzet);
                    db.SaveChanges();

                    // This entry takes its amount from the ToplamTextBox text, not from the Toplam
                    // field, and its customer id and balance from label text.
                    var islemOzetMusHareket = new IslemOzetMusHareket
                    {
                        islemNo = Convert.ToString(islemNo),
                        Nakit = islemler.DoubleYap(NakitTextBox.Text),
                        Kart = islemler.DoubleYap(KartTextBox.Text),
                        islemTuru = "MusteriSatis",
                        Tarih = islemOzet.Tarih,
                        Tutar = islemler.DoubleYap(ToplamTextBox.Text),
                        OdemeSekli = odemeSekli,
                        Musid = MusidLabel.Text,
                        MusBakiye = islemler.DoubleYap(bakiyeLabel8.Text)
                    };

                    db.IslemOzetMusHareket.Add(islemOzetMusHareket);
                    db.SaveChanges();

                    // Printing runs only when yazcheckBox is ticked, and the combo text must be
                    // exactly "A4" or "Fiş".
                    if (YaziciTuruComboBox.Text == "A4" && yazcheckBox.Checked == true)
                    {
                        a4Yazdir();
                    }
                    else if (YaziciTuruComboBox.Text == "Fiş" && yazcheckBox.Checked == true)
                    {
                        yazdirmayaBasla();
                    }

                    // The counter is advanced only after all the steps above have finished, so the
                    // next sale gets the next number.
                    Islem islem = db.Islem.First();
                    islem.IslemNo = islem.IslemNo + 1;
                    db.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Prints the grid on A4 through A4Yazici. The customer's name, address and phone are
        /// included when a Musteriler row matches, and " Kayıtlı DEğil" is used otherwise. Nothing
        /// is printed when labelislemNo is "0" or no customer is chosen.
        /// </summary>
        private void a4Yazdir()
        {
            if (labelislemNo.Text != "0" && MusidLabel.Text != "Müşteri Seçilmedi")
            {


                using (var db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                {
                    // A customer id that is not a number shows a message and stops the printing.
                    if (!int.TryParse(MusidLabel.Text?.Trim(), out int Musidi))
                    {
                        MessageBox.Show("Müşteri numarası hatalı .!");
                        return;
                    }
                    int musid = Convert.ToInt32(MusidLabel.Text);
                    // The customer is matched on the label text, not on the parsed number.
                    var Musteri = db.Musteriler.Where(x => x.musteriNo == MusidLabel.Text).FirstOrDefault();

                    var MusteriAdi = " Kayıtlı DEğil";
                    var MusteriAdres = " Kayıtlı DEğil";
                    var MusteriTel = " Kayıtlı DEğil";

                    // Keys are grid column indexes and values are the widths passed to A4Yazici.
                    Dictionary<int, float> kolonGenislikleri = new Dictionary<int, float>
       {
           { 0, 100f }, // Barkod
           { 1, 280f }, // Ad
           { 2, 40f },  // Miktar
           { 3, 40f },  // Tür
           { 4, 45f },  // Birim
           { 5, 50f },
           { 6, 60f }   // Tutar
       };

                    float toplamTutar = 0;

                    // Tutar is read by position as column index 6, so the receipt sum depends on
                    // the grid's column order; cells that are null or not numbers are skipped.
                    foreach (DataGridViewRow row in dataGridView1.Rows)
                    {
                        // Eğer Tutar sütunu null değilse ve float'a dönüştürülebiliyorsa
                        if (row.Cells[6].Value != null && float.TryParse(row.Cells[6].Value.ToString(), out float tutar))
                        {
                            toplamTutar += tutar;
                        }
                    }
                    // kdv is a field shared with button12, set here to 20% of the Toplam field
                    // rounded to 2 places, while the receipt sum comes from the grid. A grid total
                    // of 100 with Toplam 100 prints 100.00, 20.00 and 120.00.
                    kdv = Math.Round(Toplam * 0.2, 2);
                    string ft = "Fiş Tutarı       " + toplamTutar.ToString("N2");
                    string kdvt = "KDV              " + kdv.ToString("N2");
                    string ttt = "Toplam Tutar     " + (kdv + toplamTutar).ToString("N2");

                    // Column indexes 4, 5 and 6 are the ones A4Yazici receives for number styling.
                    List<int> sayiStilAktifKolonlar = new List<int> { 4, 5, 6 };


                    string iceridekiler = "Sipariş Listesi";
                    string islemNo = labelislemNo.Text.ToString();



                    // 👉 Müşteri varsa bilgileri al
                    if (Musteri != null)
                    {
                        MusteriAdi = Musteri.MusteriAdi;
                        MusteriAdres = Musteri.Adres;
                        MusteriTel = Musteri.CepTelefon;
                    }

                    // 👉 Yazıcı sınıfına gönder
                    A4Yazici yazici = new A4Yazici(
                        dataGridView1,
                        kolonGenislikleri,
                        iceridekiler,    // "Sipariş Listesi"
                        MusteriAdi,      // Müşteri Adı
                        MusteriAdres,    // Adres
                        MusteriTel,      // Cep Telefonu
                        islemNo,         // İşlem No
                        ft,              // Fiş Tutarı
                        kdvt,            // KDV
                        ttt,             // Toplam
                         sayiStilAktifKolonlar


                    );
                    yazici.Yazdir();


                }
            }
        }

        /// <summary>
        /// Stores the chosen printer type on the Bilgisayar row matched by bilgisayarAdi. The write
        /// runs on every text change and needs that row to exist.
        /// </summary>
        private void YaziciTuruComboBox_TextChanged(object sender, EventArgs e)
        {
            using (var db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                var bilgi = db.Bilgisayar.Where(a => a.BilgisayarAdi == bilgisayarAdi).FirstOrDefault();
                bilgi.YaziciTuru = YaziciTuruComboBox.Text;
                db.SaveChanges();
            }
        }

        /// <summary>
        /// On a right-click, finds the row under the cursor, selects only that row and opens
        /// contextMenuStrip1 at the cursor. The row and column indexes are kept in htiRowindex and
        /// htiColindex for the menu handlers. A click on a header or on empty space gives a
        /// negative row index and opens no menu.
        /// </summary>
        private void dataGridView5_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                var hti = dataGridView5.HitTest(
                    dataGridView5.PointToClient(Cursor.Position).X,
                    dataGridView5.PointToClient(Cursor.Position).Y
                );

                if (hti.RowIndex >= 0)
                {
                    htiRowindex = hti.RowIndex;
                    htiColindex = hti.ColumnIndex;

                    dataGridView5.ClearSelection();
                    dataGridView5.Rows[htiRowindex].Selected = true;

                    contextMenuStrip1.Show(Cursor.Position);
                }
            }
        }

        /// <summary>
        /// Cancels the order on the row last right-clicked in dataGridView5 by setting its Sepet
        /// rows to "Sipariş Tamamlandı" and "Sipariş iptal". When the SiparisNo cell is null, it
        /// falls back to that customer's rows still "Sepette", rebuilds dataGridView5 from the
        /// remaining open baskets and clears dataGridView1. If no rows are found, a message is
        /// shown.
        /// </summary>
        private void siparişiİptalEtToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (var db = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
            {
                // htiRowindex is set by dataGridView5_CellMouseDown, so this handler depends on a
                // right-click having come first.
                DataGridViewRow row = dataGridView5.Rows[htiRowindex];
                string SiparisNo = row.Cells["SiparisNo"].Value?.ToString();

                // Sipariş numarasıyla arama
                if (SiparisNo != null)
                {
                    var sepetler = db.Sepet.Where(a => a.sparisNo == SiparisNo).ToList();

                    if (sepetler.Any())
                    {
                        foreach (var sepetItem in sepetler)
                        {
                            if (sepetler != null)
                            {
                                sepetItem.sparisDurumu = "Sipariş Tamamlandı";
                                sepetItem.SepetDurumu = "Sipariş iptal";
                            }

                            // Saves after each row, so a failure partway through leaves the
                            // earlier rows cancelled.
                            db.SaveChanges();
                        }
                        Grid5Doldur();
                        ToplamTextBox.Clear();
                        return;
                    }
                    else
                    {
                        MessageBox.Show("Sipariş Ürünlerine ulaşılamadı !");
                        return;
                    }
                }

                // Sipariş numarası yoksa müşteri adıyla dene
                string MusteriAdi = row.Cells["MusteriAdi"].Value?.ToString();

                var sepetlerByMusteri = db.Sepet
                    .Where(a => a.MusteriAdi == MusteriAdi && a.SepetDurumu == "Sepette")
                    .ToList();

                if (sepetlerByMusteri.Any())
                {
                    foreach (var sepetItem in sepetlerByMusteri)
                    {
                        if (sepetlerByMusteri != null)
                        {
                            sepetItem.sparisDurumu = "Sipariş Tamamlandı";
                            sepetItem.SepetDurumu = "Sipariş iptal";
                        }

                        db.SaveChanges();
                    }

                    // The remaining open baskets are grouped by order number and customer, one
                    // line per group. Each line takes the group's first Tarih, or the current time
                    // when that is null.
                    var groupedList = db.Sepet
                       .Where(a => a.SepetDurumu == "Sepette") // SepetDurumu kontrolü burada yapılıyor
                       .GroupBy(a => new { a.sparisNo, a.MusteriAdi })
                       .Select(g => new
                       {
                           MusteriAdi = g.Key.MusteriAdi,
                           SiparisNo = g.Key.sparisNo,
                           Tarih = g.FirstOrDefault().Tarih ?? DateTime.Now
                       })
                       .ToList();

                    dataGridView5.DataSource = groupedList;
                    // DataSource is cleared before Rows.Clear because a data-bound grid does not
                    // allow its rows to be cleared directly.
                    dataGridView1.DataSource = null;
                    dataGridView1.Rows.Clear();
                    ToplamTextBox.Clear();
                    return;
                }

                MessageBox.Show("Sipariş Ürünlerine ulaşılamadı !");
            }
        }

        /// <summary>
        /// Sets the factor iskontoOrani to 0.95 and resets Toplam to 0 before calling
        /// ToplamlariYenile. Buttons 5, 4 and 3 follow the same pattern with 0.9, 0.85 and 0.8.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            Toplam = 0;
            iskontoOrani = 0.95;
            ToplamlariYenile();
        }

        private void button5_Click(object sender, EventArgs e)
        {
            Toplam = 0;
            iskontoOrani = 0.9;
            ToplamlariYenile();
        }

        private void button4_Click(object sender, EventArgs e)
        {
            Toplam = 0;
            iskontoOrani = 0.85;
            ToplamlariYenile();
        }

        private void button3_Click(object sender, EventArgs e)
        {
            Toplam = 0;
            iskontoOrani = 0.8;
            ToplamlariYenile();
        }

        /// <summary>
        /// Buttons 7, 9, 10 and 11 follow the same pattern with factors above 1, from 1.05 to 1.20.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            Toplam = 0;
            iskontoOrani = 1.05;
            ToplamlariYenile();
        }

        private void button9_Click(object sender, EventArgs e)
        {
            Toplam = 0;
            iskontoOrani = 1.10;
            ToplamlariYenile();
        }

        private void button10_Click(object sender, EventArgs e)
        {
            Toplam = 0;
            iskontoOrani = 1.15;
            ToplamlariYenile();
        }

        private void button11_Click(object sender, EventArgs e)
        {
            Toplam = 0;
            iskontoOrani = 1.20;
            ToplamlariYenile();
        }

        /// <summary>
        /// Resets every row to its list price: NetFiyat takes the Fiyat cell, and Tutar becomes
        /// quantity × Fiyat rounded to 2 places. Toplam, the KDV box and the grand total are then
        /// rebuilt, and iskontoOrani goes back to 1. Rows whose quantity or current NetFiyat does
        /// not parse get an empty Tutar and are left out. For example, a single row of 2 × 12.50
        /// gives 25.00, KDV 5.00 and a grand total of 30.00.
        /// </summary>
        private void button12_Click(object sender, EventArgs e)
        {
            double toplam = 0;

            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                if (row.IsNewRow) continue;

                bool miktarParse = double.TryParse(Convert.ToString(row.Cells["UMiktar"].Value), out double miktar);
                bool iskontoParse = double.TryParse(Convert.ToString(row.Cells["NetFiyat"].Value), out double iskonto);
                // A Fiyat that does not parse gives 0, which is then written as the price, and the
                // row's Tutar becomes 0.
                double.TryParse(Convert.ToString(row.Cells["Fiyat"].Value), out double fiyat);

                if (miktarParse && iskontoParse)
                {
                    row.Cells["NetFiyat"].Value = fiyat;
                    double satirTutar = Math.Round(miktar * fiyat, 2);
                    row.Cells["Tutar"].Value = satirTutar;
                    toplam += satirTutar;
                }
                else
                {
                    row.Cells["Tutar"].Value = null;
                }
            }

            Toplam = toplam;
            ToplamTextBox.Text = Toplam.ToString("N2");

            iskontoOrani = 1;

            // kdv is the field a4Yazdir also sets, here 20% of the rebuilt Toplam.
            kdv = Math.Round(Toplam * 0.2, 2);
            textBoxKDV.Text = kdv.ToString("N2");
            textBoxGenelToplam.Text = (Toplam + kdv).ToString("N2");
        }


    }
}
