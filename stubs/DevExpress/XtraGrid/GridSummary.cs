// Stand-in for the DevExpress WinForms controls (grid summaries, DevExpress.XtraGrid), built on System.Windows.Forms.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Globalization;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// A total over the shown rows of a grid: SummaryType over FieldName, shown with
    /// DisplayFormat ("{0:#,#0.00}" or a plain format such as "#,#0.00").
    /// </summary>
    public class GridSummaryItem
    {
        private SummaryItemType summaryType = SummaryItemType.None;
        private string fieldName = string.Empty;
        private string displayFormat = string.Empty;

        public GridSummaryItem()
        {
        }

        public GridSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat)
        {
            this.summaryType = summaryType;
            this.fieldName = fieldName ?? string.Empty;
            this.displayFormat = displayFormat ?? string.Empty;
        }

        internal event EventHandler Changed;

        public SummaryItemType SummaryType
        {
            get { return summaryType; }
            set { summaryType = value; OnChanged(); }
        }

        public string FieldName
        {
            get { return fieldName; }
            set { fieldName = value ?? string.Empty; OnChanged(); }
        }

        public string DisplayFormat
        {
            get { return displayFormat; }
            set { displayFormat = value ?? string.Empty; OnChanged(); }
        }

        public object Tag { get; set; }

        /// <summary>
        /// Works the total out from the values of the field in each row. Sum and Average take the
        /// values that read as numbers (text such as "1 234,50" included) and skip the others.
        /// </summary>
        internal object Calculate(IEnumerable values, int count)
        {
            switch (summaryType)
            {
                case SummaryItemType.Count:
                    return count;
                case SummaryItemType.Sum:
                case SummaryItemType.Average:
                    decimal sum = 0m;
                    var numbers = 0;
                    foreach (var value in values)
                    {
                        decimal number;
                        if (TryNumber(value, out number))
                        {
                            sum += number;
                            numbers++;
                        }
                    }
                    if (summaryType == SummaryItemType.Sum)
                        return sum;
                    return numbers == 0 ? (object)null : sum / numbers;
                case SummaryItemType.Min:
                case SummaryItemType.Max:
                    object best = null;
                    foreach (var value in values)
                    {
                        if (value == null || value is DBNull)
                            continue;
                        var compared = best == null ? 0 : CriteriaOperator.Compare(value, best) ?? 0;
                        if (best == null || (summaryType == SummaryItemType.Min ? compared < 0 : compared > 0))
                            best = value;
                    }
                    return best;
                // Any other summary type, Custom included, gives null in this stub, unlike
                // DevExpress, where a Custom total is worked out by handlers of the view's
                // CustomSummaryCalculate event.
                default:
                    return null;
            }
        }

        /// <summary>The text of a total in DisplayFormat.</summary>
        internal string Format(object value)
        {
            if (value == null)
                return string.Empty;
            return FormatInfo.Format(value, displayFormat);
        }

        private static bool TryNumber(object value, out decimal number)
        {
            number = 0m;
            if (value == null || value is DBNull || value is bool)
                return false;
            var text = value as string;
            if (text != null)
            {
                text = text.Replace("\u00A0", string.Empty).Replace(" ", string.Empty);
                return decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out number)
                    || decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out number);
            }
            try
            {
                number = Convert.ToDecimal(value, CultureInfo.InvariantCulture);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void OnChanged()
        {
            var handler = Changed;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }

    /// <summary>A total shown in the footer under its column.</summary>
    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem()
        {
        }

        public GridColumnSummaryItem(SummaryItemType summaryType)
            : base(summaryType, string.Empty, string.Empty)
        {
        }

        public GridColumnSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat)
            : base(summaryType, fieldName, displayFormat)
        {
        }
    }

    /// <summary>The totals of a column.</summary>
    public class GridColumnSummaryItemCollection : Collection<GridSummaryItem>
    {
        internal event EventHandler Changed;

        public void AddRange(GridSummaryItem[] items)
        {
            if (items == null)
                return;
            foreach (var item in items)
            {
                item.Changed += ItemChanged;
                Items.Add(item);
            }
            OnChanged();
        }

        protected override void InsertItem(int index, GridSummaryItem item)
        {
            item.Changed += ItemChanged;
            base.InsertItem(index, item);
            OnChanged();
        }

        protected override void SetItem(int index, GridSummaryItem item)
        {
            this[index].Changed -= ItemChanged;
            item.Changed += ItemChanged;
            base.SetItem(index, item);
            OnChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Changed -= ItemChanged;
            base.RemoveItem(index);
            OnChanged();
        }

        protected override void ClearItems()
        {
            foreach (var item in this)
                item.Changed -= ItemChanged;
            base.ClearItems();
            OnChanged();
        }

        private void ItemChanged(object sender, EventArgs e)
        {
            OnChanged();
        }

        private void OnChanged()
        {
            var handler = Changed;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
