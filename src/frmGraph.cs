using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace _2dInv
{
    /// <summary>
    /// Shows the images that ImgGenerator wrote for one result in the images folder, each beside
    /// its orig_ version: the resistivity image, and for a difference inversion (iter 3) also the
    /// second resistivity and the difference images. Above them are the RMS and the ranges.
    /// </summary>
    public class frmGraph : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label labelResults;
        private System.Windows.Forms.FlowLayoutPanel panelImages;

        public frmGraph(int iter, float rms, int mindf, int maxdf, int min, int max, float[] inX, float[] inY, int xPoints, int yPoints, string tag)
        {
            InitializeComponent();

            this.Text = "Results - " + tag;
            labelResults.Text = String.Format("RMS: {0}    Depth: {1} to {2}", rms, min, max);
            addImages(tag);
            if (iter == 3)
            {
                labelResults.Text += String.Format("    Difference: {0} to {1}", mindf, maxdf);
                addImages(tag + "_2");
                addImages(tag + "_Dif");
            }
        }

        /// <summary>
        /// The images are read into memory, so the files stay free to be deleted while this
        /// window is open.
        /// </summary>
        private void addImages(string name)
        {
            foreach (string prefix in new string[] { "", "orig_" })
            {
                string file = Application.StartupPath + "/images/" + prefix + name + ".png";
                PictureBox picture = new PictureBox();
                picture.SizeMode = PictureBoxSizeMode.AutoSize;
                picture.Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(file)));
                panelImages.Controls.Add(picture);
            }
            panelImages.SetFlowBreak(panelImages.Controls[panelImages.Controls.Count - 1], true);
        }

        private void InitializeComponent()
        {
            this.labelResults = new System.Windows.Forms.Label();
            this.panelImages = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // labelResults
            // 
            this.labelResults.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelResults.Name = "labelResults";
            this.labelResults.Size = new System.Drawing.Size(784, 24);
            this.labelResults.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelImages
            // 
            this.panelImages.AutoScroll = true;
            this.panelImages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelImages.Name = "panelImages";
            // 
            // frmGraph
            // 
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.panelImages);
            this.Controls.Add(this.labelResults);
            this.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.Name = "frmGraph";
            this.ResumeLayout(false);
        }
    }
}
