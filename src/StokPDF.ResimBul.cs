using Microsoft.VisualBasic;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows.Forms;


namespace telmeTia
{
    public partial class StokPDF : Form
    {
        /// <summary>
        /// Does not wait for the image finder. Task.Run returns at once, so the click finishes
        /// while the form is built later.
        /// </summary>
        private async void pictureBox1_Click(object sender, EventArgs e)
        {

            int islemNo = 128;
            string barkod = StokBarkod.Text.Trim();

            // 1) Resmi UI thread'i kilitlemeden bulmaya çalış
            _ = Task.Run(async () =>
            {
                await Task.Delay(50);

                // Invoke puts the form work back on the UI thread, because WinForms controls must
                // be created and shown there.
                this.Invoke(new Action(() =>
                {
                    var frm = new webOtoResimBul(barkod);

                    frm.StartPosition = FormStartPosition.Manual;
                    frm.Location = new Point(0, 0);

                    // Show then Hide still creates and loads the form, but it stays on screen only
                    // for "MasterAdmin".
                    if (f.kullaniciLabel.Text != "MasterAdmin")
                    {
                        // El ile görünmez
                        frm.Show();
                        frm.Hide();
                    }
                    else
                    {
                        frm.Show();
                    }
                }));
            });
        }

    }


}
