// Stand-in for the DevExpress WinForms controls (DevExpress.XtraEditors labels, buttons, progress bar, image locations), built on System.Windows.Forms.
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Something that gives editors their look; the LayoutControl is one.</summary>
    public interface IStyleController
    {
    }

    /// <summary>Where the picture of an editor button is placed (kept).</summary>
    public enum ImageLocation
    {
        Default,
        TopLeft,
        TopCenter,
        TopRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        BottomLeft,
        BottomCenter,
        BottomRight
    }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate { Appearance.ApplyTo(this); };
        }

        public AppearanceObject Appearance { get; private set; }

        public IStyleController StyleController { get; set; }
    }

    public class SimpleButton : Button
    {
    }

    public class ProgressBarControl : ProgressBar
    {
        public ProgressBarControl()
        {
            Properties = new RepositoryItemProgressBar();
        }

        public RepositoryItemProgressBar Properties { get; private set; }

        public int Position
        {
            get { return Value; }
            set { Value = value < Minimum ? Minimum : value > Maximum ? Maximum : value; }
        }
    }
}
