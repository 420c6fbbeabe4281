/*
 * Event handlers and helpers for the SepetListe basket grid, kept in step with the Sepet table
 * through the shared _db context. Adding a single row merges basket records that share barcode,
 * name, price, VAT and stock into one record with the summed quantity. Selecting a row deletes
 * such copies outright, and deleting a row removes every basket record with its exact barcode plus
 * linked auxiliary barcodes. After each change the row is rewritten from its record, and totals,
 * formats and locks are reapplied. _suppressSelectHandlers mutes the selection handler during
 * rewrites, and comboBox1 lists basket barcodes that are absent from Barkod.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using ZXing;

namespace telmeTia
{
    public partial class SepetListe : Form
    {
        /// <summary>
        /// Fills comboBox1 rather than the grid: it lists the distinct trimmed basket barcodes that
        /// have no equal Barkod1 in the Barkod table, in first-seen order.
        /// </summary>
        private void PopulateDataGridView()
        {
            try
            {
                var items = _db.Sepet.Where(x => !string.IsNullOrWhiteSpace(x.Barkod))
                                     .Select(x => x.Barkod)
                                     .ToList();

                // An empty basket clears the list and skips the Barkod query entirely.
                if (items.Count == 0) { comboBox1.Items.Clear(); return; }

                // Benzersiz-sırayla varyant üret
                var variants = BuildBarcodeVariants(items, allowSuffixStripping: false);

                // Veritabanında bulunan barkodlar
                var existing = variants.Count == 0 ? new HashSet<string>()
                              : new HashSet<string>(_db.Barkod
                                                      .Where(b => variants.Contains(b.Barkod1))
                                                      .Select(b => b.Barkod1),
                                                      StringComparer.Ordinal);

                // Example: basket barcodes " 123 ", "123" and "456" give the variants "123" and
                // "456"; if Barkod holds only "123", the combo lists "456". The lookup set
                // compares ordinally, so case matters.
                var missing = variants.Where(v => !existing.Contains(v)).ToList();

                comboBox1.Items.Clear();
                comboBox1.Items.AddRange(missing.ToArray());
            }
            catch (Exception ex)
            {
                MessageBox.Show("Hata: " + ex.Message);
            }
        }
        /// <summary>
        /// Produces the same list as PopulateDataGridView but issues one ExistsAny query per
        /// barcode; BuildTargets yields one-element lists, so only the original barcode is checked
        /// and that first element is what goes into the combo.
        /// </summary>
        private void GuncelleComboBoxNot()
        {
            try
            {
                var targets = BuildTargets();

                var missing = new List<string>();
                foreach (var vs in targets)
                    if (!ExistsAny(vs))
                        missing.Add(vs[0]);

                comboBox1.Items.Clear();
                comboBox1.Items.AddRange(missing.ToArray());
            }
            catch (Exception ex)
            {
                MessageBox.Show("Hata: " + ex.Message);
            }
        }
        /// <summary>
        /// Only single-row insertions are handled; when several rows are added at once, the merge
        /// and refresh are skipped.
        /// </summary>
        private void DataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            try
            {
                if (e.RowCount != 1) return;

                // satıyı bul (index kayması riskine karşı)
                var gridBarkod = Convert.ToString(dataGridView1.Rows[e.RowIndex].Cells["UBarkod"].Value)?.Trim();
                // A blank barcode cell ends the handler before any database work is done.
                if (string.IsNullOrWhiteSpace(gridBarkod)) return;

                // DB'de gerçek barkod string'i ile bul (LIKE  yok)
                var sepetItem = _db.Sepet.AsEnumerable()
                    .LastOrDefault(x => x.Barkod == gridBarkod);
                // The lookup above loads the whole Sepet table into memory and keeps the last
                // enumerated record whose Barkod equals the trimmed text exactly; with no match
                // there is no merge and no refresh.
                if (sepetItem == null) return;

                // Aynı barkodla Barkod tablosunda aktif var mı?
                var barkodVar = _db.Barkod.Any(b => b.Barkod1 == sepetItem.Barkod && b.Deleted == 0);
                // Barcodes without an active entry (Deleted == 0) in Barkod are neither merged nor
                // refreshed.
                if (!barkodVar) return;

                // Stok dâhil her alan aynıysa biriktirme
                var ayniKayit = _db.Sepet.Any(x =>
                    x.SepetId < sepetItem.SepetId &&
                    x.Barkod == sepetItem.Barkod &&
                    x.UrunId == sepetItem.UrunId &&
                    x.UrunAdi == sepetItem.UrunAdi &&
                    (x.Fiyat ?? 0) == (sepetItem.Fiyat ?? 0) &&
                    (x.Miktar ?? 0) == (sepetItem.Miktar ?? 0) &&
                    (x.KdvOrani ?? 0) == (sepetItem.KdvOrani ?? 0) &&
                    ((decimal?)x.Stok ?? 0) == ((decimal?)sepetItem.Stok ?? 0) &&
                    x.KdvDahilMi == sepetItem.KdvDahilMi);

                // ayniKayit is true when a record with a lower SepetId matches in every field,
                // including Miktar and UrunId, with null numbers compared as 0. In that case the
                // handler ends here without merging or rewriting the row.
                if (ayniKayit) return;

                // Sadece AYNI BARKOD ise somut tabloyla birleştir, aksi halde yeni satır
                var sepetListe = _db.Sepet.Where(x =>
                    x.Barkod == sepetItem.Barkod &&   // tam eşleşme
                    x.UrunAdi == sepetItem.UrunAdi &&
                    (x.Fiyat ?? 0) == (sepetItem.Fiyat ?? 0) &&
                    (x.KdvOrani ?? 0) == (sepetItem.KdvOrani ?? 0) &&
                    ((decimal?)x.Stok ?? 0) == ((decimal?)sepetItem.Stok ?? 0) &&
                    x.KdvDahilMi == sepetItem.KdvDahilMi
                ).ToList();

                // The merge key leaves out Miktar and UrunId. Example: two records with Miktar 2
                // and 1 and an otherwise equal key become one record with Miktar 3. The first
                // record in the returned list survives and the rest are removed, and the survivor
                // becomes sepetItem for the refresh below.
                if (sepetListe.Count > 1)
                {
                    for (int i = 1; i < sepetListe.Count; i++)
                        sepetListe[0].Miktar += sepetListe[i].Miktar;

                    _db.Sepet.RemoveRange(sepetListe.Skip(1));
                    sepetItem = sepetListe[0];
                }

                // One SaveChanges commits the summed quantity and the removals together.
                _db.SaveChanges();

                // Yalnızca SON eklenen satırı ilgili gridRow'da tazele, Select olayı tetikleme
                if (dataGridView1.Rows[e.RowIndex].IsNewRow) return;
                // The new-row placeholder is skipped above. Setting the flag before the cells are
                // written makes dataGridView1_SelectionChanged return at once, and the finally
                // block clears the flag even when a recalculation throws.
                _suppressSelectHandlers = true;
                try
                {
                    var row = dataGridView1.Rows[e.RowIndex];
                    // Column1 shows the quantity, and Fiyat and DFiyat both receive the record's
                    // price.
                    row.Cells["Column1"].Value = sepetItem.Miktar;
                    row.Cells["UrunAdi"].Value = sepetItem.UrunAdi;
                    row.Cells["Fiyat"].Value = sepetItem.Fiyat;
                    row.Cells["DFiyat"].Value = sepetItem.Fiyat;
                    row.Cells["KdvOrani"].Value = sepetItem.KdvOrani;
                    row.Cells["Stok"].Value = sepetItem.Stok;
                    row.Cells["KdvDahil"].Value = sepetItem.KdvDahilMi;

                    // The same four totals are recalculated in this order here and in the key,
                    // add-row and selection handlers.
                    CalculateTotalPrice();
                    CalculateKdvliNet();
                    CalculateKdvsizNet();
                    CalculateToplamKdv();
                    // The combo of unregistered barcodes is rebuilt because the merge may have
                    // removed basket records.
                    GuncelleComboBoxNot();

                    // fiyatlar için TRY formatı uygula
                    ApplyCurrencyFormatting();

                    // kolon kilidi kritik
                    ApplyLocks();

                    if (textBoxBarkod != null)
                    {
                        // The refreshed row's trimmed barcode is echoed into the barcode box.
                        textBoxBarkod.Text = gridBarkod;
                    }
                }
                finally { _suppressSelectHandlers = false; }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Hata: " + ex.Message);
            }
        }
        /// <summary>
        /// Any change of the grid's data source rebuilds the combo list of unregistered barcodes.
        /// </summary>
        private void _dataGridViewSpacingBug_DataSourceChanged(object sender, EventArgs e)
        {
            PopulateDataGridView();
        }
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void SepetListe_Load(object sender, EventArgs e)
        {

        }
        private void dataGridView1_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {

        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// On Enter the pending edit is committed first. With no current row, or with the
        /// placeholder row current, the last data row is refreshed from the database; otherwise
        /// another Enter is sent through SendKeys.
        /// </summary>
        private void dataGridView1_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Geçerli hücre değişikliğini onayla
                dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);

                // Geçerli hücre seçili değilse, son eklenen satırı tazele
                if (dataGridView1.CurrentRow == null || dataGridView1.CurrentRow.IsNewRow)
                {
                    if (dataGridView1.Rows.Count > 1)
                    {
                        // Count - 2 skips the trailing new-row placeholder, and the Count > 1
                        // check ensures that a row exists before it.
                        var lastRowIndex = dataGridView1.Rows.Count - 2;
                        var lastRow = dataGridView1.Rows[lastRowIndex];
                        var lastBarkod = Convert.ToString(lastRow.Cells["UBarkod"].Value)?.Trim();

                        if (!string.IsNullOrWhiteSpace(lastBarkod))
                        {
                            // Güncellenmiş veriyi al
                            var sepetItem = _db.Sepet.AsEnumerable()
                                .LastOrDefault(x => x.Barkod == lastBarkod);

                            // Unlike the refresh in DataGridView_RowsAdded, this one leaves
                            // UrunAdi and the barcode box untouched and does not set the
                            // suppression flag.
                            if (sepetItem != null)
                            {
                                // Son eklenen satırı tazele
                                lastRow.Cells["Column1"].Value = sepetItem.Miktar;
                                lastRow.Cells["Fiyat"].Value = sepetItem.Fiyat;
                                lastRow.Cells["DFiyat"].Value = sepetItem.Fiyat;
                                lastRow.Cells["KdvOrani"].Value = sepetItem.KdvOrani;
                                lastRow.Cells["Stok"].Value = sepetItem.Stok;
                                lastRow.Cells["KdvDahil"].Value = sepetItem.KdvDahilMi;

                                // Fiyatları güncelle
                                CalculateTotalPrice();
                                CalculateKdvliNet();
                                CalculateKdvsizNet();
                                CalculateToplamKdv();
                                GuncelleComboBoxNot();
                            }
                        }
                    }
                }
                else
                {
                    // Geçerli hücre değiştiyse, geçerli hücreyi aktif hücreye al
                    SendKeys.Send("{ENTER}");
                }
            }
        }
        /// <summary>
        /// Runs before the grid removes the row, and the deletion is not cancelled here. Every
        /// Sepet record whose Barkod equals the row's trimmed barcode is deleted and saved, and
        /// then linked basket records are removed.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DataGridViewRow dgvRow = e.Row;

                // The placeholder row has no record behind it.
                if (dgvRow.IsNewRow)
                {
                    return;
                }

                if (dgvRow.Index >= 0)
                {
                    // The row and the grid are published through Globals before any database work.
                    Globals.GdvRow = dgvRow;
                    Globals.GridView = dataGridView1;

                    int rowIndex = e.Row.Index;
                    string barkod = Convert.ToString(dataGridView1.Rows[rowIndex].Cells["UBarkod"].Value);
                    barkod = barkod?.Trim();

                    // link barkodlarda LIKE olmasın, sadece tam eşleşme
                    var sepets = _db.Sepet.ToList().Where(x => x.Barkod == barkod).ToList();

                    // The comparison above runs in memory after the whole Sepet table is loaded;
                    // records with that barcode are all removed, whatever their other fields hold.
                    _db.Sepet.RemoveRange(sepets);
                    _db.SaveChanges();

                    // --- Yardımcı ve Bağlı barkodları senkronize sil ---
                    try
                    {
                        // 1) Ana barkodu bağlı barkod üzerinden bul
                        var bagliKayit = _db.YardimciBarkod.FirstOrDefault(x => x.BagliBarkod == barkod);

                        // Example: if YardimciBarkod links A to B1 and A to B2, deleting the B1
                        // row also removes basket records for B2. Only BagliBarkod values are
                        // matched, so records carrying A itself stay. Any error in this step is
                        // swallowed after the first deletion has already been saved.
                        if (bagliKayit != null)
                        {
                            // 2) Ana barkodla ilişkili tüm yardımcı barkodları getir
                            var iliskiliYardimcilar = _db.YardimciBarkod
                                                         .Where(x => x.AnaBarkod == bagliKayit.AnaBarkod)
                                                         .ToList();

                            // 3) Sepette olanları bul (satır barkod string'i bağlı barkodla birebir ise)
                            var bagliBarkodlar = iliskiliYardimcilar.Select(y => y.BagliBarkod).ToList();
                            var silinecekSepet = _db.Sepet
                                                    .Where(s => bagliBarkodlar.Contains(s.Barkod))
                                                    .ToList();

                            if (silinecekSepet.Count > 0)
                            {
                                _db.Sepet.RemoveRange(silinecekSepet);
                                _db.SaveChanges();
                            }
                        }
                    }
                    catch { /* ignore */ }
                    // -------------------------------------------------------------------------

                    #region sepetliste
                    gridBarkod = barkod;
                    #endregion
                }

                SepetdgvCount();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Hata: " + ex.Message);
            }

        }
        /// <summary>
        /// Applies to every TextBox editing control, whatever column is being edited.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is TextBox textBox)
            {
                textBox.AcceptsReturn = true;  // Multi-line giriş yapabilmek için
                textBox.Multiline = true;
            }
        }

        /// <summary>
        /// Runs after removal. Globals are updated only when the row still reports a non-negative
        /// index, and the count refresh runs either way.
        /// </summary>
        private void dataGridView1_UserDeletedRow1(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                DataGridViewRow dgvRow = e.Row; // Get the deleted row

                if (dgvRow.Index >= 0)
                {

                    Globals.GdvRow = dgvRow;  // Assign the row to the public variable
                    Globals.GridView = dataGridView1;
                }
                SepetdgvCount();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Hata: " + ex.Message);
            }
        }
        /// <summary>
        /// A row the user starts in the placeholder only triggers a recalculation; no database
        /// record is created here.
        /// </summary>
        private void dataGridView1_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            CalculateTotalPrice();
            CalculateKdvliNet();
            CalculateKdvsizNet();
            CalculateToplamKdv();


        }

        /// <summary>
        /// Finds the last Sepet record whose Barkod equals the first cell's text and shows that
        /// barcode. An empty first cell or no match throws inside the try, so the user sees the
        /// "Hata: " message instead.
        /// </summary>
        private void dataGridView1_UserUbarkodEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string barkodText = dataGridView1.Rows[e.RowIndex].Cells[0].Value.ToString();

                var ddds = from s in _db.Sepet.ToList()
                           where s.Barkod == barkodText
                           select s;
                Sepet sep = null;
                foreach (var item in ddds)
                {
                    sep = item;
                }
                string gearsprop = sep.Barkod;
                MessageBox.Show(gearsprop);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Hata: " + ex.Message);
            }
        }
        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }
        private void textBoxBarkod_KeyDown(object sender, KeyEventArgs e)
        {

        }
        /// <summary>
        /// Reads the position from CurrentCell rather than from e. Only an edit in the kStok column
        /// has an effect: the first basket record with the row's UUrunAdi is taken, and each
        /// Urunler2 row sharing its UrunId is added to the basket unless a record with that
        /// Varyasyon barcode and UrunId already exists.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)

        {
            try
            {
                // Geçerli hücre bilgileri
                int updatedRow = dataGridView1.CurrentCell.RowIndex;
                int UpdatedColumn = dataGridView1.CurrentCell.ColumnIndex;

                // Değişiklikleri kontrol et
                bool updateFlag = false;

                // Stok sütunu kontrolü
                if (dataGridView1.Columns[UpdatedColumn].Name == "kStok")
                {
                    updateFlag = true; // Sadece kStok sütunu düzenlendiğinde true olacak
                }

                // Eğer düzenlenen sütun "kStok" ise veritabanını güncelle
                if (updateFlag)
                {
                    var guncellenenUrunAdi = Convert.ToString(this.dataGridView1.CurrentRow.Cells["UUrunAdi"].Value);

                    // Sepetten ilgili ürünü al
                    var sepetItem = _db.Sepet.FirstOrDefault(x => x.UrunAdi == guncellenenUrunAdi);
                    // If no basket record has that name, or its UrunId is null, the handler ends
                    // without saving.
                    if (sepetItem == null) return;

                    // UrunId üzerinden varyasyonları bul
                    if (sepetItem.UrunId != null)
                    {
                        var varyasyonlar = _db.Urunler2.Where(u => u.UrunId == sepetItem.UrunId).ToList();

                        foreach (var varyasyon in varyasyonlar)
                        {
                            // Eğer zaten aynı barkoda sahip bir varyasyon yoksa, yeni bir tane ekle
                            bool varyasyonVarMi = _db.Sepet.Any(s => s.Barkod == varyasyon.Varyasyon && s.UrunId == varyasyon.UrunId);

                            // Example: for UrunId 7 with variations V1 and V2, and V1 already in
                            // the basket, only V2 is added, carrying the edited record's Miktar. A
                            // single SaveChanges after the loop commits all additions.
                            if (!varyasyonVarMi)
                            {
                                // Yeni varyasyonu ekle
                                _db.Sepet.Add(new Sepet()
                                {
                                    Barkod = varyasyon.Varyasyon,
                                    Miktar = sepetItem.Miktar, // varyasyonlar, eklenen ürünün miktarı kadar eklenir
                                    UrunAdi = varyasyon.UrunAdi,
                                    Fiyat = varyasyon.Fiyat,
                                    KdvOrani = varyasyon.KdvOrani,
                                    Stok = varyasyon.Stok,
                                    KdvDahilMi = varyasyon.KdvDahil,
                                    UrunId = varyasyon.UrunId // UrunId'yi de aktarıyoruz
                                });
                            }
                        }

                        // Veritabanına değişiklikleri kaydet
                        _db.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Hata: " + ex.Message);
            }
        }

        // === Kolon formatları ve kilitleri ===
        private void ApplyCurrencyFormatting()
        {
            try
            {
                var dgv = dataGridView1;
                // Format TRY para birimi
                void fmt(string name) { var c = dgv.Columns.Contains(name) ? dgv.Columns[name] : null; if (c != null) { c.DefaultCellStyle.Format = "C2"; c.DefaultCellStyle.FormatProvider = new System.Globalization.CultureInfo("tr-TR"); c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight; } }
                // Each listed column that exists gets format C2 under tr-TR, which gives two
                // decimals with Turkish separators and currency symbol, and right alignment.
                // Absent columns are skipped, and an error leaves formatting partly applied with
                // no message.
                fmt("DFiyat"); fmt("Fiyat"); fmt("UNetToplamFiyatKdvAyrik"); fmt("RNetToplamFiyatKdvAyrik"); fmt("SNetToplamFiyatKdvAyrik"); fmt("UkNetToplamFiyat"); fmt("RkNToplamFiyat"); fmt("SkNetToplamFiyat"); fmt("KdvToplami");
            }
            catch { }
        }

        /// <summary>
        /// Makes each listed column that exists read-only and sets its selection background to the
        /// grid's normal background, so selected cells there do not stand out. Errors are
        /// swallowed.
        /// </summary>
        private void ApplyLocks()
        {
            try
            {
                var dgv = dataGridView1;
                var lockCols = new[] {
                    "column1","UNetToplamFiyatKdvAyrik","RNetToplamFiyatKdvAyrik","SNetToplamFiyatKdvAyrik",
                    "UkNetToplamFiyat","RkNToplamFiyat","SkNetToplamFiyat","KdvToplami","ParaUstu","ParaUstu1","ParaUstu2"
                };
                foreach (var n in lockCols) if (dgv.Columns.Contains(n)) { dgv.Columns[n].ReadOnly = true; dgv.Columns[n].DefaultCellStyle.SelectionBackColor = dgv.DefaultCellStyle.BackColor; }
            }
            catch { }
        }

        // === SELECTIONCHANGED: edit modu açmadan yalnızca seçim yap ===
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            // Does nothing while DataGridView_RowsAdded is rewriting cells or while a cell is in
            // edit mode.
            if (_suppressSelectHandlers || dataGridView1.IsCurrentCellInEditMode) return;

            try
            {
                if (dataGridView1.SelectedRows.Count == 0) return;
                var row = dataGridView1.SelectedRows[0];
                if (row.IsNewRow) return;

                // The selection is cleared before the lookup, and only the UBarkod cell of the
                // matched row is selected again further down.
                dataGridView1.ClearSelection();

                var barkodRaw = Convert.ToString(row.Cells["UBarkod"].Value)?.Trim();
                if (string.IsNullOrWhiteSpace(barkodRaw)) return;

                // 1) Sepet entity'sini bul (Barkod TAM eşleşme; distinct değil)
                var item = _db.Sepet.AsEnumerable().LastOrDefault(x => x.Barkod == barkodRaw);
                // The lookup above again loads the whole Sepet table and keeps the last exact
                // match. With no match the selection stays cleared and the recalculation is
                // skipped.
                if (item == null) return;

                // 2) GLOBAL olarak tüm aynı satırları sil (barkod+isim+fiyat+kdv+stok)
                // The selected row's own record (item) stays; only its identical copies go.
                var esitSepetler = _db.Sepet.Where(x =>
                        x.SepetId != item.SepetId &&
                        x.Barkod == item.Barkod &&
                        x.UrunAdi == item.UrunAdi &&
                        (x.Fiyat ?? 0) == (item.Fiyat ?? 0) &&
                        (x.KdvOrani ?? 0) == (item.KdvOrani ?? 0) &&
                        ((decimal?)x.Stok ?? 0) == ((decimal?)item.Stok ?? 0) &&
                        x.KdvDahilMi == item.KdvDahilMi).ToList();

                // Miktar and UrunId are not part of this key, and unlike the merge in
                // DataGridView_RowsAdded, the copies' quantities are not added to the kept record.
                if (esitSepetler.Count > 0)
                {
                    _db.Sepet.RemoveRange(esitSepetler);
                    _db.SaveChanges();
                }

                // 3) Yalnız bu satırı seç + TAM eşleşen satırın son halini görsel yansıt
                int i = dataGridView1.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => !r.IsNewRow && Convert.ToString(r.Cells["UBarkod"].Value)?.Trim() == item.Barkod)?.Index ?? -1;
                // The first non-placeholder grid row whose trimmed UBarkod equals the record's
                // barcode is rewritten, and it can differ from the row the user selected.
                if (i >= 0)
                {
                    var rowNew = dataGridView1.Rows[i];
                    rowNew.Cells["Column1"].Value = item.Miktar;
                    rowNew.Cells["UrunAdi"].Value = item.UrunAdi;
                    rowNew.Cells["Fiyat"].Value = item.Fiyat;
                    rowNew.Cells["DFiyat"].Value = item.Fiyat;
                    rowNew.Cells["KdvOrani"].Value = item.KdvOrani;
                    rowNew.Cells["Stok"].Value = item.Stok;
                    rowNew.Cells["KdvDahil"].Value = item.KdvDahilMi;
                    if (dataGridView1.Columns.Contains("UBarkod"))
                        dataGridView1.Rows[i].Cells["UBarkod"].Selected = true;
                    if (dataGridView1.Columns.Contains("Column1"))
                        dataGridView1.FirstDisplayedScrollingRowIndex = i;
                    // Scrolling and the barcode box update happen only when a matching grid row
                    // was found.
                    textBoxBarkod.Text = item.Barkod;
                
                }

                // 4) Hesap & Format
                CalculateTotalPrice();
                // Totals, formats and locks are reapplied even when no grid row matched.
                CalculateKdvliNet();
                CalculateKdvsizNet();
                CalculateToplamKdv();
                ApplyCurrencyFormatting();
                ApplyLocks();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Hata: " + ex.Message);
            }
        }
        /// <summary>
        /// Verilen barkod listesi için deterministik, benzersiz-sırayla varyantlar üretir.
        /// Her girdi için orijinali, istenirse sonundaki rakamları silinmiş halini ekler.
        /// Sırayı bozmadan benzersiz liste döner.
        /// </summary>
        private List<string> BuildBarcodeVariants(IEnumerable<string> values, bool allowSuffixStripping)
        {
            var result = new List<string>();
            var seen = new HashSet<string>(StringComparer.Ordinal);
            foreach (var raw in values)
            {
                // Inputs are trimmed and blank or null ones are dropped, so " 123" and "123" count
                // as one barcode.
                var v = raw?.Trim();
                if (string.IsNullOrWhiteSpace(v)) continue;

                // Orijinal
                if (seen.Add(v)) result.Add(v);

                if (allowSuffixStripping)
                {
                    // Sonundaki rakamları sil
                    // - Tekrarlı seçimleri engelledim, karışmasın diye
                    var idx = v.Length - 1;
                    while (idx >= 0 && char.IsDigit(v[idx])) idx--;
                    // idx stops on the last non-digit. For "ABC123" it ends at 2, giving the
                    // prefix "ABC". For "12345" it reaches -1 and nothing is added. For "ABC" it
                    // stays at Length - 1, so there is nothing to strip.
                    if (idx >= 0 && idx < v.Length - 1)               // Tamamen digit ise es geç
                    {
                        var prefix = v.Substring(0, idx + 1);
                        if (seen.Add(prefix)) result.Add(prefix);
                    }
                }
            }
            return result;
        }

        // PopulateDataGridView’in birebir aynı iş sırasını kullanarak missing
        private List<List<string>> BuildTargets()
        {
            // Null and blank barcodes are filtered in the query. Each distinct trimmed barcode
            // becomes its own one-element list, so ExistsAny receives no stripped variant from
            // here.
            var items = _db.Sepet.Where(x => !string.IsNullOrWhiteSpace(x.Barkod))
                                 .Select(x => x.Barkod).ToList();
            var variants = BuildBarcodeVariants(items, allowSuffixStripping: false);
            return variants.Select(v => new List<string> { v }).ToList();
        }

        // Kütüphanede orijinal VEYA son eki silinmiş variant var mı?
        private bool ExistsAny(List<string> variants)
        {
            // The list must hold at least one element. A second element, when present, is taken as
            // the suffix-stripped form and also counts as a match.
            var orig = variants[0];
            var strip = variants.Count > 1 ? variants[1] : null;
            return _db.Barkod.Any(x => x.Barkod1 == orig || (strip != null && x.Barkod1 == strip));
        }
    }
}
