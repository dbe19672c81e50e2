// Stand-in for the DevExpress WinForms controls (DevExpress.Utils formats, shortcuts, tool tips), built on System.Windows.Forms.
using System;
using System.Globalization;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>
    /// How a value is shown as text: FormatString is either a composite format ("{0:#,#0.00}",
    /// "{0} р.") or a plain format specifier ("#,#0.00", "dd.MM.yyyy"). With FormatType None or an
    /// empty FormatString the value's own text is shown (a date without its midnight time).
    /// </summary>
    public class FormatInfo
    {
        private FormatType formatType = FormatType.None;
        private string formatString = string.Empty;

        internal event EventHandler Changed;

        public FormatType FormatType
        {
            get { return formatType; }
            set { formatType = value; OnChanged(); }
        }

        public string FormatString
        {
            get { return formatString; }
            set { formatString = value ?? string.Empty; OnChanged(); }
        }

        /// <summary>The text of a value in this format, in the current culture.</summary>
        public string GetDisplayText(object value)
        {
            return Format(value, formatType == FormatType.None ? string.Empty : formatString);
        }

        /// <summary>Formats a value with a composite or plain format string.</summary>
        internal static string Format(object value, string format)
        {
            if (value == null || value is DBNull)
                return string.Empty;
            var culture = CultureInfo.CurrentCulture;
            try
            {
                if (!string.IsNullOrEmpty(format))
                {
                    if (format.IndexOf('{') >= 0)
                        return string.Format(culture, format, value);
                    var formattable = value as IFormattable;
                    if (formattable != null)
                        return formattable.ToString(format, culture);
                }
            }
            catch (FormatException)
            {
            }
            if (value is DateTime)
            {
                var date = (DateTime)value;
                return date.TimeOfDay == TimeSpan.Zero ? date.ToString("d", culture) : date.ToString("g", culture);
            }
            return Convert.ToString(value, culture);
        }

        private void OnChanged()
        {
            var handler = Changed;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }

    /// <summary>A keyboard shortcut of an editor button (kept).</summary>
    public class KeyShortcut
    {
        public KeyShortcut(Keys key)
        {
            Key = key;
        }

        public Keys Key { get; private set; }
    }

    /// <summary>An appearance as the designer stores it for editor buttons.</summary>
    public class SerializableAppearanceObject : AppearanceObject
    {
    }

    /// <summary>A rich tool tip (kept; buttons show their plain ToolTip text).</summary>
    public class SuperToolTip
    {
    }
}
