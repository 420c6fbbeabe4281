/*
 * Handles the product card's auxiliary barcodes, price fields, label requests and product image
 * search. Auxiliary barcodes are added and soft-deleted in YardimciBarkod, each action opening its
 * own entity context and reloading YardimciGridView after the save. Pressing Enter in the purchase
 * price box turns purchase price, margin and optional VAT into price 1 or price 2, storing the VAT
 * factor in the shared artikdv field. The TextChanged handlers of those two price boxes then fill
 * in the other prices, depending on which radio button is checked. Label printing only stores an
 * Etiketdb row, and image search scripts a WebView2 page, shows up to eight results in the
 * imageForm popup and saves the one that is clicked.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace telmeTia
{
    public partial class UrunKarti : Form
    {
        /// <summary>
        /// Acts only on clicks in column 6. It soft-deletes the auxiliary barcode whose Id is in
        /// column 0 of the clicked row, then rebinds the grid.
        /// </summary>
        private void YardimciGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 6)
            {

                // Only Yes changes data; No only returns focus to the barcode entry box.
                DialogResult dialogResult = MessageBox.Show("Barkodu Silmek üzeresiniz! ", " Barkod Silinsin mi?  !", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (dialogResult == DialogResult.Yes)
                {
                    using (var db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                    {
                        // Column 0 must hold the row's numeric Id as text, because Convert.ToInt32
                        // parses it to find the YardimciBarkod record.
                        var _Id = YardimciGridView.Rows[e.RowIndex].Cells[0].Value.ToString();
                        int yilsec = Convert.ToInt32(_Id);
                        var durum = db.YardimciBarkod.Where(x => x.Id == yilsec).SingleOrDefault();
                        var yEskibarkod = durum.YBarkod;
                        // The row is kept, not removed. Both barcodes get a "Sil" prefix, so "123"
                        // becomes "Sil123", and the record no longer matches the KontakBarkod
                        // filter used to rebind the grid below.
                        durum.YBarkod = "Sil" + yEskibarkod;
                        var kEskibarkod = durum.KontakBarkod;
                        durum.KontakBarkod = "Sil" + kEskibarkod;
                        // kayitKontrol is reset to false and islemTarih is stamped with the
                        // current time along with the renamed barcodes, all in one SaveChanges.
                        durum.kayitKontrol = false;
                        durum.islemTarih = DateTime.Now;
                        db.SaveChanges();

                        YardimciGridView.AutoGenerateColumns = false;
                        // The rebind keeps rows whose KontakBarkod equals the product barcode box
                        // and whose Ozellik is not "Silinecek". The row just renamed drops out
                        // because its KontakBarkod now starts with "Sil".
                        YardimciGridView.DataSource = db.YardimciBarkod.Where(a => a.KontakBarkod == UrunEkleBarkodTextBox.Text && a.Ozellik != ("Silinecek")).ToList();
                        YardimciGridView.ClearSelection();
                    }
                }
                if (dialogResult == DialogResult.No)
                {
                    textBoxYBarkod.Focus();
                }
            }
        }


        /// <summary>
        /// Enter in the quantity box moves focus to the multiplier box, so the two fields can be
        /// filled from the keyboard in order.
        /// </summary>
        private void textBoxYBMiktar_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                textBoxYBCarpim.Focus();
            }
        }

        /// <summary>
        /// Keystrokes in the multiplier box are filtered by islemler.tekVirgul, which receives the
        /// event and the box itself.
        /// </summary>
        private void textBoxYBCarpim_KeyPress(object sender, KeyPressEventArgs e)
        {
            islemler.tekVirgul(sender, e, textBoxYBCarpim);
        }

        private void textBoxYBMiktar_KeyPress(object sender, KeyPressEventArgs e)
        {
            islemler.tekVirgul(sender, e, textBoxYBMiktar);
        }

        private void comboBox1_TextChanged(object sender, EventArgs e)
        {
            // After the first text change the combo switches to DropDownList, so from then on only
            // items from its list can be chosen and no free text can be typed.
            comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// Upper-cases the group text as it is typed. The caret is then put at the end, because
        /// replacing Text would otherwise leave it at the start.
        /// </summary>
        private void UrunEkleGrup1ComboBox_TextChanged(object sender, EventArgs e)
        {
            UrunEkleGrup1ComboBox.Text = UrunEkleGrup1ComboBox.Text.ToUpper();
            UrunEkleGrup1ComboBox.Select(UrunEkleGrup1ComboBox.Text.Length, 0);
        }

        /// <summary>
        /// Sets the labelTrue flag that SelectedValueChanged checks. Until the combo has been
        /// clicked, selection changes leave the margin box untouched.
        /// </summary>
        private void UrunEkleGrup1ComboBox_Click(object sender, EventArgs e)
        {
            labelTrue.Text = "true";
        }

        private void UrunEkleKDVComboBox_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Fills the margin box from the chosen firm's FirmaKarOrani, but only after a user click
        /// has set labelTrue to "true".
        /// </summary>
        private void UrunEkleGrup1ComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            if (labelTrue.Text == "true")
            {
                using (var db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                {
                    string firmaAd = UrunEkleGrup1ComboBox.Text;
                    // The firm is matched by exact name. SingleOrDefault expects at most one firm
                    // with that name.
                    var firmalar = db.Firma.Where(a => a.FirmaAdi == firmaAd).SingleOrDefault();
                    // An empty name clears the margin instead of looking anything up.
                    if (firmaAd == "")
                    {
                        karOraniTextBox.Text = "";
                    }
                    else
                    {
                        // FirmaKarOrani is stored as a multiplier and shown as a percent: 1.25
                        // gives (1.25 - 1) * 100 = 25. A stored 0 gives -100, which the purchase
                        // price handler treats as "no margin" and clears.
                        karOraniTextBox.Text = Convert.ToString((Convert.ToDouble(firmalar.FirmaKarOrani) / 1 - 1) * 100);
                    }
                }
            }

        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void checkBoxKapatma_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// On Enter, computes a sale price as purchase price × (1 + margin/100), multiplied by the
        /// VAT factor when artiKDVcheckBox1 is checked, and rounds it according to comboBox1. Which
        /// price box receives the result depends on radioButton2 and the rounding choice.
        /// </summary>
        private void UrunEkleAlisFiyatTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {

                // With radioButton2 checked, "Kuruş yok" and "90 kuruşa yuvarla" write price 1,
                // while the 25 kuruş choice writes price 2 so that price 2's handler can derive
                // the others.
                if (radioButton2.Checked == true)
                {
                    // A margin of -100 comes from a firm multiplier of 0. The box is cleared, and
                    // no price is computed on this key press.
                    if (karOraniTextBox.Text == "-100")
                    {
                        karOraniTextBox.Clear();

                    }
                    else
                    {
                        // Each branch needs a non-empty purchase price and a margin that is
                        // neither empty nor a lone comma; otherwise the price boxes keep their old
                        // values.
                        if (comboBox1.Text == "Kuruş yok")
                        {
                            if (artiKDVcheckBox1.Checked == true)
                            {
                                if (karOraniTextBox.Text != "" && UrunEkleAlisFiyatTextBox.Text != "" && karOraniTextBox.Text != ",")
                                {
                                    // artikdv is a form field, not a local, and is overwritten
                                    // here. A VAT of 18 gives 18/100 + 1 = 1.18.
                                    artikdv = Convert.ToDouble(UrunEkleKDVComboBox.Text) / 100 + 1;
                                    // For example, purchase 100, VAT 18 and margin 25 give 100 ×
                                    // 1.18 × 1.25 = 147.5. That product goes to
                                    // islemler.tamsayiyayuvarla as a string, and the rounded
                                    // result is written to price 1.
                                    UrunEkleSatisFiyat1TextBox.Text = Convert.ToString(islemler.tamsayiyayuvarla(Convert.ToString(Convert.ToDouble(UrunEkleAlisFiyatTextBox.Text) * artikdv * (Convert.ToDouble(karOraniTextBox.Text) / 100 + 1))));

                                }
                            }
                            else
                            {
                                if (karOraniTextBox.Text != "" && UrunEkleAlisFiyatTextBox.Text != "" && karOraniTextBox.Text != ",")
                                {
                                    UrunEkleSatisFiyat1TextBox.Text = Convert.ToString(islemler.tamsayiyayuvarla(Convert.ToString(Convert.ToDouble(UrunEkleAlisFiyatTextBox.Text) * (Convert.ToDouble(karOraniTextBox.Text) / 100 + 1))));

                                }
                            }


                        }
                        else if (comboBox1.Text == "90 kuruşa yuvarla")
                        {
                            if (artiKDVcheckBox1.Checked == true)
                            {
                                if (karOraniTextBox.Text != "" && UrunEkleAlisFiyatTextBox.Text != "" && karOraniTextBox.Text != ",")
                                {
                                    artikdv = Convert.ToDouble(UrunEkleKDVComboBox.Text) / 100 + 1;
                                    UrunEkleSatisFiyat1TextBox.Text = Convert.ToString(islemler.yuvarla90(Convert.ToString(Convert.ToDouble(UrunEkleAlisFiyatTextBox.Text) * artikdv * (Convert.ToDouble(karOraniTextBox.Text) / 100 + 1))));

                                }
                            }
                            else
                            {
                                if (karOraniTextBox.Text != "" && UrunEkleAlisFiyatTextBox.Text != "" && karOraniTextBox.Text != ",")
                                {
                                    UrunEkleSatisFiyat1TextBox.Text = Convert.ToString(islemler.yuvarla90(Convert.ToString(Convert.ToDouble(UrunEkleAlisFiyatTextBox.Text) * (Convert.ToDouble(karOraniTextBox.Text) / 100 + 1))));

                                }
                            }



                        }
                        else if (comboBox1.Text == "25 kuruş katlarına yuvarla")
                        {
                            if (artiKDVcheckBox1.Checked == true)
                            {
                                if (karOraniTextBox.Text != "" && UrunEkleAlisFiyatTextBox.Text != "" && karOraniTextBox.Text != ",")
                                {
                                    artikdv = Convert.ToDouble(UrunEkleKDVComboBox.Text) / 100 + 1;
                                    // The 25 kuruş result goes to price 2, rounded by
                                    // islemler.yuvarla. The direct call below then recomputes
                                    // prices 1, 3 and 4 from it.
                                    UrunEkleSatisFiyat2TextBox.Text = Convert.ToString(islemler.yuvarla(Convert.ToString(Convert.ToDouble(UrunEkleAlisFiyatTextBox.Text) * artikdv * (Convert.ToDouble(karOraniTextBox.Text) / 100 + 1))));

                                }
                            }
                            else
                            {
                                if (karOraniTextBox.Text != "" && UrunEkleAlisFiyatTextBox.Text != "" && karOraniTextBox.Text != ",")
                                {
                                    UrunEkleSatisFiyat2TextBox.Text = Convert.ToString(islemler.yuvarla(Convert.ToString(Convert.ToDouble(UrunEkleAlisFiyatTextBox.Text) * (Convert.ToDouble(karOraniTextBox.Text) / 100 + 1))));

                                }
                            }


                        }
                        // Called directly so the other prices follow even when price 2's text did
                        // not change. It runs only for the 25 kuruş choice, also when the inputs
                        // were skipped.
                        if (comboBox1.Text == "25 kuruş katlarına yuvarla") UrunEkleSatisFiyat2TextBox_TextChanged(sender, e);
                    }
                }
                else
                {
                    // When radioButton2 is not checked, every rounding choice, including 25 kuruş,
                    // writes price 1. Price 1's TextChanged handler then derives prices 2 to 4 if
                    // radioButton1 is checked.
                    if (karOraniTextBox.Text == "-100")
                    {
                        karOraniTextBox.Clear();
                    }
                    else
                    {
                        // The rounding helpers are the same as in the radioButton2 branch:
                        // tamsayiyayuvarla, yuvarla90 and yuvarla for the three comboBox1 texts.
                        // Any other combo text leaves all prices unchanged.
                        if (comboBox1.Text == "Kuruş yok")
                        {
                            if (artiKDVcheckBox1.Checked == true)
                            {
                                if (karOraniTextBox.Text != "" && UrunEkleAlisFiyatTextBox.Text != "" && karOraniTextBox.Text != ",")
                                {

                                    artikdv = Convert.ToDouble(UrunEkleKDVComboBox.Text) / 100 + 1;
                                    UrunEkleSatisFiyat1TextBox.Text = Convert.ToString(islemler.tamsayiyayuvarla(Convert.ToString(Convert.ToDouble(UrunEkleAlisFiyatTextBox.Text) * artikdv * (Convert.ToDouble(karOraniTextBox.Text) / 100 + 1))));
                                }
                            }
                            else
                            {
                                if (karOraniTextBox.Text != "" && UrunEkleAlisFiyatTextBox.Text != "" && karOraniTextBox.Text != ",")
                                {
                                    UrunEkleSatisFiyat1TextBox.Text = Convert.ToString(islemler.tamsayiyayuvarla(Convert.ToString(Convert.ToDouble(UrunEkleAlisFiyatTextBox.Text) * (Convert.ToDouble(karOraniTextBox.Text) / 100 + 1))));

                                }
                            }

                        }
                        else if (comboBox1.Text == "90 kuruşa yuvarla")
                        {
                            if (artiKDVcheckBox1.Checked == true)
                            {
                                if (karOraniTextBox.Text != "" && UrunEkleAlisFiyatTextBox.Text != "" && karOraniTextBox.Text != ",")
                                {
                                    artikdv = Convert.ToDouble(UrunEkleKDVComboBox.Text) / 100 + 1;
                                    UrunEkleSatisFiyat1TextBox.Text = Convert.ToString(islemler.yuvarla90(Convert.ToString(Convert.ToDouble(UrunEkleAlisFiyatTextBox.Text) * artikdv * (Convert.ToDouble(karOraniTextBox.Text) / 100 + 1))));

                                }
                            }
                            else
                            {
                                if (karOraniTextBox.Text != "" && UrunEkleAlisFiyatTextBox.Text != "" && karOraniTextBox.Text != ",")
                                {
                                    UrunEkleSatisFiyat1TextBox.Text = Convert.ToString(islemler.yuvarla90(Convert.ToString(Convert.ToDouble(UrunEkleAlisFiyatTextBox.Text) * (Convert.ToDouble(karOraniTextBox.Text) / 100 + 1))));

                                }
                            }

                        }
                        else if (comboBox1.Text == "25 kuruş katlarına yuvarla")
                        {
                            if (artiKDVcheckBox1.Checked == true)
                            {
                                if (karOraniTextBox.Text != "" && UrunEkleAlisFiyatTextBox.Text != "" && karOraniTextBox.Text != ",")
                                {

                                    artikdv = Convert.ToDouble(UrunEkleKDVComboBox.Text) / 100 + 1;
                                    // Unlike the radioButton2 branch, the 25 kuruş result lands in
                                    // price 1 here, and no handler is called directly.
                                    UrunEkleSatisFiyat1TextBox.Text = Convert.ToString(islemler.yuvarla(Convert.ToString(Convert.ToDouble(UrunEkleAlisFiyatTextBox.Text) * artikdv * (Convert.ToDouble(karOraniTextBox.Text) / 100 + 1))));

                                }
                            }
                            else
                            {
                                if (karOraniTextBox.Text != "" && UrunEkleAlisFiyatTextBox.Text != "" && karOraniTextBox.Text != ",")
                                {

                                    UrunEkleSatisFiyat1TextBox.Text = Convert.ToString(islemler.yuvarla(Convert.ToString(Convert.ToDouble(UrunEkleAlisFiyatTextBox.Text) * (Convert.ToDouble(karOraniTextBox.Text) / 100 + 1))));

                                }
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Upper-cases the product name while keeping the caret where the user typed. This way an
        /// edit in the middle of the name does not jump the caret to the end, unlike the other
        /// upper-casing handlers.
        /// </summary>
        private void UrunEkleUrunAdiTextBox_TextChanged(object sender, EventArgs e)
        {
            // The caret position is saved before Text is replaced, because the assignment resets
            // it.
            int loc = UrunEkleUrunAdiTextBox.SelectionStart;
            UrunEkleUrunAdiTextBox.Text = UrunEkleUrunAdiTextBox.Text.ToUpper();
            UrunEkleUrunAdiTextBox.SelectionStart = loc;
            UrunEkleUrunAdiTextBox.SelectionLength = 0;
        }

        /// <summary>
        /// Both selection and text changes of group 2 upper-case the text and put the caret at the
        /// end, matching the group 1 handlers.
        /// </summary>
        private void UrunEkleGrup2ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UrunEkleGrup2ComboBox.Text = UrunEkleGrup2ComboBox.Text.ToUpper();
            UrunEkleGrup2ComboBox.Select(UrunEkleGrup2ComboBox.Text.Length, 0);
        }

        private void UrunEkleGrup1ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UrunEkleGrup1ComboBox.Text = UrunEkleGrup1ComboBox.Text.ToUpper();
            UrunEkleGrup1ComboBox.Select(UrunEkleGrup1ComboBox.Text.Length, 0);
        }

        private void UrunEkleGrup2ComboBox_TextChanged(object sender, EventArgs e)
        {
            UrunEkleGrup2ComboBox.Text = UrunEkleGrup2ComboBox.Text.ToUpper();
            UrunEkleGrup2ComboBox.Select(UrunEkleGrup2ComboBox.Text.Length, 0);

        }

        /// <summary>
        /// Auxiliary barcode and feature entries are upper-cased as typed, with the caret kept at
        /// the end.
        /// </summary>
        private void textBoxYBarkod_TextChanged(object sender, EventArgs e)
        {
            textBoxYBarkod.Text = textBoxYBarkod.Text.ToUpper();
            textBoxYBarkod.Select(textBoxYBarkod.Text.Length, 0);
        }

        private void textBoxYBOzellik_TextChanged(object sender, EventArgs e)
        {
            textBoxYBOzellik.Text = textBoxYBOzellik.Text.ToUpper();
            textBoxYBOzellik.Select(textBoxYBOzellik.Text.Length, 0);
        }

        private void buttoniptal_Click(object sender, EventArgs e)
        {
            Close();
        }



        /// <summary>
        /// Stores one label print request for the current product in Etiketdb. The stored row
        /// carries the product name, barcode, prices 1 and 2, the branch and a print mode taken
        /// from this computer's Bilgisayar record.
        /// </summary>
        private void etiketYazdirbutton_Click(object sender, EventArgs e)
        {
            if(!string.IsNullOrWhiteSpace(EtiketAdetTextBox.Text))
            {         

                // The confirmation step applies only to a numeric count above 10. An empty or
                // non-numeric count skips it and goes straight on to building the request.
                int etiketAdetInt = 0;
                if (int.TryParse(EtiketAdetTextBox.Text, out etiketAdetInt))
                {
                    if (etiketAdetInt > 10)
                    {
                        DialogResult result = MessageBox.Show(etiketAdetInt.ToString() + " adet etiket yazdırmak üzeresiniz. Devam etmek istiyor musunuz?", "Etiket Uyarısı", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                        if (result == DialogResult.No)
                        {
                            return; // Eğer hayır dendiyse, metottan çık
                        }
                    }
                }
                
             
            }
            
            // The context is opened before button4_Click_1 runs, and that call sits outside the
            // try. Only the steps after it fall under the catch below.
            using (var db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                button4_Click_1(null, EventArgs.Empty);
                try
                {
                    string bilgisayarAdi = Environment.MachineName;
                    Etiketdb edb = new Etiketdb();
                    // The computer's settings row is found by Environment.MachineName, and its
                    // EtiketTuru and Sube drive the print mode, YaziciNo and Sube fields.
                    Bilgisayar bb = db.Bilgisayar.Where(a => a.BilgisayarAdi == bilgisayarAdi).FirstOrDefault();
                    var etikettur = bb.EtiketTuru;
                    edb.Urunadi = UrunEkleUrunAdiTextBox.Text;
                    edb.Barkod = UrunEkleBarkodTextBox.Text;
                    edb.Fiyat1 = Convert.ToDouble(UrunEkleSatisFiyat1TextBox.Text);
                    edb.Fiyat2 = Convert.ToDouble(UrunEkleSatisFiyat2TextBox.Text);
                    edb.YaziciNo = bb.Sube.ToString();
                    edb.YazdirmaDurumu = bb.EtiketTuru.ToString();
                    edb.Sube = bb.Sube.ToString();

                    // The count defaults to 1 when empty. A non-numeric count makes
                    // Convert.ToInt32 throw inside the try, so the catch message is shown and no
                    // row is added.
                    if (EtiketAdetTextBox.Text != "")
                    {
                        edb.EtiketAdet = Convert.ToInt32(EtiketAdetTextBox.Text);
                    }
                    else
                    {
                        edb.EtiketAdet = 1;
                    }

                    // The checkboxes are checked in order and the first checked one wins. FiyatYok
                    // multiplies the label type by ten, so EtiketTuru 2 stores "20".
                    if (FiyatYokcheckBox.Checked == true)
                    {
                        edb.YazdirmaDurumu = (etikettur * 10).ToString();
                        if (EtiketAdetTextBox.Text != "")
                        {
                            edb.EtiketAdet = Convert.ToInt32(EtiketAdetTextBox.Text);
                        }
                        else
                        {
                            edb.EtiketAdet = 1;
                        }
                    }
                    else if (checkBox4luFiyatsizEtiket.Checked == true)
                    {
                        // The four-per-sheet priceless mode stores mode "5" and counts sheets
                        // rather than labels: 10 labels give Math.Ceiling(10 / 4.0) = 3.
                        edb.YazdirmaDurumu = ("5");
                        if (int.TryParse(EtiketAdetTextBox.Text, out int adet) && adet > 0)
                        {
                            edb.EtiketAdet = (int)Math.Ceiling((double)adet / 4);
                        }
                        else
                        {
                            edb.EtiketAdet = 1;
                        }
                    }
                    else if (EtiketAdetTextBox.Text != "")
                    {
                        edb.EtiketAdet = Convert.ToInt32(EtiketAdetTextBox.Text);
                    }
                    else
                    {
                        edb.EtiketAdet = 1;
                    }

                    // The request is only stored as a row with a timestamp; nothing is printed by
                    // this method itself.
                    edb.islemTarih = DateTime.Now;

                    db.Etiketdb.Add(edb);
                    db.SaveChanges();
                }
                catch
                {

                    MessageBox.Show("Web Sayfasından Etiket yazdırılamıyor , Lütfen ürünler sayfasından Yazdırmayı deneyin !");

                }


            }

        }

        /// <summary>
        /// Adds an auxiliary barcode for the product. The new code comes from the last six
        /// characters of the main barcode, not from textBoxYBarkod, and the main barcode must be
        /// longer than six characters.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            if (UrunEkleBarkodTextBox.Text.Length > 6)
            {
                using (var db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                {
                    // For example, the main barcode "8690000123456" gives "123456".
                    string YBsorgu = UrunEkleBarkodTextBox.Text;
                    // Barkodun son 6 hanesini al
                    YBsorgu = YBsorgu.Substring(YBsorgu.Length - 6, 6);

                    // Son 6 hanede harf varsa zamandan yeni barkod üret
                    if (Regex.IsMatch(YBsorgu, "[a-zA-Z]"))
                    {
                        // When those six characters contain a letter, the current time is used
                        // instead. "MMddHHmmss" keeps HHmmss as its last six digits, so 14:05:09
                        // gives "140509".
                        var currentTime = DateTime.Now;
                        var originalNumber = currentTime.ToString("MMddHHmmss");
                        var lastSixDigits = originalNumber.Substring(originalNumber.Length - 6, 6);
                        YBsorgu = lastSixDigits;
                    }
                    YardimciBarkod yardimciBarkod = new YardimciBarkod();
                    // The candidate must not already exist as an auxiliary barcode or as any
                    // product's main barcode; a match in either table blocks the insert.
                    var YardimciControl = db.YardimciBarkod.Any(a => a.YBarkod == YBsorgu);
                    var ProductControl = db.Urunler.Any(a => a.UrunBarkod == YBsorgu);
                    if (YardimciControl == true || ProductControl == true)
                    {
                        if (textBoxYBarkod.Text != null)
                        {
                            MessageBox.Show("Bu barkod Başka Ürüne Tanımlıdır!");
                            textBoxYBarkod.Focus();
                        }
                        else
                        {
                            MessageBox.Show("Barkod Alanı Boş Bırakılamaz!");
                            textBoxYBarkod.Focus();

                        }

                    }
                    else
                    {
                        #region irsaliye
                        var stockControl = db.VeriKayit.Where(a => a.Id == 1).FirstOrDefault();
                        if (stockControl != null)
                        {
                            var secenek1 = Convert.ToInt32(stockControl.a5);
                        }
                        #endregion
                        // A new record is built with KontakID 1 and linked to the product through
                        // KontakBarkod, which holds the main barcode text.
                        yardimciBarkod.KontakID = 1;
                        yardimciBarkod.YBarkod = YBsorgu;
                        yardimciBarkod.KontakBarkod = UrunEkleBarkodTextBox.Text;
                        yardimciBarkod.Birim = comboBoxYBBirim.Text;
                        // Quantity and multiplier text are converted by islemler.DoubleYap.
                        yardimciBarkod.Miktar = islemler.DoubleYap(textBoxYBMiktar.Text);
                        yardimciBarkod.Carpim = islemler.DoubleYap(textBoxYBCarpim.Text);
                        if (textBoxYBOzellik.Text != "")
                        {
                            yardimciBarkod.Ozellik = textBoxYBOzellik.Text;
                        }
                        else
                        {
                            yardimciBarkod.Ozellik = "Yok";

                        }
                        yardimciBarkod.YKontrol = true;
                        yardimciBarkod.kayitKontrol = false;
                        yardimciBarkod.islemTarih = DateTime.Now;
                        // AddOrUpdate decides between insert and update by the entity key. The new
                        // object's key is left at its default value here.
                        db.YardimciBarkod.AddOrUpdate(yardimciBarkod);
                        db.SaveChanges();

                        YardimciGridView.AutoGenerateColumns = false;
                        // This rebind filters on YKontrol == true, while the delete handler
                        // filters on Ozellik. Rows soft-deleted there keep YKontrol true but no
                        // longer match KontakBarkod.
                        YardimciGridView.DataSource = db.YardimciBarkod.Where(a => a.KontakBarkod == UrunEkleBarkodTextBox.Text && a.YKontrol == true).ToList();
                        YardimciGridView.ClearSelection();
                        // The form is reset for the next entry: the multiplier goes back to 1, and
                        // the barcode box is emptied and focused.
                        textBoxYBCarpim.Text = "1";
                        textBoxYBarkod.Clear();
                        textBoxYBarkod.Focus();
                    }
                }
            }
            else
            {
                MessageBox.Show("Ürün Ana Barkodu en az 6 basamaklı olmalıdır");
            }
        }

        /// <summary>
        /// Acts only when radioButton1 is checked. Prices 2, 3 and 4 are raised from price 1 by the
        /// whole-number percentages in oranlabel2, oranlabel3 and oranlabel4, unless
        /// indirimcheckBox is checked.
        /// </summary>
        private void UrunEkleSatisFiyat1TextBox_TextChanged(object sender, EventArgs e)
        {
            if (radioButton1.Checked == true)
            {
                if (indirimcheckBox.Checked == false)
                {

                    double sonuc = 0;
                    double sonuc2 = 0;
                    double sonuc3 = 0;
                    if (UrunEkleSatisFiyat1TextBox.Text != "")
                    {
                        // For example, price 1 = 100 and oranlabel2 = 10 give 100 × 1.10 = 110. An
                        // empty price 1 leaves all three results at 0.
                        sonuc = Convert.ToDouble(UrunEkleSatisFiyat1TextBox.Text) * (1 + ((Convert.ToInt32(oranlabel2.Text)) / 100d));
                        sonuc2 = Convert.ToDouble(UrunEkleSatisFiyat1TextBox.Text) * (1 + ((Convert.ToInt32(oranlabel3.Text)) / 100d));
                        sonuc3 = Convert.ToDouble(UrunEkleSatisFiyat1TextBox.Text) * (1 + ((Convert.ToInt32(oranlabel4.Text)) / 100d));
                    }
                    // Math.Round uses banker's rounding, so 102.5 becomes 102 and 103.5 becomes
                    // 104.
                    int sayi5 = (int)Math.Round(sonuc);
                    int sayi5_ = (int)Math.Round(sonuc2);
                    int sayi5__ = (int)Math.Round(sonuc3);

                    UrunEkleSatisFiyat2TextBox.Text = Convert.ToString(sayi5);
                    UrunEkleSatisFiyat3TextBox.Text = Convert.ToString(sayi5_);
                    UrunEkleSatisFiyat4TextBox.Text = Convert.ToString(sayi5__);
                }
                else
                {
                    // With indirimcheckBox checked, all four prices share price 1's text
                    // unchanged.
                    UrunEkleSatisFiyat2TextBox.Text = UrunEkleSatisFiyat1TextBox.Text;
                    UrunEkleSatisFiyat3TextBox.Text = UrunEkleSatisFiyat1TextBox.Text;
                    UrunEkleSatisFiyat4TextBox.Text = UrunEkleSatisFiyat1TextBox.Text;
                }
            }
        }

        /// <summary>
        /// Acts only when radioButton2 is checked. Price 1 is rebuilt from price 2, and prices 3
        /// and 4 from that. Writing price 1 raises its own handler, which recomputes only when
        /// radioButton1 is checked.
        /// </summary>
        private void UrunEkleSatisFiyat2TextBox_TextChanged(object sender, EventArgs e)
        {
            if (radioButton2.Checked == true)
            {
                double sonuc = 0;
                double sonuc2 = 0;
                double sonuc3 = 0;
                if (UrunEkleSatisFiyat2TextBox.Text != "")
                {
                    // Price 1 is price 2 with the oranlabel2 markup taken back out, for example 110
                    // with 10 gives 100.
                    // Prices 3 and 4 are raised from that unrounded value, not from price 2.
                    sonuc = Convert.ToDouble(UrunEkleSatisFiyat2TextBox.Text) / (1 + ((Convert.ToInt32(oranlabel2.Text)) / 100d));
                    sonuc2 = sonuc * (1 + ((Convert.ToInt32(oranlabel3.Text)) / 100d));
                    sonuc3 = sonuc * (1 + ((Convert.ToInt32(oranlabel4.Text)) / 100d));
                }
                // An empty price 2 makes prices 1, 3 and 4 all "0".
                int sayi5 = (int)Math.Round(sonuc);
                int sayi5_ = (int)Math.Round(sonuc2);
                int sayi5__ = (int)Math.Round(sonuc3);

                UrunEkleSatisFiyat1TextBox.Text = Convert.ToString(sayi5);
                UrunEkleSatisFiyat3TextBox.Text = Convert.ToString(sayi5_);
                UrunEkleSatisFiyat4TextBox.Text = Convert.ToString(sayi5__);
            }
        }

        private void panel3_Paint(object sender, PaintEventArgs e)
        {

        }

        private void subeyeGonderButton_Click(object sender, EventArgs e)
        {

        }

        private void button6_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Opens the webOtoResimBul dialog modally for the current barcode. ResimYenile is called
        /// whichever way the dialog closes.
        /// </summary>
        private async void button7_Click(object sender, EventArgs e)
        {

            using (webOtoResimBul bot = new webOtoResimBul(UrunEkleBarkodTextBox.Text))
            {
                if (bot.ShowDialog() == DialogResult.OK)
                {

                    // Parametre olarak PictureBox geçilmiyor
                    ResimYenile(sender, e);
                }
                else
                {
                    ResimYenile(sender, e);
                }
            }
        }

        /// <summary>
        /// Opens the image picker popup only when resimYok is 0. Navigation starts first; the
        /// thumbnails are added to imageForm later, by the NavigationCompleted handler.
        /// </summary>
        private async void pictureBox1_Click(object sender, EventArgs e)
        {
            if (resimYok == 0)
            {
                // At most one picker exists at a time; a second click only focuses the open one.
                if (imageForm != null && !imageForm.IsDisposed)
                {
                    // Zaten açıksa öne getir
                    imageForm.Focus();
                    return;
                }

                imageForm = new Form();
                imageForm.StartPosition = FormStartPosition.CenterScreen;
                imageForm.Size = new Size(650, 370);

                // The handler is removed before being added, so repeated openings do not attach it
                // twice and the image collection does not run more than once per navigation.
                webViewUrunResimAra.CoreWebView2.NavigationCompleted -= CoreWebView2_NavigationCompleted;
                webViewUrunResimAra.CoreWebView2.NavigationCompleted += CoreWebView2_NavigationCompleted;
                await AramaYapAsync(UrunEkleUrunAdiTextBox.Text);
                // The popup is shown right after navigation starts, so it appears empty until
                // NavigationCompleted adds the pictures.
                imageForm.Show();
            }
        }

        // Arama yapacak fonksiyon
        private async Task AramaYapAsync(string urunAdiAra)
        {
            // Google'da arama yapmak için URL'yi oluşturuyoruz
            string googleUrl = "https://www.google.com/search?tbm=isch&q=" + Uri.EscapeDataString(urunAdiAra);

            // WebView2 çekirdeğinin hazır olmasını bekle
            await webViewUrunResimAra.EnsureCoreWebView2Async(null);

            // Google'da URL'yi yükle
            webViewUrunResimAra.Source = new Uri(googleUrl);
        }

        /// <summary>
        /// After each completed navigation, this waits a second, then clicks up to eight result
        /// thumbnails by XPath and reads each enlarged image's src. The URLs found are handed to
        /// AddPictureBoxesToForm.
        /// </summary>
        private async void CoreWebView2_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            await Task.Delay(1000);

            List<string> imageUrls = new List<string>();

            // İlk 8 div için tıklama ve büyük resim al
            for (int i = 1; i <= 8; i++)
            {
                // Küçük resme tıklama işlemi (XPath ile)
                string script = $@"(function() {{
            let result = document.evaluate(""//*[@id='rso']/div/div/div[1]/div/div/div[{i}]/div[2]//img"", 
                                           document, null, XPathResult.FIRST_ORDERED_NODE_TYPE, null);
            let firstImage = result.singleNodeValue;
            if (firstImage) {{
                firstImage.click();
                return true;
            }}
            return false;
        }})();";

                // ExecuteScriptAsync returns the script result JSON-encoded, so a failed click
                // comes back as the text false.
                var clickResult = await webViewUrunResimAra.CoreWebView2.ExecuteScriptAsync(script);

                // Eğer küçük resme tıklama başarılı olursa, büyük resmi al
                if (!clickResult.ToLower().Contains("false"))
                {
                    // Büyük resmin yüklenmesi için bekleme
                    await Task.Delay(500);

                    // Büyük görselin src'sini almak (XPath ile)
                    string bigImageScript = @"(function() {
            let result = document.evaluate(""//*[@id='Sva75c']/div[2]/div[2]/div/div[2]/c-wiz/div/div[3]/div[1]/a/img[1]"", 
                                           document, null, XPathResult.FIRST_ORDERED_NODE_TYPE, null);
            let bigImage = result.singleNodeValue;
            return bigImage ? bigImage.src : null;
        })();";

                    // The src comes back as a JSON string or as null. Deserializing gives the
                    // plain URL, or null, which is skipped.
                    var bigImageResult = await webViewUrunResimAra.CoreWebView2.ExecuteScriptAsync(bigImageScript);
                    var bigImageUrl = Newtonsoft.Json.JsonConvert.DeserializeObject<string>(bigImageResult);

                    if (!string.IsNullOrEmpty(bigImageUrl))
                    {
                        imageUrls.Add(bigImageUrl);
                    }
                }
            }


            // When no URL was collected, a warning is shown and the popup stays without pictures.
            if (imageUrls.Count == 0)
            {
                MessageBox.Show("Görsel bulunamadı.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return; // Görsel bulunamazsa çıkış
            }


            // Görselleri ekleme işlemi
            AddPictureBoxesToForm(imageUrls);
        }

        // Formda PictureBox'ları oluşturma ve yerleştirme
        private void AddPictureBoxesToForm(List<string> imageUrls)
        {
            // Ayarlar
            int width = 150;              // Görsel genişliği
            int height = 150;             // Görsel yüksekliği
            int spacing = 5;              // Aralarındaki boşluk
            int startX = 2;               // Sol baştan uzaklık
            int startY = 10;              // Üstten uzaklık

            // Each URL gets a 150×150 box on a four-column grid. Index 5 sits at Left 2 + 1 × 155
            // = 157 and Top 10 + 1 × 155 = 165, so eight images fill two rows.
            for (int i = 0; i < imageUrls.Count; i++)
            {
                PictureBox pictureBox = new PictureBox();
                pictureBox.Width = width;
                pictureBox.Height = height;
                pictureBox.BorderStyle = BorderStyle.FixedSingle;
                pictureBox.SizeMode = PictureBoxSizeMode.StretchImage;

                // X ve Y pozisyonlarını ayarla
                pictureBox.Left = startX + (i % 4) * (width + spacing);  // 4 görsel satırda
                // Integer division gives the row: indexes 0–3 go to row 0 and 4–7 to row 1.
                pictureBox.Top = startY + (i / 4) * (height + spacing);  // Her satır için aşağı in

                // URL'den görseli asenkron olarak yükle
                pictureBox.LoadAsync(imageUrls[i]);

                // Tıklama olayını PictureBox'a ekle
                pictureBox.Click += PictureBox_Click;

                // Form'a ekle
                imageForm.Controls.Add(pictureBox);
            }
        }


        /// <summary>
        /// Saves the clicked image's URL for the current barcode, loads the stored image for that
        /// barcode into UrunPictureBox, and closes the picker.
        /// </summary>
        private async void PictureBox_Click(object sender, EventArgs e)
        {
            // ImageLocation holds the URL given to LoadAsync, so it identifies which search result
            // was clicked.
            PictureBox clickedPictureBox = sender as PictureBox;
            if (clickedPictureBox != null && clickedPictureBox.ImageLocation != null)
            {
                // Seçilen görselin URL'sini alıyoruz
                string imageUrl = clickedPictureBox.ImageLocation;
                string barcode = UrunEkleBarkodTextBox.Text;

                // URL ve barcode bilgisini kontrol et
                if (!string.IsNullOrEmpty(imageUrl) && !string.IsNullOrEmpty(barcode))
                {
                    // Veritabanına URL'yi kaydet
                    await SaveUrlToDatabase(barcode, imageUrl);

                    // Kaydedilen resmi yükle
                    string url = $"https://renrelix.example/uploads/urunresimleri/{barcode}.jpg";
                    try
                    {
                        // The image is fetched again from the upload path built from the barcode,
                        // with a limit of 3 passed to LoadImageWithTimeout. A failure is reported,
                        // and the picker still closes.
                        await LoadImageWithTimeout(url, UrunPictureBox, 3);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Resim yüklenirken bir hata oluştu: " + ex.Message);
                    }

                    // Formu kapat
                    if (imageForm != null)
                    {
                        // imageForm is set to null after closing, so the next click on pictureBox1
                        // builds a new picker.
                        imageForm.Close();
                        imageForm = null;
                    }
                }
                else
                {
                    MessageBox.Show("Lütfen geçerli bir resim seçin ve barkod girin.");
                }
            }
        }
    }
}
