/*
 * Saves a supplier goods-receipt grid into stock, working against a local database and a server
 * database at the same time. The click handler first checks that the total box holds a number and
 * that the last filled grid row has no blank cells. For each row it resolves the barcode through
 * the auxiliary-barcode tables, then either updates the matching product or creates a new one, and
 * writes a report row under the negated slip number. After the rows it creates or updates one
 * summary record for the slip and may lower the supplier's balance. It then marks the server's
 * list entries, resets that firm's server report rows, records the total and firm on f, and closes
 * the form. Form fields carry state in from earlier steps, including FisTutari, TTutar,
 * ListeGirFirma, ToplamAdet, ServerListeResim, secilenResim and islemYapilanListe.
 */
using ExcelDataReader;
using Google.Cloud.Vision.V1;
using Google.Protobuf;
using System.Linq.Expressions;
using Newtonsoft.Json;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using OpenQA.Selenium.DevTools;
using OpenQA.Selenium.DevTools.V137.Emulation;
using OpenQA.Selenium.DevTools.V137.Network;
using OpenQA.Selenium.Interactions;
using OpenQA.Selenium.Support.UI;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Policy;
using System.Threading;
using System.Windows.Forms;
using Zen.Barcode;
using System.Timers;
using System.Security.Cryptography;
using System.Net.Http;
using System.Collections.Generic;


namespace telmeTia
{
    public partial class StokPDF : Form
    {
       


        /// <summary>
        /// Every save happens in this handler, and the form closes only when the whole path runs,
        /// including the final summary and the hand-off to f. A failed check shows a message and
        /// leaves the form open with nothing written. If a database call throws partway through,
        /// the rows saved before it stay saved, because each SaveChanges commits on its own.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            // Only whether the parse succeeds matters here, so a blank or non-numeric total box
            // stops the save before anything is read from the grid.
            if (!double.TryParse(ToplamTextBox.Text, out double fisToplamiGoruntulenen))
            {
                MessageBox.Show("Fiş toplamı hesaplanmamış. Lütfen listeyi kontrol edin.",
                                "Toplam Uyarısı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // ---- Doğrulamalar ----
            int satirSayisi = dataGridView1.Rows.Count;

            // Boş olmayan son satırı bul
            int sonDoluSatir = -1;
            // Walks up from the bottom and skips the grid's new-row placeholder, so sonDoluSatir
            // ends up at the lowest row whose barcode cell is not blank. It stays -1 when every
            // barcode cell is empty.
            for (int i = satirSayisi - 1; i >= 0; i--)
            {
                if (dataGridView1.Rows[i].IsNewRow) continue;
                var hucredeki = Convert.ToString(dataGridView1.Rows[i].Cells[0].Value);
                if (!string.IsNullOrWhiteSpace(hucredeki))
                {
                    sonDoluSatir = i;
                    break;
                }
            }

            // Son doluysa (barkod dolu diye) 10 sütunu (0..9) kontrol et
            bool sonSatirTamDolu = false;
            // With at least ten columns, the row counts as complete only if cells 0 through 9 are
            // all non-blank. For example, a row with a barcode but an empty sale price in cell 7
            // fails here, and the save is refused by the message at the end.
            if (sonDoluSatir >= 0 && dataGridView1.Columns.Count >= 10)
            {
                sonSatirTamDolu = true;
                for (int i = 0; i < 10; i++)
                {
                    var v = Convert.ToString(dataGridView1.Rows[sonDoluSatir].Cells[i].Value);
                    if (string.IsNullOrWhiteSpace(v))
                    {
                        sonSatirTamDolu = false;
                        break;
                    }
                }
            }
            else if (sonDoluSatir >= 0)
            {
                // Her ihtimale karşı genel kontrol
                var r = dataGridView1.Rows[sonDoluSatir];
                for (int c = 0; c < dataGridView1.Columns.Count; c++)
                {
                    var cv = r.Cells[c].Value;
                    if (cv == null || string.IsNullOrWhiteSpace(cv.ToString()))
                    {
                        sonSatirTamDolu = false;
                        break;
                    }
                }
            }


            // A save needs both a non-empty grid and a complete last row; every other case goes to
            // the "fill in all fields" message.
            if (satirSayisi != 0 && sonSatirTamDolu)
            {
                // A slip carried over from an earlier list goes on only for that list's firm; another firm's
                // list gets a new number, so it does not overwrite the earlier firm's summary.
                if (TTutar != 0 && ListeGirFirma != comboBoxFirma.Text) fisnolabel.Text = DateTime.Now.ToString("YYYMMddHHmmss").Substring(4);
                // The slip number must be numeric text, because Convert.ToInt32 throws on anything
                // else. Every report row and the summary store it negated, which marks them as
                // stock-entry records.
                int islemNo = Convert.ToInt32(fisnolabel.Text);
                // The total as the grid shows it after the last recalculation, edits included.
                FisTutari = Convert.ToDouble(FisTutarTextBox.Text);

                // Two contexts stay open for the whole save: context points at the server database
                // and istocdbcon at the local one. Each entity saves only through the context that
                // loaded or added it, so the order of the SaveChanges calls below decides what
                // reaches which database.
                using (var context = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
                using (var istocdbcon = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                {
                    if (context != null)
                    {
                        // An empty firm margin box skips the whole save without any message. No
                        // rows, summary or hand-off are written, and the form stays open.
                        if (FirmaKarOranitextBox7.Text != "")
                        {
                          
                           
                            // The loop stops before the last grid row. The first row with an empty
                            // barcode cell ends the loop through the break below, so rows after a
                            // gap are never saved.
                            for (int i = 0; i < satirSayisi - 1; i++)
                            {
                                // Convert.ToString turns a null cell into an empty string, so a
                                // null barcode cell also takes the "no data" branch.
                                if (Convert.ToString(dataGridView1.Rows[i].Cells[0].Value) != "")
                                {
                                    YardimciBarkod yb;
                                    Urunler _uruntanim;
                                    // Cell 6 is the pack size, meaning units per box. When it is
                                    // missing or not a number, x is 1 and quantities and prices
                                    // are used as they stand.
                                    if (!double.TryParse(
                                          dataGridView1.Rows[i].Cells[6].Value?.ToString(),
                                       out double x))
                                        x = 1;


                                    string barkod = dataGridView1.Rows[i].Cells[0].Value.ToString();

                                    // Barkod boşsa bu satırı atla
                                    if (string.IsNullOrEmpty(barkod)) continue;

                                    // Per-unit price for the row: cell 4 divided by the pack size.
                                    // For example, 60 with x = 12 gives 5, formatted as "5.00" in
                                    // the current culture.
                                    double birimFiyat = Convert.ToDouble(dataGridView1.Rows[i].Cells[4].Value) / x;
                                    string numberAsString = birimFiyat.ToString("F2");
                                    if (!BasKaSubeCheckBox.Checked)
                                    {
                                        // An auxiliary barcode in the local table is swapped for
                                        // the main barcode it points to (KontakBarkod) before the
                                        // product lookup, so a product scanned under a second code
                                        // updates the same record.
                                        if (istocdbcon.YardimciBarkod.Any(a => a.YBarkod == barkod))
                                        {
                                            yb = istocdbcon.YardimciBarkod.Where(a => a.YBarkod == barkod).FirstOrDefault();
                                            barkod = yb.KontakBarkod;
                                        }


                                        _uruntanim = istocdbcon.Urunler.Where(a => a.UrunBarkod == barkod).FirstOrDefault();
                                    }
                                    else
                                    {
                                        if (istocdbcon.YardimciBarkod.Any(a => a.YBarkod == barkod))
                                        {
                                            yb = istocdbcon.YardimciBarkod.Where(a => a.YBarkod == barkod).FirstOrDefault();
                                            barkod = yb.KontakBarkod;
                                        }
                                       
                                      

                                        _uruntanim = istocdbcon.Urunler.Where(a => a.UrunBarkod == barkod).FirstOrDefault();



                                        // In branch mode, the barcode is mapped again through the
                                        // server's auxiliary table after the local product lookup.
                                        // The report rows and any new product use this mapped
                                        // code, and a product the local lookup missed is looked up
                                        // again under it.
                                        if (context.YardimciBarkod.Any(a => a.YBarkod == barkod))
                                        {
                                            yb = context.YardimciBarkod.Where(a => a.YBarkod == barkod).FirstOrDefault();
                                            barkod = yb.KontakBarkod;
                                            if (_uruntanim == null) _uruntanim = istocdbcon.Urunler.Where(a => a.UrunBarkod == barkod).FirstOrDefault();
                                        }
                                    }
                                    // A product that is already known has its stock and prices
                                    // updated. Otherwise the else branch creates a new product and
                                    // checks for its image.
                                    if (_uruntanim != null)
                                    {
                                        // A null stock value fails the "is double" test. In that
                                        // case stock starts at the incoming amount instead of
                                        // adding to nothing.
                                        if (!(_uruntanim.StokMiktari is double))
                                        {
                                            _uruntanim.StokMiktari = Convert.ToDouble(dataGridView1.Rows[i].Cells[2].Value) * x;
                                            _uruntanim.MaximumSeviye = Convert.ToDouble(dataGridView1.Rows[i].Cells[2].Value) * x;
                                        }
                                        else
                                        {
                                            // Incoming stock is the grid quantity times the pack
                                            // size. For example, 3 boxes of 12 add 36 units, while
                                            // MaximumSeviye is set to this delivery's 36 and not
                                            // to the running stock.
                                            _uruntanim.StokMiktari = _uruntanim.StokMiktari + (Convert.ToDouble(dataGridView1.Rows[i].Cells[2].Value) * x);
                                            _uruntanim.MaximumSeviye = Convert.ToDouble(dataGridView1.Rows[i].Cells[2].Value) * x;
                                        }


                                        // Existing products always switch to the unit "ADET" here,
                                        // whereas new products take their unit from cell 3.
                                        _uruntanim.Birim = "ADET";
                                        _uruntanim.KutuiciAdet = Convert.ToDouble(x);

                                        // Purchase price per unit is the row total before VAT
                                        // (cell 5) divided by the units received, rounded to two
                                        // places. For example, 120 / (2 boxes × 12) = 5.00.
                                        var totalPriceExclVat = Convert.ToDouble(dataGridView1.Rows[i].Cells[5].Value);
                                        var quantity = Convert.ToDouble(dataGridView1.Rows[i].Cells[2].Value);
                                        if ((quantity > 0) && (x > 0))
                                        {
                                            _uruntanim.AlisFiyati = Math.Round((totalPriceExclVat / (quantity * x)), 2);
                                        }
                                        else
                                        {
                                            // With a zero or negative quantity or pack size the
                                            // division is skipped, and cell 4 is used as the
                                            // purchase price as it stands.
                                            _uruntanim.AlisFiyati = Convert.ToDouble(dataGridView1.Rows[i].Cells[4].Value);
                                        }
                                        _uruntanim.Grup1 = comboBoxFirma.Text;
                                        _uruntanim.KdvTutari = Convert.ToDouble(numberAsString) * 0;
                                        var fiyat = Convert.ToDouble(dataGridView1.Rows[i].Cells[7].Value);

                                        // çıkmadan fiyat değişapıp yapmasın
                                        if (checkBoxEtiketCikmadanFiyatDEgisme.Checked != true)
                                        {
                                            // This only runs when the "don't change price before
                                            // the label prints" box is clear. When that box is
                                            // checked, the stored sale prices stay untouched.
                                            if (FiyatDusmesin.Checked == true)
                                            {
                                                //sadece fiyatı arttırsın.
                                                if (_uruntanim.SatisFiyati1 < fiyat)
                                                {
                                                    // In this mode a price is only ever raised. For
                                                    // example, stored 40 and grid 45 gives 45, while
                                                    // stored 50 and grid 45 leaves 50 and skips the tier
                                                    // prices and the label flag below.
                                                    _uruntanim.SatisFiyati1 = fiyat;

                                                    if (fiyat2comboBox.Text != "0")
                                                    {
                                                        // Each tier price is the base price plus the
                                                        // percentage chosen in its combo box. For example,
                                                        // 10 on a base of 50 gives (100 + 10) / 100 × 50 =
                                                        // 55. The text "0" copies the base price unchanged.
                                                        _uruntanim.SatisFiyati2 = (100 + 1 * Convert.ToDouble(fiyat2comboBox.Text)) / 100 * _uruntanim.SatisFiyati1;
                                                    }
                                                    else
                                                        _uruntanim.SatisFiyati2 = _uruntanim.SatisFiyati1;

                                                    if (fiyat3comboBox.Text != "0")
                                                    {
                                                        _uruntanim.SatisFiyati3 = (100 + 1 * Convert.ToDouble(fiyat3comboBox.Text)) / 100 * _uruntanim.SatisFiyati1;
                                                    }
                                                    else
                                                        _uruntanim.SatisFiyati3 = _uruntanim.SatisFiyati1;

                                                    if (fiyat4comboBox.Text != "0")
                                                    {
                                                        _uruntanim.SatisFiyati4 = (100 + 1 * Convert.ToDouble(fiyat4comboBox.Text)) / 100 * _uruntanim.SatisFiyati1;
                                                    }
                                                    else
                                                        _uruntanim.SatisFiyati4 = _uruntanim.SatisFiyati1;





                                                    // This marks the product for a new shelf label, both
                                                    // when the price rises in raise-only mode and
                                                    // whenever the price is overwritten in the other
                                                    // mode.
                                                    _uruntanim.Aciklama = "Etiket Çıkacak";

                                                    // An empty branch number only shows a warning and
                                                    // does not stop the row. The product changes are
                                                    // still saved locally further down.
                                                    if (SubeNoTextBox.Text != "")
                                                    {
                                                        int subeno = Convert.ToInt32(SubeNoTextBox.Text);

                                                        _uruntanim.Tarih = DateTime.Now;
                                                        context.SaveChanges();
                                                    }
                                                    else
                                                    {
                                                        MessageBox.Show("Şube Numarası Girin !");

                                                    }
                                                }
                                            }
                                            else
                                            {
                                                //fiyatı hem arttırsın hemde azaltsın
                                                _uruntanim.SatisFiyati1 = fiyat;

                                                // Same tier rule as in raise-only mode. Here the
                                                // base is always the grid price, so tiers can go
                                                // down as well as up.
                                                if (fiyat2comboBox.Text != "0")
                                                {


                                                    _uruntanim.SatisFiyati2 = (100 + 1 * Convert.ToDouble(fiyat2comboBox.Text)) / 100 * _uruntanim.SatisFiyati1;

                                                }
                                                else _uruntanim.SatisFiyati2 = _uruntanim.SatisFiyati1;

                                                if (fiyat3comboBox.Text != "0")
                                                {
                                                    _uruntanim.SatisFiyati3 = (100 + 1 * Convert.ToDouble(fiyat3comboBox.Text)) / 100 * _uruntanim.SatisFiyati1;

                                                }
                                                else _uruntanim.SatisFiyati3 = _uruntanim.SatisFiyati1;

                                                if (fiyat4comboBox.Text != "0")
                                                {
                                                    _uruntanim.SatisFiyati4 = (100 + 1 * Convert.ToDouble(fiyat4comboBox.Text)) / 100 * _uruntanim.SatisFiyati1;

                                                }
                                                else _uruntanim.SatisFiyati4 = _uruntanim.SatisFiyati1;

                                                _uruntanim.Aciklama = "Etiket Çıkacak";

                                                if (SubeNoTextBox.Text != "")
                                                {
                                                    int subeno = Convert.ToInt32(SubeNoTextBox.Text);
                                                    _uruntanim.Tarih = DateTime.Now;
                                                    context.SaveChanges();
                                                }
                                                else
                                                {
                                                    MessageBox.Show("Şube Numarası Girin !");

                                                }

                                            }
                                        }



                                        // These stamps run for every existing product, whatever
                                        // the price checkboxes say. The SaveChanges that follows
                                        // is what writes the stock, price and label changes made
                                        // above to the local database.
                                        _uruntanim.Tarih = DateTime.Now;
                                        _uruntanim.GirisTarihi = DateTime.Now;
                                        _uruntanim.Kullanici = KullaniciAdlabel.Text;
                                        _uruntanim.kayitKontrol = false;
                                        _uruntanim.islemTarih = DateTime.Now;
                                        istocdbcon.SaveChanges();

                                        // Each grid row also gets its own report line in the local
                                        // StokGirisRaporUrunler table, tied to the slip by the
                                        // negated number.
                                        StokGirisRaporUrunler urungiris = new StokGirisRaporUrunler();

                                        urungiris.Barkod = barkod;
                                        urungiris.Ad = _uruntanim.UrunAdi;
                                        // The name is cut to 45 characters before it is
                                        // upper-cased. A product with no name would throw here.
                                        if (urungiris.Ad.Length > 45)
                                        {
                                            urungiris.Ad = urungiris.Ad.Substring(0, 45);
                                        }
                                        urungiris.Ad = urungiris.Ad.ToUpper();

                                        // The report price is the higher of the stored and grid
                                        // prices in raise-only mode. After a raise at the top of
                                        // this branch, both sides are equal to the grid price.
                                        // Otherwise the grid price is reported even when the label
                                        // checkbox kept the stored price unchanged.
                                        if (FiyatDusmesin.Checked)
                                        {
                                            if (_uruntanim.SatisFiyati1 < fiyat)
                                            {
                                                urungiris.Fiyat = fiyat;
                                            }
                                            else
                                            {
                                                urungiris.Fiyat = _uruntanim.SatisFiyati1;
                                            }
                                        }
                                        else
                                        {
                                            urungiris.Fiyat = fiyat;
                                        }

                                        // For existing products Miktar is the grid quantity cut
                                        // down to a whole number, not multiplied by the pack size.
                                        // Tutar is cell 4 as it stands.
                                        urungiris.Miktar = (int)Convert.ToDouble(dataGridView1.Rows[i].Cells[2].Value);
                                        urungiris.Tutar = Convert.ToDouble(dataGridView1.Rows[i].Cells[4].Value);
                                        urungiris.Birim = _uruntanim.Birim;
                                        urungiris.FisNo = (-islemNo);
                                        urungiris.FirmaAdiG1 = comboBoxFirma.Text;
                                        urungiris.KategoriG2 = "Seçilmedi";
                                        urungiris.SiparisDurumu = 0;
                                        urungiris.KabulOnayTarihi = DateTime.Now;
                                        urungiris.UrunKabul = "0";
                                        urungiris.SiparisOnay = 3;
                                        // A product without a stored image name falls back to
                                        // "<barcode>.jpg", the same name new products get.
                                        if (_uruntanim.ResimUrl != null)
                                        {
                                            urungiris.ResimUrl = _uruntanim.ResimUrl;
                                        }
                                        else
                                        {
                                            urungiris.ResimUrl = barkod + ".jpg";
                                        }
                                        urungiris.islemTarih = DateTime.Now;

                                        istocdbcon.StokGirisRaporUrunler.Add(urungiris);
                                        istocdbcon.SaveChanges();
                                    }
                                    else
                                    {
                                        //resim stoklarda yok internetten resim gelmeyebilir kontrol ediliyor.

                                        HttpWebRequest requestpic = (HttpWebRequest)WebRequest.Create("https://urunresim.example/uploads/urunresimleri/" + barkod + ".jpg");

                                        // When GetResponse gets a 4xx or 5xx status or hits the
                                        // timeout, it throws a WebException, so those cases land
                                        // in the catch below.
                                        requestpic.Method = "GET";
                                        // Without redirects, a 3xx answer comes back as a response
                                        // rather than an exception. Its non-OK status then
                                        // triggers the image fetch below.
                                        requestpic.AllowAutoRedirect = false;
                                        requestpic.Timeout = 5000; // tercihe göre 3–10 sn

                                        try
                                        {
                                            // Only a 200 response whose content type starts with
                                            // "image" counts as an existing picture. Anything else
                                            // hands the barcode and the chosen work mode to
                                            // islemler.Hangikisiyapilacak, and its result is
                                            // discarded.
                                            using (var resp = (HttpWebResponse)requestpic.GetResponse())
                                            {
                                                // Nadir durumlarda 200 dışı ya da içerik image değilse de marketten çekmeyi dene
                                                if (resp.StatusCode != HttpStatusCode.OK ||
                                                    !resp.ContentType.StartsWith("image", StringComparison.OrdinalIgnoreCase))
                                                {
                                                     // Stok görselini yoksa servisten çek
                                                    _ = islemler.Hangikisiyapilacak(CalismaSekliCombobox.Text, barkod, 1);
                                                }
                                            }
                                        }
                                        catch (WebException)
                                        {
                                            // 404/timeout gibi durumlarda da deneyelim
                                            _ = islemler.Hangikisiyapilacak(CalismaSekliCombobox.Text, barkod, 1);
                                        }

                                        // The new product is built from the grid row and saved to
                                        // the local database.
                                        Urunler _urunKaydet = new Urunler();

                                        _urunKaydet.UrunBarkod = barkod;
                                       // The name is upper-cased before it is cut to 95
                                       // characters, a wider limit than the 45 used on report
                                       // lines.
                                       _urunKaydet.UrunAdi = dataGridView1.Rows[i].Cells[1].Value.ToString().ToUpper();
                                        if (_urunKaydet.UrunAdi.Length > 95)
                                        {
                                            _urunKaydet.UrunAdi = _urunKaydet.UrunAdi.Substring(0, 95);
                                        }

                                        // Stock and maximum level both start at boxes × pack size.
                                        // For example, 2 boxes of 6 give 12.
                                        _urunKaydet.StokMiktari = Convert.ToDouble(dataGridView1.Rows[i].Cells[2].Value) * x;
                                        _urunKaydet.MaximumSeviye = Convert.ToDouble(dataGridView1.Rows[i].Cells[2].Value) * x;
                                        // The unit comes from cell 3, unlike existing products,
                                        // which are forced to "ADET". A null cell throws here.
                                        _urunKaydet.Birim = dataGridView1.Rows[i].Cells[3].Value.ToString();
                                        var totalPriceExclVat = Convert.ToDouble(dataGridView1.Rows[i].Cells[5].Value);
                                        var quantity = Convert.ToDouble(dataGridView1.Rows[i].Cells[2].Value);
                                        // Same purchase-price rule as for existing products: row
                                        // total before VAT divided by units, rounded to two
                                        // places, with cell 4 as the fallback.
                                        if ((quantity > 0) && (x > 0))
                                        {
                                            _urunKaydet.AlisFiyati = Math.Round((totalPriceExclVat / (quantity * x)), 2);
                                        }
                                        else
                                        {
                                            _urunKaydet.AlisFiyati = Convert.ToDouble(dataGridView1.Rows[i].Cells[4].Value);
                                        }
                                        _urunKaydet.KdvTutari = Convert.ToDouble(dataGridView1.Rows[i].Cells[4].Value) * 0;
                                        // New products always start with a VAT rate of 20 and a
                                        // critical level of 1, whatever the supplier row says.
                                        _urunKaydet.KdvOrani = 20;
                                        _urunKaydet.Grup1 = comboBoxFirma.Text;
                                        _urunKaydet.Grup2 = "Seçilmedi";
                                        _urunKaydet.Aciklama = "";
                                        _urunKaydet.KritikSeviye = 1;
                                        _urunKaydet.KutuiciAdet = Convert.ToDouble(x);
                                        double fiyatdegeri = 0;
                                        // The combo box text picks one of two rounding helpers for
                                        // the base sale price from cell 7. Both helpers take text,
                                        // so the value passes through Convert.ToString in the
                                        // current culture.
                                        if (comboBoxYuvarla.Text == "5TL ve Katları")
                                        {
                                            fiyatdegeri = islemler.Yuvarla5inKatlari(Convert.ToString(dataGridView1.Rows[i].Cells[7].Value));
                                        }
                                        else
                                        {
                                            fiyatdegeri = islemler.tamsayiyayuvarla(Convert.ToString(dataGridView1.Rows[i].Cells[7].Value));
                                        }

                                        _urunKaydet.SatisFiyati1 = fiyatdegeri;


                                        // Tier prices are computed from the already rounded base
                                        // and then rounded again with the same helper. For
                                        // example, 10 on a base of 50 is passed in as the text of
                                        // 55.
                                        if (fiyat2comboBox.Text != "0")
                                        {
                                            if (comboBoxYuvarla.Text == "5TL ve Katları")
                                            {
                                                _urunKaydet.SatisFiyati2 =
                                                    islemler.Yuvarla5inKatlari(Convert.ToString((100 + Convert.ToDouble(fiyat2comboBox.Text)) / 100 * fiyatdegeri));
                                            }
                                            else
                                            {
                                                _urunKaydet.SatisFiyati2 =
                                                    islemler.tamsayiyayuvarla(Convert.ToString((100 + Convert.ToDouble(fiyat2comboBox.Text)) / 100 * fiyatdegeri));
                                            }
                                        }
                                        else
                                        {
                                            _urunKaydet.SatisFiyati2 = fiyatdegeri;
                                        }



                                        if (fiyat3comboBox.Text != "0")
                                        {
                                            if (comboBoxYuvarla.Text == "5TL ve Katları")
                                            {
                                                _urunKaydet.SatisFiyati3 =
                                                    islemler.Yuvarla5inKatlari(Convert.ToString((100 + Convert.ToDouble(fiyat3comboBox.Text)) / 100 * fiyatdegeri));
                                            }
                                            else
                                            {
                                                _urunKaydet.SatisFiyati3 =
                                                    islemler.tamsayiyayuvarla(Convert.ToString((100 + Convert.ToDouble(fiyat3comboBox.Text)) / 100 * fiyatdegeri));
                                            }
                                        }
                                        else
                                        {
                                            _urunKaydet.SatisFiyati3 = fiyatdegeri;
                                        }



                                        if (fiyat4comboBox.Text != "0")
                                        {
                                            if (comboBoxYuvarla.Text == "5TL ve Katları")
                                            {
                                                _urunKaydet.SatisFiyati4 =
                                                    islemler.Yuvarla5inKatlari(Convert.ToString((100 + Convert.ToDouble(fiyat4comboBox.Text)) / 100 * fiyatdegeri));
                                            }
                                            else
                                            {
                                                _urunKaydet.SatisFiyati4 =
                                                    islemler.tamsayiyayuvarla(Convert.ToString((100 + Convert.ToDouble(fiyat4comboBox.Text)) / 100 * fiyatdegeri));
                                            }
                                        }
                                        else
                                        {
                                            _urunKaydet.SatisFiyati4 = fiyatdegeri;
                                        }




                                        // The margin box was required to be non-empty at the start
                                        // of the save, but a non-numeric value still throws here.
                                        _urunKaydet.KarOrani = Convert.ToDouble(FirmaKarOranitextBox7.Text);

                                        _urunKaydet.Tarih = DateTime.Now;
                                        _urunKaydet.GirisTarihi = DateTime.Now;
                                        _urunKaydet.Kullanici = KullaniciAdlabel.Text;
                                        _urunKaydet.kayitKontrol = false;
                                        _urunKaydet.islemTarih = DateTime.Now;
                                        // The image name is always "<barcode>.jpg" for new
                                        // products, whether or not the check above found a
                                        // picture.
                                        _urunKaydet.ResimUrl = barkod + ".jpg";
                                        istocdbcon.Urunler.Add(_urunKaydet);
                                        istocdbcon.SaveChanges();

                                        StokGirisRaporUrunler urungiris = new StokGirisRaporUrunler();

                                        urungiris.Barkod = barkod;
                                        urungiris.Ad = _urunKaydet.UrunAdi.ToUpper();
                                        if (urungiris.Ad.Length > 45)
                                        {
                                            urungiris.Ad = urungiris.Ad.Substring(0, 45);
                                        }

                                        urungiris.Fiyat = _urunKaydet.SatisFiyati1;
                                        // Unlike the report line for an existing product, Miktar
                                        // here is in units: boxes × pack size. Convert.ToInt32
                                        // rounds half to even, so 2.5 becomes 2.
                                        urungiris.Miktar = Convert.ToInt32(Convert.ToDouble(dataGridView1.Rows[i].Cells[2].Value) * x);
                                        // For new products Tutar holds the per-unit purchase price
                                        // rather than the cell 4 value used for existing products.
                                        urungiris.Tutar = _urunKaydet.AlisFiyati;
                                        urungiris.Birim = _urunKaydet.Birim;
                                        urungiris.FisNo = (-islemNo);
                                        urungiris.FirmaAdiG1 = comboBoxFirma.Text;
                                        urungiris.KategoriG2 = _urunKaydet.Grup2;
                                        urungiris.KabulOnayTarihi = DateTime.Now;
                                        urungiris.UrunKabul = "0";

                                        urungiris.SiparisOnay = 3;
                                        urungiris.islemTarih = DateTime.Now;
                                        urungiris.ResimUrl = barkod + ".jpg";

                                        istocdbcon.StokGirisRaporUrunler.Add(urungiris);
                                        istocdbcon.SaveChanges();


                                    }
                                    // This runs once per saved row and marks the server list entry
                                    // at "uploads/UrunList/" plus secilenResim as "Giriş Yapıldı".
                                    // When no entry matches, SaveChanges simply has nothing of
                                    // this kind to write.
                                    var urunliste = context.FirmaResimBilgiler.FirstOrDefault(r => r.ResimUrl == "uploads/UrunList/" + secilenResim);

                                    if (urunliste != null) urunliste.List = "Giriş Yapıldı";
                                    context.SaveChanges();


                                }
                                else
                                {
                                    // A blank barcode row before the end shows this message and
                                    // ends the loop. The summary and the hand-off below still run
                                    // for the rows already saved.
                                    MessageBox.Show("Girilecek Veri Yok");
                                    break;
                                }

                            }

                            // The summary is matched under either sign of the slip number. No
                            // match creates a new record, and a match updates it in the else
                            // branch, so saving the same slip again adds to one summary instead of
                            // creating a second.
                            if (!istocdbcon.IslemOzet.Any(x => x.IslemNo == islemNo || x.IslemNo == (-islemNo)))
                            {
                                IslemOzet islemozet = new IslemOzet();
                                // Like the report rows, the summary is stored under the negated
                                // slip number. The new record takes FisTutari, which was read from
                                // FisTutarTextBox.
                                islemozet.IslemNo = -islemNo;
                                islemozet.Firma = comboBoxFirma.Text;
                                islemozet.AlisFiyatiToplam = FisTutari;

                                // Supplier debt is kept as text in Xpat10, with empty text read as
                                // 0. A typed name with no firm record has no balance, so the
                                // payment question is skipped for it.
                                var firma = istocdbcon.Firma.Where(r => r.FirmaAdi == comboBoxFirma.Text).FirstOrDefault();
                                var fisborcu = firma?.Xpat10;
                                if (string.IsNullOrEmpty(fisborcu))
                                {
                                    fisborcu = "0"; // varsayılan değer
                                }
                                if (firma != null && MessageBox.Show("Bu Fişin Toptancıya Ödemesi Yapıldı mı?"
                                    , "Ödeme Kontrolü",
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question) == DialogResult.No)
                                {
                                    // Answering "No" lowers the firm's stored balance by the
                                    // receipt total. For example, "1500" and a total of 400 give
                                    // "1100", written back as text in the current culture.
                                    firma.Xpat10 = Convert.ToString((Convert.ToDouble(fisborcu) - Convert.ToDouble(FisTutari)));
                                }

                                // ToplamAdet is copied from a form field. On a later save of the
                                // same slip, the update branch adds to this value.
                                islemozet.ToplamAdet = ToplamAdet;
                                islemozet.Kullanci = KullaniciAdlabel.Text;
                                islemozet.Tarih = DateTime.Now;
                                islemozet.Gider = FisTutari;
                                islemozet.OdemeSekli = "Stok Giriş işlemi";

                                // In branch mode, the summary is written to the server with the
                                // branch number. Otherwise it goes to the local database. The
                                // supplier balance is saved locally in both cases.
                                if (BasKaSubeCheckBox.Checked == false)
                                {
                                    istocdbcon.IslemOzet.Add(islemozet);
                                    istocdbcon.SaveChanges();
                                }
                                else
                                {
                                    string sube = SubeNoTextBox.Text;
                                    islemozet.Sube = sube;
                                    context.IslemOzet.Add(islemozet);
                                    context.SaveChanges();
                                    istocdbcon.SaveChanges();
                                }
                                // When the list came from the server, its entry at
                                // islemYapilanListe is marked "Girildi". A missing entry would
                                // throw on the assignment.
                                if (ServerListeResim == 1)
                                {
                                    var firmaresim = context.FirmaResimBilgiler.Where(a => a.ResimUrl == islemYapilanListe).FirstOrDefault();
                                    firmaresim.List = "Girildi";
                                    context.SaveChanges();
                                }



                                if (comboBoxFirma.Text != null)
                                {

                                    // Every server report row with this firm name is reset, not
                                    // only the rows of this slip. The Where/ToList result is never
                                    // null, so the check below always passes.
                                    var liste = context.StokGirisRaporUrunler.Where(a => a.FirmaAdiG1 == comboBoxFirma.Text).ToList();
                                    if (liste != null)
                                    {
                                        foreach (var item in liste)
                                        {
                                            item.SiparisOnay = 3;
                                            item.SiparisDurumu = 0;
                                        }
                                        context.SaveChanges();
                                    }
                                }
                            }
                            else
                            {
                                // This re-save path updates the existing summary in the local
                                // database only, even in branch mode.
                                var islemozet = istocdbcon.IslemOzet.Where(x => x.IslemNo == islemNo || x.IslemNo == (-islemNo)).FirstOrDefault();

                                if (islemozet != null)
                                {


                                    // The summary's number is set to its negated form, whichever
                                    // sign it was found under.
                                    islemozet.IslemNo = -islemNo;
                                    var firma = istocdbcon.Firma.Where(r => r.FirmaAdi == comboBoxFirma.Text).FirstOrDefault();
                                    var fisborcu = firma?.Xpat10;

                                    if (string.IsNullOrEmpty(fisborcu))
                                    {
                                        fisborcu = "0";
                                    }
                                    // The payment question is asked again on every re-save for a
                                    // recorded firm. Each "No" reduces the supplier balance by the
                                    // full receipt total once more.
                                    if (firma != null && MessageBox.Show("Bu Fişin Toptancıya Ödemesi Yapıldı mı?"
                                       , "Ödeme Kontrolü",
                                       MessageBoxButtons.YesNo,
                                       MessageBoxIcon.Question) == DialogResult.No)
                                    {
                                        // The payment question is asked again on each re-save, and
                                        // each "No" takes the full total off the balance once
                                        // more.
                                        firma.Xpat10 = Convert.ToString((Convert.ToDouble(fisborcu) - Convert.ToDouble(FisTutari)));
                                    }
                                    // This path takes the total from ToplamTextBox, while the
                                    // create path uses FisTutari from FisTutarTextBox.
                                    islemozet.AlisFiyatiToplam = Convert.ToDouble(ToplamTextBox.Text);
                                    // The item count adds up across saves: a summary holding 20
                                    // items that is saved again with ToplamAdet = 5 becomes 25.
                                    islemozet.ToplamAdet = islemozet.ToplamAdet + ToplamAdet;
                                    islemozet.Kullanci = KullaniciAdlabel.Text;
                                    islemozet.Tarih = DateTime.Now;
                                    // Gider takes the same receipt total as AlisFiyatiToplam.
                                    islemozet.Gider = islemozet.AlisFiyatiToplam;
                                    islemozet.OdemeSekli = "Stok Giriş işlemi";

                                    istocdbcon.SaveChanges();



                                    if (ServerListeResim == 1)
                                    {
                                        var firmaresim = context.FirmaResimBilgiler.Where(a => a.ResimUrl == islemYapilanListe).FirstOrDefault();
                                        firmaresim.List = "Girildi";
                                        context.SaveChanges();
                                    }


                                    if (comboBoxFirma.Text != null)
                                    {

                                        var liste = context.StokGirisRaporUrunler.Where(a => a.FirmaAdiG1 == comboBoxFirma.Text).ToList();
                                        if (liste != null)
                                        {
                                            foreach (var item in liste)
                                            {
                                                item.SiparisOnay = 3;
                                                item.SiparisDurumu = 0;
                                            }
                                            context.SaveChanges();
                                        }
                                    }
                                }
                            }

                            // The total is passed on only when this list's firm matches the one
                            // recorded in ListeGirFirma or that field holds "Bos". Any other firm
                            // passes 0.
                            if (ListeGirFirma == comboBoxFirma.Text || ListeGirFirma == "Bos")
                            {
                                double toplam = 0;
                                // Dots are removed and the text is then parsed as Turkish, where
                                // the comma is the decimal mark. For example, "1.234,56" becomes
                                // 1234.56. Text that fails to parse gives 0, and the result is
                                // rounded to two places.
                                f.FisToplam = Math.Round(double.TryParse(ToplamTextBox.Text?.Replace(".", "")
                                       , System.Globalization.NumberStyles.Number
                                       , new System.Globalization.CultureInfo("tr-TR")
                                       , out toplam) ? toplam : 0, 2);
                            }
                            else
                            {
                                f.FisToplam = 0;
                            }
                            // The firm name is always passed on, even when the total was set to 0.
                            f.ListeGirilenFirma = comboBoxFirma.Text;

                            MessageBox.Show("Yeni ürünler kayıt edildi , Mevcut olan ürünler güncellendi!");


                            // The form closes only after a complete save. The early-return and
                            // message branches keep it open so the list can be corrected.
                            this.Close();
                        }
                    }
                    else
                    {
                        // This message belongs to the context null check. A constructed context is
                        // never null, so this branch never runs.
                        MessageBox.Show("internet Bağlantısını kontrol edip tekrar deneyin ! Kayıt yapılamadı");
                    }

                }

            }
            else
            {
                // This branch covers an empty grid and a last filled row with any blank required
                // cell.
                MessageBox.Show("Bilgileri Eksiksiz girin , Özellikle Son Satırdaki bilgilerin tamamının oldu olduğuna emin olun !");
            }
        }
    }
}
