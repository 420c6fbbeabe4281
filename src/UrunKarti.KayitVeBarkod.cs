using System;
using System.Data;
using System.Data.Entity.Migrations;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using OpenQA.Selenium.Chrome;


namespace telmeTia
{
    public partial class UrunKarti : Form
    {
        /// <summary>
        /// Saves the edited product card, then always writes the default rounding, unit, VAT rate
        /// and plus-VAT choice to the VeriKayit row with Id 1, even when validation stops the
        /// product save.
        /// </summary>
        private void button4_Click_1(object sender, EventArgs e)
        {
            using (prinovikDBEntities veri = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
            // This is true whenever at least one product has a different barcode, so it only skips
            // everything when every product shares the typed barcode or the table is empty.
            if(veri.Urunler.Any(x=>x.UrunBarkod!=UrunEkleBarkodTextBox.Text))
            {
                // An empty id label means no product was loaded by barcode, so only the default
                // settings further down are saved.
                if (idlabel.Text !="")
                {
                    int urunid = Convert.ToInt32(idlabel.Text.Trim());
               
                // Each check runs only while kontrol is still true, so the user sees one message
                // at a time, for the first empty required field.
                bool kontrol = true;
                if (UrunEkleBarkodTextBox.Text == "" && kontrol == true)
                {
                    MessageBox.Show("Barkod boş bırakılamaz!");
                    kontrol = false;
                }
                if (UrunEkleUrunAdiTextBox.Text == "" && kontrol == true)
                {
                    MessageBox.Show("Ürün adı boş bırakılamaz!");
                    kontrol = false;
                }
                if (UrunEkleBirimComboBox.Text == "" && kontrol == true)
                {
                    MessageBox.Show("Birim boş bırakılamaz!");
                    kontrol = false;
                }
                if (UrunEkleGrup1ComboBox.Text == "" && kontrol == true)
                {
                    MessageBox.Show("Firma boş bırakılamaz!");
                    kontrol = false;
                }
                if (kontrol == true)
                {
                    String barkod = UrunEkleBarkodTextBox.Text;

                    // An entered barcode may be an extra barcode; it is mapped to the main product
                    // barcode it points to before the duplicate check.
                    YardimciBarkod YBarkod = veri.YardimciBarkod.Where(y =>y.YBarkod == barkod).FirstOrDefault();
                    Urunler urun = veri.Urunler.Where(a => a.UrunId == urunid).SingleOrDefault();
                    
                    if (veri.YardimciBarkod.Any(x=>x.YBarkod==barkod))
                    {
                        barkod = YBarkod.KontakBarkod;
                    }
                    
                    // Blocks the save only when the barcode belongs to a product other than the
                    // one being edited. Keeping the product's own barcode passes this check.
                    if (veri.Urunler.Any(a => a.UrunBarkod == barkod && urun.UrunBarkod != barkod))
                    {
                        MessageBox.Show("Barkod Başka ürüne Tanımlıdır");
                    }
                    else if (veri.Urunler.Any(a => a.UrunId == urunid))
                    {
                        
                        urun.UrunBarkod = UrunEkleBarkodTextBox.Text;
                        urun.UrunAdi = UrunEkleUrunAdiTextBox.Text;
                        urun.Birim = UrunEkleBirimComboBox.Text;
                        // With an empty VAT box the rate falls back to 20.
                        if (UrunEkleKDVComboBox.Text != null && UrunEkleKDVComboBox.Text != "")
                        {
                            urun.KdvOrani = Convert.ToInt32(UrunEkleKDVComboBox.Text);
                        }
                        else
                        {
                            urun.KdvOrani = 20;
                        }
                        

                        // A purchase price of 0 counts as not given. It is then worked back from
                        // sale price 1 and the markup. For example, a sale price of 120 with a 20%
                        // markup gives 120 / 1.2 = 100.
                        if (islemler.DoubleYap(UrunEkleAlisFiyatTextBox.Text) != 0)
                        {
                            urun.AlisFiyati = islemler.DoubleYap(UrunEkleAlisFiyatTextBox.Text);

                        }
                        else
                        {
                            // With no markup or a markup of 0, the stored purchase price is left
                            // as it was.
                            if (!string.IsNullOrWhiteSpace(karOraniTextBox.Text) &&
                               double.TryParse(karOraniTextBox.Text, out double karOrani) && karOrani != 0)
                            {
                                double satisFiyati = islemler.DoubleYap(UrunEkleSatisFiyat1TextBox.Text);
                                urun.AlisFiyati = satisFiyati / (karOrani / 100 + 1);
                            }
                        }
                        urun.SatisFiyati1 = islemler.DoubleYap(UrunEkleSatisFiyat1TextBox.Text);
                        urun.SatisFiyati2 = islemler.DoubleYap(UrunEkleSatisFiyat2TextBox.Text);
                        urun.SatisFiyati3 = islemler.DoubleYap(UrunEkleSatisFiyat3TextBox.Text);
                        urun.SatisFiyati4 = islemler.DoubleYap(UrunEkleSatisFiyat4TextBox.Text);
                        // A typed quantity changes stock only after the user confirms. Answering
                        // No puts the shown stock back into the box.
                        if (miktarTextBox.Text != "")
                        {
                            DialogResult result = MessageBox.Show("Stok Miktarı değiştirilsin mi ? ", "Stok Onayı !",
                                 MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                            if (result == DialogResult.Yes)
                            {
                                urun.StokMiktari = Convert.ToDouble(miktarTextBox.Text);
                                labelMiktar.Text=miktarTextBox.Text;
                            }
                            else if (result == DialogResult.No)
                            {
                                miktarTextBox.Text = labelMiktar.Text;
                                MessageBox.Show(" Değiştirilmedi !");
                            }

                        }
                        else if (urun.StokMiktari == null)
                        {
                            urun.StokMiktari = 0;
                            miktarTextBox.Text = "0";
                            labelMiktar.Text = "0";
                        }
                        urun.Grup1 = UrunEkleGrup1ComboBox.Text;
                        // Dots and commas are removed from Grup2 before it is stored.
                        urun.Grup2 = UrunEkleGrup2ComboBox.Text.Trim().Replace(".", "").Replace(",", "");
                        if (UrunEkleGrup3ComboBox.SelectedItem != null)
                        {
                            if (GrupCheckBox.Checked)
                            {
                                urun.Grup3 = "_" + UrunEkleGrup3ComboBox.SelectedItem.ToString();
                            }
                            else
                            {
                                urun.Grup3 = UrunEkleGrup3ComboBox.SelectedItem.ToString();
                            }
                        }

                        // fytKotrol is compared with sale price 1. When the price differs and the
                        // group is not marked with the checkbox, the user must confirm before the
                        // group is saved, because all prices in that group will be updated.
                        // Answering No leaves the method before anything is saved, including the
                        // default settings.
                        if (UrunEkleGrup3ComboBox.Text != null &&
                               UrunEkleGrup3ComboBox.Text != "" &&
                               UrunEkleSatisFiyat1TextBox.Text != fytKotrol.ToString())
                        {
                            // With the checkbox on, the group name gets a leading underscore and
                            // no confirmation is asked.
                            if (GrupCheckBox.Checked)
                            {
                                urun.Grup3 = "_" + UrunEkleGrup3ComboBox.Text;
                            }
                            else
                            {
                                if (MessageBox.Show("Ürün Grubundaki Tüm Fiyatlar Güncellenecek , devam edilsin mi ?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                {
                                    return;
                                }

                                urun.Grup3 = UrunEkleGrup3ComboBox.Text;
                                // Marks the main form's list as stale so it is reloaded with the
                                // new group prices.
                                f.listeYuklendi = false;
                            }
                        }
                        else if (UrunEkleGrup3ComboBox.Text != null &&
                               UrunEkleGrup3ComboBox.Text != "")
                        {
                            urun.Grup3 = UrunEkleGrup3ComboBox.Text;
                        }

                            urun.Aciklama = UrunEkleAciklamaRichTextBox.Text;

                        // Empty critical and maximum levels default to 1. Non-numeric text makes
                        // Convert.ToInt32 throw.
                        if (UrunEkleKritikSeviyeTextBox.Text == "")
                        {
                            urun.KritikSeviye = 1;
                        }
                        else
                        {
                            urun.KritikSeviye = Convert.ToInt32(UrunEkleKritikSeviyeTextBox.Text);
                        }
                        if (UrunEkleMaximumSeviyeTextBox.Text == "")
                        {
                            urun.MaximumSeviye = 1;
                        }
                        else
                        {
                            urun.MaximumSeviye = Convert.ToInt32(UrunEkleMaximumSeviyeTextBox.Text);
                        }

                        // This rounded VAT amount is passed only to the main form. The stored
                        // KdvTutari below keeps two decimals, so the two values can differ. For
                        // example, a price of 10.5 at 20% gives 2 here and 2.10 in the database.
                        double kdv = (Math.Round((islemler.DoubleYap(UrunEkleSatisFiyat1TextBox.Text) * (islemler.DoubleYap(UrunEkleKDVComboBox.Text) / 100))));

                        urun.KdvTutari = Convert.ToDouble(((islemler.DoubleYap(UrunEkleSatisFiyat1TextBox.Text) * (Convert.ToDouble(urun.KdvOrani) / 100))).ToString("N2"));
                        if (karOraniTextBox.Text != "")
                        {
                            urun.KarOrani = Convert.ToDouble(karOraniTextBox.Text);
                        }
                        else
                        {
                            urun.KarOrani = 0; ;
                        }

                        urun.Kullanici = f.kullaniciLabel.Text;

                        // A changed sale price stamps the date and overwrites the description with
                        // the label-print marker. This replaces the description set a few lines
                        // above.
                        if (FiyatKontrolLabel.Text != UrunEkleSatisFiyat1TextBox.Text)
                        {
                            urun.Tarih = DateTime.Now;
                            urun.Aciklama = "Etiket Çıkacak";
                        }
                            // The record is flagged as not yet synced, and the operation time is
                            // refreshed.
                            urun.kayitKontrol = false;
                        urun.islemTarih = DateTime.Now;
                        if (kutuiciAdetTextBox.Text != null && kutuiciAdetTextBox.Text != "")
                        {
                            urun.KutuiciAdet = Convert.ToDouble(kutuiciAdetTextBox.Text);
                        }
                        else
                        {
                            urun.KutuiciAdet = Convert.ToDouble("1");
                        }


                        // The main form update needs an integer quantity, so an empty box is
                        // filled from the shown stock first. A fractional stock value makes
                        // Convert.ToInt32 throw, and the catch below shows the error.
                        if (miktarTextBox.Text == "")
                        {
                            miktarTextBox.Text = labelMiktar.Text;
                        }
                        try
                        {
                            f.UrunKartiGuncelle(urunid, UrunEkleUrunAdiTextBox.Text, UrunEkleBarkodTextBox.Text, UrunEkleBirimComboBox.Text, islemler.DoubleYap(UrunEkleKDVComboBox.Text),
                                  kdv, islemler.DoubleYap(UrunEkleAlisFiyatTextBox.Text), islemler.DoubleYap(UrunEkleSatisFiyat1TextBox.Text),
                                  islemler.DoubleYap(UrunEkleSatisFiyat2TextBox.Text), islemler.DoubleYap(UrunEkleSatisFiyat3TextBox.Text),
                                  islemler.DoubleYap(UrunEkleSatisFiyat4TextBox.Text), UrunEkleGrup1ComboBox.Text, UrunEkleGrup2ComboBox.Text,
                                  UrunEkleAciklamaRichTextBox.Text, islemler.DoubleYap(UrunEkleKritikSeviyeTextBox.Text),
                                  islemler.DoubleYap(UrunEkleMaximumSeviyeTextBox.Text), Convert.ToInt32(miktarTextBox.Text));
                            f.dataGridView5.Refresh();
                        }
                        catch (Exception ex) { MessageBox.Show(ex.ToString()); }

                        // When the keep-open checkbox is on, the form is cleared for the next
                        // product. Otherwise it closes. The database is saved after this in both
                        // cases.
                        if (checkBoxKapatma.Checked)
                        {
                            UrunEkleBarkodTextBox.Clear();
                            UrunEkleUrunAdiTextBox.Clear();
                            UrunEkleAlisFiyatTextBox.Text = "0";
                            miktarTextBox.Text = "0";
                            idlabel.Text = "";
                            UrunEkleBarkodTextBox.Focus();
                        }
                        else
                        {
                            Close();
                        }
                        veri.SaveChanges();

                    }
                    else
                    {
                        MessageBox.Show("Bu barkod başka ürüne tanımlıdır");
                    }

                }
                }
                
                // Assumes the settings row with Id 1 exists; if it does not, veri3 is null.
                VeriKayit veri3 = veri.VeriKayit.Where(a => a.Id == 1).SingleOrDefault();
                veri3.FiyatYuvarla = comboBox1.SelectedItem?.ToString() ?? "";
                veri3.Birim = UrunEkleBirimComboBox.Text;
                veri3.ArtiKDV = artiKDVcheckBox1.Checked;
                veri3.KdvOrani = UrunEkleKDVComboBox.Text;
                veri.SaveChanges();

                            
            }
            }
        }

        /// <summary>
        /// Shows the chosen image and stores its file path against the typed barcode. It then
        /// bumps the product's operation time when the id label holds a numeric id, which needs an
        /// existing product, even if the dialog was cancelled.
        /// </summary>
        private void ResimEklebutton5_Click(object sender, EventArgs e)
        {
            using (prinovikDBEntities veri = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
            ContextMenuStrip cms = new ContextMenuStrip();

                OpenFileDialog dlg = new OpenFileDialog
                {
                    Filter = "Image Files|*.jpg;*.jpeg;*.png;*.bmp",
                    Title = "Bir resim seçin"
                };

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    UrunPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
                    UrunPictureBox.ImageLocation = dlg.FileName;

                    string url = dlg.FileName;
                    string productId = UrunEkleBarkodTextBox.Text;
                    SaveUrlToDatabase(productId, url);


                    cms.Close();
                }

            if (int.TryParse(idlabel.Text.Trim(), out int urunid))
            {
            var urun = veri.Urunler.Where(a => a.UrunId == urunid).FirstOrDefault();

            urun.islemTarih = DateTime.Now;
            veri.SaveChanges();
            }
            }

        }
        private void button1_Click(object sender, EventArgs e)
        {
            KategoriOlustur kat = new KategoriOlustur();
            kat.ShowDialog();


        }

        private void button3_Click(object sender, EventArgs e)
        {
            FirmaOlusturcs fir = new FirmaOlusturcs();
            fir.urunEkleMi = true;
            fir.ShowDialog();
        }

        /// <summary>
        /// Recomputes sale price 1 from the purchase price and the markup, but only while
        /// auto-calculation is on, neither value is empty or "0" and, with plus-VAT, the VAT box
        /// is not empty. The rounding mode comes from comboBox1. Any unknown mode rounds to a whole
        /// number.
        /// </summary>
        private void karOraniTextBox_TextChanged(object sender, EventArgs e)
        {
            if (karOraniTextBox.Text != "" && karOraniTextBox.Text != null && karOraniTextBox.Text != "0" && UrunEkleAlisFiyatTextBox.Text != "0" && checkBoxOtoHesap.Checked == true && !(artiKDVcheckBox1.Checked == true && UrunEkleKDVComboBox.Text == ""))
            {
                double kdvToplam;
                if (comboBox1.Text == "Kuruş yok")
                {
                    if (artiKDVcheckBox1.Checked == true)
                    {

                        if (karOraniTextBox.Text != "" && UrunEkleAlisFiyatTextBox.Text != "" && karOraniTextBox.Text != ",")

                        {
                            // The plus-VAT option adds VAT before the markup. For example, 100
                            // with 20% VAT and a 25% markup is 100 × 1.2 × 1.25 = 150 before
                            // rounding.
                            kdvToplam = (Convert.ToDouble(UrunEkleKDVComboBox.Text) / 100) + 1;
                            UrunEkleSatisFiyat1TextBox.Text = Convert.ToString(islemler.tamsayiyayuvarla((Convert.ToString(Convert.ToDouble(UrunEkleAlisFiyatTextBox.Text) * kdvToplam * (1 + (Convert.ToDouble(karOraniTextBox.Text) / 100))))));
                        }
                    }
                    else
                    {
                        if (karOraniTextBox.Text != "" && UrunEkleAlisFiyatTextBox.Text != "" && karOraniTextBox.Text != ",")
                        {
                            UrunEkleSatisFiyat1TextBox.Text = (Convert.ToString(islemler.tamsayiyayuvarla((Convert.ToString(Convert.ToDouble(UrunEkleAlisFiyatTextBox.Text) * (1 + (Convert.ToDouble(karOraniTextBox.Text) / 100)))))));
                        }
                    }
                }
                else if (comboBox1.Text == "90 kuruşa yuvarla")
                {
                    if (artiKDVcheckBox1.Checked == true)
                    {

                        if (karOraniTextBox.Text != "" && UrunEkleAlisFiyatTextBox.Text != "" && karOraniTextBox.Text != ",")

                        {
                            kdvToplam = (Convert.ToDouble(UrunEkleKDVComboBox.Text) / 100) + 1;
                            UrunEkleSatisFiyat1TextBox.Text = (Convert.ToString(islemler.yuvarla90(Convert.ToString(Convert.ToDouble(UrunEkleAlisFiyatTextBox.Text) * kdvToplam * ((Convert.ToDouble(karOraniTextBox.Text) / 100) + 1)))));
                        }
                    }
                    else
                    {
                        if (karOraniTextBox.Text != "" && UrunEkleAlisFiyatTextBox.Text != "" && karOraniTextBox.Text != ",")
                        {

                            UrunEkleSatisFiyat1TextBox.Text = (Convert.ToString(islemler.yuvarla90(Convert.ToString(Convert.ToDouble(UrunEkleAlisFiyatTextBox.Text) * ((Convert.ToDouble(karOraniTextBox.Text) / 100) + 1)))));
                        }
                    }
                }
                else if (comboBox1.Text == "25 kuruş katlarına yuvarla")
                {
                    if (artiKDVcheckBox1.Checked == true)
                    {

                        if (karOraniTextBox.Text != "" && UrunEkleAlisFiyatTextBox.Text != "" && karOraniTextBox.Text != ",")
                        {
                            kdvToplam = (Convert.ToDouble(UrunEkleKDVComboBox.Text) / 100) + 1;
                            UrunEkleSatisFiyat1TextBox.Text = (Convert.ToString(islemler.yuvarla(Convert.ToString(Convert.ToDouble(UrunEkleAlisFiyatTextBox.Text) * kdvToplam * ((Convert.ToDouble(karOraniTextBox.Text) / 100) + 1)))));
                        }
                    }
                    else
                    {
                        if (karOraniTextBox.Text != "" && UrunEkleAlisFiyatTextBox.Text != "" && karOraniTextBox.Text != ",")
                        {
                            UrunEkleSatisFiyat1TextBox.Text = (Convert.ToString(islemler.yuvarla(Convert.ToString(Convert.ToDouble(UrunEkleAlisFiyatTextBox.Text) * ((Convert.ToDouble(karOraniTextBox.Text) / 100) + 1)))));
                        }
                    }
                }
                else
                {
                    if (artiKDVcheckBox1.Checked == true)
                    {

                        if (karOraniTextBox.Text != "" && UrunEkleAlisFiyatTextBox.Text != "" && karOraniTextBox.Text != ",")
                        {
                            kdvToplam = (Convert.ToDouble(UrunEkleKDVComboBox.Text) / 100) + 1;
                            UrunEkleSatisFiyat1TextBox.Text = (Convert.ToString(islemler.tamsayiyayuvarla((Convert.ToString((Convert.ToDouble(UrunEkleAlisFiyatTextBox.Text) * kdvToplam * (1 + (Convert.ToDouble(karOraniTextBox.Text) / 100))))))));
                        }
                    }
                    else
                    {

                        if (karOraniTextBox.Text != "" && UrunEkleAlisFiyatTextBox.Text != "" && karOraniTextBox.Text != ",")
                        {
                            UrunEkleSatisFiyat1TextBox.Text = (Convert.ToString(islemler.tamsayiyayuvarla((Convert.ToString(Convert.ToDouble(UrunEkleAlisFiyatTextBox.Text) * (1 + (Convert.ToDouble(karOraniTextBox.Text) / 100)))))));
                        }
                    }
                }

                // Repeats the change handler of the price box chosen by checkButon, so prices that
                // depend on it are updated too.
                if (checkButon == 1)
                {
                    UrunEkleSatisFiyat1TextBox_TextChanged(sender, e);
                }
                if (checkButon == 2)
                {
                    UrunEkleSatisFiyat2TextBox_TextChanged(sender, e);
                }
                if (checkButon == 3)
                {
                    UrunEkleSatisFiyat3TextBox_TextChanged(sender, e);
                }
                if (checkButon == 4)
                {
                    UrunEkleSatisFiyat4TextBox_TextChanged(sender, e);
                }
            }
        }
        /// <summary>
        /// Builds a barcode from 869 followed by the month, day, hour, minute and second. For
        /// example, 5 March at 14:07:09 gives 8690305140709. Two barcodes made in the same second
        /// are the same.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            DateTime currentDate = DateTime.Now;
            string ay_gun_saat_dakika_saniye = currentDate.ToString("MMddHHmmss");
            string barkod = "869" + ay_gun_saat_dakika_saniye;
            UrunEkleBarkodTextBox.Text = barkod;
            
        }
        /// <summary>
        /// Pressing Enter loads the product with this barcode into the form. An unknown barcode
        /// clears the field and the id, so a later save only stores the default settings.
        /// </summary>
        private void UrunEkleBarkodTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                using (prinovikDBEntities veri = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                {
                String barkod = UrunEkleBarkodTextBox.Text;
                if (veri.Urunler.Any(a => a.UrunBarkod == barkod))
                {
                    // SingleOrDefault throws if more than one product has this barcode.
                    Urunler urun = veri.Urunler.Where(a => a.UrunBarkod == barkod).SingleOrDefault();
                    idlabel.Text = urun.UrunId.ToString();
                    duzenle.Text = "1";
                    // The description and unit are read with ToString, so a null value throws
                    // here.
                    UrunEkleAciklamaRichTextBox.Text = urun.Aciklama.ToString();
                    UrunEkleKDVComboBox.Text = urun.KdvOrani.ToString();
                    UrunEkleAlisFiyatTextBox.Text = urun.AlisFiyati.ToString();
                    UrunEkleBarkodTextBox.Text = urun.UrunBarkod;
                    UrunEkleBirimComboBox.Text = urun.Birim.ToString();
                    UrunEkleKritikSeviyeTextBox.Text = urun.KritikSeviye.ToString();
                    UrunEkleMaximumSeviyeTextBox.Text = urun.MaximumSeviye.ToString();
                    labelMiktar.Text = urun.StokMiktari.ToString();
                    UrunEkleBirimComboBox.Text = urun.Birim.ToString();
                    UrunEkleSatisFiyat1TextBox.Text = urun.SatisFiyati1.ToString();
                    UrunEkleSatisFiyat2TextBox.Text = urun.SatisFiyati2.ToString();
                    UrunEkleSatisFiyat3TextBox.Text = urun.SatisFiyati3.ToString();
                    UrunEkleSatisFiyat4TextBox.Text = urun.SatisFiyati4.ToString();
                    UrunEkleUrunAdiTextBox.Text = urun.UrunAdi;
                    UrunEkleGrup1ComboBox.Text = urun.Grup1;
                    UrunEkleGrup2ComboBox.Text = urun.Grup2;
                }
                else
                {
                    UrunEkleBarkodTextBox.Clear();
                    idlabel.Text = "";
                }
                UrunEkleUrunAdiTextBox.Focus();
                }

            }
        }

        private void UrunEkleAlisFiyatTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            islemler.tekVirgul(sender, e, UrunEkleAlisFiyatTextBox);
        }

        private void karOraniTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            islemler.tekVirgul(sender, e, karOraniTextBox);
        }

        private void UrunEkleSatisFiyat1TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            islemler.tekVirgul(sender, e, UrunEkleSatisFiyat1TextBox);
        }

        private void UrunEkleSatisFiyat2TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            islemler.tekVirgul(sender, e, UrunEkleSatisFiyat2TextBox);
        }

        private void UrunEkleSatisFiyat3TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            islemler.tekVirgul(sender, e, UrunEkleSatisFiyat3TextBox);
        }

        private void UrunEkleSatisFiyat4TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            islemler.tekVirgul(sender, e, UrunEkleSatisFiyat4TextBox);
        }

        private void UrunEkleKritikSeviyeTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            islemler.tekVirgul(sender, e, UrunEkleKritikSeviyeTextBox);
        }

        private void UrunEkleMaximumSeviyeTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            islemler.tekVirgul(sender, e, UrunEkleMaximumSeviyeTextBox);
        }

        private void miktarTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            islemler.tekVirgul(sender, e, miktarTextBox);
        }

        private void miktarTextBox_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Upper-cases the barcode as it is typed. Setting Text raises this event again, but the
        /// second pass makes no change. The caret is then moved back to the end.
        /// </summary>
        private void UrunEkleBarkodTextBox_TextChanged(object sender, EventArgs e)
        {
            UrunEkleBarkodTextBox.Text = UrunEkleBarkodTextBox.Text.ToUpper();
            UrunEkleBarkodTextBox.Select(UrunEkleBarkodTextBox.Text.Length, 0);
        }



        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void textBoxYBarkod_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                textBoxYBMiktar.Focus();
            }
        }

        private void comboBoxYBMiktar_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                textBoxYBCarpim.Focus();
            }
        }

        /// <summary>
        /// Enter in the feature box saves a new extra barcode for the current product. The barcode
        /// must not already exist, either as an extra barcode or as a main product barcode.
        /// </summary>
        private void textBoxYBOzellik_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                using (prinovikDBEntities veri = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
                {

                YardimciBarkod y_bar = new YardimciBarkod();
                String YBsorgu = textBoxYBarkod.Text;
                if (veri.YardimciBarkod.Any(a => a.YBarkod == YBsorgu) || veri.Urunler.Any(a => a.UrunBarkod == YBsorgu))
                {                    

                    // Text of a TextBox is never null, so only the "already assigned" message can
                    // appear.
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
                    return;
                }
                VeriKayit veri2 = veri.VeriKayit.Where(a => a.Id == 1).FirstOrDefault();
                int ID = 0;
                if (veri2 != null)
                {
                    // KontakID is taken from the settings field a5. Convert.ToInt16 throws if the
                    // value does not fit in a short.
                    ID = Convert.ToInt32(veri2.a5);
                }
                else
                {
                    ID = 0;
                }
                y_bar.KontakID = Convert.ToInt16(ID);
                y_bar.YBarkod = textBoxYBarkod.Text;
                // The link is made by the main barcode as it is typed now, not by the product id.
                y_bar.KontakBarkod = UrunEkleBarkodTextBox.Text;
                y_bar.Birim = comboBoxYBBirim.Text;
                y_bar.Miktar = islemler.DoubleYap(textBoxYBMiktar.Text);
                y_bar.Carpim = islemler.DoubleYap(textBoxYBCarpim.Text);

                if (textBoxYBOzellik.Text != "")
                {
                    y_bar.Ozellik = textBoxYBOzellik.Text;
                }
                else
                {
                    y_bar.Ozellik = "Yok";
                }
                y_bar.YKontrol = true;
                y_bar.kayitKontrol = false;
                y_bar.islemTarih = DateTime.Now;
                veri.YardimciBarkod.AddOrUpdate(y_bar);
                veri.SaveChanges();


                YardimciGridView.AutoGenerateColumns = false;
                YardimciGridView.DataSource = veri.YardimciBarkod.Where(a => a.KontakBarkod == UrunEkleBarkodTextBox.Text && a.YKontrol == true).ToList();
                YardimciGridView.ClearSelection();
                // After each add, the multiplier resets to 1 and the cursor goes back to the
                // barcode field, ready for quick repeated entry.
                textBoxYBCarpim.Text = "1";

                textBoxYBarkod.Clear();
                textBoxYBarkod.Focus();
                }
            }
        }

        private void textBoxYBCarpim_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                textBoxYBOzellik.Focus();
            }
        }


        private void YardimciGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            YardimciGridView.DefaultCellStyle.SelectionBackColor = Color.Salmon;
            YardimciGridView.DefaultCellStyle.SelectionForeColor = Color.White;
        }

        public void Sil()
        {


        }
    }
}
