using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace telmeTia
{
    /// <summary>
    /// Prints a server order (the Sepet lines of one order number) on A4 through A4Yazici.
    /// </summary>
    internal class MobilA4Yazdir
    {
        private Dictionary<int, float> sutunlar;
        private string baslik, firmaBilgileri, adres, telefon, islem, stunuTopla, kdvToplam, genelToplam;
        private List<int> f2FormatliSutunlar;
        private int satirYuksekligi;

        /// <summary>
        /// The settings are kept as given and reused on every print.
        /// </summary>
        public MobilA4Yazdir(Dictionary<int, float> sutunlar, string baslik, string firmaBilgileri, string adres, string telefon,
            string islem, string stunuTopla, string kdvToplam, string genelToplam, List<int> f2FormatliSutunlar, int satirYuksekligi)
        {
            this.sutunlar = sutunlar;
            this.baslik = baslik;
            this.firmaBilgileri = firmaBilgileri;
            this.adres = adres;
            this.telefon = telefon;
            this.islem = islem;
            this.stunuTopla = stunuTopla;
            this.kdvToplam = kdvToplam;
            this.genelToplam = genelToplam;
            this.f2FormatliSutunlar = f2FormatliSutunlar;
            this.satirYuksekligi = satirYuksekligi;
        }

        /// <summary>
        /// Builds a six-column grid from the server basket lines of one order and hands it to
        /// A4Yazici. Tutar is Fiyat × Miktar; for example 4 at 2.5 gives 10. A null price or
        /// quantity leaves Tutar empty.
        /// </summary>
        public void YazdirDbden(string sparisNo)
        {
            var grid = new DataGridView();
            grid.RowTemplate.Height = satirYuksekligi;
            grid.ColumnCount = 6;
            string[] basliklar = { "Barkod", "Ürün Adı", "Miktar", "Stok", "Fiyat", "Tutar" };
            for (int i = 0; i < 6; i++) grid.Columns[i].HeaderText = basliklar[i];
            // With no widths given, every column is printed at these widths.
            if (sutunlar.Count == 0)
                sutunlar = new Dictionary<int, float> { { 0, 110f }, { 1, 300f }, { 2, 60f }, { 3, 60f }, { 4, 80f }, { 5, 90f } };

            // The lines are copied into the grid before the context closes. An order with no lines
            // still reaches A4Yazici with an empty grid.
            using (var db = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
            {
                foreach (var satir in db.Sepet.Where(x => x.sparisNo == sparisNo).ToList())
                    grid.Rows.Add(satir.Barkod, satir.UrunAdi, satir.Miktar, satir.Stok, satir.Fiyat, satir.Fiyat * satir.Miktar);
            }

            new A4Yazici(grid, sutunlar, baslik, firmaBilgileri, adres, telefon, islem, stunuTopla, kdvToplam, genelToplam, f2FormatliSutunlar).Yazdir();
        }
    }
}
