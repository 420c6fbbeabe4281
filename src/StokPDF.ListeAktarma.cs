using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using ExcelDataReader;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;

namespace telmeTia
{
    partial class StokPDF
    {
        /// <summary>
        /// Acts only when ServerListeResim is 1. The first matching record not yet marked "Girildi"
        /// is saved before the list and images are reloaded, so the refreshed list already includes
        /// it. When nothing matches, nothing is shown.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            if (ServerListeResim == 1)
            {
                using (var db = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
                {
                    var kayit = db.FirmaResimBilgiler
                              .Where(a => a.ResimUrl == islemYapilanListe && a.List != "Girildi")
                              .FirstOrDefault();

                    if (kayit != null)
                    {
                        kayit.List = "Girildi";
                        db.SaveChanges();
                        MessageBox.Show("Liste Başarıyla kaldırıldı.");
                        GirilenListeCheckBox_CheckedChanged(sender, e);

                        serverResimYukle();
                    }
                }
            }
        }
        private void GirilenListeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking the other box raises its handler, which clears the combo's DataSource as
            // well.
            if (GirilenListeCheckBox.Checked)
                YerelListecheckBox.Checked = false;
            comboBoxFirma.DataSource = null;
            if (GirilenListeCheckBox.Checked)
            {

                List<string> urls = new List<string>();
                using (var dbx = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
                {
                    foreach (var url in GirilenListeCheckBox.Checked ? dbx.FirmaResimBilgiler.Where(a => a.List == "Girildi").ToList() : dbx.FirmaResimBilgiler.Where(a => a.List != "Girildi").ToList())
                    {
                        var girilenUrlTarih = url.ResimUrl;
                        // When magazaAdi is null, or absent from a URL, that URL is skipped. The
                        // combo shows the text between the first "_" after magazaAdi and ".jpg".
                        // For example, "x/ABC_liste1.jpg" with magazaAdi "ABC" gives "liste1".
                        var magazaIndex = magazaAdi == null ? -1 : girilenUrlTarih.IndexOf(magazaAdi);
                        var altCizgiIndex = magazaIndex == -1 ? -1 : girilenUrlTarih.IndexOf("_", magazaIndex);
                        var startIndex = altCizgiIndex == -1 ? -1 : altCizgiIndex + 1;
                        var endIndex = startIndex == -1 ? -1 : girilenUrlTarih.IndexOf(".jpg", startIndex);
                        if (startIndex != -1 && endIndex != -1)
                        {
                            string link = girilenUrlTarih.Substring(startIndex, endIndex - startIndex);
                            urls.Add(link);
                        }
                        else
                        {
                            Console.WriteLine("Geçersiz URL: " + girilenUrlTarih);
                        }

                    }

                    comboBoxFirma.DataSource = null;
                    // Distinct keeps one entry per extracted text. A null DisplayMember shows the
                    // strings themselves.
                    comboBoxFirma.DataSource = urls.Distinct().ToList();
                    comboBoxFirma.DisplayMember = null; // Sadece string yazdır
                    comboBoxFirma.Refresh();
                }

            }

        }
        private void YerelListecheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (YerelListecheckBox.Checked)
                GirilenListeCheckBox.Checked = false;
            comboBoxFirma.DataSource = null;
            if (YerelListecheckBox.Checked)
            {
                button5.Visible = false;
                buttonSelectImage.Visible = true;
                ResimSec.Visible = false;
                using (var dbx = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                {
                    var firmalarListe = dbx.Firma
                            .OrderBy(x => x.FirmaAdi)
                            .ToList();

                    comboBoxFirma.DataSource = null;
                    comboBoxFirma.DataSource = firmalarListe;
                    comboBoxFirma.DisplayMember = "FirmaAdi";
                    comboBoxFirma.Refresh();
                }
            }
            else
            {
                buttonSelectImage.Visible = false;
                ResimSec.Visible = true;
                button5.Visible = true;
            }

        }
        private void dataGridView1_CellClick_1(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;

            // Tüm satırlar normal hale getirilir
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                row.DefaultCellStyle.BackColor = Color.White;
                row.DefaultCellStyle.ForeColor = Color.Black;
                // A cell-level Style overrides the row's DefaultCellStyle, so column 10 has to be
                // reset and recoloured separately. The grid must have at least 11 columns.
                row.Cells[10].Style.BackColor = Color.Yellow;
                row.Cells[10].Style.ForeColor = Color.Black;
            }

            // Seçilen satır
            DataGridViewRow selectedRow = dataGridView1.Rows[e.RowIndex];

            // Satırın tüm hücrelerini kırmızı arka plan, beyaz yazı
            selectedRow.DefaultCellStyle.BackColor = Color.Red;
            selectedRow.DefaultCellStyle.ForeColor = Color.White;

            // 10. kolonu da aynı yap
            selectedRow.Cells[10].Style.BackColor = Color.Red;
            selectedRow.Cells[10].Style.ForeColor = Color.White;
        }
        private void indirimcheckBox_CheckedChanged(object sender, EventArgs e)
        {
            using (var dbx = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                // SingleOrDefault throws if more than one row has Id 2. With no such row, nothing
                // changes, the price boxes included.
                var yazdıginiBul = dbx.SatisFiyatButon.Where(a => a.Id == 2).SingleOrDefault();
                if (yazdıginiBul != null)
                {
                    if (indirimcheckBox.Checked == false)
                    {
                        yazdıginiBul.Fiyat1 = "0";
                        fiyat2comboBox.Text = yazdıginiBul.Fiyat2;
                        fiyat3comboBox.Text = yazdıginiBul.Fiyat3;
                        fiyat4comboBox.Text = yazdıginiBul.Fiyat4;
                    }
                    else
                    {
                        yazdıginiBul.Fiyat1 = "1";
                        fiyat2comboBox.Text = "0";
                        fiyat3comboBox.Text = "0";
                        fiyat4comboBox.Text = "0";
                    }

                    // Değişiklikleri DB'ye kaydet
                    dbx.SaveChanges();
                }
            }

        }
        private void comboBoxYuvarla_SelectedIndexChanged(object sender, EventArgs e)
        {
            using (prinovikDBEntities dbx = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                var yazdıginiBul = dbx.VeriKayit
                  .Where(a => a.Id == 1)
                  .SingleOrDefault();

                if (yazdıginiBul != null)
                {
                    // This text is compared with "5TL ve Katları" during the Excel import.
                    yazdıginiBul.FiyatYuvarla = comboBoxYuvarla.Text;
                    dbx.SaveChanges(); // Değişiklikleri DB'ye kaydet
                }
            }

        }
        private void button20KDV_Click(object sender, EventArgs e)
        {

            // The bound stops one short of Rows.Count, so the last grid row (the new-row slot when
            // adding rows is allowed) is never written. Rows with an empty column 0 are left
            // untouched.
            for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
            {
                DataGridViewRow satir = dataGridView1.Rows[i];
                if (satir.Cells[0].Value != null)
                {
                    satir.Cells[9].Value = "20";
                }
            }
            // The prompt text is replaced with a number before the totals are recomputed.
            if (comboBoxiskonto.Text == "iskonto Gir")
            {
                comboBoxiskonto.Text = "0";
            }
          
            FisTutariHesapla();
        }
        private void button10KDV_Click(object sender, EventArgs e)
        {

            for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
            {
                DataGridViewRow satir = dataGridView1.Rows[i];
                if (satir.Cells[0].Value != null)
                {
                    satir.Cells[9].Value = "10";
                }
            }
            if (comboBoxiskonto.Text == "iskonto Gir")
            {
                comboBoxiskonto.Text = "0";
            }
        
            FisTutariHesapla();
        }
        private void buttonKDVyok_Click(object sender, EventArgs e)
        {

            for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
            {
                DataGridViewRow satir = dataGridView1.Rows[i];
                if (satir.Cells[0].Value != null)
                {
                    satir.Cells[9].Value = "0";
                }
            }
            if (comboBoxiskonto.Text == "iskonto Gir")
            {
                comboBoxiskonto.Text = "0";
            }
         
            FisTutariHesapla();
        }    
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Text that is not a number, such as the "iskonto Gir" prompt, leaves the grid
            // unchanged. Parsing uses the current culture.
            if (!decimal.TryParse(comboBoxiskonto.Text, out decimal iskonto))
                return;

            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                if (row.IsNewRow) continue; // yeni satır boş geliyorsa

                // Kolon 0 → barkod kontrolü
                if (!string.IsNullOrWhiteSpace(Convert.ToString(row.Cells[0].Value)))
                {
                    row.Cells[8].Value = iskonto; // iskonto kolonu
                }
            }

            Hucreislem = "IskontoKDV";
            FisTutariHesapla();
            SatisFiyatlariniGuncelle();
        }
        private void FirmaKarOranitextBox7_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits pass, so the rate is a whole percentage with no sign or separator.
            // Control characters are let through so Backspace still works.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true; // Sadece rakamlara izin ver
            }
        }
        private async void button3_Click(object sender, EventArgs e)
        {
            pictureBoxUrlRobot.Visible = true;

            try
            {
                // Paneller
                panelButonlar.Visible = false;
                panel8.Visible = false;

                // Ana kontroller
                buttonListeyiStokGir.Visible = false;
                buttonListeyiAktar.Visible = true;

                // Yüklenme alanları
                panel6.Visible = true;
                panelB2B.Visible = true;

                // B2B sayfasını aç
                b2byiAc();

                // Her ihtimale karşı ek bekleme
                await Task.Delay(12000);

                pictureBoxUrlRobot.Visible = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Excel aktarım hatası:\n" + ex.Message);
            }
        }
        private async Task SonExceliBulVeGridDoldur(string klasor)
        {
            if (!Directory.Exists(klasor))
            {
                MessageBox.Show("Klasör bulunamadı: " + klasor);
                return;
            }

            // "*.xls*" matches both .xls and .xlsx. The most recently written file is taken.
            var dosyalar = new DirectoryInfo(klasor).GetFiles("*.xls*");
            var sonExcel = dosyalar.OrderByDescending(f => f.LastWriteTime).FirstOrDefault();

            if (sonExcel == null)
            {
                MessageBox.Show("Klasörde Excel yok: " + klasor);
                return;
            }

            await KartalSablon_ExceldenGridDoldur(sonExcel.FullName);
        }
        private async Task KartalSablon_ExceldenGridDoldur(string excelPath)
        {
            if (!File.Exists(excelPath))
            {
                MessageBox.Show("Excel bulunamadı: " + excelPath);
                return;
            }

            // ExcelDataReader needs the code-page encodings to read older .xls files. Registering
            // again on later imports has no further effect.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

            // excelYukleniyor lets buttonListeyiAktar_Click refuse a second import while this one
            // runs. turKontrol stays 0 until the finally block restores it.
            excelYukleniyor = true;

            // ⛔ Gridler arası manuel hesap akışı: event’leri bu aşamada güvenli kapat
            this.turKontrol = 0;

            try
            {
                dataGridView1.Rows.Clear();
                FisTutari = 0;

                // FileShare.ReadWrite lets the file open even while another process still holds it
                // for writing.
                using (var sourceDb = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                using (var stream = File.Open(excelPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (var reader = ExcelReaderFactory.CreateReader(stream))
                {
                    // Without a header row, sheet rows are indexed from 0. Item data starts at
                    // index 9, and the loop ends at a row whose first cell starts with "Sat" or
                    // whose barcode and name are both empty.
                    var ds = reader.AsDataSet(new ExcelDataSetConfiguration
                    {
                        ConfigureDataTable = _ => new ExcelDataTableConfiguration
                        {
                            UseHeaderRow = false
                        }
                    });

                    if (ds.Tables.Count == 0)
                    {
                        MessageBox.Show("Excel sayfası bulunamadı.");
                        return;
                    }

                    var table = ds.Tables[0];

                    int startRow = 9;
                    int r = startRow;

                    while (r < table.Rows.Count)
                    {
                        // Every 50 rows the loop yields, so the form can repaint. The continuation
                        // resumes on the UI thread, where the grid is touched.
                        if ((r - startRow) % 50 == 0)
                            await Task.Delay(1);

                        string ilkKolon = GetStr(table.Rows[r][0]);
                        if (ilkKolon.StartsWith("Sat", StringComparison.OrdinalIgnoreCase))
                            break;

                        string barkod = GetStr(table.Rows[r][1]);
                        decimal miktar = GetDec(table.Rows[r][2]);
                        string varyant = GetStr(table.Rows[r][3]);
                        string urunAdi = GetStr(table.Rows[r][4]);

                        if (string.IsNullOrWhiteSpace(barkod) && string.IsNullOrWhiteSpace(urunAdi))
                            break;

                        decimal alisNet = GetDec(table.Rows[r][7]);

                        int idx = dataGridView1.Rows.Add();
                        var newRow = dataGridView1.Rows[idx];

                        // A missing or shorter-than-3 barcode is replaced by a code built from the
                        // product name: each space-separated word becomes the sum of its character
                        // codes, the sums are joined and cut to 13 characters. For example, "AB C"
                        // gives 65+66=131 and 67, so "13167". A double space yields an empty word
                        // that adds "0" ("AB  C" gives "131067"). The same name always yields the
                        // same code, but different names can collide: "AB" and "BA" both give 131.
                        if (string.IsNullOrWhiteSpace(barkod) || barkod.Length < 3)
                        {
                            var liste = new List<string>();
                            foreach (var kelime in urunAdi.Split(' '))
                            {
                                int toplam = 0;
                                foreach (var karakter in kelime)
                                    toplam += karakter;
                                liste.Add(toplam.ToString());
                            }

                            string sonuc = string.Join("", liste);
                            if (sonuc.Length > 13) sonuc = sonuc.Substring(0, 13);
                            barkod = sonuc;
                        }

                        newRow.Cells[0].Value = barkod;
                        newRow.Cells[1].Value = urunAdi;
                        newRow.Cells[2].Value = miktar;
                        newRow.Cells[3].Value = varyant;

                        string barkodbul = barkod;

                        // An auxiliary barcode is mapped to its main KontakBarkod before the
                        // product lookup. The grid still shows the barcode as read.
                        var yBarkod = sourceDb.YardimciBarkod.FirstOrDefault(a => a.YBarkod == barkod);
                        if (yBarkod != null)
                            barkodbul = yBarkod.KontakBarkod;

                        var urun = sourceDb.Urunler.Where(a => a.UrunBarkod == barkodbul).FirstOrDefault();
                        if (urun != null)
                        {
                            if (urun.KutuiciAdet != null && urun.KutuiciAdet > 0)
                            {
                                newRow.Cells[6].Value = urun.KutuiciAdet;
                                newRow.Cells[10].Value = urun.SatisFiyati1;

                                // Column 4 is the per-piece cost: the row's net price divided by
                                // the pieces per box. For example, 120 / 12 = 10. Column 10 gets
                                // the product's sale price only in this branch.
                                newRow.Cells[4].Value = Convert.ToDouble(alisNet) / urun.KutuiciAdet;

                                newRow.Cells[8].Value = 0;
                                newRow.Cells[9].Value = 0;
                            }
                            else
                            {
                                newRow.Cells[6].Value = 1;
                                newRow.Cells[4].Value = alisNet;
                                newRow.Cells[8].Value = 0;
                                newRow.Cells[9].Value = 0;
                            }
                        }
                        else
                        {
                            newRow.Cells[6].Value = 1;
                            newRow.Cells[4].Value = alisNet;
                            newRow.Cells[8].Value = 0;
                            newRow.Cells[9].Value = 0;
                        }

                        // ✅ Tutarları anında yaz (para formatsız)
                        if (comboBoxYuvarla.Text == "5TL ve Katları")
                        {
                            // The sale price is net price × (1 + rate/100), rounded by the chosen
                            // mode. For example, 40 at rate 25 gives 50.00. It uses the whole net
                            // price, not the per-piece cost in column 4. FirmaKarOranitextBox7
                            // must hold a number here, or Convert.ToDecimal throws and the import
                            // stops.
                            newRow.Cells[7].Value =
                                islemler.Yuvarla5inKatlari(
                                    (alisNet * ((Convert.ToDecimal(FirmaKarOranitextBox7.Text) / 100m) + 1m))
                                    .ToString("F2")
                                );
                        }
                        else
                        {
                            newRow.Cells[7].Value =
                                islemler.tamsayiyayuvarla(
                                    (alisNet * ((Convert.ToDecimal(FirmaKarOranitextBox7.Text) / 100m) + 1m))
                                    .ToString("F2")
                                );
                        }

                        // The blue mark always tests the whole-number rounding, even when "5TL ve
                        // Katları" rounding was used above.
                        if (5 > Convert.ToDouble(islemler.tamsayiyayuvarla(
                                (alisNet * ((Convert.ToDecimal(FirmaKarOranitextBox7.Text) / 100m) + 1m))
                                .ToString("F2"))))
                        {
                            newRow.Cells[7].Style.BackColor = Color.Blue;
                        }

                        // Per-piece cost × quantity × pieces per box restores the net line amount.
                        // For example, 10 × 2 × 12 = 240, the same as 120 × 2.
                        decimal toplam2 =
                            GetDec(newRow.Cells[4].Value) *
                            GetDec(newRow.Cells[2].Value) *
                            GetDec(newRow.Cells[6].Value);

                        newRow.Cells[5].Value = toplam2.ToString("F2");
                        FisTutari += Convert.ToDouble(toplam2);

                        r++;
                    }
                }
            }
            finally
            {
                // Runs even on the early returns and on exceptions, so the flags are never left
                // set. A missing file returns before they are changed at all.
                this.turKontrol = 1;
                excelYukleniyor = false;
            }

            // ✅ Listede her şeyi YENİDEN hesapla
            currentColumnIndex = 2; // miktar değişti diye hesaplat
            // Reached only when the sheet was read. Column index 2 and "Miktar" make the
            // recalculation treat every row as if its quantity had changed.
            Hucreislem = "Miktar";
            FisTutariHesapla();
        }
        private string GetStr(object o)
        {
            return (o?.ToString() ?? "").Trim();
        }
        /// <summary>
        /// Numeric cell types are converted directly and never pass through culture parsing. Other
        /// types (long, short, DateTime) fall through to the string path.
        /// </summary>
        private decimal GetDec(object o)
        {
            if (o == null) return 0m;

            if (o is double d) return Convert.ToDecimal(d);
            if (o is float f) return Convert.ToDecimal(f);
            if (o is decimal m) return m;
            if (o is int i) return i;

            string s = o.ToString()?.Trim();
            if (string.IsNullOrWhiteSpace(s)) return 0m;

            var tr = System.Globalization.CultureInfo.GetCultureInfo("tr-TR");
            // tr-TR is tried first, so "1.234,50" reads as 1234.50. With NumberStyles.Any, though,
            // "12.5" also parses here as 125, because the dot is the tr-TR group separator. The
            // invariant attempt runs only for text that tr-TR rejects outright. Unparseable text
            // becomes 0.
            if (decimal.TryParse(s, System.Globalization.NumberStyles.Any, tr, out var d1)) return d1;

            var inv = System.Globalization.CultureInfo.InvariantCulture;
            if (decimal.TryParse(s, System.Globalization.NumberStyles.Any, inv, out var d2)) return d2;

            return 0m;
        }
        private void checkBoxWebdenListeAl_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxWebdenListeAl.Checked)
            {
                using (var dbx = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                {
                    var firmalarListe = dbx.Firma
                    .Where(x => x.XpatURL != null && x.b2bKullanici != null && x.b2bsifre != null)
                    .ToList();

                    comboBoxFirma.DataSource = null;
                    comboBoxFirma.DataSource = firmalarListe.Distinct().ToList();
                    comboBoxFirma.DisplayMember = "FirmaAdi";
                    comboBoxFirma.Text = "Liste Seçiniz";
                    comboBoxFirma.Refresh();
                    ListeGirFirma = f.ListeGirilenFirma;
                    TTutar = f.FisToplam;
                }
            }
            else
            {
                comboBoxFirma.DataSource = null;
                // DataSource must be null before Items.Clear, which throws while a data source is
                // bound.
                comboBoxFirma.Items.Clear(); // bazen yine de silinmiyor
                comboBoxFirma.Text = "LİSTE SEÇİNİZ";
            }

        }
        private bool ServerVarMi(out string hata)
        {
            hata = null;
            try
            {
                using (var db = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
                {
                    // A 3-second command timeout makes an unreachable server fail quickly. Any
                    // exception is reported as false, with its message.
                    db.Database.CommandTimeout = 3;
                    return db.Database.Exists();
                }
            }
            catch (Exception ex)
            {
                hata = ex.Message;
                return false;
            }
        }
        private async void b2byiAc()
        {
            if (!ServerVarMi(out var hata))
            {
                MessageBox.Show("Server bağlantısı yok.\n" + hata);
                return;
            }

            string KartalTicaretusername;
            string KartalTicaretpassword;
            string UrlyeGit;

            // ✅ using bloğu sadece DB okumak için, kapanınca DB'ye dokunmayacağız
            using (var yerel = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                var firma = yerel.Firma.FirstOrDefault(x => x.FirmaAdi == comboBoxFirma.Text);

                // XpatURL is not checked here. The context is disposed before any await, so no
                // database work spans the navigation.
                if (firma?.b2bKullanici == null || firma?.b2bsifre == null)
                {
                    MessageBox.Show("B2B kullanıcı / şifre bilgisi eksik.");
                    return;
                }

                KartalTicaretusername = firma.b2bKullanici;
                KartalTicaretpassword = firma.b2bsifre;
                UrlyeGit = firma.XpatURL;
            }

            // The WebView2 core must exist before NavigationCompleted and Source are used.
            await webView21.EnsureCoreWebView2Async(null);

            void OnNavCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
            {
                try
                {
                    // The handler unsubscribes first, so the login script runs once, for the first
                    // completed navigation only, and not again on the page reached after the login
                    // click.
                    webView21.NavigationCompleted -= OnNavCompleted;

                    // SerializeObject turns the credentials into quoted JavaScript string
                    // literals, so quotes or backslashes in them cannot break the script. The page
                    // is polled every 100 ms for up to 150 tries (about 15 s). It fills the fields
                    // only once an email field, a password field and a login button are all
                    // present.
                    var js = $@"
                (function () {{
                    const user = {JsonConvert.SerializeObject(KartalTicaretusername)};
                    const pass = {JsonConvert.SerializeObject(KartalTicaretpassword)};

                    const emailSelectors = [
                        'input[type=email]',
                        'input[name=email]',
                        'input#email',
                        'input[autocomplete=username]',
                        'input[autocomplete=email]',
                        'input[placeholder*=email]',
                        'input[placeholder*=Email]',
                        'input[placeholder*=Eposta]',
                        'input[placeholder*=Mail]'
                    ];

                    function firstExisting(sels){{
                        for (const s of sels){{
                            const el = document.querySelector(s);
                            if (el) return el;
                        }}
                        return null;
                    }}

                    let tries = 0;
                    const maxTries = 150; // ~15 sn

                    const timer = setInterval(() => {{
                        tries++;

                        const email = firstExisting(emailSelectors);
                        const pwd = document.querySelector('input[type=password]');
                        const login = Array.from(document.querySelectorAll('button,input[type=submit],a'))
                            .find(x => /login|sign in|oturum|giriş/i.test((x.innerText || x.value || '')));

                        if (email && pwd && login) {{
                            email.value = user;
                            pwd.value = pass;
                            login.click();
                            clearInterval(timer);
                        }} else if (tries > maxTries) {{
                            clearInterval(timer);
                        }}
                    }}, 100);
                }})();";

                    webView21.ExecuteScriptAsync(js);
                }
                catch
                {
                    // burada MessageBox yok ✅
                }
            }

            webView21.NavigationCompleted += OnNavCompleted;
            webView21.Source = new Uri("https://" + UrlyeGit);
        }
        private async void buttonListeyiAktar_Click(object sender, EventArgs e)
        {
            // Together with the disabled button, this prevents two imports from filling the grid
            // at once. The panels switch back only when no exception was thrown.
            if (excelYukleniyor) return;

            buttonListeyiAktar.Enabled = false;
            this.UseWaitCursor = true;

            try
            {
                await SonExceliBulVeGridDoldur(dosyayolu);

                panel6.Visible = false;
                panelB2B.Visible = false;

                panelButonlar.Visible = true;
                panel8.Visible = true;
                buttonListeyiStokGir.Visible = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Excel aktarım hatası:\n" + ex.Message);
            }
            finally
            {
                buttonListeyiAktar.Enabled = true;
                this.UseWaitCursor = false;
            }
        }
        private void buttonVazgec_Click(object sender, EventArgs e)
        {

            panel6.Visible = false;
            panelB2B.Visible = false;

            panelButonlar.Visible = true;
            panel8.Visible = true;
            buttonListeyiStokGir.Visible = true;
        }
        private void FiyatDusmesin_CheckedChanged(object sender, EventArgs e)


        {

            using (prinovikDBEntities dbx = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                var yazdıginiBul = dbx.Bilgisayar.FirstOrDefault(x => x.BilgisayarAdi == "ENTEGRE");
                // Both flag handlers share the single "ENTEGRE" row and create it on first use.
                // Timer1 and Timer2 hold the checkbox state as 1 or 0.
                if (yazdıginiBul == null)
                {
                    // Eğer kayıt yoksa yeni bir kayıt ekleyelim
                    yazdıginiBul = new Bilgisayar
                    {
                        BilgisayarAdi = "ENTEGRE"
                    };
                    dbx.Bilgisayar.Add(yazdıginiBul);
                }

                // FiyatDusmesin checkbox'ın değerini ayarla
                yazdıginiBul.Timer1 = FiyatDusmesin.Checked ? 1 : 0;

                // Değişiklikleri veritabanına kaydet
                dbx.SaveChanges();
            }
        }
        private void checkBoxEtiketCikmadanFiyatDEgisme_CheckedChanged(object sender, EventArgs e)
        {
            using (prinovikDBEntities dbx = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                var yazdıginiBul = dbx.Bilgisayar.FirstOrDefault(x => x.BilgisayarAdi == "ENTEGRE");
                if (yazdıginiBul == null)
                {
                    // Eğer kayıt yoksa yeni bir kayıt ekleyelim
                    yazdıginiBul = new Bilgisayar
                    {
                        BilgisayarAdi = "ENTEGRE"
                    };
                    dbx.Bilgisayar.Add(yazdıginiBul);
                }

                // checkBoxEtiketCikmadanFiyatDEgisme checkbox'ın değerini ayarla
                yazdıginiBul.Timer2 = checkBoxEtiketCikmadanFiyatDEgisme.Checked ? 1 : 0;

                // Değişiklikleri veritabanına kaydet
                dbx.SaveChanges();
            }
        }
        private void dataGridView1_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            // Only column 4 gets tr-TR parsing, with a comma as the decimal separator. For
            // example, "12,5" becomes 12.50. Text that fails to parse falls back to the grid's
            // default parsing.
            if (e.ColumnIndex != 4 || e.RowIndex < 0 || e.Value == null)
                return;

            var tr = System.Globalization.CultureInfo.GetCultureInfo("tr-TR");

            if (decimal.TryParse(
                    e.Value.ToString().Trim(),
                    System.Globalization.NumberStyles.Number,
                    tr,
                    out decimal d))
            {
                e.Value = (e.DesiredType == typeof(string))
                    ? d.ToString("F2", tr)
                    : Convert.ChangeType(d, e.DesiredType, tr);

                e.ParsingApplied = true;
            }
        }
        private void FirmaKarOranitextBox7_TextChanged(object sender, EventArgs e)
        {
            // Runs on every keystroke, so prices follow each partial rate.
            SatisFiyatlariniGuncelle();
        }
        private void dataGridView1_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Satır geçerli mi?
            if (e.RowIndex < 0) return;

            // BARKOD KOLONU (0 numaralı kolon) düzenleniyorsa engelleme gereği yok
            if (e.ColumnIndex == 0)
                return;

            // Kolon 0 (barkod) boşsa düzenlemeye izin verme
            string barkod = Convert.ToString(dataGridView1.Rows[e.RowIndex].Cells[0].Value)?.Trim();

            if (string.IsNullOrWhiteSpace(barkod))
            {
                e.Cancel = true; // Yazmaya izin verme!

                MessageBox.Show(
                    "Barkod bilgisi olmadan bu satıra yazamazsınız!",
                    "Barkod Uyarısı",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                );
            }
        }
        private void buttonFisGetir_Click(object sender, EventArgs e)
        {
            if (pictureBox1.Image == null)
            {
                MessageBox.Show("Gösterilecek fiş resmi bulunamadı.");
                return;
            }

            Form fisForm = new Form();
            fisForm.Text = "Fiş Görüntüleme - " + comboBoxFirma.Text;
            fisForm.WindowState = FormWindowState.Normal;
            fisForm.Size = new Size(800, 900);
            fisForm.StartPosition = FormStartPosition.CenterScreen;
            // KeyPreview lets Escape reach the form even while the picture box has focus.
            fisForm.KeyPreview = true;
            fisForm.BackColor = Color.White;
            fisForm.ShowInTaskbar = false;

            PictureBox fisResim = new PictureBox();
            fisResim.Dock = DockStyle.Fill;
            fisResim.SizeMode = PictureBoxSizeMode.Zoom;
            // A copy is shown, so disposing it when the form closes leaves pictureBox1.Image
            // intact.
            fisResim.Image = new Bitmap(pictureBox1.Image); // orijinalini koru

            fisForm.Controls.Add(fisResim);

            // Yakınlaştırma için değişkenler
            Point fareKonumu = Point.Empty;
            bool yakinlastir = false;

            fisResim.MouseMove += (s, ev) =>
            {
                fareKonumu = ev.Location;
                yakinlastir = true;
                fisResim.Invalidate(); // Yakınlaştırmayı güncelle
            };

            fisResim.MouseLeave += (s, ev) =>
            {
                yakinlastir = false;
                fisResim.Invalidate();
            };

            fisResim.Paint += (s, ev) =>
            {
                if (!yakinlastir || fisResim.Image == null)
                    return;

                // 🔴 Görselin PictureBox içindeki gerçek gösterim alanını al
                Rectangle pbRect = GetImageRectangleInPictureBox(fisResim);

                // Eğer fare bu alanın dışındaysa, lens çizme
                if (!pbRect.Contains(fareKonumu))
                    return;

                // 🔴 Fare konumunu resim koordinatlarına dönüştür
                float oranX = (float)fisResim.Image.Width / pbRect.Width;
                // An empty pbRect contains no point, so the check above returns before these
                // divisions. Each ratio is image pixels per screen pixel. For example, a 1600 px
                // wide image shown at 800 gives 2.
                float oranY = (float)fisResim.Image.Height / pbRect.Height;

                float resimX = (fareKonumu.X - pbRect.X) * oranX;
                float resimY = (fareKonumu.Y - pbRect.Y) * oranY;

                // Lens boyutu (ekran üzerindeki görünür kutu)
                int lensWidth = 450;
                int lensHeight = 250;

                // Yakınlaştırma oranı
                float zoom = 3f;

                // Kaynak alanı (resimdeki yakınlaştırılacak alan)
                float srcWidth = lensWidth * oranX / zoom;
                // At 3× zoom the 450×250 lens shows a third of its size in screen terms. With
                // oranX = 2, that is 300 image pixels across.
                float srcHeight = lensHeight * oranY / zoom;

                RectangleF srcRect = new RectangleF(
                    resimX - srcWidth / 2f,
                    resimY - srcHeight / 2f,
                    srcWidth,
                    srcHeight
                );

                // Lens çizim alanı (ekrandaki gösterildiği yer)
                int destX = Math.Max(0, Math.Min(fareKonumu.X - lensWidth / 2, fisResim.Width - lensWidth));
                // The lens is kept inside the control. A control smaller than the lens pins it at
                // 0.
                int destY = Math.Max(0, Math.Min(fareKonumu.Y - lensHeight / 2, fisResim.Height - lensHeight));
                Rectangle destRect = new Rectangle(destX, destY, lensWidth, lensHeight);

                // Yakınlaştırmalı resmi çiz
                ev.Graphics.FillRectangle(Brushes.White, destRect);
                // The white fill shows wherever the source area falls outside the image near its
                // edges.
                ev.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

                ev.Graphics.DrawImage(
                    fisResim.Image,
                    destRect,
                    srcRect,
                    GraphicsUnit.Pixel
                );
                using (Pen cerceve = new Pen(Color.Black, 3))
                {
                    ev.Graphics.DrawRectangle(cerceve, destRect);
                }
            };

            fisForm.KeyDown += (s, ev) =>
            {
                if (ev.KeyCode == Keys.Escape)
                    fisForm.Close();
            };

            fisForm.FormClosed += (s, ev) =>
            {
                fisResim.Image?.Dispose();
            };

            fisForm.Show(this); // Aynıda Açılsın
        }
    }
}
