/*
 * Checks the main window's caption, status text, start panel and Application menu, and how Insert
 * Data, closing a child and Exit change them.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace _2dInv.Tests
{
    public class MainTests : Ui
    {
        /// <summary>
        /// Finds the one MenuStrip inside the form's dock controls and checks that its first item
        /// is Application. It then returns the drop-down item with the given caption; Single fails
        /// the test if there is none or more than one.
        /// </summary>
        private ToolStripMenuItem Menu(string caption)
        {
            MenuStrip menu = main.Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<MenuStrip>()).Single();
            ToolStripMenuItem application = (ToolStripMenuItem)menu.Items[0];
            Assert.Equal("Application", application.Text);
            return application.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == caption);
        }

        [Fact]
        public void StartShowsMenuPanelAndStatus()
        {
            Assert.Equal("DC_ERTINV - 2D Inversion", main.Text);
            Assert.Equal("System started", main.barStaticItemStatus.Caption);
            Assert.True(main.MainPanel.Visible);
            foreach (string caption in new[] { "Insert Data", "Load Data", "Load Inverse Results file", "Exit" })
                Assert.NotNull(Menu(caption));
        }

        [Fact]
        public void InsertDataOpensOneWindowAndBringsItForward()
        {
            Menu("Insert Data").PerformClick();
            Pump();
            frmInput first = (frmInput)main.GetMdiChild(typeof(frmInput), false);
            Assert.NotNull(first);
            Assert.False(main.MainPanel.Visible);
            Assert.Equal("Inserting data", main.barStaticItemStatus.Caption);

            // A second Insert Data opens no new window: the same child stays the only one and
            // becomes the active one.
            Menu("Insert Data").PerformClick();
            Pump();
            Assert.Same(first, main.MdiChildren.Single());
            Assert.Same(first, main.ActiveMdiChild);
        }

        [Fact]
        public void ClosingTheLastInsertDataWindowBringsBackTheStartPanel()
        {
            frmInput input = Input();
            // The panel is hidden and Inf Results disabled first, which shows that closing the
            // child is what restores them.
            main.MainPanel.Visible = false;
            main.barButtonItemInfResults.Enabled = false;
            input.Close();
            Pump();
            Assert.True(main.MainPanel.Visible);
            Assert.True(main.barButtonItemInfResults.Enabled);
            Assert.Equal("System ready.", main.barStaticItemStatus.Caption);
        }

        [Fact]
        public void ExitClosesTheChildrenAndEmptiesImages()
        {
            Input();
            // An empty left.png placed in the image folder beforehand shows that Exit deletes the
            // images there.
            string image = Images("left.png");
            File.WriteAllText(image, "");
            Menu("Exit").PerformClick();
            Pump();
            Assert.True(main.IsDisposed || !main.Visible);
            Assert.False(File.Exists(image));
        }
    }
}
