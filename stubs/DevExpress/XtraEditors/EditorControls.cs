// Stand-in for the DevExpress WinForms controls (DevExpress.XtraEditors.Controls), built on System.Windows.Forms.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// Holds editor-side types: EditorButton keeps a button's kind and settings, and its short
    /// constructor's defaults (Ellipsis, width -1, enabled, visible, image transparency on) are
    /// overwritten by the full constructor. NotifyingCollection raises Changed after each insert,
    /// set, remove or clear. After an AddRange it raises Changed once, because the items go
    /// straight into the inner list and skip the per-item event. The button, combo-box,
    /// lookup-column and image-combo collections all build on it. ButtonPredefines here has only
    /// three kinds, where DevExpress defines many more.
    /// </summary>
    public enum ButtonPredefines
    {
        Ellipsis,
        Combo,
        Delete
    }

    public enum TextEditStyles
    {
        Standard,
        DisableTextEditor,
        HideTextEditor
    }

    /// <summary>A button of an editor. Combo and spin buttons come with the inner WinForms control;
    /// a Delete button on a LookUpEdit clears its value.</summary>
    public class EditorButton
    {
        public EditorButton()
            : this(ButtonPredefines.Ellipsis)
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
            Caption = string.Empty;
            Width = -1;
            Enabled = true;
            Visible = true;
            ToolTip = string.Empty;
            EnableImageTransparency = true;
        }

        /// <summary>A button with all its settings, as the designer writes it; they are kept.</summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance,
            string toolTip, object tag, SuperToolTip superTip, bool enableImageTransparency)
            : this(kind)
        {
            Caption = caption ?? string.Empty;
            Width = width;
            Enabled = enabled;
            Visible = visible;
            IsLeft = isLeft;
            ImageLocation = imageLocation;
            Image = image;
            Shortcut = shortcut;
            Appearance = appearance;
            ToolTip = toolTip ?? string.Empty;
            Tag = tag;
            SuperTip = superTip;
            EnableImageTransparency = enableImageTransparency;
        }

        public ButtonPredefines Kind { get; set; }

        public string Caption { get; set; }

        public int Width { get; set; }

        public bool Enabled { get; set; }

        public bool Visible { get; set; }

        public bool IsLeft { get; set; }

        public ImageLocation ImageLocation { get; set; }

        public Image Image { get; set; }

        public KeyShortcut Shortcut { get; set; }

        public AppearanceObject Appearance { get; set; }

        public string ToolTip { get; set; }

        public object Tag { get; set; }

        public SuperToolTip SuperTip { get; set; }

        public bool EnableImageTransparency { get; set; }
    }

    /// <summary>A collection that tells its owner when it changes.</summary>
    public class NotifyingCollection<T> : Collection<T>
    {
        internal event EventHandler Changed;

        public void AddRange(T[] items)
        {
            if (items == null)
                return;
            foreach (var item in items)
                Items.Add(item);
            OnChanged();
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            OnChanged();
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
            OnChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            OnChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            OnChanged();
        }

        protected void OnChanged()
        {
            var handler = Changed;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }

    public class EditorButtonCollection : NotifyingCollection<EditorButton>
    {
    }

    /// <summary>The items of a ComboBoxEdit.</summary>
    public class ComboBoxItemCollection : NotifyingCollection<object>
    {
        public void AddRange(ICollection items)
        {
            if (items == null)
                return;
            foreach (var item in items)
                Items.Add(item);
            OnChanged();
        }
    }

    /// <summary>A column of a LookUpEdit's drop-down list (kept; the list shows DisplayMember).</summary>
    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName, string caption)
            : this(fieldName, caption, 20, FormatType.None, string.Empty, true, HorzAlignment.Default)
        {
        }

        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType,
            string formatString, bool visible, HorzAlignment alignment)
        {
            FieldName = fieldName;
            Caption = caption;
            Width = width;
            FormatType = formatType;
            FormatString = formatString;
            Visible = visible;
            Alignment = alignment;
        }

        public string FieldName { get; set; }

        public string Caption { get; set; }

        public int Width { get; set; }

        public FormatType FormatType { get; set; }

        public string FormatString { get; set; }

        public bool Visible { get; set; }

        public HorzAlignment Alignment { get; set; }
    }

    public class LookUpColumnInfoCollection : NotifyingCollection<LookUpColumnInfo>
    {
    }

    /// <summary>An entry of an image combo box: the shown Description for a Value, and the index
    /// of its picture in the editor's image list (kept; no pictures are shown).</summary>
    public class ImageComboBoxItem
    {
        public ImageComboBoxItem()
            : this(string.Empty, null, -1)
        {
        }

        public ImageComboBoxItem(string description, object value, int imageIndex)
        {
            Description = description ?? string.Empty;
            Value = value;
            ImageIndex = imageIndex;
        }

        public string Description { get; set; }

        public object Value { get; set; }

        public int ImageIndex { get; set; }

        public override string ToString()
        {
            return Description;
        }
    }

    public class ImageComboBoxItemCollection : NotifyingCollection<ImageComboBoxItem>
    {
    }
}
