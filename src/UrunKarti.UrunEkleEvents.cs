using Microsoft.Web.WebView2.WinForms;
using OpenQA.Selenium;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Entity;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;
using ZXing.Aztec.Internal;

namespace telmeTia
{
    public partial class UrunKarti : Form
    {
        /// <summary>
        /// Recomputes the net (VAT-excluded) label price when the label price field loses focus. It
        /// may also open the wholesaler web price check window first.
        /// </summary>
        private async void UrunEkleEtiketFiyatiTextBox_Leave(object sender, EventArgs e)
        {
            int grv = default(int);
            try
            {
                // Calculation handlers stay off while the net field is written so that write does
                // not start another calculation. The finally block turns them back on even if a
                // parse throws.
                ToggleCalculationHandlers(false);

                //EKLE
                prinovikDBEntities context = new prinovikDBEntities();
                string pasaj = context.GENEL_AYAR.Select(x => x.KASAAGIRLIK).FirstOrDefault();

                if (!string.IsNullOrEmpty(pasaj))
                {
                    grv = int.Parse(UrunEkleGrup1ComboBox.SelectedValue.ToString());
                    ToptanciWebFiyatKontrol fiyatKontrolFormu = new ToptanciWebFiyatKontrol
                           (UrunEkleBarkodTextBox.Text, UrunEkleGrup1ComboBox.Text, grv);
                    fiyatKontrolFormu.StartPosition = FormStartPosition.Manual;
                    fiyatKontrolFormu.Location = new System.Drawing.Point(0, 0);

                    if (f.kullaniciLabel.Text != "MasterAdmin")
                    {
                        // For users other than MasterAdmin, the window is created and then hidden
                        // at once, so it still loads without staying visible.
                        fiyatKontrolFormu.Show();
                        fiyatKontrolFormu.Hide();
                    }
                    else
                    {
                        fiyatKontrolFormu.Show();
                    }

                }
                //EKLENDİ FIYATLARI TOPTANCIDAN ÇEKTİREN KISIM

                if (UrunEkleUreticiKoduTextBox.Text != "" && UrunEkleGrup1ComboBox.Text != "BOŞ")
                {
                    string UrunEkleEtiketFiyatiText = UrunEkleEtiketFiyatiTextBox.Text;
                    if (UrunEkleEtiketFiyatiText.Contains("."))
                    {
                        // A dot becomes a comma before parsing, because the parse uses the current
                        // culture. A comma decimal separator is assumed.
                        UrunEkleEtiketFiyatiText = UrunEkleEtiketFiyatiText.Replace(".", ",");
                    }
                    decimal UrunEkleEtiketFiyatiD;
                    if (!decimal.TryParse(UrunEkleEtiketFiyatiText, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.CurrentCulture, out UrunEkleEtiketFiyatiD))
                    {
                        return;
                    }

                    if (UrunEkleEtiketFiyatiNetTextBox.Text == "")
                    {
                        UrunEkleEtiketFiyatiNetTextBox.Text = "0,00";
                    }
                    decimal UrunEkleEtiketFiyatiNetD = decimal.Parse(UrunEkleEtiketFiyatiNetTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);
                    if (UrunEkleKDVComboBox.Text == "BOŞ")
                    {
                        UrunEkleKDVComboBox.Text = "0";
                    }

                    int kdvOraniV = int.Parse(UrunEkleKDVComboBox.Text);
                    // The VAT is removed from the gross price. For example, 118,00 at 18 gives 118
                    // / 1.18 = 100,00.
                    decimal hesaplananNetEtiket = UrunEkleEtiketFiyatiD / (1 + ((decimal)kdvOraniV / 100));
                    // Rounds halves away from zero, so 10,005 becomes 10,01.
                    string hesaplananNetEtiketString = Math.Round(hesaplananNetEtiket, 2, MidpointRounding.AwayFromZero).ToString();
                    hesaplananNetEtiketString = hesaplananNetEtiketString.Replace('.', ',');
                    UrunEkleEtiketFiyatiNetTextBox.Text = hesaplananNetEtiketString;
                }
            }
            finally
            {
                ToggleCalculationHandlers(true);
            }
        }

        /// <summary>
        /// Detaches (false) or re-attaches (true) the VAT combo's price calculation.
        /// </summary>
        private void ToggleCalculationHandlers(bool acik)
        {
            UrunEkleKDVComboBox.TextChanged -= UrunEkleKDVComboBox_TextChanged;
            if (acik)
                UrunEkleKDVComboBox.TextChanged += UrunEkleKDVComboBox_TextChanged;
        }
    }
}
