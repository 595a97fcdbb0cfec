/*
 * Writes results files for known grids, loads them through Load Results, and checks the PNG images
 * written, the graph window opened, and the labels, steps and colours taken from the data.
 * Seven-column results also give the _2 and _Dif images and six pictures in the graph.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace _2dInv.Tests
{
    public class ResultsTests : Ui
    {
        // A results file of a width x height grid, rows by depth then x, in 4 or 7 columns.
        private string Results(string name, int width, int height, float dx, bool difference)
        {
            StringBuilder text = new StringBuilder("Iterations 3 RMS 1.5\n");
            for (int k = 0; k < height; k++)
                for (int i = 0; i < width; i++)
                {
                    // Values rise by 10 per cell in file order, so a 3x2 grid runs 10 to 60. With
                    // difference on, the sixth column is twice the value and the last runs -5, 5,
                    // 15 along x.
                    int r = 10 + 10 * (k * width + i);
                    text.AppendFormat("{0} {1} {1} {2}", i * dx, 0.5 + k, r);
                    if (difference)
                        text.AppendFormat(" 0.1 {0} {1}", 2 * r, i * 10 - 5);
                    text.Append('\n');
                }
            string file = Path.Combine(dir, name + ".dat");
            File.WriteAllText(file, text.ToString());
            return file;
        }

        private static Bitmap Image(string name)
        {
            return new Bitmap(Images(name));
        }

        [Fact]
        public void LoadResultsWritesTheImagesAndOpensAGraph()
        {
            Load("DC_ERTINV Results File|*.dat", Results("line", 3, 2, 1, false));
            foreach (string name in new[] { "line.png", "orig_line.png" })
                using (Bitmap image = Image(name))
                    Assert.Equal(new Size(3 * 20 + 80, 2 * 20 + 80), image.Size);
            // Four-column results write no difference image.
            Assert.False(File.Exists(Images("line_Dif.png")));
            Assert.Single(main.MdiChildren.OfType<frmGraph>());
            Assert.Empty(main.MdiChildren.OfType<frmInput>());
            Assert.Equal("Data loaded successfully.", main.barStaticItemStatus.Caption);
        }

        [Fact]
        public void GraphOfADifferenceResultShowsThreeResultsWithRmsAndRanges()
        {
            Load("DC_ERTINV Results File|*.dat", Results("change", 3, 2, 1, true));
            foreach (string name in new[] { "change_2.png", "orig_change_2.png", "change_Dif.png", "orig_change_Dif.png" })
                Assert.True(File.Exists(Images(name)));

            frmGraph graph = main.MdiChildren.OfType<frmGraph>().Single();
            // Flattens the graph's controls with their direct children, one level down, to reach
            // its pictures and labels.
            Control[] controls = graph.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>().Concat(new[] { c })).ToArray();
            Assert.Equal(6, controls.OfType<PictureBox>().Count(p => p.Image != null));
            string text = string.Join(" ", controls.OfType<Label>().Select(l => l.Text));
            Assert.Contains("RMS: 1.5", text);
            Assert.Contains("Depth: 0 to 1", text);
            Assert.Contains("Difference: -5 to 15", text);
            Assert.Contains("change", graph.Text);
        }

        [Fact]
        public void GridSizeStepsAndColoursComeFromTheColumns()
        {
            Load("DC_ERTINV Results File|*.dat", Results("grid", 4, 3, 2.5f, false));
            // xSlice is the x step in the file, 2.5, and ySlice the depth step, 1.5 - 0.5 = 1.
            Assert.Equal(2.5f, frmInput.xSlice);
            Assert.Equal(1f, frmInput.ySlice);
            using (Bitmap image = Image("orig_grid.png"))
            {
                Assert.Equal(new Size(4 * 20 + 80, 3 * 20 + 80), image.Size);
                // The smallest value takes the violet end of the map and the largest the red end.
                Assert.Equal(Color.FromArgb(0x99, 0x66, 0xFF), image.GetPixel(50, 50));
                // With the 40-pixel margin, x 110 and y 90 fall in the last column and deepest
                // row, the cell written last with value 120, the largest; (50, 50) is the first
                // cell, with value 10.
                Color largest = image.GetPixel(40 + 70, 40 + 50);
                Assert.True(largest.R == 255 && largest.G < 10 && largest.B == 0);
            }

            // One value throughout takes the violet end.
            string flat = Path.Combine(dir, "flat.dat");
            File.WriteAllText(flat, "Iterations 3 RMS 1.5\n0 0.5 0.5 100\n1 0.5 0.5 100\n0 1.5 1.5 100\n1 1.5 1.5 100\n");
            Load("DC_ERTINV Results File|*.dat", flat);
            using (Bitmap image = Image("orig_flat.png"))
                Assert.Equal(Color.FromArgb(0x99, 0x66, 0xFF), image.GetPixel(70, 70));
        }
    }
}
