using System;
using System.Windows.Forms;

namespace telmeTia
{
    /// <summary>
    /// Adds a product category (UrunKategori: Kategori, and an optional sub-category in Alt1) to the local database.
    /// </summary>
    public class KategoriOlustur : Form
    {
        private TextBox KategoriTextBox;
        private TextBox AltTextBox;
        private Button KaydetButton;

        /// <summary>
        /// Controls are placed by fixed coordinates in a 320 × 115 client area.
        /// </summary>
        public KategoriOlustur()
        {
            KategoriTextBox = new TextBox { Location = new System.Drawing.Point(100, 12), Size = new System.Drawing.Size(200, 22) };
            AltTextBox = new TextBox { Location = new System.Drawing.Point(100, 42), Size = new System.Drawing.Size(200, 22) };
            KaydetButton = new Button { Location = new System.Drawing.Point(100, 75), Size = new System.Drawing.Size(200, 28), Text = "Kaydet" };
            KaydetButton.Click += KaydetButton_Click;
            Controls.Add(new Label { Location = new System.Drawing.Point(10, 15), AutoSize = true, Text = "Kategori" });
            Controls.Add(new Label { Location = new System.Drawing.Point(10, 45), AutoSize = true, Text = "Alt Kategori" });
            Controls.AddRange(new Control[] { KategoriTextBox, AltTextBox, KaydetButton });
            ClientSize = new System.Drawing.Size(320, 115);
            Name = "KategoriOlustur";
            Text = "Kategori Oluştur";
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// A blank or whitespace-only name stops with a message and saves nothing. Both names are
        /// stored trimmed, and an empty sub-category is saved as an empty string rather than null.
        /// </summary>
        private void KaydetButton_Click(object sender, EventArgs e)
        {
            if (KategoriTextBox.Text.Trim() == "")
            {
                MessageBox.Show("Kategori adı boş bırakılamaz!");
                return;
            }
            using (var db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                db.UrunKategori.Add(new UrunKategori { Kategori = KategoriTextBox.Text.Trim(), Alt1 = AltTextBox.Text.Trim() });
                db.SaveChanges();
            }
            // Close is reached only after the save returns; if SaveChanges throws, the form is not
            // closed.
            Close();
        }
    }
}
