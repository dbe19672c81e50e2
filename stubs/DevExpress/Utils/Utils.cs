// Stand-in for the DevExpress WinForms controls (DevExpress.Utils), built on System.Windows.Forms.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>
    /// Holds appearance settings: AppearanceObject keeps a font and two colours, and setting a
    /// non-null font or a non-empty colour also switches on the matching Use flag in its
    /// AppearanceOptions. Changes to the options are passed on through the object's own Changed
    /// event. ApplyTo copies only the flagged, set values onto a WinForms control.
    /// </summary>
    public enum DefaultBoolean
    {
        True,
        False,
        Default
    }

    public enum FormatType
    {
        None,
        Numeric,
        DateTime,
        Custom
    }

    public enum HorzAlignment
    {
        Default,
        Near,
        Center,
        Far
    }

    /// <summary>Which of the appearance settings are in force.</summary>
    public class AppearanceOptions
    {
        private bool useFont;
        private bool useForeColor;
        private bool useBackColor;

        internal event EventHandler Changed;

        public bool UseFont
        {
            get { return useFont; }
            set { useFont = value; OnChanged(); }
        }

        public bool UseForeColor
        {
            get { return useForeColor; }
            set { useForeColor = value; OnChanged(); }
        }

        public bool UseBackColor
        {
            get { return useBackColor; }
            set { useBackColor = value; OnChanged(); }
        }

        private void OnChanged()
        {
            var handler = Changed;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Font and colours of a control. Setting a font or a colour also switches its Use flag on,
    /// as the designer files set Font without UseFont.
    /// </summary>
    public class AppearanceObject
    {
        private Font font;
        private Color foreColor = Color.Empty;
        private Color backColor = Color.Empty;

        public AppearanceObject()
        {
            Options = new AppearanceOptions();
            Options.Changed += delegate { OnChanged(); };
        }

        public event EventHandler Changed;

        public AppearanceOptions Options { get; private set; }

        public Font Font
        {
            get { return font; }
            set
            {
                font = value;
                if (value != null)
                    Options.UseFont = true;
                OnChanged();
            }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set
            {
                foreColor = value;
                if (!value.IsEmpty)
                    Options.UseForeColor = true;
                OnChanged();
            }
        }

        public Color BackColor
        {
            get { return backColor; }
            set
            {
                backColor = value;
                if (!value.IsEmpty)
                    Options.UseBackColor = true;
                OnChanged();
            }
        }

        /// <summary>Puts the settings in force on a WinForms control.</summary>
        internal void ApplyTo(Control control)
        {
            if (control == null)
                return;
            if (Options.UseFont && font != null)
                control.Font = font;
            if (Options.UseForeColor && !foreColor.IsEmpty)
                control.ForeColor = foreColor;
            if (Options.UseBackColor && !backColor.IsEmpty)
                control.BackColor = backColor;
        }

        private void OnChanged()
        {
            var handler = Changed;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
