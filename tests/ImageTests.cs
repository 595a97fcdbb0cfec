/*
 * Checks frmInput.ImgGenerator on tiny bitmaps whose pixels are known: colour from value, hex
 * parsing, bitmap size, enlarging, sharpening and edge enhancement.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Xunit;

namespace _2dInv.Tests
{
    public class ImageTests
    {
        /// <summary>
        /// Gives a bitmap of one colour in the chosen format, so any change a filter makes is easy
        /// to see.
        /// </summary>
        private static Bitmap Filled(int width, int height, PixelFormat format, Color color)
        {
            Bitmap b = new Bitmap(width, height, format);
            using (Graphics g = Graphics.FromImage(b))
                g.Clear(color);
            return b;
        }

        [Fact]
        public void PublicImageCallsGiveWhatTheirCommentsState()
        {
            frmInput.ImgGenerator img = new frmInput.ImgGenerator(0, 0, 1, 2, 3, Path.GetTempPath(), "x.png");
            Assert.Equal(Color.FromArgb(0, 255, 128), img.getColorFromValue(500, 0));
            Assert.Equal(Color.FromArgb(0, 0, 0), img.getColorFromValue(800, 0));
            Assert.Equal(Color.FromArgb(0, 255, 0), img.hexToRGB("00FF00"));
            Assert.Equal(new Size(2, 3), img.getBitmap().Size);
            // Enlarging by 20 scales both sides, so the 2x3 bitmap becomes 40x60.
            Assert.Equal(new Size(40, 60), img.EnlargeImage(img.getBitmap(), 20).Size);

            Bitmap sharp = img.ApplySharpen(11, Filled(5, 5, PixelFormat.Format32bppArgb, Color.FromArgb(100, 100, 100)));
            // On a flat grey of 100, the centre pixel moves to 101 while the corner (0, 0) keeps
            // 100.
            Assert.Equal(Color.FromArgb(101, 101, 101), sharp.GetPixel(2, 2));
            Assert.Equal(Color.FromArgb(100, 100, 100), sharp.GetPixel(0, 0));

            // The black columns x 0 to 2 and the white columns x 3 to 5 make one vertical edge
            // between columns 2 and 3.
            Bitmap edge = Filled(6, 4, PixelFormat.Format24bppRgb, Color.Black);
            for (int y = 0; y < 4; y++)
                for (int x = 3; x < 6; x++)
                    edge.SetPixel(x, y, Color.White);
            img.EdgeEnhance(edge, 10);
            // The dark pixel next to the edge turns white while the one a column further stays
            // black, which shows EdgeEnhance changes the bitmap it is given in place.
            Assert.Equal(255, edge.GetPixel(2, 1).R);
            Assert.Equal(0, edge.GetPixel(1, 1).R);
        }
    }
}
