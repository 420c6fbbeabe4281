/*
 * Borderless form that shows a resource image stretched across its top and a caption below it over
 * a solid blue background.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace telmeTia
{
    public class KasaDirekSatis : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label KrediLabel1;
        private System.Windows.Forms.PictureBox pictureBoxLoading;

        public KasaDirekSatis()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Removed at load time; the designer code keeps the standard border.
        /// </summary>
        private void KasaDirekSatis_Load(object sender, EventArgs e)
        {
            this.FormBorderStyle = FormBorderStyle.None;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KasaDirekSatis));
            this.KrediLabel1 = new System.Windows.Forms.Label();
            this.pictureBoxLoading = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoading)).BeginInit();
            this.SuspendLayout();
            // 
            // KrediLabel1
            // 
            this.KrediLabel1.AutoSize = true;
            this.KrediLabel1.BackColor = System.Drawing.Color.Transparent;
            this.KrediLabel1.Font = new System.Drawing.Font("Franklin Gothic Medium", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.KrediLabel1.ForeColor = System.Drawing.Color.White;
            this.KrediLabel1.Location = new System.Drawing.Point(202, 405);
            this.KrediLabel1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.KrediLabel1.Name = "KrediLabel1";
            this.KrediLabel1.Size = new System.Drawing.Size(168, 25);
            this.KrediLabel1.TabIndex = 109;
            this.KrediLabel1.Text = "Ödeme Alınıyor ....";
            // 
            // pictureBoxLoading
            // 
            this.pictureBoxLoading.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxLoading.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBoxLoading.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBoxLoading.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLoading.Image")));
            this.pictureBoxLoading.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxLoading.Name = "pictureBoxLoading";
            this.pictureBoxLoading.Size = new System.Drawing.Size(583, 385);
            this.pictureBoxLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxLoading.TabIndex = 107;
            this.pictureBoxLoading.TabStop = false;
            // 
            // KasaDirekSatis
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(101)))), ((int)(((byte)(135)))));
            this.ClientSize = new System.Drawing.Size(583, 450);
            this.Controls.Add(this.KrediLabel1);
            this.Controls.Add(this.pictureBoxLoading);
            this.Name = "KasaDirekSatis";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "KasaDirekSatis";
            this.Load += new System.EventHandler(this.KasaDirekSatis_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoading)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
