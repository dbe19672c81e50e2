using System;
using System.Linq;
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

        /// <summary>Acts on the next form of type T that the program opens (a form opened from another form).</summary>
        public static void WhenShown<T>(Action<T> action) where T : Form
        {
            EventHandler idle = null;
            idle = (sender, e) =>
            {
                var form = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
                if (form == null)
                    return;
                Application.Idle -= idle;
                action(form);
            };
            Application.Idle += idle;
        }
    }
}
