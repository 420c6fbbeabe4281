/*
 * Runs the cart grid of the SepetListe form. It limits typing in the quantity and price columns,
 * keeps each row's amount and the subtotal, VAT and grand total up to date, and deletes the
 * right-clicked row. It also turns a customer's cart into an order in the database and sends
 * printing to the chosen layout. iskontoOrani is shared state: button14 sets it from the discount
 * box, ToplamlariYenile applies it to every row and then resets it to 1, and edits only trigger a
 * recount while it is 1. _rightClickRowIndex is set on right-click and consumed, then reset to -1,
 * by the delete menu item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;

namespace telmeTia
{
    public partial class SepetListe : Form
    {
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 is the column header row, which has no values to total.
            if (e.RowIndex < 0) return;

            if (e.ColumnIndex == dataGridView1.Columns["UMiktar"].Index || e.ColumnIndex == dataGridView1.Columns["NetFiyat"].Index || e.ColumnIndex == dataGridView1.Columns["Fiyat"].Index)
            {
                // ToplamlariYenile writes NetFiyat into cells while a discount is being applied,
                // which raises this event again. Because iskontoOrani is not 1 during that pass,
                // this check keeps the recount from starting itself again.
                if (iskontoOrani == 1)
                {
                    ToplamlariYenile();
                }
            }
        }

        private void dataGridView1_CellContentClick_1(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is TextBox tb)
            {
                // The grid reuses one editing TextBox across cells, so the handler is first
                // detached to avoid stacking it. Detaching a handler that is not attached does
                // nothing.
                tb.KeyPress -= onlyNumber_KeyPress; // önceki çağrısız handler'ı sök
                int colIndex = dataGridView1.CurrentCell.ColumnIndex;
                string colName = dataGridView1.Columns[colIndex].Name;
                if (colName == "UMiktar" || colName == "NetFiyat" || colName == "Fiyat")
                    tb.KeyPress += onlyNumber_KeyPress; // sadece bunlarda aktif et
                else
                    tb.KeyPress -= onlyNumber_KeyPress;
            }
        }

        /// <summary>
        /// Accepts digits, control keys such as backspace, and a single decimal separator. A typed
        /// '.' is turned into ',' before it reaches the TextBox.
        /// </summary>
        private void onlyNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            char ch = e.KeyChar;

            // Sadece rakam, kontrol karakterleri (backspace vs.) ve ',' '.' işaretleri
            if (!char.IsControl(ch) && !char.IsDigit(ch) && ch != ',' && ch != '.')
                e.Handled = true;

            // Eğer zaten '.' veya ',' varsa ikinci kez ekleme engelle
            if ((ch == ',' || ch == '.') && sender is TextBox tb)
            {
                // Any existing ',' or '.' blocks a new separator, because '.' is always stored as
                // ','.
                if (tb.Text.Contains(",") || tb.Text.Contains("."))
                    e.Handled = true;
            }

            // '.' yerine ',' yazdırmak istiyorsanız:
            if (ch == '.')
            {
                e.KeyChar = ',';
            }
        }



        private void SatisLabel_Click(object sender, EventArgs e)
        {

        }

        private void dataGridView1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header clicks (-1) are ignored, so _rightClickRowIndex always points at a real grid
            // row when the menu opens.
            if (e.RowIndex < 0) return;

            if (e.Button == MouseButtons.Right)
            {
                _rightClickRowIndex = e.RowIndex;

                dataGridView1.ClearSelection();

                DataGridViewRow row = dataGridView1.Rows[e.RowIndex];
                if (!row.IsNewRow)
                {
                    row.Selected = true;
                    // A click on the row header gives ColumnIndex -1, so the first column becomes
                    // the current cell instead.
                    int col = e.ColumnIndex >= 0 ? e.ColumnIndex : 0;
                    dataGridView1.CurrentCell = row.Cells[col];
                }

                contextMenuStrip2.Show(Cursor.Position);
            }
        }

        /// <summary>
        /// Removes the row saved at right-click, choosing the method by binding. For a bound
        /// DataTable it deletes through the DataRowView. For other bound lists it calls RemoveAt
        /// and falls back to removing the bound item. For an unbound grid it removes the grid row.
        /// Every branch then recounts the totals.
        /// </summary>
        private void seçiliSatırıSilToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_rightClickRowIndex < 0) return;
            DataGridViewRow row = dataGridView1.Rows[_rightClickRowIndex];
            if (row.IsNewRow) return;

            if (dataGridView1.DataSource != null)
            {
                if (dataGridView1.DataSource is DataTable dt)
                {
                    if (row.DataBoundItem is DataRowView drv)
                        drv.Delete();
                    else
                        dt.Rows.RemoveAt(_rightClickRowIndex);

                    ToplamlariYenile();
                }
                else
                {
                    var cm = (CurrencyManager)this.BindingContext[dataGridView1.DataSource];
                    cm.Position = _rightClickRowIndex;

                    var list = cm.List;
                    if (list is System.ComponentModel.IBindingList && !row.IsNewRow)
                    {
                        try
                        {
                            dynamic ds = dataGridView1.DataSource;
                            ds.RemoveAt(_rightClickRowIndex);
                            ToplamlariYenile();
                        }
                        catch
                        {
                            var item = row.DataBoundItem;
                            list.Remove(item);
                            ToplamlariYenile();
                        }
                    }
                    else
                    {
                        var item = row.DataBoundItem;
                        list.Remove(item);
                        ToplamlariYenile();
                    }
                }
            }
            else
            {
                dataGridView1.Rows.RemoveAt(_rightClickRowIndex);
                ToplamlariYenile();
            }

            // The index is cleared so a later menu click without a new right-click does nothing.
            _rightClickRowIndex = -1;
        }



        /// <summary>
        /// A row is totalled only when UMiktar and NetFiyat both parse in the current culture.
        /// Otherwise its Tutar is cleared and it adds nothing. An unparsable Fiyat becomes 0.
        /// </summary>
        private void ToplamlariYenile()
        {
            double totalSum = 0.0;

            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                if (row.IsNewRow) continue;

                double umiktar, fiyatNet, fiyat;
                bool adetOk = double.TryParse(Convert.ToString(row.Cells["UMiktar"].Value), out umiktar);
                bool fiyatNetOk = double.TryParse(Convert.ToString(row.Cells["NetFiyat"].Value), out fiyatNet);
                double.TryParse(Convert.ToString(row.Cells["Fiyat"].Value), out fiyat);

                if (adetOk && fiyatNetOk)
                {
                    // With a discount, NetFiyat is rebuilt from the list price. Example: Fiyat 10
                    // with a 15% discount gives 0.85 * 10 = 8.5, and UMiktar 3 gives a Tutar of
                    // 25.5.
                    if (iskontoOrani != 1) { fiyatNet = iskontoOrani * fiyat; row.Cells["NetFiyat"].Value = fiyatNet; }
                    double rowTotal = Math.Round(umiktar * fiyatNet, 2);
                    row.Cells["Tutar"].Value = rowTotal;
                    totalSum += rowTotal;
                }
                else
                {
                    row.Cells["Tutar"].Value = null;
                }
            }

            Toplam = totalSum;
            ToplamTextBox.Text = Toplam.ToString("N2");

            // The discount is applied once and then cleared, so later cell edits keep the
            // discounted NetFiyat already stored. VAT is a fixed 20%: a subtotal of 25.5 gives a
            // VAT of 5.1 and a grand total of 30.6.
            iskontoOrani = 1;
            kdv = Math.Round(Toplam * 0.20, 2);
            textBoxKDV.Text = (kdv).ToString("N2");
            textBoxGenelToplam.Text = (Toplam + kdv).ToString("N2");

        }

        /// <summary>
        /// Uses the customer name from the dataGridView5 row at htiRowindex to load every Sepet row
        /// still marked "Sepette". All of these rows get one shared order number, "SP" followed by
        /// month, day, hour, minute and second, plus order statuses. SaveChanges runs after each
        /// row, and dataGridView5 is then refilled.
        /// </summary>
        private void sepetiSpiarişeDönüştürToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (drasatro_prinovikDBEntities1 dc = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
            {
                DataGridViewRow secilenSepetim = dataGridView5.Rows[htiRowindex];
                string MusteriAdi = secilenSepetim.Cells["MusteriAdi"].Value?.ToString();


                List<Sepet> secileninSepeti = dc.Sepet
               .Where(x => x.MusteriAdi == MusteriAdi && x.SepetDurumu == "Sepette")
               .ToList();

                if (secileninSepeti.Any())
                {
                    DateTime simdi = DateTime.Now;
                    string tarihFormatli = simdi.ToString("MMddHHmmss");
                    string sepetLabelText = "SP" + tarihFormatli;

                    foreach (Sepet ss in secileninSepeti)
                    {
                        if (secileninSepeti != null)
                        {
                            ss.sparisNo = sepetLabelText;
                            ss.sparisDurumu = "Sipariş Alındı";
                            ss.SepetDurumu = "Siparişte";

                        }
                        dc.SaveChanges();
                    }
                    Grid5Doldur();
                }
                else
                {
                    MessageBox.Show("Sepetteki ürünler Siparişe alınamadı !");
                }
            }
        }

        private void button13_Click(object sender, EventArgs e)
        {
            // Only "A4" and "Fiş" start printing; any other combo text does nothing.
            if (YaziciTuruComboBox.Text == "A4")
            {
                a4Yazdir();
            }
            else if (YaziciTuruComboBox.Text == "Fiş")
            {
                yazdirmayaBasla();
            }

        }

        private void textBoxiskonto_KeyPress(object sender, KeyPressEventArgs e)
        {

            if (char.IsControl(e.KeyChar))
                return;

            // Only whole digits pass, so the discount is a whole percentage with no sign or
            // decimal point.
            if (!char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void button14_Click(object sender, EventArgs e)
        {
            if (textBoxiskonto.Text != "" && textBoxiskonto.Text != null)
            {
                // The entered percentage becomes a price multiplier, for example 15 gives (100 -
                // 15) / 100 = 0.85. ToplamlariYenile then applies it to every row's Fiyat.
                double Miktar = Convert.ToDouble(textBoxiskonto.Text);
                iskontoOrani = (100 - Miktar) / 100;
                ToplamlariYenile();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
