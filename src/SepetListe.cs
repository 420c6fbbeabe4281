/*
 * Shows open baskets from the server database and lists the lines of the chosen basket with prices
 * and tax. On load, settings and the price tier are read from the local database, the item grid's
 * seven columns are built, and the upper grid gets one row per order number whose status is not
 * "Sipariş Tamamlandı". Clicking a row there loads its customer, then rebuilds the item grid and
 * merges lines that share a barcode. If the customer is missing locally in the order branch, it is
 * first copied from the server. Toplam, kdv and the three total boxes are recomputed on each
 * click, and the order branch writes the chosen tier's price back to the server basket rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using TextBox = System.Windows.Forms.TextBox;

namespace telmeTia
{

    public partial class SepetListe : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.ComboBox comboBoxFilitre;
        /// <summary>
        /// Holds the selected order number as text; it is "0" after Load and after a click on a
        /// basket row that has no order number.
        /// </summary>
        private System.Windows.Forms.Label labelislemNo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        /// <summary>
        /// Upper grid bound to the basket groups built in Grid5Doldur; its column names come from
        /// that method's anonymous type.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView5;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button SatisYapButton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox ToplamTextBox;
        private System.Windows.Forms.Panel panel6;
        public System.Windows.Forms.Button SFiyat1Buton;
        public System.Windows.Forms.Button SatisFiyat2Buton;
        public System.Windows.Forms.Button SatisFiyat3Buton;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        public System.Windows.Forms.Button SatisFiyat4Buton;
        private System.Windows.Forms.Label MusteriAdiLabel;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.TextBox NakitTextBox;
        private System.Windows.Forms.TextBox KartTextBox;
        public System.Windows.Forms.Button button2;
        public System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label bakiyeLabel;
        private System.Windows.Forms.Label bakiyeLabel8;
        private System.Windows.Forms.Label MusidLabel;
        private System.Windows.Forms.ComboBox YaziciTuruComboBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem siparişiİptalEtToolStripMenuItem;
        private System.Windows.Forms.CheckBox FaturaKesCheckBox;
        private System.Windows.Forms.Panel panel8;
        public System.Windows.Forms.Button button12;
        private System.Windows.Forms.Label label8;
        public System.Windows.Forms.Button button7;
        public System.Windows.Forms.Button button9;
        public System.Windows.Forms.Button button10;
        public System.Windows.Forms.Button button11;
        private System.Windows.Forms.Label label7;
        public System.Windows.Forms.Button button6;
        public System.Windows.Forms.Button button5;
        public System.Windows.Forms.Button button4;
        public System.Windows.Forms.Button button3;
        private System.Windows.Forms.CheckBox yazcheckBox;
        private System.Windows.Forms.Label SatisLabel;
        /// <summary>
        /// Item grid whose seven columns InitializeSepetGrid rebuilds; the click handler reads and
        /// writes them by index 0 to 6.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn UBarkod;
        private System.Windows.Forms.DataGridViewTextBoxColumn UAdi;
        private System.Windows.Forms.DataGridViewTextBoxColumn UMiktar;
        private System.Windows.Forms.DataGridViewTextBoxColumn Birim;
        private System.Windows.Forms.DataGridViewTextBoxColumn NetFiyat;
        private System.Windows.Forms.DataGridViewTextBoxColumn Fiyat;
        private System.Windows.Forms.DataGridViewTextBoxColumn Tutar;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem seçiliSatırıSilToolStripMenuItem;
        private System.Windows.Forms.CheckBox checkBoxKargo;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.TextBox textBoxKDV;
        private System.Windows.Forms.TextBox textBoxGenelToplam;
        private System.Windows.Forms.ToolStripMenuItem sepetiSpiarişeDönüştürToolStripMenuItem;
        private System.Windows.Forms.RichTextBox SiparisNotuRichTextBox;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button button13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button button14;
        private System.Windows.Forms.TextBox textBoxiskonto;
        /// <summary>
        /// Its text picks the price tier "1" to "4" in the order branch of the click handler; Load
        /// sets it from the ENTEGRE row's KurulumNo.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxB2Bfiyat;
        private System.Windows.Forms.Label label13;

        /// <summary>
        /// Looked up once, when the form is constructed, by the Name key of the application's open
        /// forms; the indexer yields null if no open form has that name.
        /// </summary>
        Form1 f = (Form1)System.Windows.Forms.Application.OpenForms["Form1"];



        /// <summary>
        /// Key used to find this computer's own row in the local Bilgisayar table during Load.
        /// </summary>
        string bilgisayarAdi = Environment.MachineName;
        /// <summary>
        /// Customer number of the basket last clicked; starts as "0" and is set from the server
        /// Sepet row's musteriNo before the local customer lookup.
        /// </summary>
        string Musid = "0";
        private int htiRowindex = -1;
        private int htiColindex = -1;
        private int _rightClickRowIndex = -1;
        private double iskontoOrani = 1.00;
        /// <summary>
        /// Kept as is when Load finds no "ENTEGRE" row; otherwise replaced by that row's
        /// ServerBaglanti, just as vegaVarmi is replaced by its YerelBaglanti.
        /// </summary>
        private string VegaDosyaYolu = "C:";
        private string vegaVarmi = "0";
        private PrintDocument pd = new PrintDocument();


        /// <summary>
        /// Net total of the lines shown in dataGridView1, before tax; reset to 0 at the start of
        /// every click on dataGridView5 and then summed line by line.
        /// </summary>
        double Toplam;
        string siparisDurumu;
        /// <summary>
        /// Tax amount, 20 percent of Toplam rounded to two decimals, set by the click handler.
        /// </summary>
        double kdv;
        double genelToplam;


        public SepetListe()
        {
            InitializeComponent();
        }

        private void splitContainer1_Panel2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

        }



        /// <summary>
        /// Builds the item grid by hand with seven text columns in a fixed order: 0 barcode, 1
        /// name, 2 quantity, 3 unit, 4 net price, 5 unit price, 6 line total. Grid5Doldur and the
        /// click handler depend on these positions, and Rows.Add in the handler passes its values
        /// in the same order.
        /// </summary>
        private void InitializeSepetGrid()
        {


            dataGridView1.Columns.Clear();         // Düzen tamamen elle
            dataGridView1.AutoGenerateColumns = false;

            dataGridView1.Columns.Add("UBarkod", "Barkod");
            dataGridView1.Columns.Add("UAdi", "Ürün Adı");
            dataGridView1.Columns.Add("UMiktar", "Miktar");
            dataGridView1.Columns.Add("Birim", "Birim");
            dataGridView1.Columns.Add("NetFiyat", "Net Fyt");
            dataGridView1.Columns.Add("Fiyat", "Birim Fyt");
            dataGridView1.Columns.Add("Tutar", "Tutar");
            // The += adds one more subscription on each call; Load calls this method once, so the
            // editing handler runs once per event.
            dataGridView1.EditingControlShowing +=
                new DataGridViewEditingControlShowingEventHandler(
                    this.dataGridView1_EditingControlShowing);
            // DataPropertyName alanlarını KATMA; otomatik bağlama yok
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

        }



        /// <summary>
        /// Settings are read from the local database before the grids are built. The item grid's
        /// columns are created before the basket list fill marks some of them read-only, and
        /// customer sync starts last.
        /// </summary>
        private void SepetListe_Load(object sender, EventArgs e)
        {

            using (drasatro_prinovikDBEntities1 sqlContext = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
            using (prinovikDBEntities localContext = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                // Bu bilgisayarın kaydını çekiyoruz
                var bilgisayar = localContext.Bilgisayar.FirstOrDefault(a => a.BilgisayarAdi == bilgisayarAdi);

               
                // Bilgisayar tablosundan sabit bir kaydı çekiyoruz
                var veriler = localContext.Bilgisayar.FirstOrDefault(a => a.BilgisayarAdi == "ENTEGRE");

                // Kayıt varsa, ilgili alanları aktar
                if (veriler != null)
                {
                    // These settings come from a shared row named "ENTEGRE", not from this
                    // machine's row; without it the field defaults "C:" and "0" stay and the tier
                    // box keeps its designer text.
                    VegaDosyaYolu = veriler.ServerBaglanti;
                    vegaVarmi = veriler.YerelBaglanti;
                    // KurulumNo becomes the tier text that the order branch of the click handler
                    // switches on; only "1" to "4" select a price.
                    comboBoxB2Bfiyat.Text = veriler.KurulumNo.ToString();


                }





                // The printer type comes from this machine's own row, found by bilgisayarAdi
                // above.
                YaziciTuruComboBox.Text = bilgisayar.YaziciTuru;
                labelislemNo.Text = "0";

                // Only row Id 1 of SatisFiyatButon names the four price buttons. Any is checked
                // first, so SingleOrDefault runs only when that row exists; without it the
                // captions stay as designed.
                int butonID = 1;
                comboBoxFilitre.SelectedIndex = 0;
                // SQL’de bu butonun var olduğunu önce kontrol edin
                if (localContext.SatisFiyatButon.Any(a => a.Id == butonID))
                {
                    // Buraya geldiğinizde EF kesinlikle bir kayıt bulmuş demektir
                    var kayit = localContext.SatisFiyatButon
                                           .Where(a => a.Id == butonID)
                                           .SingleOrDefault();


                    SFiyat1Buton.Text = kayit.Fiyat1;
                    SatisFiyat2Buton.Text = kayit.Fiyat2;
                    SatisFiyat3Buton.Text = kayit.Fiyat3;
                    SatisFiyat4Buton.Text = kayit.Fiyat4;


                }

            }



            // Without the seven columns that InitializeSepetGrid adds, Grid5Doldur's access to
            // dataGridView1.Columns[6] would throw ArgumentOutOfRangeException.
            InitializeSepetGrid();
            Grid5Doldur();
            MusteriSenkronBaslat();
            

        }
      
        /// <summary>
        /// Fills the upper grid with one row per order number among the server basket rows whose
        /// sparisDurumu is not "Sipariş Tamamlandı", then locks the item grid's computed columns.
        /// For example, rows for orders A, A and B give two grid rows, A and B. The anonymous
        /// type's property names become the grid's column names, and the click handler reads cells
        /// by "SiparisNo", "SepetDurumu" and "MusteriAdi", so renaming them changes what that
        /// handler finds.
        /// </summary>
        private void Grid5Doldur()
        {

            // The date, basket status and customer name come from the group's first row. No
            // ordering is given, so which row that is isn't fixed, and if an order's rows differ,
            // only one of their values is shown.
            using (drasatro_prinovikDBEntities1 sqlContext = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
            using (prinovikDBEntities localContext = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                // Sepetteki ürünleri sipariş no'ya göre grupluyoruz ve her grup için bilgi alıyoruz
                var sepetGruplari = sqlContext.Sepet.Where(a => a.sparisDurumu != "Sipariş Tamamlandı")
                                                    .GroupBy(a => a.sparisNo); // sepetNo, sipariş numarasına karşılık geliyor

                // Verileri almak için doğru biçimde bir liste oluşturuyoruz
                var gridData = sepetGruplari.Select(g => new
                {
                    SiparisNo = g.Key, // sparisNo
                    Tarih = g.FirstOrDefault().Tarih ?? DateTime.Now, // Tarih (eğer null ise bugünün tarihi kullanılır)
                    SepetDurumu = g.FirstOrDefault().SepetDurumu, // Sepet Durumu
                    MusteriAdi = g.FirstOrDefault().MusteriAdi // Müşteri Adı
                }).ToList(); // Veriler artık bir liste olarak alınacak

                // Sonuçları DataGridView'ye bağlıyoruz
                dataGridView5.DataSource = gridData;
            
        }
      

            // DataGridView'in sütunlarını ayarlıyoruz
           
            dataGridView1.Columns[0].ReadOnly = true; // Barkod sütunu
            // Together with column 0, columns 1, 3 and 6 become read-only, so only quantity (2),
            // net price (4) and unit price (5) stay editable in the item grid.
            dataGridView1.Columns[1].ReadOnly = true; // Ürün Adı sütunu
            dataGridView1.Columns[3].ReadOnly = true; // Birim sütunu
            dataGridView1.Columns[6].ReadOnly = true; // Tutar sütunu
                                                      // Kullanıcının yeni satır eklemesini kapatıyoruz
            dataGridView1.AllowUserToAddRows = false;
        }


       



        /// <summary>
        /// Rebuilds the item grid and totals for the clicked upper-grid row. A row with an order
        /// number lists that order's server lines at the tier in comboBoxB2Bfiyat and saves the
        /// prices back. A row without one but with status "Sepette" lists that customer's lines at
        /// SatisFiyati1 without saving. Any other click only clears the grid and the net total.
        /// </summary>
        private void dataGridView5_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Cleared before any branch, so a click that loads nothing still drops the previous
            // basket's total.
            Toplam = 0;
            dataGridView1.Rows.Clear();
            dataGridView1.Refresh();

            // A header click gives RowIndex -1 and ends in the final else branch, as does a row
            // that has neither an order number nor the status "Sepette".
            if (e.RowIndex >= 0
                && dataGridView5.Rows[e.RowIndex].Cells["SiparisNo"].Value != null)
            {
                using (drasatro_prinovikDBEntities1 sqlContext = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
                using (prinovikDBEntities localContext = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                {
                    string siparisNo = dataGridView5.Rows[e.RowIndex].Cells["SiparisNo"].Value.ToString();
                    labelislemNo.Text = siparisNo.ToString();

                    string islemNo = labelislemNo.Text;

                    // Sepet kaydını EF tarafından aldık
                    var sepetF = sqlContext.Sepet
                                           .FirstOrDefault(a => a.sparisNo == islemNo);

                    if (sepetF != null)
                    {
                        // Only the first server row of the order is read for the customer number,
                        // and its Kargo field is shown in the order note box.
                        MusidLabel.Text = sepetF.musteriNo;
                        Musid = MusidLabel.Text;
                        SiparisNotuRichTextBox.Text = sepetF.Kargo;

                        // Müşteri kaydını EF ile alalım
                        var musteriF = localContext.Musteriler
                                                   .FirstOrDefault(a => a.musteriNo == Musid);

                        // The local customer table is tried first; the server table is queried
                        // only when no local row matches.
                        if (musteriF != null)
                        {
                            MusteriAdiLabel.Text = musteriF.MusteriAdi;

                            // Bakiye hesaplama
                            if (musteriF.Bakiye.HasValue)
                                bakiyeLabel8.Text = Convert.ToDecimal(musteriF.Bakiye).ToString("F2");
                            else
                                bakiyeLabel8.Text = "0";
                        }
                        else
                        {
                            // Müşteriyi Sql üzerinden EF ile çekip Musteriler tablosuna ekle
                            var sqlMusteri = sqlContext.Musteriler
                                                       .FirstOrDefault(a => a.musteriNo == Musid);

                            // The server customer is copied field by field into the local table
                            // and saved at once, so the next click on this customer finds it
                            // locally.
                            if (sqlMusteri != null)
                            {
                                var yeniMusteri = new Musteriler()
                                {
                                    musteriNo = sqlMusteri.musteriNo,
                                    MusteriAdi = sqlMusteri.MusteriAdi,
                                    CepTelefon = sqlMusteri.CepTelefon,
                                    VergiNumarasi = sqlMusteri.VergiNumarasi,
                                    VergiDairesi = sqlMusteri.VergiDairesi,
                                    Adres = sqlMusteri.Adres,
                                    Sehir = sqlMusteri.Sehir,
                                    ilce = sqlMusteri.ilce,
                                    Ulke = sqlMusteri.Ulke,
                                    Grup1 = sqlMusteri.Grup1,
                                    Grup2 = sqlMusteri.Grup2,
                                    Grup3 = sqlMusteri.Grup3,
                                    Bakiye = sqlMusteri.Bakiye,
                                    Risklimit = sqlMusteri.Risklimit,
                                    FiyatSecenegi = sqlMusteri.FiyatSecenegi,
                                    Doviz = sqlMusteri.Doviz,
                                    Aciklama = sqlMusteri.Aciklama,
                                    Unvan = sqlMusteri.Unvan,
                                    FirmaAdi = sqlMusteri.FirmaAdi,
                                    sifre = sqlMusteri.sifre,
                                    FaturaAdres = sqlMusteri.FaturaAdres,
                                    email = sqlMusteri.email
                                };

                                // Yerel DB’ye ekliyoruz
                                localContext.Musteriler.Add(yeniMusteri);
                                localContext.SaveChanges(); // Kaydet

                                // Şimdi bakiye vs. tekrar gösterelim
                                musteriF = yeniMusteri;
                                if (musteriF != null)
                                {
                                    MusteriAdiLabel.Text = musteriF.MusteriAdi;
                                    if (musteriF.Bakiye.HasValue)
                                        bakiyeLabel8.Text = Convert.ToDecimal(musteriF.Bakiye).ToString("F2");
                                    else
                                        bakiyeLabel8.Text = "0";
                                }
                            }
                            else
                            {
                                // Müşteri ne Sql ne de Local tablolarda varsa
                                MusteriAdiLabel.Text = "Müşteri Bulunamadı";
                                // With no customer in either table, the balance shows "0", but the
                                // order's lines are still listed below.
                                bakiyeLabel8.Text = "0";
                            }
                        }

                        // --- Sepetteki ürünlere göre grid dolduruluyor ---
                        var sepetUrunleri = sqlContext.Sepet
                                                      .Where(a => a.sparisNo == islemNo)
                                                      .ToList();

                        dataGridView1.Rows.Clear();
                        foreach (var item in sepetUrunleri)
                        {
                            string barkod = item.Barkod;
                            // Names longer than 44 characters are cut to their first 44 for
                            // display; the stored name is not changed.
                            string urunAdi = (item.UrunAdi.Length > 44)
                                                ? item.UrunAdi.Substring(0, 44)
                                                : item.UrunAdi;
                            // A null quantity becomes 0, which the check below then rejects.
                            int miktar = item.Miktar.GetValueOrDefault();

                            // “localContext.Urunler” ile barkod eşleştirelim
                            var urun = localContext.Urunler
                                                   .FirstOrDefault(a => a.UrunBarkod == barkod);

                            // A line is skipped when its barcode is not in the local Urunler
                            // table, its quantity is zero or less, or SatisFiyati1 is not
                            // positive, even when another tier is selected. Skipped lines add
                            // nothing to Toplam and keep their old Fiyat1 and Fiyat2.
                            if (urun != null && urun.SatisFiyati1 > 0 && miktar > 0)
                            {
                                double uFiyat = 0;
                                // Any text other than "1" to "4" leaves uFiyat at 0. The line is
                                // then shown with price and total 0, adds nothing to Toplam, and 0
                                // is written into its Fiyat1 and Fiyat2.
                                switch (comboBoxB2Bfiyat.Text)
                                {
                                    case "1":
                                        uFiyat = Convert.ToDouble(urun.SatisFiyati1);
                                        break;
                                    case "2":
                                        uFiyat = Convert.ToDouble(urun.SatisFiyati2);
                                        break;
                                    case "3":
                                        uFiyat = Convert.ToDouble(urun.SatisFiyati3);
                                        break;
                                    case "4":
                                        uFiyat = Convert.ToDouble(urun.SatisFiyati4);
                                        break;
                                }

                                // Sepetteki satış fiyatını güncelliyoruz
                                item.Fiyat1 = uFiyat;
                                // These changes are made on entities tracked by sqlContext and are
                                // stored for all lines together by the SaveChanges call after the
                                // loop.
                                item.Fiyat2 = uFiyat;

                                // Example: a quantity of 3 at a tier price of 12.50 adds 37.50 to
                                // Toplam.
                                double toplam = miktar * uFiyat;
                                Toplam += toplam;

                                // Aynı barkod dataGridView1’de var mı?
                                var mevcutSatir = dataGridView1.Rows
                                    .Cast<DataGridViewRow>()
                                    .FirstOrDefault(r => !r.IsNewRow &&
                                                         r.Cells[0].Value?.ToString() == barkod);

                                // Lines with the same barcode are merged into one row. Example:
                                // lines of 2 and 3 units at 10 give one row with quantity 5 and
                                // total 50, while Toplam gets 20 and 30 added separately, the same
                                // 50.
                                if (mevcutSatir != null)
                                {
                                    // Miktarı artır
                                    int mevcutMiktar = 0;
                                    // The cell holds the int passed to Rows.Add; it is read back
                                    // through a string, and a value that fails to parse counts as
                                    // 0.
                                    int.TryParse(Convert.ToString(mevcutSatir.Cells[2].Value), out mevcutMiktar);
                                    int yeniMiktar = mevcutMiktar + miktar;

                                    mevcutSatir.Cells[2].Value = yeniMiktar;
                                    // Within one click, every line of a barcode gets the same
                                    // price, so both price columns keep their value and the total
                                    // becomes the summed quantity times that price.
                                    mevcutSatir.Cells[4].Value = uFiyat;
                                    mevcutSatir.Cells[5].Value = uFiyat;
                                    mevcutSatir.Cells[6].Value = yeniMiktar * uFiyat;
                                }
                                else
                                {
                                    // Values follow the column order built in InitializeSepetGrid;
                                    // the barcode and unit come from the local product row, not
                                    // from the basket line.
                                    dataGridView1.Rows.Add(
                                        urun.UrunBarkod,
                                        urunAdi,
                                        miktar,
                                        urun.Birim,
                                        uFiyat,
                                        uFiyat,
                                        miktar * uFiyat
                                    );
                                }
                            }
                        }

                        // Stores the Fiyat1 and Fiyat2 values set in the loop.
                        sqlContext.SaveChanges(); // Sepetteki Fiyat1 güncellemelerini kaydet

                        // KDV vs. hesaplat
                        kdv = Math.Round(Toplam * 0.20, 2);
                        // Example: a Toplam of 123.45 gives kdv = 24.69 and a grand total of
                        // 148.14. N2 shows two decimals with the current culture's separators.
                        textBoxKDV.Text = kdv.ToString("N2");
                        textBoxGenelToplam.Text = (kdv + Toplam).ToString("N2");
                        // Only kdv is rounded in value; Toplam and the grand total keep full
                        // precision and are rounded only in the boxes.
                        ToplamTextBox.Text = Toplam.ToString("N2");

                        int genislik = dataGridView1.Width;
                    }
                }
            }
            else
            {
                // DataGridView'de "Sepette" durumundaki bir satır seçildiyse
                if (e.RowIndex >= 0
                    && dataGridView5.Rows[e.RowIndex].Cells["SepetDurumu"].Value != null
                    && dataGridView5.Rows[e.RowIndex].Cells["SepetDurumu"].Value.ToString() == "Sepette")
                {
                    // Reached when the clicked row has no order number. Lines are matched by
                    // status "Sepette" and customer name only, so every such line under that name
                    // is listed together, whatever basket it came from.
                    // labelislemNo goes back to "0", so the sale and the print buttons do not
                    // act on the order that was open before.
                    labelislemNo.Text = "0";
                    using (drasatro_prinovikDBEntities1 sqlContext = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
                    using (prinovikDBEntities localContext = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                    {
                        string SepetDurumu = dataGridView5.Rows[e.RowIndex].Cells["SepetDurumu"].Value.ToString();
                        string MusteriAdi = dataGridView5.Rows[e.RowIndex].Cells["MusteriAdi"].Value.ToString();

                        // The first line with this status and customer name supplies the customer
                        // number; the lines themselves are fetched again below with the same
                        // filter.
                        var sd = sqlContext.Sepet
                                           .Where(a => a.SepetDurumu == SepetDurumu && a.MusteriAdi == MusteriAdi)
                                           .FirstOrDefault();

                        MusidLabel.Text = sd.musteriNo;
                        Musid = MusidLabel.Text;

                        // Müşteriyi al
                        var musteriSd = localContext.Musteriler
                                                   .FirstOrDefault(a => a.musteriNo == Musid);

                        // Unlike the order branch, a customer missing from the local table is not
                        // fetched from the server; the name label then shows "Müşteri Bulunamadı".
                        if (musteriSd != null)
                        {
                            MusteriAdiLabel.Text = musteriSd.MusteriAdi;
                            if (musteriSd.Bakiye.HasValue)
                                bakiyeLabel8.Text = Convert.ToDecimal(musteriSd.Bakiye).ToString("F2");
                            else
                                bakiyeLabel8.Text = "0";
                        }
                        else
                        {
                            MusteriAdiLabel.Text = "Müşteri Bulunamadı";
                            bakiyeLabel8.Text = "0";
                        }

                        // --- Sepetteki ürünlere göre grid doldur ---
                        var sepetUrunleriSd = sqlContext.Sepet
                                                        .Where(a => a.SepetDurumu == SepetDurumu && a.MusteriAdi == MusteriAdi)
                                                        .ToList();

                        dataGridView1.Rows.Clear();

                        foreach (var item in sepetUrunleriSd)
                        {
                            string barkod = item.Barkod;
                            string urunAdi = (item.UrunAdi.Length > 44)
                                                ? item.UrunAdi.Substring(0, 44)
                                                : item.UrunAdi;
                            int miktar = item.Miktar.GetValueOrDefault();

                            // localContext üzerinden Urunler tablosundan detayları bul
                            var urun = localContext.Urunler
                                                   .FirstOrDefault(a => a.UrunBarkod == barkod);

                            // Prices here always come from SatisFiyati1, whatever tier
                            // comboBoxB2Bfiyat holds, and the basket rows are neither changed nor
                            // saved in this branch.
                            if (urun != null && urun.SatisFiyati1 > 0 && miktar > 0)
                            {
                                double fiyat = Convert.ToDouble(urun.SatisFiyati1);
                                double tutar = miktar * fiyat;
                                // Example: 4 units at 2.50 add 10.00 to Toplam.
                                Toplam += tutar;

                                var mevcutSatir = dataGridView1.Rows
                                    .Cast<DataGridViewRow>()
                                    .FirstOrDefault(r => !r.IsNewRow &&
                                                         r.Cells[0].Value?.ToString() == barkod);

                                // Merging follows the same rule as the order branch: quantities of
                                // one barcode are summed and the row total is recomputed from the
                                // sum.
                                if (mevcutSatir != null)
                                {
                                    int mevcutMiktar = 0;
                                    int.TryParse(Convert.ToString(mevcutSatir.Cells[2].Value), out mevcutMiktar);
                                    int yeniMiktar = mevcutMiktar + miktar;

                                    mevcutSatir.Cells[2].Value = yeniMiktar;
                                    mevcutSatir.Cells[4].Value = fiyat;
                                    mevcutSatir.Cells[5].Value = fiyat;
                                    mevcutSatir.Cells[6].Value = yeniMiktar * fiyat;
                                }
                                else
                                {
                                    dataGridView1.Rows.Add(
                                        urun.UrunBarkod,
                                        urunAdi,
                                        miktar,
                                        urun.Birim,
                                        fiyat, fiyat,
                                        miktar * fiyat
                                    );
                                }
                            }
                        }

                        // Same 20 percent tax as the order branch, rounded to two decimals before
                        // the grand total is formed.
                        kdv = Math.Round(Toplam * 0.20, 2);
                        textBoxKDV.Text = kdv.ToString("N2");
                        textBoxGenelToplam.Text = (kdv + Toplam).ToString("N2");
                        ToplamTextBox.Text = Toplam.ToString("N2");

                        int genislik = dataGridView1.Width;


                    }
                }
                else
                {
                    // Geçerli bir satır seçilmediyse
                    dataGridView1.DataSource = null;
                    // DataSource is set to null first because clearing the rows of a bound grid
                    // throws; once the grid is unbound, Rows.Clear can run.
                    dataGridView1.Rows.Clear();
                    Toplam = 0;
                    // Only the net total box is cleared here; the tax and grand total boxes and
                    // the customer labels keep their previous text.
                    ToplamTextBox.Clear();
                }
            }
        }



     





    }
}
