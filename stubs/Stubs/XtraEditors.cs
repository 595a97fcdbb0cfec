// Stand-in for DevExpress.XtraEditors: each editor is the Windows Forms control that does its
// work, and its Properties hand on to that control.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class SimpleButton : Button { }

    public class PanelControl : Panel, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    // A drop-down list: setting EditValue, Text or SelectedIndex selects the matching item.
    public class ComboBoxEdit : ComboBox
    {
        internal object editValue;

        public ComboBoxEdit() { Properties = new RepositoryItemComboBox(this); }

        public RepositoryItemComboBox Properties { get; private set; }

        // The designer sets it before the items exist: Properties.EndInit selects it again.
        public object EditValue
        {
            // Reads back SelectedItem, so a value not among Items gives null here, while
            // DevExpress keeps and shows any EditValue.
            get { return SelectedItem; }
            set
            {
                editValue = value;
                SelectedIndex = Items.IndexOf(value);
            }
        }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit() { Properties = new RepositoryItemCheckEdit(this); }

        public RepositoryItemCheckEdit Properties { get; private set; }

        public object EditValue
        {
            get { return Checked; }
            set { Checked = Convert.ToBoolean(value); }
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Combo }

    public enum TextEditStyles { Standard, DisableTextEditor }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind) { }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        public void BeginInit() { }
        public virtual void EndInit() { }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        public string Name { get; set; }
        public int Step { get; set; }
    }

    public class RepositoryItemComboBox : RepositoryItem
    {
        private readonly ComboBoxEdit owner;

        public RepositoryItemComboBox(ComboBoxEdit owner) { this.owner = owner; }

        /// <summary>
        /// Buttons added here are only stored and show nothing, unlike DevExpress, which draws each
        /// one as an editor button.
        /// </summary>
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();

        public ComboBox.ObjectCollection Items { get { return owner.Items; } }

        public TextEditStyles TextEditStyle
        {
            set { owner.DropDownStyle = value == TextEditStyles.DisableTextEditor ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }

        public override void EndInit() { owner.SelectedIndex = Items.IndexOf(owner.editValue); }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private readonly CheckEdit owner;

        public RepositoryItemCheckEdit(CheckEdit owner) { this.owner = owner; }

        public string Caption
        {
            get { return owner.Text; }
            set { owner.Text = value; }
        }
    }
}
