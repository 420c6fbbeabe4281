using System;
using System.Windows.Forms;

namespace telmeTia
{
    /// <summary>
    /// Adds a supplier (Firma: FirmaAdi, FirmaKarOrani) to the local database. Opened from a product
    /// form (urunEkleMi) it closes after one save; otherwise it clears itself for the next one.
    /// </summary>
    public class FirmaOlusturcs : Form
    {
        public bool urunEkleMi = false;
        private TextBox FirmaAdiTextBox;
        private TextBox KarOraniTextBox;
        private Button KaydetButton;

        public FirmaOlusturcs()
        {
            FirmaAdiTextBox = new TextBox { Location = new System.Drawing.Point(100, 12), Size = new System.Drawing.Size(200, 22) };
            KarOraniTextBox = new TextBox { Location = new System.Drawing.Point(100, 42), Size = new System.Drawing.Size(200, 22), Text = "0" };
            KaydetButton = new Button { Location = new System.Drawing.Point(100, 75), Size = new System.Drawing.Size(200, 28), Text = "Kaydet" };
            KaydetButton.Click += KaydetButton_Click;
            Controls.Add(new Label { Location = new System.Drawing.Point(10, 15), AutoSize = true, Text = "Firma Adı" });
            Controls.Add(new Label { Location = new System.Drawing.Point(10, 45), AutoSize = true, Text = "Kar Oranı %" });
            Controls.AddRange(new Control[] { FirmaAdiTextBox, KarOraniTextBox, KaydetButton });
            ClientSize = new System.Drawing.Size(320, 115);
            Name = "FirmaOlusturcs";
            Text = "Firma Oluştur";
            StartPosition = FormStartPosition.CenterParent;
        }

        private void KaydetButton_Click(object sender, EventArgs e)
        {
            if (FirmaAdiTextBox.Text.Trim() == "")
            {
                MessageBox.Show("Firma adı boş bırakılamaz!");
                return;
            }
            using (var db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                // Stored as a multiplier (25 % as 1,25), as UrunEkle, UrunKarti, StokPDF and otoB2B read it.
                db.Firma.Add(new Firma { FirmaAdi = FirmaAdiTextBox.Text.Trim(), FirmaKarOrani = Convert.ToString(1 + islemler.DoubleYap(KarOraniTextBox.Text) / 100) });
                db.SaveChanges();
            }
            if (urunEkleMi)
            {
                Close();
                return;
            }
            FirmaAdiTextBox.Clear();
            KarOraniTextBox.Text = "0";
        }
    }
}
