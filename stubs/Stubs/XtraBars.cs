// Stand-in for DevExpress.XtraBars: the bar manager puts a Windows Forms menu (MainMenu's links)
// and status strip (StatusBar's links) in the form's dock controls; each bar item hands on to a
// tool strip item.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs { }

    public enum BarDockStyle { None, Top, Bottom }

    public enum BarCanDockStyle { Bottom }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) { Item = item; }

        public BarItem Item { get; private set; }
    }

    public abstract class BarItem : Component
    {
        internal readonly ToolStripItem item;

        protected BarItem(ToolStripItem item) { this.item = item; }

        public int Id { get; set; }
        public string Name { get; set; }

        // Also set from a worker thread: the change then runs on the strip's thread.
        public string Caption
        {
            get { return item.Text; }
            set
            {
                ToolStrip owner = item.Owner;
                if (owner != null && owner.InvokeRequired)
                    owner.Invoke(new Action(() => item.Text = value));
                else
                    item.Text = value;
            }
        }
    }

    public class BarButtonItem : BarItem
    {
        public BarButtonItem() : base(new ToolStripMenuItem())
        {
            item.Click += delegate { if (ItemClick != null) ItemClick(this, new ItemClickEventArgs()); };
        }

        public event ItemClickEventHandler ItemClick;

        public bool Enabled
        {
            get { return item.Enabled; }
            set { item.Enabled = value; }
        }
    }

    public class BarSubItem : BarItem
    {
        public BarSubItem() : base(new ToolStripMenuItem()) { }

        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();
    }

    public class BarStaticItem : BarItem
    {
        public BarStaticItem() : base(new ToolStripStatusLabel { Spring = true }) { }

        public StringAlignment TextAlignment
        {
            // Far gives centered text here, the same as Center, while in DevExpress Far places the
            // text at the far edge.
            set { item.TextAlign = value == StringAlignment.Near ? ContentAlignment.MiddleLeft : ContentAlignment.MiddleCenter; }
        }

        public void Refresh() { item.Invalidate(); }
    }

    public class BarAppearanceOptions
    {
        public bool UseFont { get; set; }
    }

    public class BarAppearance
    {
        public Font Font { get; set; }
        public BarAppearanceOptions Options { get; } = new BarAppearanceOptions();
    }

    /// <summary>
    /// These flags are only stored, and nothing in this stub reads them, whereas in DevExpress they
    /// change how the bar is drawn and customized.
    /// </summary>
    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; }
        public bool DrawDragBorder { get; set; }
        public bool RotateWhenVertical { get; set; }
        public bool UseWholeRow { get; set; }
    }

    public class Bar
    {
        public BarAppearance Appearance { get; } = new BarAppearance();
        public string BarName { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();
        public BarOptions OptionsBar { get; } = new BarOptions();
        public string Text { get; set; }
    }

    public class BarDockControl : Control { }

    public class BarManager : Component, ISupportInitialize
    {
        public BarManager(IContainer container) { container.Add(this); }

        public List<Bar> Bars { get; } = new List<Bar>();
        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
        public Control Form { get; set; }
        public List<BarItem> Items { get; } = new List<BarItem>();
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public int MaxItemId { get; set; }
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();

        public void BeginInit() { }

        // The designer has set every bar and link by now.
        public void EndInit()
        {
            // Only MainMenu and StatusBar are turned into strips, once, here. Other bars in Bars
            // are never shown, and links changed later are not picked up. DevExpress shows every
            // bar in Bars and follows changes to links.
            Place(new MenuStrip(), MainMenu);
            Place(new StatusStrip(), StatusBar);
        }

        // Fills the strip from the bar's links and puts it in the dock control on the bar's side.
        private void Place(ToolStrip strip, Bar bar)
        {
            foreach (LinkPersistInfo link in bar.LinksPersistInfo)
                strip.Items.Add(Build(link.Item));
            if (bar.Appearance.Options.UseFont)
                strip.Font = bar.Appearance.Font;
            DockStyle side = bar.DockStyle == BarDockStyle.Top ? DockStyle.Top : DockStyle.Bottom;
            strip.Dock = DockStyle.Fill;
            DockControls.Find(d => d.Dock == side).Controls.Add(strip);
        }

        private static ToolStripItem Build(BarItem barItem)
        {
            BarSubItem sub = barItem as BarSubItem;
            if (sub != null)
                foreach (LinkPersistInfo link in sub.LinksPersistInfo)
                    ((ToolStripMenuItem)sub.item).DropDownItems.Add(Build(link.Item));
            return barItem.item;
        }
    }
}
