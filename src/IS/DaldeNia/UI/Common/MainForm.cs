/*
 * Builds the main MDI window with one ГИС ГМП menu, whose items open the charge register, a
 * person's payment lists, payment selection and a fine's charge, and provides ShowPersonPayments,
 * which assembles a person's payments window. Several items first let the user pick a person in
 * SelectedPersonDataWinForm and then pass that person to the next window. The constructor also
 * sends ShowPersonCallback requests to ShowPersonPayments. That window becomes an MDI child only
 * when MdiManager.MainForm is a visible MDI container; otherwise it opens on its own.
 */
using System;
using System.Windows.Forms;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.UI.GISGMP.ViewModels;
using IS.DaldeNia.UI.GISGMP.WinControls;
using IS.DaldeNia.UI.GISGMP.WinForms;
using IS.DaldeNia.UI.NSI.WinForms;

namespace IS.DaldeNia.UI.Common
{
    /// <summary>Главное окно программы: меню ГИС ГМП и окна экранов внутри.</summary>
    public class MainForm : Form
    {
        public MainForm()
        {
            var menu = new MenuStrip();
            var gisGmp = new ToolStripMenuItem("ГИС ГМП");
            gisGmp.DropDownItems.Add("Реестр начислений ГИС ГМП", null,
                (sender, e) => new RegisterGISGMPChargeDataWinForm().Execute(DataFormExecuteType.View, null));
            // The picked person goes to ShowPersonPayments, which opens nothing when the person is
            // null.
            gisGmp.DropDownItems.Add("Платежи ГИС ГМП лица…", null,
                (sender, e) => new SelectedPersonDataWinForm().Execute(afterExecuteAction: person => ShowPersonPayments(person)));
            gisGmp.DropDownItems.Add("Платежи владельца ГИС ГМП…", null, (sender, e) => new SelectedPersonDataWinForm().Execute(DataFormExecuteType.Select,
                person => new RegisterGISGMPPaymentOnPersonDataWinForm().Execute(DataFormExecuteType.View, null, person)));
            gisGmp.DropDownItems.Add("Подбор платежей ГИС ГМП…", null, (sender, e) => new SelectedPersonDataWinForm().Execute(DataFormExecuteType.Select,
                person => new RegisterGISGMPPaymentSelectDataWinForm().Execute(DataFormExecuteType.View, null, person)));
            gisGmp.DropDownItems.Add("Начисление по штрафу…", null, (sender, e) =>
            {
                // The charge window opens only when a fine was picked; a null result ends the
                // action.
                var fine = AdministrativeViolationListForm.Pick();
                if (fine != null)
                    new GISGMPChargeOnAdministrativeViolationDataWinForm().Execute(DataFormExecuteType.View, null, fine);
            });
            menu.Items.Add(gisGmp);
            Controls.Add(menu);
            MainMenuStrip = menu;
            IsMdiContainer = true;
            Text = "ГИС ГМП";
            ClientSize = new System.Drawing.Size(1024, 700);
            // Развёрнуто на весь экран; границы - на случай, когда развернуть окно некому (нет оконного менеджера).
            StartPosition = FormStartPosition.Manual;
            Bounds = Screen.PrimaryScreen.WorkingArea;
            WindowState = FormWindowState.Maximized;
            // Карточку лица, которую просят открыть другие экраны, заменяет окно его платежей ГИС ГМП.
            ShowPersonCallback.CallbackEventHandler = (person, page) => ShowPersonPayments(person);
        }

        /// <summary>Окно с панелью ГИС ГМП лица: начисления, платежи, квитирование и возвраты.</summary>
        public static Form ShowPersonPayments(PersonView person)
        {
            if (person == null)
                return null;
            var control = new GISGMPPaymentDataWinControl { Dock = DockStyle.Fill };
            // Declared before the view models so that their callbacks can capture it, and assigned
            // once all four exist, so a refresh asked for by the payments or charges view model
            // rereads all four lists.
            Action refresh = null;
            var payments = new GISGMPPaymentDataViewModelControl(control, person, () => refresh());
            var charges = new GISGMPChargeDataViewModelControl(control, person, () => refresh());
            var quittances = new GISGMPQuittanceDataViewModel(control, person);
            var refunds = new GISGMPRefundDataViewModelControl(control, person);
            refresh = () =>
            {
                payments.RefreshCollection();
                charges.RefreshCollection();
                quittances.RefreshCollection();
                refunds.RefreshCollection();
            };
            control.ViewModel = payments;
            control.ChargeViewModel = charges;
            control.ViewModelQuittance = quittances;
            control.RefundViewModel = refunds;
            var form = new Form { Text = "Платежи ГИС ГМП: " + person.Name, Size = new System.Drawing.Size(900, 600) };
            form.Controls.Add(control);
            // The view models live as long as the window and are disposed when it closes.
            form.FormClosed += (sender, e) =>
            {
                payments.Dispose();
                charges.Dispose();
                quittances.Dispose();
                refunds.Dispose();
            };
            var main = MdiManager.MainForm;
            // Otherwise the window opens as a separate top-level form, for example when the main
            // form is not shown yet.
            if (main != null && main.IsMdiContainer && main.Visible)
                form.MdiParent = main;
            form.Show();
            return form;
        }
    }
}
