// Stand-in for the DevExpress WinForms controls (editor properties, DevExpress.XtraEditors.Repository), built on System.Windows.Forms.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// The settings of an editor (its Properties). A change raises PropertiesChanged, so the editor
    /// applies it; between BeginInit and EndInit the changes are gathered and raised once at EndInit.
    /// </summary>
    public class RepositoryItem : ISupportInitialize
    {
        private int initCount;
        private bool changedWhileInit;
        private bool readOnly;
        private bool autoHeight = true;

        public RepositoryItem()
        {
            Name = string.Empty;
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate { OnPropertiesChanged(); };
        }

        public event EventHandler PropertiesChanged;

        public string Name { get; set; }

        public AppearanceObject Appearance { get; private set; }

        /// <summary>Whether the editor takes the height of its font (kept).</summary>
        public bool AutoHeight
        {
            get { return autoHeight; }
            set { autoHeight = value; OnPropertiesChanged(); }
        }

        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; OnPropertiesChanged(); }
        }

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
            if (initCount == 0 && changedWhileInit)
            {
                changedWhileInit = false;
                OnPropertiesChanged();
            }
        }

        protected void OnPropertiesChanged()
        {
            if (initCount > 0)
            {
                changedWhileInit = true;
                return;
            }
            var handler = PropertiesChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        public bool ShowTitle { get; set; }

        public int Step { get; set; }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private int maxLength;
        private DefaultBoolean allowNullInput = DefaultBoolean.Default;
        private string nullText = string.Empty;
        private CharacterCasing characterCasing = CharacterCasing.Normal;

        public RepositoryItemTextEdit()
        {
            Mask = new MaskProperties();
            Mask.Changed += delegate { OnPropertiesChanged(); };
        }

        public MaskProperties Mask { get; private set; }

        /// <summary>The longest text the user may type; 0 means no limit.</summary>
        public int MaxLength
        {
            get { return maxLength; }
            set { maxLength = value; OnPropertiesChanged(); }
        }

        public DefaultBoolean AllowNullInput
        {
            get { return allowNullInput; }
            set { allowNullInput = value; OnPropertiesChanged(); }
        }

        /// <summary>Kept only: the selection stays shown when the editor loses focus.</summary>
        public bool HideSelection { get; set; }

        /// <summary>Kept only: a prompt for an empty value.</summary>
        public bool NullValuePromptShowForEmptyValue { get; set; }

        public string NullText
        {
            get { return nullText; }
            set { nullText = value ?? string.Empty; OnPropertiesChanged(); }
        }

        public CharacterCasing CharacterCasing
        {
            get { return characterCasing; }
            set { characterCasing = value; OnPropertiesChanged(); }
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles textEditStyle = TextEditStyles.Standard;

        public RepositoryItemButtonEdit()
        {
            Buttons = new EditorButtonCollection();
            Buttons.Changed += delegate { OnPropertiesChanged(); };
        }

        public EditorButtonCollection Buttons { get; private set; }

        public TextEditStyles TextEditStyle
        {
            get { return textEditStyle; }
            set { textEditStyle = value; OnPropertiesChanged(); }
        }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        private bool sorted;

        public RepositoryItemComboBox()
        {
            Items = new ComboBoxItemCollection();
            Items.Changed += delegate { OnPropertiesChanged(); };
        }

        public ComboBoxItemCollection Items { get; private set; }

        public bool Sorted
        {
            get { return sorted; }
            set { sorted = value; OnPropertiesChanged(); }
        }
    }

    /// <summary>
    /// The list of a LookUpEdit: rows of DataSource (a BindingSource, an IListSource or any list),
    /// ValueMember giving the editor's value and DisplayMember the shown text.
    /// </summary>
    public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit
    {
        private object dataSource;
        private string displayMember = string.Empty;
        private string valueMember = string.Empty;
        private bool showHeader = true;
        private bool showFooter = true;
        private bool popupSizeable = true;

        public RepositoryItemLookUpEdit()
        {
            Columns = new LookUpColumnInfoCollection();
            Columns.Changed += delegate { OnPropertiesChanged(); };
        }

        public LookUpColumnInfoCollection Columns { get; private set; }

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; OnPropertiesChanged(); }
        }

        public string DisplayMember
        {
            get { return displayMember; }
            set { displayMember = value ?? string.Empty; OnPropertiesChanged(); }
        }

        public string ValueMember
        {
            get { return valueMember; }
            set { valueMember = value ?? string.Empty; OnPropertiesChanged(); }
        }

        public bool ShowHeader
        {
            get { return showHeader; }
            set { showHeader = value; OnPropertiesChanged(); }
        }

        public bool ShowFooter
        {
            get { return showFooter; }
            set { showFooter = value; OnPropertiesChanged(); }
        }

        public bool PopupSizeable
        {
            get { return popupSizeable; }
            set { popupSizeable = value; OnPropertiesChanged(); }
        }
    }

    /// <summary>The settings of the time part of a DateEdit's drop-down (kept only).</summary>
    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        private DateTime minValue = DateTime.MinValue;
        private DateTime maxValue = DateTime.MinValue;

        public RepositoryItemDateEdit()
        {
            VistaTimeProperties = new RepositoryItemTimeEdit();
        }

        public RepositoryItemTimeEdit VistaTimeProperties { get; private set; }

        /// <summary>The earliest date; DateTime.MinValue means no limit.</summary>
        public DateTime MinValue
        {
            get { return minValue; }
            set { minValue = value; OnPropertiesChanged(); }
        }

        /// <summary>The latest date; DateTime.MinValue means no limit.</summary>
        public DateTime MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; OnPropertiesChanged(); }
        }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        private decimal minValue;
        private decimal maxValue;

        /// <summary>The least value; when MinValue and MaxValue are both 0 there is no limit.</summary>
        public decimal MinValue
        {
            get { return minValue; }
            set { minValue = value; OnPropertiesChanged(); }
        }

        /// <summary>The greatest value; when MinValue and MaxValue are both 0 there is no limit.</summary>
        public decimal MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; OnPropertiesChanged(); }
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string caption = "Check";

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? string.Empty; OnPropertiesChanged(); }
        }
    }

    /// <summary>A multi-line text editor's settings; a grid column with it wraps its text.</summary>
    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
    }

    /// <summary>
    /// A drop-down of ImageComboBoxItems; a grid column with it shows the Description of the
    /// item whose Value equals the cell's value (numbers of different types compare by value).
    /// </summary>
    public class RepositoryItemImageComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemImageComboBox()
        {
            Items = new ImageComboBoxItemCollection();
            Items.Changed += delegate { OnPropertiesChanged(); };
        }

        public ImageComboBoxItemCollection Items { get; private set; }

        /// <summary>The item for a value, or null.</summary>
        public ImageComboBoxItem GetItem(object value)
        {
            foreach (var item in Items)
            {
                if (ValuesEqual(item.Value, value))
                    return item;
            }
            return null;
        }

        /// <summary>The Description of the item for a value; the value's own text when no item has it.</summary>
        public string GetDisplayText(object value)
        {
            var item = GetItem(value);
            if (item != null)
                return item.Description;
            return value == null ? string.Empty : Convert.ToString(value, System.Globalization.CultureInfo.CurrentCulture);
        }

        private static bool ValuesEqual(object a, object b)
        {
            if (Equals(a, b))
                return true;
            if (a == null || b == null)
                return false;
            if (a is IConvertible && b is IConvertible && !(a is string) && !(b is string))
            {
                try
                {
                    return Convert.ToDecimal(a, System.Globalization.CultureInfo.InvariantCulture)
                        == Convert.ToDecimal(b, System.Globalization.CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    return false;
                }
            }
            return false;
        }
    }

    /// <summary>The editor settings a grid keeps for its columns.</summary>
    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items)
        {
            if (items == null)
                return;
            foreach (var item in items)
                Add(item);
        }

        /// <summary>The item of a name, or null.</summary>
        public RepositoryItem this[string name]
        {
            get
            {
                foreach (var item in this)
                {
                    if (item != null && item.Name == name)
                        return item;
                }
                return null;
            }
        }
    }
}
