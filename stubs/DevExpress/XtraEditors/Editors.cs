// Stand-in for the DevExpress WinForms controls (editors, DevExpress.XtraEditors), built on System.Windows.Forms.
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A one-line text editor on a TextBox. EditValue is the text; with a Numeric mask it
    /// is a decimal (null when the text is empty).</summary>
    public class TextEdit : BaseEdit
    {
        private readonly TextBox textBox;
        private readonly RepositoryItemTextEdit properties;

        public TextEdit()
        {
            properties = new RepositoryItemTextEdit();
            textBox = new TextBox();
            textBox.TextChanged += delegate { SetEditValueFromInput(ParseText(textBox.Text)); };
            Initialize(textBox);
        }

        public new RepositoryItemTextEdit Properties
        {
            get { return properties; }
        }

        public override string Text
        {
            get { return textBox != null ? textBox.Text : base.Text; }
            set
            {
                if (textBox == null)
                    base.Text = value;
                else
                    EditValue = value;
            }
        }

        protected override RepositoryItem PropertiesCore
        {
            get { return properties; }
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            textBox.ReadOnly = properties.ReadOnly;
            // A MaxLength of 0 leaves the WinForms text box at its 32767-character limit in this
            // stub, whereas DevExpress reads a MaxLength of 0 as no limit at all.
            textBox.MaxLength = properties.MaxLength > 0 ? properties.MaxLength : 32767;
            textBox.CharacterCasing = properties.CharacterCasing;
        }

        protected override void UpdateDisplay()
        {
            // Text the user is typing that already means this value is left as it is.
            if (Equals(ParseText(textBox.Text), EditValue))
                return;
            var text = EditValue == null ? string.Empty : Convert.ToString(EditValue, CultureInfo.CurrentCulture);
            if (textBox.Text != text)
                textBox.Text = text;
        }

        private object ParseText(string text)
        {
            if (properties.Mask.MaskType != MaskType.Numeric)
                return text;
            if (string.IsNullOrWhiteSpace(text))
                return null;
            decimal number;
            if (decimal.TryParse(text, NumberStyles.Number | NumberStyles.AllowCurrencySymbol, CultureInfo.CurrentCulture, out number))
                return number;
            return text;
        }
    }

    /// <summary>A combo box whose text may be typed or picked from Properties.Items. EditValue is
    /// the picked item or the typed text.</summary>
    public class ComboBoxEdit : BaseEdit
    {
        private readonly ComboBox comboBox;
        private readonly RepositoryItemComboBox properties;

        public ComboBoxEdit()
        {
            properties = new RepositoryItemComboBox();
            comboBox = new ComboBox();
            comboBox.TextChanged += delegate { TakeInput(); };
            comboBox.SelectedIndexChanged += delegate { TakeInput(); };
            Initialize(comboBox);
        }

        public new RepositoryItemComboBox Properties
        {
            get { return properties; }
        }

        public override string Text
        {
            get { return comboBox != null ? comboBox.Text : base.Text; }
            set
            {
                if (comboBox == null)
                    base.Text = value;
                else
                    EditValue = value;
            }
        }

        protected override RepositoryItem PropertiesCore
        {
            get { return properties; }
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            comboBox.DropDownStyle = properties.TextEditStyle == TextEditStyles.Standard
                ? ComboBoxStyle.DropDown
                : ComboBoxStyle.DropDownList;
            // ReadOnly disables the combo box here, so it looks grayed and cannot take focus,
            // unlike DevExpress, where a read-only editor stays enabled and focusable.
            comboBox.Enabled = !properties.ReadOnly;
            comboBox.Sorted = false;
            comboBox.Items.Clear();
            foreach (var item in properties.Items)
                comboBox.Items.Add(item);
            comboBox.Sorted = properties.Sorted;
        }

        protected override void UpdateDisplay()
        {
            var value = EditValue;
            var index = value == null ? -1 : comboBox.Items.IndexOf(value);
            if (index >= 0)
            {
                if (comboBox.SelectedIndex != index)
                    comboBox.SelectedIndex = index;
                return;
            }
            var text = value == null ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
            if (comboBox.DropDownStyle == ComboBoxStyle.DropDownList)
            {
                comboBox.SelectedIndex = -1;
            }
            else if (comboBox.Text != text)
            {
                comboBox.SelectedIndex = -1;
                comboBox.Text = text;
            }
        }

        private void TakeInput()
        {
            var index = comboBox.SelectedIndex;
            if (index >= 0 && comboBox.GetItemText(comboBox.Items[index]) == comboBox.Text)
                SetEditValueFromInput(comboBox.Items[index]);
            else
                SetEditValueFromInput(comboBox.Text);
        }
    }

    /// <summary>
    /// A drop-down list of the rows of Properties.DataSource. EditValue is the ValueMember value of
    /// the picked row and the shown text is its DisplayMember. The list is read again when the data
    /// source changes, and a value with no row yet is kept and shown once its row appears. A null
    /// EditValue shows NullText; unless AllowNullInput is False the list starts with that empty
    /// entry, so the user can clear the value.
    /// </summary>
    public class LookUpEdit : BaseEdit
    {
        private readonly ComboBox comboBox;
        private readonly Button deleteButton;
        private readonly RepositoryItemLookUpEdit properties;
        private IBindingList hookedList;

        public LookUpEdit()
        {
            properties = new RepositoryItemLookUpEdit();
            comboBox = new ComboBox();
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.SelectedIndexChanged += delegate
            {
                var entry = comboBox.SelectedItem as Entry;
                if (entry != null)
                    SetEditValueFromInput(entry.Value);
            };
            deleteButton = new Button();
            deleteButton.Text = "×";
            deleteButton.Width = 22;
            deleteButton.Dock = DockStyle.Right;
            deleteButton.Visible = false;
            deleteButton.TabStop = false;
            deleteButton.Click += delegate
            {
                if (!properties.ReadOnly)
                    EditValue = null;
            };
            Initialize(comboBox);
            // Added after the list, so that it is docked first and the list fills the rest.
            Controls.Add(deleteButton);
        }

        public new RepositoryItemLookUpEdit Properties
        {
            get { return properties; }
        }

        public override string Text
        {
            get { return comboBox != null ? comboBox.Text : base.Text; }
        }

        /// <summary>The row of the data source that EditValue points to, or null.</summary>
        public object GetSelectedDataRow()
        {
            var entry = comboBox.SelectedItem as Entry;
            return entry == null ? null : entry.Row;
        }

        protected override RepositoryItem PropertiesCore
        {
            get { return properties; }
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            // As in ComboBoxEdit, ReadOnly disables the list here, unlike DevExpress, where a
            // read-only editor stays enabled and focusable.
            comboBox.Enabled = !properties.ReadOnly;
            var hasDelete = false;
            foreach (var button in properties.Buttons)
            {
                if (button.Kind == ButtonPredefines.Delete)
                    hasDelete = true;
            }
            deleteButton.Visible = hasDelete;
            HookList(properties.DataSource as IBindingList);
            FillList();
        }

        protected override void UpdateDisplay()
        {
            var value = EditValue;
            for (var i = 0; i < comboBox.Items.Count; i++)
            {
                var entry = (Entry)comboBox.Items[i];
                if (entry.IsNull ? value == null : value != null && ValuesEqual(entry.Value, value))
                {
                    if (comboBox.SelectedIndex != i)
                        comboBox.SelectedIndex = i;
                    return;
                }
            }
            comboBox.SelectedIndex = -1;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                HookList(null);
            base.Dispose(disposing);
        }

        private void HookList(IBindingList list)
        {
            if (hookedList == list)
                return;
            if (hookedList != null)
                hookedList.ListChanged -= DataSourceListChanged;
            hookedList = list;
            if (hookedList != null)
                hookedList.ListChanged += DataSourceListChanged;
        }

        private void DataSourceListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged && e.PropertyDescriptor != null
                && e.PropertyDescriptor.Name != properties.DisplayMember
                && e.PropertyDescriptor.Name != properties.ValueMember)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)RefillList);
                return;
            }
            RefillList();
        }

        private void RefillList()
        {
            FillList();
            RefreshDisplay();
        }

        /// <summary>
        /// Each row is listed only by its DisplayMember text, and Columns, ShowHeader, ShowFooter
        /// and PopupSizeable are ignored, unlike DevExpress, whose LookUpEdit shows the rows as
        /// columns in a grid popup.
        /// </summary>
        private void FillList()
        {
            comboBox.BeginUpdate();
            try
            {
                comboBox.Items.Clear();
                // In this stub the empty NullText entry is an item of the list, whereas DevExpress
                // adds no such row to its popup.
                if (properties.AllowNullInput != DefaultBoolean.False)
                    comboBox.Items.Add(new Entry(null, null, properties.NullText, true));
                foreach (var row in GetRows(properties.DataSource))
                {
                    var value = GetMemberValue(row, properties.ValueMember);
                    var text = Convert.ToString(GetMemberValue(row, properties.DisplayMember), CultureInfo.CurrentCulture);
                    comboBox.Items.Add(new Entry(row, value, text, false));
                }
            }
            finally
            {
                comboBox.EndUpdate();
            }
        }

        private static IEnumerable GetRows(object dataSource)
        {
            var listSource = dataSource as IListSource;
            if (listSource != null)
                return listSource.GetList() ?? new object[0];
            var enumerable = dataSource as IEnumerable;
            if (enumerable != null && !(dataSource is string))
                return enumerable;
            return new object[0];
        }

        private static object GetMemberValue(object row, string member)
        {
            if (row == null || string.IsNullOrEmpty(member))
                return row;
            var property = TypeDescriptor.GetProperties(row).Find(member, true);
            return property == null ? null : property.GetValue(row);
        }

        private static bool ValuesEqual(object a, object b)
        {
            if (Equals(a, b))
                return true;
            if (a == null || b == null || a.GetType() == b.GetType())
                return false;
            try
            {
                var converted = a is Enum ? Enum.ToObject(a.GetType(), b) : Convert.ChangeType(b, a.GetType(), CultureInfo.InvariantCulture);
                return Equals(a, converted);
            }
            catch (Exception)
            {
                return false;
            }
        }

        private sealed class Entry
        {
            public Entry(object row, object value, string text, bool isNull)
            {
                Row = row;
                Value = value;
                Text = text;
                IsNull = isNull;
            }

            public object Row { get; private set; }

            public object Value { get; private set; }

            public string Text { get; private set; }

            public bool IsNull { get; private set; }

            public override string ToString()
            {
                return Text;
            }
        }
    }

    /// <summary>
    /// A date editor: a text box that takes a typed dd.MM.yyyy date, and a button that drops down
    /// a calendar. EditValue is a DateTime or null; null shows an empty field. Delete, or emptying
    /// the text, clears it unless AllowNullInput is False; text that is no date is dropped when the
    /// editor is left.
    /// </summary>
    public class DateEdit : BaseEdit
    {
        /// <summary>
        /// Dates are always shown and parsed in this fixed format with the invariant culture here,
        /// whereas the DevExpress DateEdit takes its format from its mask and display settings,
        /// which follow the current culture by default.
        /// </summary>
        private const string DateFormat = "dd.MM.yyyy";
        private readonly TextBox textBox;
        private readonly Button dropDownButton;
        private readonly MonthCalendar calendar;
        private readonly ToolStripDropDown dropDown;
        private readonly RepositoryItemDateEdit properties;

        public DateEdit()
        {
            properties = new RepositoryItemDateEdit();
            textBox = new TextBox();
            textBox.TextChanged += delegate
            {
                DateTime date;
                if (textBox.Text.Trim().Length == 0 && AllowsNull)
                    SetEditValueFromInput(null);
                else if (DateTime.TryParseExact(textBox.Text.Trim(), DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
                    && date >= calendar.MinDate && date <= calendar.MaxDate)
                    SetEditValueFromInput(date);
            };
            textBox.KeyDown += (sender, e) =>
            {
                if (e.KeyCode == Keys.Delete && AllowsNull)
                {
                    EditValue = null;
                    e.Handled = true;
                }
            };
            textBox.Leave += delegate { RefreshDisplay(); };
            calendar = new MonthCalendar { MaxSelectionCount = 1 };
            dropDown = new ToolStripDropDown { Padding = Padding.Empty };
            dropDown.Items.Add(new ToolStripControlHost(calendar) { Margin = Padding.Empty, Padding = Padding.Empty });
            calendar.DateSelected += (sender, e) =>
            {
                dropDown.Close();
                SetEditValueFromInput(e.Start);
            };
            dropDownButton = new Button { Dock = DockStyle.Right, Width = 18, Text = "▾", TabStop = false };
            dropDownButton.Click += delegate
            {
                calendar.SetDate(EditValue is DateTime ? (DateTime)EditValue : DateTime.Today);
                dropDown.Show(this, 0, Height);
            };
            Initialize(textBox);
            Controls.Add(dropDownButton);
        }

        public new RepositoryItemDateEdit Properties
        {
            get { return properties; }
        }

        /// <summary>The date shown; DateTime.MinValue when there is none.</summary>
        public DateTime DateTime
        {
            get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; }
            set { EditValue = value; }
        }

        protected override RepositoryItem PropertiesCore
        {
            get { return properties; }
        }

        private bool AllowsNull
        {
            get { return properties.AllowNullInput != DefaultBoolean.False && !properties.ReadOnly; }
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            textBox.ReadOnly = properties.ReadOnly;
            dropDownButton.Enabled = !properties.ReadOnly;
            calendar.MinDate = properties.MinValue > DateTimePicker.MinimumDateTime
                ? properties.MinValue
                : DateTimePicker.MinimumDateTime;
            calendar.MaxDate = properties.MaxValue > calendar.MinDate && properties.MaxValue < DateTimePicker.MaximumDateTime
                ? properties.MaxValue
                : DateTimePicker.MaximumDateTime;
        }

        protected override void UpdateDisplay()
        {
            var text = EditValue is DateTime ? ((DateTime)EditValue).ToString(DateFormat, CultureInfo.InvariantCulture) : string.Empty;
            if (textBox.Text != text)
                textBox.Text = text;
        }
    }

    /// <summary>A number editor on a NumericUpDown. EditValue and Value are decimals.</summary>
    public class SpinEdit : BaseEdit
    {
        /// <summary>
        /// Without limits the value is held between minus and plus this bound here, whereas the
        /// DevExpress SpinEdit accepts any decimal when MinValue and MaxValue are both 0.
        /// </summary>
        private const decimal NoLimit = 999999999999m;
        private readonly NumericUpDown upDown;
        private readonly RepositoryItemSpinEdit properties;

        public SpinEdit()
        {
            properties = new RepositoryItemSpinEdit();
            upDown = new NumericUpDown();
            upDown.Minimum = -NoLimit;
            upDown.Maximum = NoLimit;
            upDown.ValueChanged += delegate
            {
                if (IsUpdatingDisplay)
                    return;
                if (properties.ReadOnly)
                    RefreshDisplay();
                else
                    EditValue = upDown.Value;
            };
            Initialize(upDown);
            EditValue = 0m;
        }

        public new RepositoryItemSpinEdit Properties
        {
            get { return properties; }
        }

        public decimal Value
        {
            get
            {
                try
                {
                    return EditValue == null ? 0m : Convert.ToDecimal(EditValue, CultureInfo.CurrentCulture);
                }
                catch (FormatException)
                {
                    return 0m;
                }
            }
            set { EditValue = Limit(value); }
        }

        protected override RepositoryItem PropertiesCore
        {
            get { return properties; }
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            upDown.ReadOnly = properties.ReadOnly;
            upDown.InterceptArrowKeys = !properties.ReadOnly;
            if (HasLimits())
            {
                upDown.Minimum = -NoLimit;
                upDown.Maximum = properties.MaxValue;
                upDown.Minimum = properties.MinValue;
            }
            else
            {
                upDown.Minimum = -NoLimit;
                upDown.Maximum = NoLimit;
            }
        }

        protected override void UpdateDisplay()
        {
            var value = Value;
            if (value < upDown.Minimum)
                value = upDown.Minimum;
            if (value > upDown.Maximum)
                value = upDown.Maximum;
            if (upDown.Value != value)
                upDown.Value = value;
        }

        private bool HasLimits()
        {
            return (properties.MinValue != 0m || properties.MaxValue != 0m) && properties.MaxValue >= properties.MinValue;
        }

        private decimal Limit(decimal value)
        {
            if (!HasLimits())
                return value;
            if (value < properties.MinValue)
                return properties.MinValue;
            if (value > properties.MaxValue)
                return properties.MaxValue;
            return value;
        }
    }

    /// <summary>A check box. EditValue is a bool; Checked and CheckedChanged follow it.</summary>
    public class CheckEdit : BaseEdit
    {
        private readonly CheckBox checkBox;
        private readonly RepositoryItemCheckEdit properties;
        private bool lastChecked;

        public CheckEdit()
        {
            properties = new RepositoryItemCheckEdit();
            checkBox = new CheckBox();
            checkBox.CheckedChanged += delegate
            {
                if (IsUpdatingDisplay)
                    return;
                if (properties.ReadOnly)
                    RefreshDisplay();
                else
                    EditValue = checkBox.Checked;
            };
            Initialize(checkBox);
            EditValue = false;
        }

        public event EventHandler CheckedChanged;

        public new RepositoryItemCheckEdit Properties
        {
            get { return properties; }
        }

        public bool Checked
        {
            get { return EditValue is bool && (bool)EditValue; }
            set { EditValue = value; }
        }

        protected override RepositoryItem PropertiesCore
        {
            get { return properties; }
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            checkBox.Text = properties.Caption;
            checkBox.AutoCheck = !properties.ReadOnly;
        }

        protected override void UpdateDisplay()
        {
            if (checkBox.Checked != Checked)
                checkBox.Checked = Checked;
        }

        protected override void OnEditValueChanged(EventArgs e)
        {
            base.OnEditValueChanged(e);
            if (lastChecked == Checked)
                return;
            lastChecked = Checked;
            var handler = CheckedChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
