// Stand-in for the DevExpress WinForms editors (DevExpress.XtraEditors), built on System.Windows.Forms.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
        }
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

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : ISupportInitialize
    {
        public void BeginInit() { }

        public void EndInit() { }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        public bool ShowTitle { get; set; }

        public int Step { get; set; }
    }
}
