using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;

namespace telmeTia
{
    public partial class StokPDF : Form
    {
        /// <summary>
        /// Kutuiçi Adedi <= 0 ise KutuiciAdet = 1 yapar.
        /// </summary>
        private void KutuiciAdetKontrol(int rowIndex)
        {
            // Row index may come from an event or loop, so anything outside the grid's rows is
            // ignored.
            if (rowIndex < 0 || rowIndex >= dataGridView1.Rows.Count) return;

            DataGridViewRow row = dataGridView1.Rows[rowIndex];
            // The trailing new row holds no product and must not be filled.
            if (row.IsNewRow) return;

            string barkodu = System.Convert.ToString(row.Cells[0].Value)?.Trim();
            if (string.IsNullOrWhiteSpace(barkodu)) return;

            // Box quantity used when the product is missing or has a stored box quantity of zero
            // or less: the row's own (a dozen line's 12), or 1 when it has none above zero.
            if (!double.TryParse(System.Convert.ToString(row.Cells[6].Value), out double gecici) || gecici <= 0) gecici = 1;

            using (var entities = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                // YardimciBarkod’a bak
                var yardimci = entities.YardimciBarkod.FirstOrDefault(x => x.YBarkod == barkodu);
                if (yardimci != null)
                    barkodu = yardimci.KontakBarkod;

                // Ürünleri çek
                var urun = entities.Urunler.FirstOrDefault(x => x.UrunBarkod == barkodu);
                if (urun != null)
                {
                    // The box quantity is accepted only when positive, so a line total is never
                    // multiplied by zero or a negative count.
                    double kutuiciKontrol = System.Convert.ToDouble(urun.KutuiciAdet);
                    if (kutuiciKontrol > 0)
                        gecici = kutuiciKontrol;

                    row.Cells[10].Value = urun.SatisFiyati1;
                }
                else
                {
                    // Clears any sale price left from a product that was on this row before.
                    row.Cells[10].Value = null;
                }
            }

            // Hücreleri güncelle
            row.Cells[6].Value = gecici;
            // Both discounts reset to zero whenever the quantity changes, so earlier discounts on
            // the row are dropped.
            row.Cells[8].Value = 0;   // İskonto1
            row.Cells[9].Value = 0;  // İskonto2
        }

        /// <summary>
        /// Gives every line with an empty unit the unit "ADET" and fills a missing box quantity
        /// from the product table.
        /// </summary>
        private void BirimButton_Click(object sender, EventArgs e)
        {
            // One context serves the whole loop instead of one per row.
            using (var entities = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                // Stops one short of Rows.Count to skip the trailing new row.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    DataGridViewRow row = dataGridView1.Rows[i];
                    if (row.Cells[3].Value == null || string.IsNullOrWhiteSpace(row.Cells[3].Value.ToString()))
                    {
                        row.Cells[3].Value = "ADET";

                        // Only an empty, zero or negative box quantity is replaced, so a value the
                        // user typed is kept.
                        if (row.Cells[6].Value == null ||
                            string.IsNullOrWhiteSpace(row.Cells[6].Value.ToString()) ||
                            System.Convert.ToDouble(row.Cells[6].Value) <= 0)
                        {
                            string gecici = row.Cells[0].Value?.ToString();

                            if (gecici != null)
                            {
                                // Same auxiliary barcode to main barcode step as in
                                // KutuiciAdetKontrol.
                                YardimciBarkod yardim_barkod_oku = entities.YardimciBarkod.Where(x => x.YBarkod == gecici).FirstOrDefault();
                                if (yardim_barkod_oku != null)
                                {
                                    gecici = yardim_barkod_oku.KontakBarkod;
                                }

                                Urunler urun = entities.Urunler.Where(x => x.UrunBarkod == gecici).FirstOrDefault();
                                if (urun != null)
                                {
                                    // As in KutuiciAdetKontrol, a stored box quantity of zero or
                                    // less becomes 1.
                                    row.Cells[6].Value = System.Convert.ToDouble(urun.KutuiciAdet) > 0 ? (object)urun.KutuiciAdet : 1;
                                    row.Cells[10].Value = urun.SatisFiyati1;
                                }
                                else
                                {
                                    // With no product or no barcode the box quantity becomes 1, so
                                    // the line total stays equal to price times quantity.
                                    row.Cells[6].Value = 1;
                                }
                            }
                            else
                            {
                                row.Cells[6].Value = 1;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Fills the dollar box with the USD banknote selling rate, downloaded only while the
        /// shared label still reads "0".
        /// </summary>
        private async void DolarCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            var ort ="";
            // The label on form f acts as a cache, so later toggles reuse the stored rate instead
            // of downloading it again.
            if (f.DolarKuruLabel.Text=="0")
            {
                // XML dosyasının URL'si
                string url = "http://www.tcmb.gov.tr/kurlar/today.xml";

                // XML dosyasını indir
                XmlDocument xmlDoc = new XmlDocument();
                // Downloaded off the UI thread; if the load fails the label stays "0", so a later
                // toggle tries again.
                try
                {
                    await Task.Run(() => xmlDoc.Load(url));
                }
                catch (Exception)
                {
                    return;
                }

                // USD BanknoteSelling değerini bul
                XmlNode node = xmlDoc.SelectSingleNode("//Tarih_Date/Currency[@Kod='USD']/BanknoteSelling");

                 // When the USD node is missing, this text fails to parse below and is still
                 // written to the label, so no later toggle downloads again.
                 ort = node != null ? node.InnerText : "USD rate not found";
                // The rate may use either separator; it is made invariant before parsing.
                ort = ort.Replace(',', '.');
                 decimal result;

                // TryParse ile daha güvenli bir dönüşüm
                if (decimal.TryParse(ort, NumberStyles.Any, CultureInfo.InvariantCulture, out result))
                {
                    // Example: "32.4567" becomes 32.46 and is shown as "32,46", matching the comma
                    // decimals used in the grid.
                    result = Math.Round(result, 2);
                     ort = result.ToString("F2", CultureInfo.InvariantCulture).Replace('.', ',');
                }
                else
                {
                    // Console output is not visible in a Windows Forms app, so a bad value shows
                    // up only as the raw text in the box.
                    Console.WriteLine("Geçersiz değer");
                }
                f.DolarKuruLabel.Text = ort;

            }



            else

            {
                 // Reuses the rate already fetched in this session.
                 ort = f.DolarKuruLabel.Text;
            }

            DolarTextBox.Text = (ort);
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
        }
        /// <summary>
        /// The grid reuses one editing TextBox for every cell, so handlers are removed before they
        /// are added, or each edit would stack another copy.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is TextBox tb)
            {
                tb.KeyDown -= TextBox_KeyDown; // varsa eskiyi kaldır
                tb.KeyDown += TextBox_KeyDown;
            }

            // Eventleri sıfırlıyoruz
            if (e.Control is TextBox txt)
            {
                // Removed for every cell and added back only for numeric columns, so text columns
                // such as barcode and name accept any key.
                txt.KeyPress -= SadeceRakam_KeyPress;

                // Belirtilen kolonlarda çalışsın
                if (dataGridView1.CurrentCell.ColumnIndex == 6 ||
                    dataGridView1.CurrentCell.ColumnIndex == 7 ||
                    dataGridView1.CurrentCell.ColumnIndex == 8 ||
                    dataGridView1.CurrentCell.ColumnIndex == 5 ||
                    dataGridView1.CurrentCell.ColumnIndex == 4 ||
                    dataGridView1.CurrentCell.ColumnIndex == 2 ||
                    dataGridView1.CurrentCell.ColumnIndex == 9)
                {
                    txt.KeyPress += SadeceRakam_KeyPress;
                }
            }
        }

        /// <summary>
        /// Allows only digits, backspace and a single comma, which suits Turkish decimals such as
        /// "12,50".
        /// </summary>
        private void SadeceRakam_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox txt = sender as TextBox;

            // Rakam, backspace ve ',' kontrolü
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
                return;
            }

            // Boş değerde ',' girilmesine izin verme (baştaki , engelle)
            if (e.KeyChar == ',' && txt.SelectionStart == 0)
            {
                e.Handled = true;
                return;
            }

            // İki tane ',' girilmesini engelle
            if (e.KeyChar == ',' && txt.Text.Contains(","))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Swallows Enter in the editor so it makes no beep; ProcessCmdKey performs the actual
        /// Enter work.
        /// </summary>
        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;          // keydown event’ini bastır
                e.SuppressKeyPress = true; // bip sesini de engelle
            }
        }

        /// <summary>
        /// Enter splits a cell at the cursor into the row below, and Backspace merges a cell into
        /// the row above. Each shift moves only the current column, which suits pasted lists that
        /// arrive one value per line.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Enter)
            {
                // Şu hücre açık mı kontrol et

#region ENTER  İLE ALT HUCRELERE SATIR YAZMA
                if (dataGridView1.CurrentCell != null && dataGridView1.IsCurrentCellInEditMode)
                {
                    if (dataGridView1.EditingControl is TextBox editingTextBox)
                    {
                        // Example: "ABC|DEF" with the cursor after C leaves "ABC" here and sends
                        // "DEF" to the next row.
                        int cursorPos = editingTextBox.SelectionStart;
                        string text = editingTextBox.Text;

                        // İmlecin solundaki ve sağındaki metinleri ayır
                        string solMetin = text.Substring(0, cursorPos);
                        string sagMetin = text.Substring(cursorPos);
                        SagLabel.Text = sagMetin;
                        SolLabel.Text = solMetin;

                        var currentCell = dataGridView1.CurrentCell;
                        int currentRow = currentCell.RowIndex;
                        // Stored in a field because FisTutariHesapla reads it to skip totals while
                        // column 7 is being edited.
                        currentColumnIndex = currentCell.ColumnIndex;

                        // Splitting happens only when text lies right of the cursor; Enter at the
                        // end of the text commits the edit instead.
                        if (SagLabel.Text != "")
                        {

                            // 1-) Cursorun solundaki metni aynı hücreye yaz
                            dataGridView1.Rows[currentRow].Cells[currentColumnIndex].Value = solMetin;
                            editingTextBox.Text = solMetin; // düzenleme kapanınca eski metin geri yazılmasın
                            // Rows.Count - 1 is the trailing new row, so this branch is taken when
                            // the current row is a real data row.
                            if (currentRow < dataGridView1.Rows.Count-1)
                            {
                                bool renkkontrol = true;

                                // The last data row is Rows.Count - 2. If its cell in this column
                                // holds text, a row is added first, so the shift below does not
                                // push that value into the new row.
                                if (dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[currentColumnIndex].Value != null
                                    &&
                                    !string.IsNullOrWhiteSpace(dataGridView1.Rows[dataGridView1.Rows.Count - 2]
                                    .Cells[currentColumnIndex].Value.ToString()))
                                {
                                    renkkontrol = false;
                                }

                                if (!renkkontrol)
                                {
                                    dataGridView1.Rows.Add();
                                }



                                // Sondan başlayarak aşağı doğru kaydır (mevcut satırın hemen altına)
                                for (int i = dataGridView1.Rows.Count - 1; i > currentRow; i--)
                                {
                                    dataGridView1.Rows[i].Cells[currentColumnIndex].Value = dataGridView1.Rows[i - 1].Cells[currentColumnIndex].Value;
                                }


                                // 3. Cursorun sağındaki metni mevcut satırın hemen altına yaz
                                dataGridView1.Rows[currentRow + 1].Cells[currentColumnIndex].Value = sagMetin;
                            }
                            else
                            {
                                bool renkkontrol = true;

                                if (dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[currentColumnIndex].Value != null
                                    &&
                                    !string.IsNullOrWhiteSpace(dataGridView1.Rows[dataGridView1.Rows.Count - 2]
                                    .Cells[currentColumnIndex].Value.ToString()))
                                {
                                    renkkontrol = false;
                                }

                                if (!renkkontrol)
                                {
                                    dataGridView1.Rows.Add();
                                }
                                // On the new row itself, the right side is written into the last
                                // row after an optional Add.
                                dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[currentColumnIndex].Value = sagMetin;

                            }

                        }

                        // İmleç Sağda ise işlem yapmadan tamsayıya yuvarla
                        else
                        {
                            // EditModu Kapatma
                            dataGridView1.EndEdit();

                            // Totals are recalculated except for the barcode, name and sale price
                            // columns, which do not feed the totals.
                            if (dataGridView1.CurrentCell != null && dataGridView1.CurrentCell.ColumnIndex != 7 && dataGridView1.CurrentCell.ColumnIndex != 0 && dataGridView1.CurrentCell.ColumnIndex != 1 && dataGridView1.CurrentCell.ColumnIndex != 7)
                            {
                                FisTutariHesapla();
                            }
                            // Returning true stops the grid from also moving down a row on Enter.
                            return true;
                        }
                    }
                }

#endregion

                // Also reached when no cell is being edited, so plain Enter always refreshes the
                // totals.
                FisTutariHesapla();
            }

#region BACKSPACE İLE YUKARI SATIR ATLAMA KONTROLU

            // BACKSPACE TUŞU İLE İRTİBATLI İŞLEMLER 
            if (keyData == Keys.Back)
            {

                // Eğer bir hücre aktifse ve editlemede ise
                if (dataGridView1.CurrentCell != null && dataGridView1.IsCurrentCellInEditMode)
                {
                    if (dataGridView1.EditingControl is TextBox editingTextBox)
                    {
                        var currentDataGridView = dataGridView1.CurrentCell;
                        int currentRow = currentDataGridView.RowIndex;
                        int currentColumnIndex = currentDataGridView.ColumnIndex;

                        #region İmleç Metinde Boşlukta Hiç Değilse sil
                        // Eger herhangi bir metin seçilmişse işlemlerimizi buna göre düzenliyoruz
                        if (editingTextBox.SelectionLength > 0)
                        {
                            string selectedtext = editingTextBox.SelectedText;

                            // On the first row nothing is merged, but true is still returned
                            // below, so the key does nothing.
                            if (currentRow > 0) // İlk satırdan öncesine gidilemiyor.
                            {
                                var currentCell = dataGridView1.Rows[currentRow - 1].Cells[currentColumnIndex];
                                var currentText = currentCell.Value?.ToString() ?? "";

                                // Hangi column üzerindeysek ona götre ilave text yazımı gerekiyor
                                if (currentColumnIndex == 1) // iki kelimenin arasına boşluk koyuyoruz
                                {
                                    currentCell.Value = currentText + " " + selectedtext;
                                }
                                else// Ürüm Kodlarında ise boşluk bırakmadan yazıyoruz.
                                {
                                    currentCell.Value = currentText + selectedtext;
                                }

                                // Barkodun Olmadığı Ürünler için Ürün Kodunu Birleştiriyoruz.
                                if (BarkodYokCheckBox.Checked == true)
                                {
                                    DataGridViewCell current_bar_kod = dataGridView1.Rows[currentRow - 1].Cells[0];
                                    DataGridViewCell current_row_kod = dataGridView1.Rows[currentRow].Cells[0];

                                    var current_bar_kod_alan = current_bar_kod.Value?.ToString() ?? "";
                                    var current_row_kod_alan = current_row_kod.Value?.ToString() ?? "";
                                    current_bar_kod.Value = current_bar_kod_alan + current_row_kod_alan;
                                }


                                string textCurrent = editingTextBox.Text;

                                // When the whole text is selected the cell becomes empty, so the
                                // column below moves up one row to close the gap.
                                if (editingTextBox.SelectionLength == textCurrent.Length)
                                {
                                    int kontrol = 0;
                                    for (int i = currentRow; i < dataGridView1.Rows.Count - 1; i++)
                                    {
                                        var valueToMove = dataGridView1.Rows[i + 1].Cells[currentColumnIndex].Value;

                                        // The cursor goes to the first non-null cell below, so
                                        // focus moves off the cell being cleared.
                                        if (valueToMove != null && kontrol == 0)
                                        {
                                            dataGridView1.CurrentCell = dataGridView1.Rows[i + 1].Cells[currentColumnIndex];
                                            kontrol++;
                                        }

                                        dataGridView1.Rows[i].Cells[currentColumnIndex].Value = valueToMove;
                                    }

                                    // The value moved into the last row is cleared so it does not
                                    // appear twice.
                                    dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[currentColumnIndex].Value = null;

                                    // Barkodun olmadığı ürünlerde sütunu 0 ise ürünleri yukarı kaydırıyoruz.

                                    if (BarkodYokCheckBox.Checked == true && currentColumnIndex == 1)


                                    {
                                        for (int i = currentRow; i < dataGridView1.Rows.Count - 1; i++)
                                        {
                                            var valueToMove = dataGridView1.Rows[i + 1].Cells[0].Value;
                                            dataGridView1.Rows[i].Cells[0].Value = valueToMove;
                                        }

                                        dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[0].Value = null;
                                    }

                                    // ALT SATIR BOŞSA KALDIR
                                    bool altsatirbosmu = true;
                                    // Checks the last data row, above the new row, and removes it
                                    // when every column is blank, so merges do not leave empty
                                    // lines behind.
                                    int altsatirsayisi = dataGridView1.Rows.Count - 2;
                                    for (int i = 0; i < dataGridView1.Columns.Count; i++)
                                    {
                                        var value = dataGridView1.Rows[altsatirsayisi].Cells[i].Value;

                                        // Eğer null değilse, boş dizeye eşit değilse ve boşluk karakteri değilse
                                        // Satırın boş olmadığını işaretli yap
                                        if (value != null && !string.IsNullOrWhiteSpace(value.ToString()))
                                        {
                                            altsatirbosmu = false;
                                            break;
                                        }
                                    }
                                    if (altsatirbosmu)
                                    {
                                        dataGridView1.Rows.RemoveAt(altsatirsayisi);
                                    }
                                    // Focus returns to the cell that took the merged text; this
                                    // assumes currentRow > 0, which the outer check guarantees.
                                    dataGridView1.CurrentCell = dataGridView1.Rows[currentRow - 1].Cells[currentColumnIndex];
                                }


                                // Seçili metni sil
                                string selectedText = textCurrent.Substring(0, editingTextBox.SelectionStart);
                                // Deletes the selected part from the editor. Example: "ABCD" with
                                // "BC" selected leaves "AD" and the cursor after "A".
                                string unselectedText = textCurrent.Substring(editingTextBox.SelectionStart + editingTextBox.SelectionLength);
                                editingTextBox.Text = selectedText + unselectedText;
                                editingTextBox.SelectionStart = selectedText.Length; // İmleci metnin sonuna yerleştir
                            }

                            // Returning true stops the TextBox from also deleting the selection
                            // itself.
                            return true; // Varsayılan davranışları engelle
                        }
                        #endregion

                        #region İmleç Küçük ortalarda ise
                        // İmlecin pozisyonunu ve metni yeniden al
                        // İmlecin Konumu kontrol ediliyor
                        int cursorPos = editingTextBox.SelectionStart;
                        string text = editingTextBox.Text;

                        // İmlecin solundaki ve sağındaki metinleri ayır
                        string solMetin = text.Substring(0, cursorPos);
                        string sagMetin = text.Substring(cursorPos);
                        SagLabel.Text = sagMetin;
                        SolLabel.Text = solMetin;

                        // Eğer imleç metnin başındaysa ve bir üst satır varsa
                        if (string.IsNullOrEmpty(solMetin) && currentRow > 0)
                        {
                            // Üst satırdaki hücrenin mevcut metnini al
                            var currentTextCell = dataGridView1.Rows[currentRow - 1].Cells[currentColumnIndex].Value;

                            // Üst satırdaki hücreye imlecin sağındaki metni ekle
                            if (currentColumnIndex == 1)// ürünlerin birleşimlerinde aralara boşluk koyuyoruz
                            {
                                dataGridView1.Rows[currentRow - 1].Cells[currentColumnIndex].Value = currentTextCell?.ToString() + " " + sagMetin;
                            }
                            else // diğer hucrelerde boşluk kısmı bırakılmayacak.
                            {
                                dataGridView1.Rows[currentRow - 1].Cells[currentColumnIndex].Value = currentTextCell?.ToString() + sagMetin;
                            }

                            // Same upward shift as the full-selection case, so the column loses
                            // one row.
                            int kontrol = 0;
                            // Satırları aşağıdan yukarıya doğru hareket ettir
                            for (int i = currentRow; i < dataGridView1.Rows.Count - 1; i++)
                            {
                                var valueToMove = dataGridView1.Rows[i + 1].Cells[currentColumnIndex].Value;
                                if (valueToMove != null && kontrol == 0)
                                {
                                    dataGridView1.CurrentCell = dataGridView1.Rows[i + 1].Cells[currentColumnIndex];
                                    kontrol++;
                                }

                                dataGridView1.Rows[i].Cells[currentColumnIndex].Value = valueToMove;
                            }
                            // Son satırın değerini null yapın
                            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[currentColumnIndex].Value = null;
                            // Sets focus above after the loop, replacing the cursor move done
                            // inside the loop.
                            dataGridView1.CurrentCell = dataGridView1.Rows[currentRow - 1].Cells[currentColumnIndex];

                                // ALT SATIR BOŞSA KALDIR
                                bool altsatirbosmu = true;
                                int altsatirsayisi = dataGridView1.Rows.Count - 2;
                                for (int i = 0; i < dataGridView1.Columns.Count; i++)
                                {
                                    var value = dataGridView1.Rows[altsatirsayisi].Cells[i].Value;

                                    // Eğer null değilse, boş dizeye eşit değilse ve boşluk karakteri değilse
                                    // Satırın boş olmadığını işaretli yap
                                    if (value != null && !string.IsNullOrWhiteSpace(value.ToString()))
                                    {
                                        altsatirbosmu = false;
                                        break;
                                    }
                                }
                                if (altsatirbosmu)
                                {
                                    dataGridView1.Rows.RemoveAt(altsatirsayisi);
                                }
                        }
                    }



                    #endregion


                }
            }
            
            #endregion

            #region FIS TUTARI HESAPLAMA
            // Every Backspace recalculates the totals, whether or not a merge took place.
            if (keyData == Keys.Back)
            {
                FisTutariHesapla();
            }
            #endregion

            return base.ProcessCmdKey(ref msg, keyData);


        }

        /// <summary>
        /// Recalculates every line and the receipt total. Hucreislem names the column that was just
        /// edited, and that choice decides which value is derived from which.
        /// </summary>
        private void FisTutariHesapla()
        {
            int i = 0;
            // Set to 0 while the method writes cells, so CellValueChanged leaves early for most
            // columns and does not call this method again. It is set back to 1 at the end.
            turKontrol = 0;
            decimal Toplam = 0;
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    // A new context is created for every row and used for nothing, so it only adds
                    // a connection per row.
                    using (var entitiestozero = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                    {

                        // While column 7 is being edited, no rows are recalculated, so typing a
                        // sale price by hand never changes totals or other cells.
                        // Rows are not recalculated then, but their existing line totals still count.
                        if (currentColumnIndex == 7 && row.Cells[5].Value != null && decimal.TryParse(row.Cells[5].Value.ToString(), out decimal mevcutTutar))
                        {
                            Toplam += mevcutTutar;
                        }
                        if (row.Cells[2].Value != null && decimal.TryParse(row.Cells[2].Value.ToString(), out decimal Adet) && currentColumnIndex != 7)
                        {
                            // Unit cost is read with tr-TR rules, so "12,50" is twelve and a half.
                            // The other columns are parsed with the current culture.
                            if (row.Cells[4].Value != null && FirmaKarOranitextBox7.Text != "" && decimal.TryParse(Convert.ToString(row.Cells[4].Value, CultureInfo.GetCultureInfo("tr-TR")), System.Globalization.NumberStyles.Number, CultureInfo.GetCultureInfo("tr-TR"), out decimal BirimAlis))
                            {
                                if (!(row.Cells[6].Value == null || !decimal.TryParse(row.Cells[6].Value.ToString(), out decimal KoliIciAdedi)))
                                {
                                    if (row.Cells[5].Value != null && decimal.TryParse(row.Cells[5].Value.ToString(), out decimal ToplamTutar))
                                    {
                                        if (Hucreislem == "Miktar")
                                        {
                                            // Example: cost 10 × quantity 2 × box 12 = line total
                                            // 240.
                                            ToplamTutar = BirimAlis * Adet * KoliIciAdedi;
                                            Toplam += ToplamTutar;
                                            row.Cells[5].Value = ToplamTutar.ToString("F2");
                                        }
                                        if (Hucreislem == "Fiyat")
                                        {
                                            ToplamTutar = BirimAlis * Adet * KoliIciAdedi;
                                            Toplam += ToplamTutar;
                                            row.Cells[5].Value = ToplamTutar.ToString("F2");
                                            if (comboBoxYuvarla.Text == "5TL ve Katları")
                                            {
                                                // Sale price = cost × (100 − discount1)/100 × (1 +
                                                // discount2/100) × (1 + margin/100). Example: 100
                                                // with 10, 20 and margin 25 gives 100 × 0.9 × 1.2 ×
                                                // 1.25 = 135, then rounded.
                                                row.Cells[7].Value = islemler.Yuvarla5inKatlari(Convert.ToString(BirimAlis * ((100 - Convert.ToDecimal(row.Cells[8].Value ?? 0)) / 100) * (1 + Convert.ToDecimal(row.Cells[9].Value ?? 0) / 100) * ((Convert.ToDecimal(FirmaKarOranitextBox7.Text) / 100) + 1))).ToString("F2");
                                                BirimAlis = Convert.ToDecimal(row.Cells[4].Value ?? 0) * ((100 - Convert.ToDecimal(row.Cells[8].Value ?? 0)) / 100) * (1 + Convert.ToDecimal(row.Cells[9].Value ?? 0) / 100);
                                            }
                                            else
                                            {
                                                row.Cells[7].Value = islemler.tamsayiyayuvarla(Convert.ToString(BirimAlis * ((100 - Convert.ToDecimal(row.Cells[8].Value ?? 0)) / 100) * (1 + Convert.ToDecimal(row.Cells[9].Value ?? 0) / 100) * ((Convert.ToDecimal(FirmaKarOranitextBox7.Text) / 100) + 1))).ToString("F2");
                                                BirimAlis = Convert.ToDecimal(row.Cells[4].Value ?? 0) * ((100 - Convert.ToDecimal(row.Cells[8].Value ?? 0)) / 100) * (1 + Convert.ToDecimal(row.Cells[9].Value ?? 0) / 100);
                                            }
                                            double kontrol5 = 5;

                                            // Prices that round below 5 turn the sale price cell
                                            // blue so they stand out. The color is never reset in
                                            // this method.
                                            if (kontrol5 > Convert.ToDouble((islemler.tamsayiyayuvarla(Convert.ToString(BirimAlis * ((100 - Convert.ToDecimal(row.Cells[8].Value ?? 0)) / 100) * (1 + Convert.ToDecimal(row.Cells[9].Value ?? 0) / 100) * ((Convert.ToDecimal(FirmaKarOranitextBox7.Text) / 100) + 1))))))
                                            {
                                                row.Cells[7].Style.BackColor = Color.Blue;
                                                BirimAlis = Convert.ToDecimal(row.Cells[4].Value ?? 0) * ((100 - Convert.ToDecimal(row.Cells[8].Value ?? 0)) / 100) * (1 + Convert.ToDecimal(row.Cells[9].Value ?? 0) / 100);


                                            }
                                        }
                                        if (Hucreislem == "ToplamFiyat")
                                        {
                                            // A zero quantity or box count would cause a division
                                            // by zero, so the unit cost falls back to 0.
                                            if (ToplamTutar != 0 && KoliIciAdedi != 0 && Adet != 0)
                                            {
                                                // Derives the unit cost from the typed total.
                                                // Example: 240 / 12 / 2 = 10.
                                                BirimAlis = ToplamTutar / KoliIciAdedi / Adet;
                                            }
                                            else
                                            {
                                                BirimAlis = 0;
                                            }
                                            Toplam += ToplamTutar;
                                            row.Cells[4].Value = BirimAlis.ToString("F2");
                                            if (comboBoxYuvarla.Text == "5TL ve Katları")
                                            {
                                                row.Cells[7].Value = islemler.Yuvarla5inKatlari(Convert.ToString(BirimAlis * ((100 - Convert.ToDecimal(row.Cells[8].Value ?? 0)) / 100) * (1 + Convert.ToDecimal(row.Cells[9].Value ?? 0) / 100) * ((Convert.ToDecimal(FirmaKarOranitextBox7.Text) / 100) + 1))).ToString("F2");
                                                BirimAlis = Convert.ToDecimal(row.Cells[4].Value ?? 0) * ((100 - Convert.ToDecimal(row.Cells[8].Value ?? 0)) / 100) * (1 + Convert.ToDecimal(row.Cells[9].Value ?? 0) / 100);
                                            }
                                            else
                                            {
                                                row.Cells[7].Value = islemler.tamsayiyayuvarla(Convert.ToString(BirimAlis * ((100 - Convert.ToDecimal(row.Cells[8].Value ?? 0)) / 100) * (1 + Convert.ToDecimal(row.Cells[9].Value ?? 0) / 100) * ((Convert.ToDecimal(FirmaKarOranitextBox7.Text) / 100) + 1))).ToString("F2");
                                                BirimAlis = Convert.ToDecimal(row.Cells[4].Value ?? 0) * ((100 - Convert.ToDecimal(row.Cells[8].Value ?? 0)) / 100) * (1 + Convert.ToDecimal(row.Cells[9].Value ?? 0) / 100);
                                            }
                                            double kontrol5 = 5;
                                            if (kontrol5 > Convert.ToDouble((islemler.tamsayiyayuvarla(Convert.ToString(BirimAlis * ((100 - Convert.ToDecimal(row.Cells[8].Value ?? 0)) / 100) * (1 + Convert.ToDecimal(row.Cells[9].Value ?? 0) / 100) * ((Convert.ToDecimal(FirmaKarOranitextBox7.Text) / 100) + 1))))))
                                            {
                                                row.Cells[7].Style.BackColor = Color.Blue;
                                                BirimAlis = Convert.ToDecimal(row.Cells[4].Value ?? 0) * ((100 - Convert.ToDecimal(row.Cells[8].Value ?? 0)) / 100) * (1 + Convert.ToDecimal(row.Cells[9].Value ?? 0) / 100);

                                            }
                                        }
                                        // A changed box quantity keeps the line total and derives
                                        // a new unit cost from it. With a zero quantity or box
                                        // count the row adds nothing to the total.
                                        if (Hucreislem == "KatSayi")
                                        {
                                            if (Adet != 0 && KoliIciAdedi != 0)
                                            {
                                                BirimAlis = ToplamTutar / KoliIciAdedi / Adet;
                                                Toplam += ToplamTutar;
                                                row.Cells[4].Value = BirimAlis.ToString("F2");
                                                if (comboBoxYuvarla.Text == "5TL ve Katları")
                                                {
                                                    row.Cells[7].Value = islemler.Yuvarla5inKatlari(Convert.ToString(BirimAlis * ((100 - Convert.ToDecimal(row.Cells[8].Value ?? 0)) / 100) * (1 + Convert.ToDecimal(row.Cells[9].Value ?? 0) / 100) * ((Convert.ToDecimal(FirmaKarOranitextBox7.Text) / 100) + 1))).ToString("F2");
                                                    BirimAlis = Convert.ToDecimal(row.Cells[4].Value ?? 0) * ((100 - Convert.ToDecimal(row.Cells[8].Value ?? 0)) / 100) * (1 + Convert.ToDecimal(row.Cells[9].Value ?? 0) / 100);
                                                }
                                                else
                                                {
                                                    row.Cells[7].Value = islemler.tamsayiyayuvarla(Convert.ToString(BirimAlis * ((100 - Convert.ToDecimal(row.Cells[8].Value ?? 0)) / 100) * (1 + Convert.ToDecimal(row.Cells[9].Value ?? 0) / 100) * ((Convert.ToDecimal(FirmaKarOranitextBox7.Text) / 100) + 1))).ToString("F2");
                                                    BirimAlis = Convert.ToDecimal(row.Cells[4].Value ?? 0) * ((100 - Convert.ToDecimal(row.Cells[8].Value ?? 0)) / 100) * (1 + Convert.ToDecimal(row.Cells[9].Value ?? 0) / 100);
                                                }
                                                double kontrol5 = 5;
                                                if (kontrol5 > Convert.ToDouble((islemler.tamsayiyayuvarla(Convert.ToString(BirimAlis * ((100 - Convert.ToDecimal(row.Cells[8].Value ?? 0)) / 100) * (1 + Convert.ToDecimal(row.Cells[9].Value ?? 0) / 100) * ((Convert.ToDecimal(FirmaKarOranitextBox7.Text) / 100) + 1))))))
                                                {
                                                    row.Cells[7].Style.BackColor = Color.Blue;
                                                    BirimAlis = Convert.ToDecimal(row.Cells[4].Value ?? 0) * ((100 - Convert.ToDecimal(row.Cells[8].Value ?? 0)) / 100) * (1 + Convert.ToDecimal(row.Cells[9].Value ?? 0) / 100);

                                                }


                                            }
                                        }
                                        // After a discount change, the line total and the sale
                                        // price are both rebuilt from the unit cost.
                                        if (Hucreislem == "IskontoKDV")
                                        {
                                            decimal iskonto1 = Convert.ToDecimal(row.Cells[8].Value ?? 0);
                                            decimal iskonto2 = Convert.ToDecimal(row.Cells[9].Value ?? 0);
                                            decimal yuzde = Convert.ToDecimal(FirmaKarOranitextBox7.Text);

                                            // İskontoları uygula

                                            decimal iskontoluBirimAlis = BirimAlis * (1 - (iskonto1 / 100)) * (1 + (iskonto2 / 100));

                                            // ToplamTutar güncelle
                                            ToplamTutar = iskontoluBirimAlis * Adet * KoliIciAdedi;
                                            row.Cells[5].Value = ToplamTutar.ToString("F2");
                                            // % oranını uygula


                                            decimal satisFiyati = iskontoluBirimAlis * (1 + (yuzde / 100));


                                            // Yuvarlama işlemi
                                            if (comboBoxYuvarla.Text == "5TL ve Katları")
                                            {
                                                row.Cells[7].Value = islemler.Yuvarla5inKatlari(satisFiyati.ToString()).ToString("F2");
                                            }
                                            else
                                            {
                                                row.Cells[7].Value = islemler.tamsayiyayuvarla(satisFiyati.ToString()).ToString("F2");
                                            }

                                            // Toplamı güncelle
                                            Toplam += ToplamTutar;
                                        }
                                    }
                                    else
                                    {
                                        {
                                            ToplamTutar = BirimAlis * Adet * KoliIciAdedi;
                                            Toplam += ToplamTutar;
                                            row.Cells[5].Value = ToplamTutar.ToString("F2");
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Shown once for each row that fails, so a missing margin can
                                // raise several message boxes in one pass.
                                if (FirmaKarOranitextBox7.Text == "")
                                {
                                    MessageBox.Show("Firma kar oranı yok ! Lütfen Firma seçiniz");
                                }

                            }
                        }
                    }
                }
            // Warning shown only once: the flag moves from 1 to 2 so later passes stay quiet.
            if (BarkodBosuyari == 1)
            {
                MessageBox.Show(" En alt sırada barkod bilgileri eksik olan ürün var ! ");
                BarkodBosuyari = 2;
            }

            FisTutarTextBox.Text = Toplam.ToString("0.00");
            // TTutar is added only when the same firm is still selected, or when no firm is set
            // ("Bos"), so a running total carries across entries for one firm.
            if (ListeGirFirma == comboBoxFirma.Text || ListeGirFirma=="Bos")
            {
                ToplamTextBox.Text = (TTutar + Convert.ToDouble(Toplam)).ToString("0.00");
            }
            else
            {
                ToplamTextBox.Text = Toplam.ToString("0.00");
            }
            turKontrol = 1;
        }
        /// <summary>
        /// Rebuilds every sale price from cost, discounts and the firm margin using the same
        /// formula as FisTutariHesapla, without touching totals.
        /// </summary>
        private void SatisFiyatlariniGuncelle()
        {
            if (string.IsNullOrWhiteSpace(FirmaKarOranitextBox7.Text)) return;
            // A margin that is empty or cannot be parsed leaves all prices as they are.
            if (!decimal.TryParse(FirmaKarOranitextBox7.Text, out decimal karOrani)) return;

            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                if (row.IsNewRow) continue;

                // Rows without a readable cost are skipped; a discount that cannot be parsed
                // counts as 0.
                if (decimal.TryParse(Convert.ToString(row.Cells[4].Value), out decimal maliyet))
                {
                    decimal iskonto1 = 0, iskonto2 = 0;
                    decimal.TryParse(Convert.ToString(row.Cells[8].Value), out iskonto1);
                    decimal.TryParse(Convert.ToString(row.Cells[9].Value), out iskonto2);

                    // İskontoları ve kar oranını uygula
                    decimal satisFiyati = maliyet * (1 - iskonto1 / 100) * (1 + iskonto2 / 100) * (1 + karOrani / 100);

                    // Sonucu 7. sütuna yaz
                    if (comboBoxYuvarla.Text == "5TL ve Katları")
                    {
                        row.Cells[7].Value = islemler.Yuvarla5inKatlari(satisFiyati.ToString("F2")).ToString("F2");
                    }
                    else
                    {
                        row.Cells[7].Value = islemler.tamsayiyayuvarla(satisFiyati.ToString("F2")).ToString("F2");
                    }
                }
            }
        }


        /// <summary>
        /// Setting Checked here raises this event again. The tekrar flag shows the branch warning
        /// only on every other pass, so the user sees it once.
        /// </summary>
        private void BasKaSubeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (SubeNoTextBox.Text != "")
            {
                BasKaSubeCheckBox.Checked = true;
            }
            else
            {
                BasKaSubeCheckBox.Checked = false;
                if (tekrar == 0)
                {
                    MessageBox.Show(" Önce işlem Yapılacak Şube Bilgisini girin");
                    tekrar = 1;
                }
                else
                {
                    tekrar = 0;
                }
            }
        }
        /// <summary>
        /// Routes a committed cell change to a recalculation mode named after that column.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Skips work during a bulk Excel load, where each cell write would otherwise trigger
            // lookups.
            if (excelYukleniyor)
                return;
            if (e.RowIndex < 0) return;

            // Miktar girilince KutuiciAdet kontrolü; yazdığı hücreler yeniden hesap başlatmasın
            if (e.ColumnIndex == 2)
            {
                int tur = turKontrol;
                turKontrol = 0;
                KutuiciAdetKontrol(e.RowIndex);
                turKontrol = tur;
            }

            // turKontrol is 0 while FisTutariHesapla is writing cells, which stops recursive
            // recalculation.
            if (turKontrol != 1 || e.RowIndex < 0) return;
            if (e.ColumnIndex == 7 || e.ColumnIndex == 3 || e.ColumnIndex == 0 || e.ColumnIndex == 1) return;
            currentColumnIndex = e.ColumnIndex;


            // KutuİciAdet Yoksa bakmadan çıkıyor
            var checkKontrol = dataGridView1.Rows[e.RowIndex].Cells[6].Value;
            // Without a box quantity no total can be built, so the row is left alone.
            if (checkKontrol == null || string.IsNullOrWhiteSpace(checkKontrol.ToString()))
                return;

            switch (e.ColumnIndex)
            {
                case 2: Hucreislem = "Miktar"; break;
                case 4: Hucreislem = "Fiyat"; break;
                case 5: Hucreislem = "ToplamFiyat"; break;
                case 6: Hucreislem = "KatSayi"; break;
                case 8:
                case 9: Hucreislem = "IskontoKDV"; break;
                case 3: break;//Birim
                case 7: return; 
                default: return;
            }
            FisTutariHesapla();
        }
    }
}
