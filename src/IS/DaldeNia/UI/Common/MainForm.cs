using System.Windows.Forms;
using IS.DaldeNia.Platform.Core.Data.Enum;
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
            gisGmp.DropDownItems.Add("Платежи владельца ГИС ГМП…", null, (sender, e) => new SelectedPersonDataWinForm().Execute(DataFormExecuteType.Select,
                person => new RegisterGISGMPPaymentOnPersonDataWinForm().Execute(DataFormExecuteType.View, null, person)));
            gisGmp.DropDownItems.Add("Подбор платежей ГИС ГМП…", null, (sender, e) => new SelectedPersonDataWinForm().Execute(DataFormExecuteType.Select,
                person => new RegisterGISGMPPaymentSelectDataWinForm().Execute(DataFormExecuteType.View, null, person)));
            gisGmp.DropDownItems.Add("Начисление по штрафу…", null, (sender, e) =>
            {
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
        }
    }
}
