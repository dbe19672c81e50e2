using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace GISGMP.Tests
{
    /// <summary>What a person does on a form: finds a field by name and types into it.</summary>
    public static class Ui
    {
        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        public static void Type(BaseEdit editor, object value)
        {
            editor.Focus();
            editor.EditValue = value;
        }
    }
}
