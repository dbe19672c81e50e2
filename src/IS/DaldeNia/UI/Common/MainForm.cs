using System.Windows.Forms;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.UI.GISGMP.WinForms;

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
            menu.Items.Add(gisGmp);
            Controls.Add(menu);
            MainMenuStrip = menu;
            IsMdiContainer = true;
            Text = "ГИС ГМП";
            ClientSize = new System.Drawing.Size(1024, 700);
        }
    }
}
