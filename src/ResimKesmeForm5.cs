using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace telmeTia
{
    /// <summary>
    /// Shows an image in a zoomed PictureBox, lets the user drag a rectangle over it, and crops the
    /// original bitmap to that area.
    /// </summary>
    public class ResimKesmeForm5 : Form
    {
        private Point startPoint;
        private Rectangle cropRect;
        private bool isDragging = false;
        private Bitmap originalImage;
        private string imagePath;
        /// <summary>
        /// Resolved once, when the form is created; this is null if StokPDF is not open at that
        /// time.
        /// </summary>
        StokPDF form = (StokPDF)Application.OpenForms["StokPDF"];

        private System.ComponentModel.IContainer components = null;
        private PictureBox pictureBox1;
        private Button buttonSelectImage;
        private Button buttonCropImage;
        public PictureBox pictureBox2;
        private Button ResimSec;
        public Label label1;
        private WebBrowser webBrowser1;
        private Button button1;
        public TextBox textBox1;
        
        public ResimKesmeForm5()
        {
            InitializeComponent();
        }

        private void ResimKesmeForm5_Load(object sender, EventArgs e)
        {
            serverResimYukle();
        }
        public void serverResimYukle()
        {
            // Sunucudaki dosyanın URL'si 
            string serverImagePath = "https://urunresim.example/uploads/UrunList/1718203430_ornek.jpg";

            // Resmi WebClient ile indir
            using (WebClient client = new WebClient())
            {
                try
                {
                    // Resmi byte array olarak indir
                    byte[] imageBytes = client.DownloadData(serverImagePath);

                    // MemoryStream ile resmi yükle
                    using (MemoryStream ms = new MemoryStream(imageBytes))
                    {
                        // The stream is disposed right after this line, but GDI+ may still read
                        // from the stream behind the Image. originalImage is copied into its own
                        // Bitmap so the crop and the picture box do not depend on that stream.
                        Image image = Image.FromStream(ms);
                        originalImage = new Bitmap(image);
                        pictureBox1.Image = originalImage;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Resim yüklenirken bir hata oluştu: " + ex.Message);
                }
            }
        }
        private void buttonSelectImage_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Image Files|*.png;*.jpg;*.jpeg;*.gif;*.bmp";
            openFileDialog.Title = "Select an Image";

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                imagePath = openFileDialog.FileName;
                originalImage = new Bitmap(imagePath);
                pictureBox1.Image = originalImage;
            }
        }

        private void buttonCropImage_Click(object sender, EventArgs e)
        {
            // cropRect is in control coordinates; a click without a drag leaves its size at zero.
            if (originalImage == null || cropRect.Width <= 0 || cropRect.Height <= 0)
            {
                MessageBox.Show("Please select an image and draw a crop rectangle.");
                return;
            }

            Rectangle imageRectInControl = GetImageRectangleInPictureBox(pictureBox1);

            // Koordinatları orijinal resme göre hesapla
            float scaleX = (float)originalImage.Width / imageRectInControl.Width;
            float scaleY = (float)originalImage.Height / imageRectInControl.Height;

            // Part of the rectangle drawn on the letterbox margin maps to negative or out-of-range
            // source coordinates; DrawImage leaves that part transparent.
            Rectangle cropArea = new Rectangle(
                (int)((cropRect.Left - imageRectInControl.Left) * scaleX),
                (int)((cropRect.Top - imageRectInControl.Top) * scaleY),
                Math.Max(1, (int)(cropRect.Width * scaleX)),
                Math.Max(1, (int)(cropRect.Height * scaleY))
            );

            // The scaled width and height are kept at one pixel at least, as the Bitmap constructor rejects zero.
            Bitmap croppedImage = new Bitmap(cropArea.Width, cropArea.Height);
            using (Graphics graphics = Graphics.FromImage(croppedImage))
            {
                graphics.DrawImage(originalImage, new Rectangle(0, 0, croppedImage.Width, croppedImage.Height),
                    cropArea, GraphicsUnit.Pixel);
            }
            pictureBox1.Image = croppedImage;
            // The form is only hidden, so the cropped result stays in pictureBox1 for callers to
            // read.
            this.Visible = false;

        }

        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            if (pictureBox1.Image != null)
            {
                isDragging = true;
                startPoint = e.Location;
                cropRect = new Rectangle(e.X, e.Y, 0, 0);
            }
        }

        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            if (isDragging)
            {
                Point currentPoint = e.Location;
                // Min and Abs keep the width and height positive whichever way the user drags.
                cropRect = new Rectangle(
                    Math.Min(startPoint.X, currentPoint.X),
                    Math.Min(startPoint.Y, currentPoint.Y),
                    Math.Abs(startPoint.X - currentPoint.X),
                    Math.Abs(startPoint.Y - currentPoint.Y)
                );
                // Invalidate forces a repaint, so the red outline follows the mouse.
                pictureBox1.Invalidate();
            }
        }

        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            isDragging = false;
        }

        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            if (pictureBox1.Image != null && cropRect.Width > 0 && cropRect.Height > 0)
            {
                using (Pen pen = new Pen(Color.Red, 1))
                {
                    e.Graphics.DrawRectangle(pen, cropRect);
                }
            }
        }

        /// <summary>
        /// Gives the area the image fills under PictureBoxSizeMode.Zoom. The image is scaled to fit
        /// the limiting side and centred on the other side.
        /// </summary>
        private Rectangle GetImageRectangleInPictureBox(PictureBox pb)
        {
            if (pb.Image == null) return Rectangle.Empty;

            float imageAspect = (float)pb.Image.Width / pb.Image.Height;
            float controlAspect = (float)pb.Width / pb.Height;

            int width, height, x, y;

            // A wider image fills the full width with bands above and below. For example, an
            // 800x400 image in a 540x612 box becomes 540x270 at y=171.
            if (imageAspect > controlAspect)
            {
                width = pb.Width;
                height = (int)(pb.Width / imageAspect);
                x = 0;
                y = (pb.Height - height) / 2;
            }
            else
            {
                width = (int)(pb.Height * imageAspect);
                height = pb.Height;
                x = (pb.Width - width) / 2;
                y = 0;
            }

            return new Rectangle(x, y, width, height);
        }

        private void ResimSec_Click(object sender, EventArgs e)
        {
            serverResimYukle();
        }

        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
        }


        private void button1_Click(object sender, EventArgs e)
        {
            string barcode = "6958864540474"; // Barkod numarasını burada sabitleyelim

            if (!string.IsNullOrWhiteSpace(barcode))
            {
                string googleSearchUrl = "https://www.google.com/search?tbm=isch&q=" + barcode; // Google Görsel Arama URL'si
                webBrowser1.Navigate(googleSearchUrl);
            }
            else
            {
                MessageBox.Show("Lütfen geçerli bir barkod girin.");
            }
        }

        private void label1_TextChanged(object sender, EventArgs e)
        {
            // Other forms hide this form by setting "0" in label1 or textBox1.
            if (label1.Text == "0")
            {
                this.Visible = false;
            }
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            if (textBox1.Text == "0")
            {
                this.Visible = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pictureBox1 = new PictureBox();
            this.buttonSelectImage = new Button();
            this.buttonCropImage = new Button();
            this.pictureBox2 = new PictureBox();
            this.ResimSec = new Button();
            this.label1 = new Label();
            this.webBrowser1 = new WebBrowser();
            this.button1 = new Button();
            this.textBox1 = new TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(540, 612);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new PaintEventHandler(this.pictureBox1_Paint);
            this.pictureBox1.MouseDown += new MouseEventHandler(this.pictureBox1_MouseDown);
            this.pictureBox1.MouseMove += new MouseEventHandler(this.pictureBox1_MouseMove);
            this.pictureBox1.MouseUp += new MouseEventHandler(this.pictureBox1_MouseUp);
            // 
            // buttonSelectImage
            // 
            this.buttonSelectImage.Location = new Point(588, 23);
            this.buttonSelectImage.Name = "buttonSelectImage";
            this.buttonSelectImage.Size = new Size(229, 63);
            this.buttonSelectImage.TabIndex = 1;
            this.buttonSelectImage.Text = "Yerel Resim";
            this.buttonSelectImage.UseVisualStyleBackColor = true;
            this.buttonSelectImage.Click += new EventHandler(this.buttonSelectImage_Click);
            // 
            // buttonCropImage
            // 
            this.buttonCropImage.Location = new Point(889, 119);
            this.buttonCropImage.Name = "buttonCropImage";
            this.buttonCropImage.Size = new Size(229, 63);
            this.buttonCropImage.TabIndex = 2;
            this.buttonCropImage.Text = "buttonCropImage";
            this.buttonCropImage.UseVisualStyleBackColor = true;
            this.buttonCropImage.Click += new EventHandler(this.buttonCropImage_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Location = new Point(588, 394);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(183, 230);
            this.pictureBox2.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 3;
            this.pictureBox2.TabStop = false;
            // 
            // ResimSec
            // 
            this.ResimSec.Location = new Point(889, 23);
            this.ResimSec.Name = "ResimSec";
            this.ResimSec.Size = new Size(229, 63);
            this.ResimSec.TabIndex = 4;
            this.ResimSec.Text = "Server Resim";
            this.ResimSec.UseVisualStyleBackColor = true;
            this.ResimSec.Click += new EventHandler(this.ResimSec_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            this.label1.Location = new Point(1167, 23);
            this.label1.Name = "label1";
            this.label1.Size = new Size(19, 20);
            this.label1.TabIndex = 5;
            this.label1.Text = "L";
            this.label1.TextChanged += new EventHandler(this.label1_TextChanged);
            // 
            // webBrowser1
            // 
            this.webBrowser1.Location = new Point(777, 188);
            this.webBrowser1.MinimumSize = new Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new Size(409, 415);
            this.webBrowser1.TabIndex = 6;
            // 
            // button1
            // 
            this.button1.Location = new Point(607, 268);
            this.button1.Name = "button1";
            this.button1.Size = new Size(129, 63);
            this.button1.TabIndex = 7;
            this.button1.Text = "WEB";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new Point(607, 119);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(100, 22);
            this.textBox1.TabIndex = 8;
            this.textBox1.TextChanged += new EventHandler(this.textBox1_TextChanged);
            // 
            // ResimKesmeForm5
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1198, 636);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.webBrowser1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ResimSec);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.buttonCropImage);
            this.Controls.Add(this.buttonSelectImage);
            this.Controls.Add(this.pictureBox1);
            this.Name = "ResimKesmeForm5";
            this.Text = "ResimKesmeForm5";
            this.Load += new EventHandler(this.ResimKesmeForm5_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
