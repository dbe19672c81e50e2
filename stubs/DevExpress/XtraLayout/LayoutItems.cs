// Stand-in for the DevExpress WinForms controls (layout items, DevExpress.XtraLayout), built on System.Windows.Forms.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraLayout
{
    public enum TextAlignModeItem
    {
        UseParentOptions,
        AutoSize,
        CustomSize
    }

    public enum SizeConstraintsType
    {
        Default,
        Custom
    }

    /// <summary>
    /// A cell of a LayoutControl: Location and Size within its group's client area, and a caption
    /// (Text) TextSize wide. The size settings other than Location and Size are kept only.
    /// </summary>
    public abstract class BaseLayoutItem : ISupportInitialize
    {
        private string text = string.Empty;
        private Point location;
        private Size size;
        private Size textSize;
        private bool textVisible = true;

        protected BaseLayoutItem()
        {
            Name = string.Empty;
            CustomizationFormText = string.Empty;
            AllowHotTrack = true;
            AppearanceItemCaption = new AppearanceObject();
            AppearanceItemCaption.Changed += delegate { OnChanged(); };
        }

        public string Name { get; set; }

        public string CustomizationFormText { get; set; }

        public string Text
        {
            get { return text; }
            set { text = value ?? string.Empty; OnChanged(); }
        }

        public Point Location
        {
            get { return location; }
            set { location = value; OnChanged(); }
        }

        public Size Size
        {
            get { return size; }
            set { size = value; OnChanged(); }
        }

        /// <summary>The caption's size; its width is the caption column of the item.</summary>
        public Size TextSize
        {
            get { return textSize; }
            set { textSize = value; OnChanged(); }
        }

        public bool TextVisible
        {
            get { return textVisible; }
            set { textVisible = value; OnChanged(); }
        }

        public TextAlignModeItem TextAlignMode { get; set; }

        public bool AllowHotTrack { get; set; }

        public Size MinSize { get; set; }

        public Size MaxSize { get; set; }

        public SizeConstraintsType SizeConstraintsType { get; set; }

        public AppearanceObject AppearanceItemCaption { get; private set; }

        /// <summary>The group whose Items hold this item.</summary>
        public LayoutControlGroup Parent { get; internal set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            OnChanged();
        }

        /// <summary>The layout control showing this item, found through the groups.</summary>
        internal virtual LayoutControl Owner
        {
            get { return Parent == null ? null : Parent.Owner; }
        }

        protected void OnChanged()
        {
            var owner = Owner;
            if (owner != null)
                owner.RequestLayout();
        }
    }

    /// <summary>An item showing one control with its caption to the left.</summary>
    public class LayoutControlItem : BaseLayoutItem
    {
        private Control control;
        private int textToControlDistance = 3;

        public Control Control
        {
            get { return control; }
            set { control = value; OnChanged(); }
        }

        /// <summary>The gap between the caption column and the control.</summary>
        public int TextToControlDistance
        {
            get { return textToControlDistance; }
            set { textToControlDistance = value; OnChanged(); }
        }
    }

    /// <summary>An item showing only its caption (Text, in AppearanceItemCaption's font), placed
    /// as the caption of a LayoutControlItem without a control.</summary>
    public class SimpleLabelItem : LayoutControlItem
    {
    }

    /// <summary>An empty cell.</summary>
    public class EmptySpaceItem : BaseLayoutItem
    {
    }

    /// <summary>
    /// A group of items. With GroupBordersVisible it is drawn as a frame with its Text as the
    /// header, and its items are placed inside the frame.
    /// </summary>
    public class LayoutControlGroup : BaseLayoutItem
    {
        private bool groupBordersVisible = true;

        public LayoutControlGroup()
        {
            Items = new LayoutGroupItemCollection(this);
            EnableIndentsWithoutBorders = DefaultBoolean.Default;
        }

        public LayoutGroupItemCollection Items { get; private set; }

        public bool GroupBordersVisible
        {
            get { return groupBordersVisible; }
            set { groupBordersVisible = value; OnChanged(); }
        }

        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }

        /// <summary>Set on the Root group by its LayoutControl.</summary>
        internal LayoutControl RootOwner { get; set; }

        internal override LayoutControl Owner
        {
            get { return RootOwner ?? base.Owner; }
        }

        internal void ItemsChanged()
        {
            OnChanged();
        }
    }

    public class LayoutGroupItemCollection : Collection<BaseLayoutItem>
    {
        private readonly LayoutControlGroup group;

        internal LayoutGroupItemCollection(LayoutControlGroup group)
        {
            this.group = group;
        }

        public void AddRange(BaseLayoutItem[] items)
        {
            if (items == null)
                return;
            foreach (var item in items)
            {
                item.Parent = group;
                Items.Add(item);
            }
            group.ItemsChanged();
        }

        protected override void InsertItem(int index, BaseLayoutItem item)
        {
            item.Parent = group;
            base.InsertItem(index, item);
            group.ItemsChanged();
        }

        protected override void SetItem(int index, BaseLayoutItem item)
        {
            item.Parent = group;
            base.SetItem(index, item);
            group.ItemsChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Parent = null;
            base.RemoveItem(index);
            group.ItemsChanged();
        }

        protected override void ClearItems()
        {
            foreach (var item in this)
                item.Parent = null;
            base.ClearItems();
            group.ItemsChanged();
        }
    }
}
