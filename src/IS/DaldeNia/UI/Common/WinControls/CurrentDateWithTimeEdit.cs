using System;
using System.Windows.Forms;

namespace IS.DaldeNia.UI.Common.WinControls
{
    /// <summary>
    /// A date and time editor (dd.MM.yyyy HH:mm). It holds a value from the start: the current
    /// minute.
    /// </summary>
    public class CurrentDateWithTimeEdit : UserControl
    {
        private const string DateTimeFormat = "dd.MM.yyyy HH:mm";
        private readonly DateTimePicker picker;
        private bool readOnly;

        public CurrentDateWithTimeEdit()
        {
            picker = new DateTimePicker();
            picker.Format = DateTimePickerFormat.Custom;
            picker.CustomFormat = DateTimeFormat;
            picker.Dock = DockStyle.Fill;
            picker.Value = TrimSeconds(DateTime.Now);
            picker.ValueChanged += delegate { OnEditValueWithTimeChanged(EventArgs.Empty); };
            Controls.Add(picker);
            Size = new System.Drawing.Size(161, 20);
        }

        public event EventHandler EditValueWithTimeChanged;

        /// <summary>The date and time shown, to the minute. Setting null shows the current minute.</summary>
        public DateTime? EditValueWithTime
        {
            get { return picker.Value; }
            set
            {
                var date = TrimSeconds(value ?? DateTime.Now);
                if (date < picker.MinDate)
                    date = picker.MinDate;
                if (date > picker.MaxDate)
                    date = picker.MaxDate;
                picker.Value = date;
            }
        }

        /// <summary>When true the value cannot be changed.</summary>
        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                readOnly = value;
                picker.Enabled = !value;
            }
        }

        protected virtual void OnEditValueWithTimeChanged(EventArgs e)
        {
            var handler = EditValueWithTimeChanged;
            if (handler != null)
                handler(this, e);
        }

        private static DateTime TrimSeconds(DateTime date)
        {
            return new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, 0, date.Kind);
        }
    }
}
