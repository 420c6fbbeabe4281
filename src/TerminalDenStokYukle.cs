using System;
using System.IO;
using System.Text;
using System.Windows.Forms;



namespace telmeTia
{
    public partial class TerminalDenStokYukle : Form
    {
        
        public TerminalDenStokYukle()
        {
            InitializeComponent();
        }

        private void TerminalDenStokYukle_Load(object sender, EventArgs e)
        {
        }


       
        private void btnTxttenStokYukle_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = "Text Dosyası (*.txt)|*.txt|Tüm Dosyalar (*.*)|*.*";
                ofd.Title = "Terminal TXT Dosyasını Seç";

                if (ofd.ShowDialog() != DialogResult.OK)
                    return;

                try
                {
                    this.Cursor = Cursors.WaitCursor;

                    // The import runs on the UI thread, so the window does not respond until all
                    // lines are processed and saved.
                    TxtUrunImportResult result = TxtUrunImporter.ImportFromTxt(ofd.FileName);

                    MessageBox.Show(
                        $"Okunan Satır : {result.OkunanSatir}\n" +
                        $"Güncellenen  : {result.Guncellendi}\n" +
                        $"Eklenen      : {result.Eklendi}\n" +
                        $"Hatalı       : {result.HataliSatir}",
                        "Stok Aktarımı Tamamlandı",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information
                    );

                    // The log sits next to the chosen file and is overwritten on each import that
                    // has errors.
                    if (result.Hatalar.Count > 0)
                    {
                        // GetDirectoryName gives null for a root path, so the application folder
                        // is used then.
                        string logPath = Path.Combine(
                            Path.GetDirectoryName(ofd.FileName) ?? AppDomain.CurrentDomain.BaseDirectory,
                            "stok_aktarim_hatalari.txt"
                        );

                        File.WriteAllLines(logPath, result.Hatalar, Encoding.UTF8);

                        MessageBox.Show(
                            "Bazı satırlar hatalıydı.\nHatalar şuraya yazıldı:\n" + logPath,
                            "Uyarı",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning
                        );
                    }
                }
                catch (Exception ex)
                {
                    // A failure here, including one in SaveChanges, means no rows from this import
                    // reach the database.
                    MessageBox.Show(
                        ex.ToString(),
                        "Hata",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error
                    );
                }
                finally
                {
                    // finally puts the cursor back even when the import throws.
                    this.Cursor = Cursors.Default;
                }
            }
        }
    }
}
