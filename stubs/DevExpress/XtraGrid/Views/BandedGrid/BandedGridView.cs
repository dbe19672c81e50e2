// Stand-in for the DevExpress WinForms controls (the banded grid view, DevExpress.XtraGrid.Views.BandedGrid), built on System.Windows.Forms.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    /// <summary>A column of a banded view; it shows inside the band whose Columns hold it.</summary>
    public class BandedGridColumn : GridColumn
    {
        /// <summary>The band whose Columns hold this column.</summary>
        public GridBand OwnerBand { get; internal set; }
    }

    /// <summary>A caption over a group of columns.</summary>
    public class GridBand
    {
        private string caption = string.Empty;
        private bool visible = true;
        private int width = 75;

        public GridBand()
        {
            Name = string.Empty;
            Columns = new GridBandColumnCollection(this);
        }

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? string.Empty; OnChanged(); }
        }

        public string Name { get; set; }

        /// <summary>Kept: a band is as wide as its shown columns.</summary>
        public int Width
        {
            get { return width; }
            // Setting Width only stores the value here and raises no change, so nothing shown
            // moves, unlike DevExpress, where a band's width and its columns' widths are kept in
            // step.
            set { width = value; }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; OnChanged(); }
        }

        /// <summary>The columns shown under this band, in this order.</summary>
        public GridBandColumnCollection Columns { get; private set; }

        /// <summary>The view whose Bands hold this band.</summary>
        public BandedGridView View { get; internal set; }

        public override string ToString()
        {
            return caption;
        }

        internal void OnChanged()
        {
            if (View != null)
                View.OnBandsChanged();
        }
    }

    public class GridBandColumnCollection : Collection<BandedGridColumn>
    {
        private readonly GridBand band;

        internal GridBandColumnCollection(GridBand band)
        {
            this.band = band;
        }

        protected override void InsertItem(int index, BandedGridColumn item)
        {
            item.OwnerBand = band;
            base.InsertItem(index, item);
            band.OnChanged();
        }

        protected override void SetItem(int index, BandedGridColumn item)
        {
            item.OwnerBand = band;
            base.SetItem(index, item);
            band.OnChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].OwnerBand = null;
            base.RemoveItem(index);
            band.OnChanged();
        }

        protected override void ClearItems()
        {
            foreach (var column in this)
                column.OwnerBand = null;
            base.ClearItems();
            band.OnChanged();
        }
    }

    public class GridBandCollection : Collection<GridBand>
    {
        private readonly BandedGridView view;

        internal GridBandCollection(BandedGridView view)
        {
            this.view = view;
        }

        public void AddRange(GridBand[] bands)
        {
            if (bands == null)
                return;
            foreach (var band in bands)
            {
                band.View = view;
                Items.Add(band);
            }
            view.OnBandsChanged();
        }

        protected override void InsertItem(int index, GridBand item)
        {
            item.View = view;
            base.InsertItem(index, item);
            view.OnBandsChanged();
        }

        protected override void SetItem(int index, GridBand item)
        {
            item.View = view;
            base.SetItem(index, item);
            view.OnBandsChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].View = null;
            base.RemoveItem(index);
            view.OnBandsChanged();
        }

        protected override void ClearItems()
        {
            foreach (var band in this)
                band.View = null;
            base.ClearItems();
            view.OnBandsChanged();
        }
    }

    /// <summary>
    /// A grid view whose columns stand under bands: the shown columns are those of the visible
    /// bands, band by band, in each band's Columns order; the band captions are drawn over them.
    /// </summary>
    public class BandedGridView : GridView
    {
        public BandedGridView()
        {
            Bands = new GridBandCollection(this);
        }

        public GridBandCollection Bands { get; private set; }

        /// <summary>
        /// In this stub each shown column takes its own place in a single row of headers and cells,
        /// band after band, unlike DevExpress, where a banded column's RowIndex can stack a band's
        /// columns in several rows.
        /// </summary>
        internal override IList<GridColumn> GetVisibleColumns()
        {
            var result = new List<GridColumn>();
            foreach (var band in Bands.Where(b => b.Visible))
            {
                foreach (var column in band.Columns)
                {
                    if (column.Visible && Columns.Contains(column) && !result.Contains(column))
                        result.Add(column);
                }
            }
            return result;
        }

        internal override Control CreateHeaderPanel()
        {
            return new GridBandHeader(this);
        }

        internal void OnBandsChanged()
        {
            OnLayoutChanged();
        }
    }

    /// <summary>The band captions over the columns of a banded view.</summary>
    internal sealed class GridBandHeader : Control
    {
        private readonly BandedGridView view;

        public GridBandHeader(BandedGridView view)
        {
            this.view = view;
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            BackColor = SystemColors.Control;
            Height = Font.Height + 8;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var pen = new Pen(SystemColors.ControlDark))
            {
                foreach (var band in view.Bands.Where(b => b.Visible))
                {
                    var left = int.MaxValue;
                    var right = int.MinValue;
                    foreach (var column in band.Columns)
                    {
                        var shown = view.GetShownColumn(column);
                        if (shown == null)
                            continue;
                        var bounds = view.GetColumnBounds(shown);
                        if (bounds.Width <= 0)
                            continue;
                        left = Math.Min(left, Math.Max(bounds.Left, view.RowHeadersWidth));
                        right = Math.Max(right, bounds.Right);
                    }
                    if (left >= right)
                        continue;
                    var cell = new Rectangle(left, 0, right - left - 1, Height - 1);
                    e.Graphics.DrawRectangle(pen, cell);
                    TextRenderer.DrawText(e.Graphics, band.Caption, Font, cell, ForeColor,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
                }
                var headerRight = view.RowHeadersWidth;
                if (headerRight > 0)
                    e.Graphics.DrawRectangle(pen, 0, 0, headerRight - 1, Height - 1);
            }
        }
    }
}
