// Stand-in for the DevExpress WinForms controls (DevExpress.XtraEditors.Controls), built on System.Windows.Forms.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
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
        }

        public ButtonPredefines Kind { get; set; }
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
}
