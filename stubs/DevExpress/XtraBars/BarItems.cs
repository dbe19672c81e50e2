// Stand-in for the DevExpress WinForms controls (bar items, DevExpress.XtraBars), built on System.Windows.Forms.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility
    {
        Always,
        Never,
        OnlyInCustomizing,
        OnlyInRuntime
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link)
        {
            Item = item;
            Link = link;
        }

        public BarItem Item { get; private set; }

        public BarItemLink Link { get; private set; }
    }

    /// <summary>
    /// A command of a bar. It is shown through its links (Bar.AddItem, BarSubItem.AddItem): on a
    /// bar as a ToolStrip button, in a drop-down as a menu entry. Changing Caption, Glyph,
    /// LargeGlyph, Enabled, Visibility or Hint shows at once. A click raises ItemClick (and the
    /// manager's ItemClick).
    /// </summary>
    public abstract class BarItem
    {
        private readonly List<BarItemLink> links = new List<BarItemLink>();
        private string caption = string.Empty;
        private Image glyph;
        private Image largeGlyph;
        private bool enabled = true;
        private BarItemVisibility visibility = BarItemVisibility.Always;
        private string hint = string.Empty;

        protected BarItem()
        {
            Name = string.Empty;
        }

        public event ItemClickEventHandler ItemClick;

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? string.Empty; OnChanged(); }
        }

        /// <summary>The picture shown with the caption (16×16 on a bar).</summary>
        public Image Glyph
        {
            get { return glyph; }
            set { glyph = value; OnChanged(); }
        }

        /// <summary>The large picture; shown (scaled to 16×16) when there is no Glyph.</summary>
        public Image LargeGlyph
        {
            get { return largeGlyph; }
            set { largeGlyph = value; OnChanged(); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; OnChanged(); }
        }

        /// <summary>Never (or OnlyInCustomizing) hides the item.</summary>
        public BarItemVisibility Visibility
        {
            get { return visibility; }
            set { visibility = value; OnChanged(); }
        }

        /// <summary>The tool tip; the caption when empty.</summary>
        public string Hint
        {
            get { return hint; }
            set { hint = value ?? string.Empty; OnChanged(); }
        }

        public string Name { get; set; }

        public object Tag { get; set; }

        /// <summary>The number the manager gave the item when it was added to its Items.</summary>
        public int Id { get; set; }

        public BarManager Manager { get; internal set; }

        /// <summary>The links showing this item.</summary>
        public IList<BarItemLink> Links
        {
            get { return links.AsReadOnly(); }
        }

        internal bool IsShown
        {
            get { return visibility == BarItemVisibility.Always || visibility == BarItemVisibility.OnlyInRuntime; }
        }

        /// <summary>Raises ItemClick as a click on the item does.</summary>
        public void PerformClick()
        {
            OnItemClick(new ItemClickEventArgs(this, links.Count > 0 ? links[0] : null));
        }

        internal void AddLink(BarItemLink link)
        {
            links.Add(link);
        }

        internal void RemoveLink(BarItemLink link)
        {
            links.Remove(link);
        }

        protected virtual void OnItemClick(ItemClickEventArgs e)
        {
            var handler = ItemClick;
            if (handler != null)
                handler(this, e);
            if (Manager != null)
                Manager.RaiseItemClick(e);
        }

        internal void RaiseItemClick(BarItemLink link)
        {
            OnItemClick(new ItemClickEventArgs(this, link));
        }

        /// <summary>Shows a change on every bar that links to the item.</summary>
        protected void OnChanged()
        {
            foreach (var link in links.ToArray())
                link.OnChanged();
        }
    }

    /// <summary>A button.</summary>
    public class BarButtonItem : BarItem
    {
        public BarButtonItem()
        {
        }

        public BarButtonItem(BarManager manager, string caption)
        {
            Caption = caption;
            if (manager != null)
                manager.Items.Add(this);
        }
    }

    /// <summary>A drop-down of items (a ToolStripDropDownButton on a bar, a sub-menu inside
    /// another drop-down).</summary>
    public class BarSubItem : BarItem
    {
        public BarSubItem()
        {
            ItemLinks = new BarItemLinkCollection(this);
        }

        public BarSubItem(BarManager manager, string caption)
            : this()
        {
            Caption = caption;
            if (manager != null)
                manager.Items.Add(this);
        }

        public BarItemLinkCollection ItemLinks { get; private set; }

        /// <summary>Adds an item at the end of the drop-down.</summary>
        public BarItemLink AddItem(BarItem item)
        {
            return ItemLinks.Add(item);
        }

        public void AddItems(BarItem[] items)
        {
            if (items == null)
                return;
            foreach (var item in items)
                AddItem(item);
        }

        internal void LinksChanged()
        {
            OnChanged();
        }
    }

    /// <summary>
    /// A caption that is not a button, as used for colour legends: Appearance.BackColor,
    /// ForeColor and Font give its look (on a bar and in a drop-down; with a BackColor and no
    /// Glyph it also shows a square of that colour).
    /// </summary>
    public class BarStaticItem : BarItem
    {
        public BarStaticItem()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate { OnChanged(); };
        }

        public AppearanceObject Appearance { get; private set; }
    }

    /// <summary>An item's place on a bar or in a drop-down.</summary>
    public class BarItemLink
    {
        private bool beginGroup;

        internal BarItemLink(BarItem item, object owner)
        {
            Item = item;
            Owner = owner;
        }

        public BarItem Item { get; private set; }

        /// <summary>The Bar or BarSubItem showing the link.</summary>
        internal object Owner { get; private set; }

        /// <summary>A separator goes before the link.</summary>
        public bool BeginGroup
        {
            get { return beginGroup; }
            set { beginGroup = value; OnChanged(); }
        }

        public string Caption
        {
            get { return Item.Caption; }
        }

        internal void OnChanged()
        {
            var bar = Owner as Bar;
            if (bar != null)
            {
                bar.OnLinksChanged();
                return;
            }
            var subItem = Owner as BarSubItem;
            if (subItem != null)
                subItem.LinksChanged();
        }
    }

    /// <summary>The links of a bar or of a drop-down.</summary>
    public class BarItemLinkCollection : Collection<BarItemLink>
    {
        private readonly object owner;

        internal BarItemLinkCollection(object owner)
        {
            this.owner = owner;
        }

        /// <summary>Links an item at the end and returns the link.</summary>
        public BarItemLink Add(BarItem item)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            var link = new BarItemLink(item, owner);
            Add(link);
            return link;
        }

        protected override void InsertItem(int index, BarItemLink item)
        {
            if (item.Owner != owner)
                item = new BarItemLink(item.Item, owner) { BeginGroup = item.BeginGroup };
            var manager = Manager;
            if (item.Item.Manager == null && manager != null)
                manager.Items.Add(item.Item);
            item.Item.AddLink(item);
            base.InsertItem(index, item);
            OnChanged();
        }

        protected override void SetItem(int index, BarItemLink item)
        {
            this[index].Item.RemoveLink(this[index]);
            item.Item.AddLink(item);
            base.SetItem(index, item);
            OnChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Item.RemoveLink(this[index]);
            base.RemoveItem(index);
            OnChanged();
        }

        protected override void ClearItems()
        {
            foreach (var link in this)
                link.Item.RemoveLink(link);
            base.ClearItems();
            OnChanged();
        }

        private BarManager Manager
        {
            get
            {
                var bar = owner as Bar;
                if (bar != null)
                    return bar.Manager;
                var subItem = owner as BarItem;
                return subItem != null ? subItem.Manager : null;
            }
        }

        private void OnChanged()
        {
            var bar = owner as Bar;
            if (bar != null)
                bar.OnLinksChanged();
            var subItem = owner as BarSubItem;
            if (subItem != null)
                subItem.LinksChanged();
        }
    }
}
