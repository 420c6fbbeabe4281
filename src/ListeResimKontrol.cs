using System.Drawing;
using System.Windows.Forms;

namespace telmeTia
{
    /// <summary>
    /// Okunan (kırpılmış) liste parçasını gösterir; kullanıcı grid ile karşılaştırır.
    /// </summary>
    public class ListeResimKontrol : Form
    {
        private PictureBox pictureBox1 = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };

        public ListeResimKontrol()
        {
            Text = "Liste Resim Kontrol";
            Controls.Add(pictureBox1);
        }

        public void ShowImage(Image resim)
        {
            pictureBox1.Image = resim;
        }
    }
}
