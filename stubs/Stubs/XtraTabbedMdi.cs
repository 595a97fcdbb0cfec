// Stand-in for DevExpress.XtraTabbedMdi: the manager only holds its MDI parent; Windows Forms
// shows the MDI children.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraTabbedMdi
{
    public class XtraTabbedMdiManager : Component, ISupportInitialize
    {
        public XtraTabbedMdiManager(IContainer container) { container.Add(this); }

        public Form MdiParent { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
