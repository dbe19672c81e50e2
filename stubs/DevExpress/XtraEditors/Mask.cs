// Stand-in for the DevExpress WinForms controls (editor masks), built on System.Windows.Forms.
using System;

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType
    {
        None,
        DateTimeAdvancingCaret,
        Numeric,
        RegEx
    }

    /// <summary>
    /// The mask settings of a text editor. They are kept, not enforced: typed text is not checked
    /// against EditMask. A Numeric mask makes the editor's value a decimal.
    /// </summary>
    public class MaskProperties
    {
        private string editMask = string.Empty;
        private MaskType maskType = MaskType.None;
        private bool showPlaceHolders = true;
        private bool useMaskAsDisplayFormat;

        internal event EventHandler Changed;

        public string EditMask
        {
            get { return editMask; }
            set { editMask = value ?? string.Empty; OnChanged(); }
        }

        public MaskType MaskType
        {
            get { return maskType; }
            set { maskType = value; OnChanged(); }
        }

        public bool ShowPlaceHolders
        {
            get { return showPlaceHolders; }
            set { showPlaceHolders = value; OnChanged(); }
        }

        public bool UseMaskAsDisplayFormat
        {
            get { return useMaskAsDisplayFormat; }
            set { useMaskAsDisplayFormat = value; OnChanged(); }
        }

        private void OnChanged()
        {
            var handler = Changed;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
