// Stands in for DevExpress XtraEditors (DevExpress.XtraEditors and its Controls, Repository and Mask namespaces): the
// form base, label, button, panel, split container, date and combo editors and the repository items the grids name.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class FormIconOptions
    {
        readonly Form form;
        internal FormIconOptions(Form form) { this.form = form; }
        /// <summary>Sets the form's Icon when not null.</summary>
        public Icon Icon { get => form.Icon; set { if (value != null) form.Icon = value; } }
    }

    public class XtraForm : Form
    {
        public XtraForm() { IconOptions = new FormIconOptions(this); }
        public FormIconOptions IconOptions { get; }
    }

    public class LabelControl : Label
    {
        public LabelControl() { AutoSize = true; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class SimpleButton : Button
    {
        public SuperToolTip SuperTip { get; set; }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl() { BorderStyle = BorderStyle.FixedSingle; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public enum SplitCollapsePanel { None, Panel1, Panel2 }

    /// <summary>Two panels and a splitter; Collapsed hides the CollapsePanel side. SplitterPosition is Panel1's width.</summary>
    public class SplitContainerControl : SplitContainer, ISupportInitialize
    {
        bool collapsed; int position = -1;
        public SplitCollapsePanel CollapsePanel { get; set; } = SplitCollapsePanel.None;
        public bool Collapsed
        {
            get => collapsed;
            set
            {
                collapsed = value;
                Panel1Collapsed = value && CollapsePanel == SplitCollapsePanel.Panel1;
                Panel2Collapsed = value && CollapsePanel == SplitCollapsePanel.Panel2;
            }
        }
        public int SplitterPosition { get => SplitterDistance; set { position = value; ApplyPosition(); } }
        void ApplyPosition()
        {
            if (position >= 0 && position < Width - Panel2MinSize - SplitterWidth)
                try { SplitterDistance = position; } catch (ArgumentException) { }
        }
        protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); ApplyPosition(); }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { ApplyPosition(); }
    }

    /// <summary>
    /// A date box. EditValue is null (empty text) until a date is set; Text shows the date as a short date that
    /// DateTime.TryParse reads back; typed text that parses becomes the EditValue.
    /// </summary>
    public class DateEdit : TextBox
    {
        object value; bool setting;
        /// <summary>
        /// A plain TextBox with no drop-down calendar button, unlike the DevExpress DateEdit, which
        /// opens a calendar popup for picking the date.
        /// </summary>
        public DateEdit() { Properties = new RepositoryItemDateEdit(); }
        /// <summary>
        /// Properties.ReadOnly and Properties.Mask are stored but never applied here, so the text
        /// stays editable and unmasked. In DevExpress, a read-only DateEdit rejects edits and the
        /// mask shapes what can be typed and how the date shows.
        /// </summary>
        public RepositoryItemDateEdit Properties { get; }
        public object MenuManager { get; set; }
        public object EditValue
        {
            get => value;
            set
            {
                this.value = value is DBNull ? null : value;
                setting = true;
                base.Text = this.value is DateTime d ? d.ToString("d", CultureInfo.CurrentCulture) : Convert.ToString(this.value);
                setting = false;
            }
        }
        /// <summary>The date, or DateTime.MinValue when empty.</summary>
        public DateTime DateTime
        {
            get => value is DateTime d ? d : DateTime.MinValue;
            set => EditValue = value;
        }
        protected override void OnTextChanged(EventArgs e)
        {
            if (!setting)
                value = string.IsNullOrWhiteSpace(Text) ? null : DateTime.TryParse(Text, out var d) ? (object)d : value;
            base.OnTextChanged(e);
        }
    }

    /// <summary>
    /// A combo box whose EditValue is its text. With Properties.ReadOnly the user cannot change it; with
    /// TextEditStyle DisableTextEditor the user picks from the list but cannot type.
    /// </summary>
    public class ComboBoxEdit : ComboBox
    {
        public ComboBoxEdit() { Properties = new RepositoryItemComboBox(this); }
        public RepositoryItemComboBox Properties { get; }
        /// <summary>
        /// EditValue here is always the combo's text, so an item that is not a string comes back
        /// only as its string form. In DevExpress, EditValue holds the selected item object itself.
        /// </summary>
        public object EditValue { get => Text; set => Text = Convert.ToString(value); }
        public SuperToolTip SuperTip { get; set; }
        public object MenuManager { get; set; }
        public object StyleController { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (Properties.ReadOnly || Properties.TextEditStyle != TextEditStyles.Standard) e.Handled = true;
            base.OnKeyPress(e);
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (Properties.ReadOnly) e.Handled = true;
            base.OnKeyDown(e);
        }
        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            if (Properties.ReadOnly) BeginInvoke((Action)(() => DroppedDown = false));
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Ellipsis, Combo, DropDown }
    public enum EditValueChangedFiringMode { Default, Buffered }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum CheckStyles { Standard, Style14 = 14 }
    public enum CheckBoxStyle { Default, Custom }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; set; }
    }
    public class EditorButtonCollection : List<EditorButton> { }

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName, string caption) { FieldName = fieldName; Caption = caption; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
    }
    public class LookUpColumnInfoCollection : List<LookUpColumnInfo> { }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, Numeric, RegEx }
    public class MaskProperties
    {
        public string EditMask { get; set; }
        public MaskType MaskType { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Editor settings; the grid and editors keep these values.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public virtual bool ReadOnly { get; set; }
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();
        public bool UseReadOnlyAppearance { get; set; } = true;
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemCalendarTimeProperties : RepositoryItem { }

    public class RepositoryItemDateEdit : RepositoryItem
    {
        public RepositoryItemCalendarTimeProperties CalendarTimeProperties { get; } = new RepositoryItemCalendarTimeProperties();
        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }
        public Mask.MaskProperties Mask { get; } = new Mask.MaskProperties();
    }

    public class RepositoryItemComboBox : RepositoryItem
    {
        readonly ComboBoxEdit owner;
        internal RepositoryItemComboBox(ComboBoxEdit owner) { this.owner = owner; }
        public ComboBox.ObjectCollection Items => owner.Items;
        public TextEditStyles TextEditStyle { get; set; }
    }

    public class CheckEditImageOptions
    {
        public Image ImageChecked { get; set; }
        public Image ImageGrayed { get; set; }
        public Image ImageUnchecked { get; set; }
    }
    public class CheckBoxOptions { public CheckBoxStyle Style { get; set; } }

    /// <summary>A grid column with this editor shows a check box.</summary>
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public CheckStyles CheckStyle { get; set; }
        public CheckBoxOptions CheckBoxOptions { get; } = new CheckBoxOptions();
        public CheckEditImageOptions ImageOptions { get; } = new CheckEditImageOptions();
    }

    public class RepositoryItemLookUpEdit : RepositoryItem
    {
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public string NullText { get; set; }
    }

    public class RepositoryItemMemoEdit : RepositoryItem { }
    public class RepositoryItemProgressBar : RepositoryItem { }
}
