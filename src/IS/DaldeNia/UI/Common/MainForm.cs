using System.Windows.Forms;

namespace IS.DaldeNia.UI.Common
{
    /// <summary>Главное окно программы: меню ГИС ГМП и окна экранов внутри.</summary>
    public class MainForm : Form
    {
        public MainForm()
        {
            var menu = new MenuStrip();
            menu.Items.Add(new ToolStripMenuItem("ГИС ГМП"));
            Controls.Add(menu);
            MainMenuStrip = menu;
            IsMdiContainer = true;
            Text = "ГИС ГМП";
            ClientSize = new System.Drawing.Size(1024, 700);
        }
    }
}
