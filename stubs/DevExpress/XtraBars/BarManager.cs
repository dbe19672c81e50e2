// Stand-in for the DevExpress WinForms controls (bar manager, bars and dock controls, DevExpress.XtraBars), built on System.Windows.Forms.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public enum BarDockStyle
    {
        None,
        Top,
        Bottom,
        Left,
        Right,
        Standalone
    }

    /// <summary>
    /// A place where bars show: each bar docked here is a ToolStrip inside it. A dock control
    /// docked to an edge of its parent is as high (or wide) as its bars; placed freely (as a
    /// standalone dock control in a layout) it keeps its size.
    /// </summary>
    public class BarDockControl : Control
    {
        public BarDockControl()
        {
            SetStyle(ControlStyles.Selectable, false);
            TabStop = false;
        }

        /// <summary>The edge a bar docks to when it is here.</summary>
        internal DockStyle StripDock
        {
            get { return Dock == DockStyle.Left || Dock == DockStyle.Right ? DockStyle.Left : DockStyle.Top; }
        }

        internal void AddStrip(ToolStrip strip, int position)
        {
            if (strip.Parent != this)
                Controls.Add(strip);
            // Later children dock first: the bar of the first row goes last.
            Controls.SetChildIndex(strip, 0);
            FitToStrips();
        }

        internal void RemoveStrip(ToolStrip strip)
        {
            if (strip.Parent == this)
                Controls.Remove(strip);
            FitToStrips();
        }

        /// <summary>Makes a dock control on an edge as high or wide as its bars.</summary>
        internal void FitToStrips()
        {
            // Only the strips of shown bars are here; Visible is not asked, as it is false until
            // the form is shown.
            var strips = Controls.OfType<ToolStrip>().ToList();
            if (Dock == DockStyle.Top || Dock == DockStyle.Bottom)
            {
                var height = strips.Sum(s => s.Height);
                if (Height != height)
                    Height = height;
            }
            else if (Dock == DockStyle.Left || Dock == DockStyle.Right)
            {
                var width = strips.Sum(s => s.Width);
                if (Width != width)
                    Width = width;
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            e.Control.SizeChanged += StripSizeChanged;
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            e.Control.SizeChanged -= StripSizeChanged;
        }

        private void StripSizeChanged(object sender, EventArgs e)
        {
            FitToStrips();
        }
    }

    /// <summary>A dock control placed anywhere on a form; a bar whose DockStyle is Standalone
    /// and whose StandaloneBarDockControl is this one shows here.</summary>
    public class StandaloneBarDockControl : BarDockControl
    {
    }

    /// <summary>
    /// A toolbar: its ItemLinks as a ToolStrip in its dock control (its StandaloneBarDockControl
    /// when DockStyle is Standalone, else the manager's dock control on that edge of Form, made
    /// when there is none). The strip is built again whenever its links or their items change.
    /// </summary>
    public class Bar
    {
        private string barName = string.Empty;
        private string text = string.Empty;
        private BarDockStyle dockStyle = BarDockStyle.Top;
        private StandaloneBarDockControl standaloneDock;
        private bool visible = true;
        private int dockRow;
        private int dockCol;

        public Bar()
        {
            ItemLinks = new BarItemLinkCollection(this);
        }

        public Bar(BarManager manager, string name)
            : this()
        {
            BarName = name;
            Text = name;
            if (manager != null)
                manager.Bars.Add(this);
        }

        public string BarName
        {
            get { return barName; }
            set { barName = value ?? string.Empty; }
        }

        public string Text
        {
            get { return text; }
            set { text = value ?? string.Empty; OnLinksChanged(); }
        }

        public BarDockStyle DockStyle
        {
            get { return dockStyle; }
            set { dockStyle = value; OnLinksChanged(); }
        }

        public StandaloneBarDockControl StandaloneBarDockControl
        {
            get { return standaloneDock; }
            set { standaloneDock = value; OnLinksChanged(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; OnLinksChanged(); }
        }

        /// <summary>The bar's row in its dock control (bars show one per row, by DockRow).</summary>
        public int DockRow
        {
            get { return dockRow; }
            set { dockRow = value; OnLinksChanged(); }
        }

        /// <summary>
        /// DockCol only orders the bars that share a DockRow, and each of those bars still gets a
        /// row of its own. DevExpress lays such bars side by side in one row, in DockCol order.
        /// </summary>
        public int DockCol
        {
            get { return dockCol; }
            set { dockCol = value; OnLinksChanged(); }
        }

        /// <summary>Kept (bars do not float).</summary>
        public Point FloatLocation { get; set; }

        /// <summary>Kept (bars do not float).</summary>
        public Size FloatSize { get; set; }

        /// <summary>Kept.</summary>
        public int Offset { get; set; }

        public BarItemLinkCollection ItemLinks { get; private set; }

        public BarManager Manager { get; internal set; }

        /// <summary>The strip showing the bar (made by the manager).</summary>
        internal ToolStrip Strip { get; set; }

        /// <summary>Adds an item at the end of the bar (and to the manager's Items).</summary>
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

        public override string ToString()
        {
            return text.Length > 0 ? text : barName;
        }

        internal void OnLinksChanged()
        {
            if (Manager != null)
                Manager.RequestBuild(this);
        }
    }

    /// <summary>
    /// The bars of a form: Bars, their dock controls (DockControls) and the items they show
    /// (Items). Between BeginInit and EndInit nothing is built. Changes made while an item's
    /// click is being handled are shown after it.
    /// </summary>
    public class BarManager : Component, ISupportInitialize
    {
        private readonly HashSet<Bar> pending = new HashSet<Bar>();
        private Control form;
        private int initCount;
        private int clickDepth;
        private bool buildPosted;

        public BarManager()
        {
            Bars = new BarCollection(this);
            DockControls = new BarDockControlCollection(this);
            Items = new BarManagerItemCollection(this);
        }

        public BarManager(IContainer container)
            : this()
        {
            if (container != null)
                container.Add(this);
        }

        /// <summary>A click on any item of the manager's bars.</summary>
        public event ItemClickEventHandler ItemClick;

        public BarCollection Bars { get; private set; }

        public BarDockControlCollection DockControls { get; private set; }

        public BarManagerItemCollection Items { get; private set; }

        /// <summary>The form (or user control) whose edges bars that are not standalone dock to.</summary>
        public Control Form
        {
            get { return form; }
            set { form = value; BuildAll(); }
        }

        /// <summary>The next item Id.</summary>
        public int MaxItemId { get; set; }

        public bool IsLoading
        {
            get { return initCount > 0; }
        }

        public void BeginInit()
        {
            initCount++;
        }

        public void EndInit()
        {
            if (initCount > 0)
                initCount--;
            if (initCount == 0)
                BuildAll();
        }

        /// <summary>Builds every bar's strip again; dock controls on the form's edges are fitted
        /// to their bars (no height or width without bars).</summary>
        public void BuildAll()
        {
            foreach (var bar in Bars)
                RequestBuild(bar);
            if (initCount > 0 || IsDisposed)
                return;
            foreach (var dock in DockControls)
            {
                if (!(dock is StandaloneBarDockControl))
                    dock.FitToStrips();
            }
        }

        internal void RaiseItemClick(ItemClickEventArgs e)
        {
            var handler = ItemClick;
            if (handler != null)
                handler(this, e);
        }

        internal void RequestBuild(Bar bar)
        {
            if (initCount > 0 || IsDisposed)
            {
                pending.Add(bar);
                return;
            }
            if (clickDepth > 0)
            {
                pending.Add(bar);
                PostPending();
                return;
            }
            Build(bar);
        }

        internal void OnBarRemoved(Bar bar)
        {
            pending.Remove(bar);
            RemoveStrip(bar);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                IsDisposed = true;
                foreach (var bar in Bars)
                    RemoveStrip(bar);
            }
            base.Dispose(disposing);
        }

        private bool IsDisposed { get; set; }

        /// <summary>Builds the bars changed during a click once the click is over.</summary>
        private void PostPending()
        {
            if (buildPosted)
                return;
            var anchor = Bars.Select(b => b.Strip).FirstOrDefault(s => s != null && s.IsHandleCreated);
            if (anchor == null)
                return;
            buildPosted = true;
            anchor.BeginInvoke((MethodInvoker)delegate
            {
                buildPosted = false;
                BuildPending();
            });
        }

        private void BuildPending()
        {
            if (initCount > 0 || clickDepth > 0)
                return;
            var bars = pending.ToList();
            pending.Clear();
            foreach (var bar in bars)
            {
                if (bar.Manager == this)
                    Build(bar);
            }
        }

        private void Build(Bar bar)
        {
            pending.Remove(bar);
            var dock = GetDockControl(bar);
            if (dock == null || !bar.Visible)
            {
                RemoveStrip(bar);
                return;
            }
            var strip = bar.Strip;
            if (strip == null)
            {
                strip = new ToolStrip();
                // The grip is hidden, so the user cannot drag a bar to another row or edge here.
                // DevExpress bars show a drag handle by default and can be moved with it.
                strip.GripStyle = ToolStripGripStyle.Hidden;
                strip.ImageScalingSize = new Size(16, 16);
                bar.Strip = strip;
            }
            strip.Text = bar.Text;
            strip.Dock = dock.StripDock;
            strip.LayoutStyle = dock.StripDock == DockStyle.Left ? ToolStripLayoutStyle.VerticalStackWithOverflow : ToolStripLayoutStyle.HorizontalStackWithOverflow;
            strip.SuspendLayout();
            var old = strip.Items.Cast<ToolStripItem>().ToList();
            strip.Items.Clear();
            foreach (var item in old)
                item.Dispose();
            foreach (var stripItem in CreateItems(bar.ItemLinks, false))
                strip.Items.Add(stripItem);
            strip.ResumeLayout();
            if (strip.Parent != dock)
            {
                var oldDock = strip.Parent as BarDockControl;
                if (oldDock != null)
                    oldDock.RemoveStrip(strip);
            }
            dock.AddStrip(strip, bar.DockRow);
            OrderStrips(dock);
        }

        /// <summary>Puts the strips of a dock control in the order of their bars' DockRow.</summary>
        private void OrderStrips(BarDockControl dock)
        {
            var bars = Bars.Where(b => b.Strip != null && b.Strip.Parent == dock)
                .OrderBy(b => b.DockRow).ThenBy(b => b.DockCol).ToList();
            for (var i = 0; i < bars.Count; i++)
                dock.Controls.SetChildIndex(bars[i].Strip, bars.Count - 1 - i);
            dock.FitToStrips();
        }

        private void RemoveStrip(Bar bar)
        {
            var strip = bar.Strip;
            if (strip == null)
                return;
            var dock = strip.Parent as BarDockControl;
            if (dock != null)
                dock.RemoveStrip(strip);
            else if (strip.Parent != null)
                strip.Parent.Controls.Remove(strip);
        }

        /// <summary>
        /// The dock control of a bar: its StandaloneBarDockControl when it is Standalone (or the
        /// first standalone one in DockControls), else the dock control of DockControls on that edge;
        /// one is made on Form when there is none.
        /// </summary>
        private BarDockControl GetDockControl(Bar bar)
        {
            if (bar.DockStyle == BarDockStyle.Standalone)
            {
                if (bar.StandaloneBarDockControl != null)
                    return bar.StandaloneBarDockControl;
                var standalone = DockControls.OfType<StandaloneBarDockControl>().FirstOrDefault();
                if (standalone != null)
                    return standalone;
            }
            var edge = ToDockStyle(bar.DockStyle);
            var dock = DockControls.FirstOrDefault(d => !(d is StandaloneBarDockControl) && d.Dock == edge);
            if (dock != null || form == null)
                return dock;
            dock = new BarDockControl();
            dock.Dock = edge;
            dock.CausesValidation = false;
            form.Controls.Add(dock);
            DockControls.Add(dock);
            return dock;
        }

        private static DockStyle ToDockStyle(BarDockStyle style)
        {
            switch (style)
            {
                case BarDockStyle.Bottom:
                    return DockStyle.Bottom;
                case BarDockStyle.Left:
                    return DockStyle.Left;
                case BarDockStyle.Right:
                    return DockStyle.Right;
                // BarDockStyle.None also reaches this case, so the bar docks to the top edge here.
                // In DevExpress, None makes a bar float.
                default:
                    return DockStyle.Top;
            }
        }

        private List<ToolStripItem> CreateItems(IEnumerable<BarItemLink> links, bool inMenu)
        {
            var result = new List<ToolStripItem>();
            foreach (var link in links)
            {
                if (!link.Item.IsShown)
                    continue;
                if (link.BeginGroup && result.Count > 0)
                    result.Add(new ToolStripSeparator());
                result.Add(CreateItem(link, inMenu));
            }
            return result;
        }

        private ToolStripItem CreateItem(BarItemLink link, bool inMenu)
        {
            var item = link.Item;
            ToolStripItem stripItem;
            var subItem = item as BarSubItem;
            var staticItem = item as BarStaticItem;
            if (subItem != null)
            {
                var dropDownItems = CreateItems(subItem.ItemLinks, true).ToArray();
                if (inMenu)
                {
                    var menuItem = new ToolStripMenuItem();
                    menuItem.DropDownItems.AddRange(dropDownItems);
                    stripItem = menuItem;
                }
                else
                {
                    var button = new ToolStripDropDownButton();
                    button.DropDownItems.AddRange(dropDownItems);
                    stripItem = button;
                }
            }
            else if (staticItem != null)
            {
                stripItem = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripLabel();
                var appearance = staticItem.Appearance;
                if (appearance.Options.UseBackColor && !appearance.BackColor.IsEmpty)
                    stripItem.BackColor = appearance.BackColor;
                if (appearance.Options.UseForeColor && !appearance.ForeColor.IsEmpty)
                    stripItem.ForeColor = appearance.ForeColor;
                if (appearance.Options.UseFont && appearance.Font != null)
                    stripItem.Font = appearance.Font;
                // When the static item has a back colour but no glyph, a 12x12 square of that
                // colour is drawn and set as its image. DevExpress paints the item's background in
                // that colour and adds no image.
                if (staticItem.Appearance.Options.UseBackColor && !staticItem.Appearance.BackColor.IsEmpty && GetImage(item) == null)
                    stripItem.Image = MakeSwatch(staticItem.Appearance.BackColor);
            }
            else
            {
                stripItem = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            }

            stripItem.Text = item.Caption;
            stripItem.Name = item.Name;
            stripItem.Tag = link;
            stripItem.Enabled = item.Enabled;
            stripItem.ToolTipText = item.Hint.Length > 0 ? item.Hint : item.Caption;
            var image = GetImage(item);
            if (image != null)
                stripItem.Image = image;
            if (!inMenu)
            {
                if (stripItem.Image != null && item.Caption.Length > 0)
                    stripItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                else if (stripItem.Image != null)
                    stripItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
                else
                    stripItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
            }
            if (subItem == null)
                stripItem.Click += delegate { Click(link); };
            return stripItem;
        }

        private void Click(BarItemLink link)
        {
            if (!link.Item.Enabled)
                return;
            clickDepth++;
            try
            {
                link.Item.RaiseItemClick(link);
            }
            finally
            {
                clickDepth--;
            }
            if (clickDepth == 0 && pending.Count > 0)
            {
                PostPending();
                if (!buildPosted)
                    BuildPending();
            }
        }

        private static Image GetImage(BarItem item)
        {
            return item.Glyph ?? item.LargeGlyph;
        }

        private static Image MakeSwatch(Color color)
        {
            var swatch = new Bitmap(12, 12);
            using (var graphics = Graphics.FromImage(swatch))
            using (var brush = new SolidBrush(color))
            {
                graphics.Clear(Color.Transparent);
                graphics.FillRectangle(brush, 0, 0, 11, 11);
                graphics.DrawRectangle(Pens.Gray, 0, 0, 11, 11);
            }
            return swatch;
        }
    }

    /// <summary>The bars of a manager.</summary>
    public class BarCollection : Collection<Bar>
    {
        private readonly BarManager manager;

        internal BarCollection(BarManager manager)
        {
            this.manager = manager;
        }

        /// <summary>The bar of a BarName, or null.</summary>
        public Bar this[string barName]
        {
            get { return this.FirstOrDefault(b => b.BarName == barName); }
        }

        public void AddRange(Bar[] bars)
        {
            if (bars == null)
                return;
            foreach (var bar in bars)
                Add(bar);
        }

        protected override void InsertItem(int index, Bar item)
        {
            item.Manager = manager;
            foreach (var link in item.ItemLinks)
            {
                if (link.Item.Manager == null)
                    manager.Items.Add(link.Item);
            }
            base.InsertItem(index, item);
            manager.RequestBuild(item);
        }

        protected override void SetItem(int index, Bar item)
        {
            RemoveBar(this[index]);
            item.Manager = manager;
            base.SetItem(index, item);
            manager.RequestBuild(item);
        }

        protected override void RemoveItem(int index)
        {
            RemoveBar(this[index]);
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (var bar in this)
                RemoveBar(bar);
            base.ClearItems();
        }

        private void RemoveBar(Bar bar)
        {
            manager.OnBarRemoved(bar);
            bar.Manager = null;
        }
    }

    /// <summary>The dock controls of a manager.</summary>
    public class BarDockControlCollection : Collection<BarDockControl>
    {
        private readonly BarManager manager;

        internal BarDockControlCollection(BarManager manager)
        {
            this.manager = manager;
        }

        public void AddRange(BarDockControl[] controls)
        {
            if (controls == null)
                return;
            foreach (var control in controls)
                Add(control);
        }

        protected override void InsertItem(int index, BarDockControl item)
        {
            if (Contains(item))
                return;
            base.InsertItem(index, item);
        }
    }

    /// <summary>The items of a manager; an added item gets the next Id.</summary>
    public class BarManagerItemCollection : Collection<BarItem>
    {
        private readonly BarManager manager;

        internal BarManagerItemCollection(BarManager manager)
        {
            this.manager = manager;
        }

        public BarItem this[string name]
        {
            get { return this.FirstOrDefault(i => i.Name == name); }
        }

        public void AddRange(BarItem[] items)
        {
            if (items == null)
                return;
            foreach (var item in items)
                Add(item);
        }

        protected override void InsertItem(int index, BarItem item)
        {
            if (Contains(item))
                return;
            item.Manager = manager;
            item.Id = manager.MaxItemId++;
            base.InsertItem(index, item);
            var subItem = item as BarSubItem;
            if (subItem != null)
            {
                foreach (var link in subItem.ItemLinks)
                {
                    if (link.Item.Manager == null)
                        Add(link.Item);
                }
            }
        }

        protected override void RemoveItem(int index)
        {
            if (this[index].Manager == manager)
                this[index].Manager = null;
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (var item in this)
            {
                if (item.Manager == manager)
                    item.Manager = null;
            }
            base.ClearItems();
        }
    }
}
