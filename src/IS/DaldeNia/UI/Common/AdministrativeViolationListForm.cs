/*
 * Shows a modal dialog for choosing one saved fine. The constructor loads every fine once, on a
 * short-lived unit of work, and shows each one as a ru-RU formatted line. Pick opens the dialog
 * over the main MDI window and returns the selected fine only when the dialog closes with OK.
 */
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.AdministrativeViolation;
using IS.DaldeNia.DAL.Common;

namespace IS.DaldeNia.UI.Common
{
    /// <summary>Выбор штрафа из сохранённых (их ведёт модуль правонарушений): простой список.</summary>
    public class AdministrativeViolationListForm : Form
    {
        private readonly ListBox lbFines = new ListBox { Dock = DockStyle.Fill, Name = "lbFines", FormattingEnabled = true };

        public AdministrativeViolationListForm()
        {
            using (var unitOfWork = new UnitOfWork())
            {
                // The unit of work is disposed right after loading, so the list does not change
                // while the dialog is open.
                lbFines.DataSource = new AdministrativeViolationViewDAO(unitOfWork).GetAll();
            }
            lbFines.Format += (sender, e) =>
            {
                var fine = (AdministrativeViolationView)e.ListItem;
                // An example line reads "dd.MM.yyyy Name: 1 500,00 руб.", because ru-RU puts a
                // space between thousands groups and uses a comma as the decimal separator.
                e.Value = string.Format(CultureInfo.GetCultureInfo("ru-RU"), "{0:d} {1}: {2:N2} руб.", fine.OperationDate, fine.PersonName, fine.FineSum);
            };
            // Setting DialogResult on a modal form closes it, so a double-click works the same as
            // pressing Select.
            lbFines.DoubleClick += (sender, e) => DialogResult = DialogResult.OK;
            var select = new SimpleButton { Name = "btnSelect", Text = "Выбрать", DialogResult = DialogResult.OK, Location = new Point(212, 6), Size = new Size(80, 22) };
            var cancel = new SimpleButton { Name = "btnCancel", Text = "Отмена", DialogResult = DialogResult.Cancel, Location = new Point(298, 6), Size = new Size(80, 22) };
            var buttons = new Panel { Dock = DockStyle.Bottom, Size = new Size(390, 34) };
            buttons.Controls.AddRange(new Control[] { select, cancel });
            // The Fill-docked list is added before the Bottom-docked panel, so WinForms docks the
            // panel first and the list takes the remaining space.
            Controls.Add(lbFines);
            Controls.Add(buttons);
            AcceptButton = select;
            CancelButton = cancel;
            ClientSize = new Size(390, 260);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Выбор штрафа";
        }

        /// <summary>Выбранный штраф; null, если выбор отменён.</summary>
        public static AdministrativeViolationView Pick()
        {
            using (var form = new AdministrativeViolationListForm())
            {
                // SelectedItem can be null when the list is empty, so OK can also lead to a null
                // result.
                return form.ShowDialog(MdiManager.MainForm) == DialogResult.OK ? (AdministrativeViolationView)form.lbFines.SelectedItem : null;
            }
        }
    }
}
