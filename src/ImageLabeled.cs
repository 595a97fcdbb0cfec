using System;
using System.Drawing;

namespace _2dInv
{
    /// <summary>
    /// Draws an image inside a frame whose axes are labelled: the distance along x on top and the
    /// depth down y on the left, xSlice and ySlice for each 20-pixel cell.
    /// </summary>
    public class ImageLabeled
    {
        private const int margin = 40, cell = 20;
        private float xSlice, ySlice;
        private int width, height;
        private Bitmap graph;

        public ImageLabeled(float xSlice, float ySlice, int width, int height)
        {
            this.xSlice = xSlice;
            this.ySlice = ySlice;
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// Starts a new white frame, so that the same object can draw another image.
        /// </summary>
        public void InitializeGraph()
        {
            graph = new Bitmap(width + 2 * margin, height + 2 * margin);
            using (Graphics g = Graphics.FromImage(graph))
                g.Clear(Color.White);
        }

        public void CreateGraph(Bitmap image)
        {
            using (Graphics g = Graphics.FromImage(graph))
            using (Font font = new Font("Trebuchet MS", 7F))
            {
                g.DrawImage(image, margin, margin, width, height);
                g.DrawRectangle(Pens.Black, margin, margin, width, height);

                // A label is written on every step-th tick, so that wide labels do not overlap.
                int step = (int)Math.Ceiling(g.MeasureString((xSlice * width / cell).ToString(), font).Width / cell);
                for (int i = 0; i * cell <= width; i++)
                {
                    int x = margin + i * cell;
                    g.DrawLine(Pens.Black, x, margin - 4, x, margin);
                    if (i % step == 0)
                        g.DrawString((xSlice * i).ToString(), font, Brushes.Black, x - 6, margin - 18);
                }
                for (int j = 0; j * cell <= height; j++)
                {
                    int y = margin + j * cell;
                    g.DrawLine(Pens.Black, margin - 4, y, margin, y);
                    g.DrawString((ySlice * j).ToString(), font, Brushes.Black, 2, y - 6);
                }
                g.DrawString("Distance", font, Brushes.Black, margin + width / 2 - 20, 2);
                g.TranslateTransform(margin + width + 18, margin + height / 2 - 12);
                g.RotateTransform(90);
                g.DrawString("Depth", font, Brushes.Black, 0, 0);
            }
        }

        public Bitmap GetGraph()
        {
            return graph;
        }
    }
}
