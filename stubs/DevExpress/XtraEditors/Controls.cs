// Stand-in for the DevExpress WinForms controls (DevExpress.XtraEditors labels, buttons, progress bar), built on System.Windows.Forms.
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Something that gives editors their look; the LayoutControl is one.</summary>
    public interface IStyleController
    {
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
