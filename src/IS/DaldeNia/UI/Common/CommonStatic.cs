using System.Windows.Forms;

namespace IS.DaldeNia.UI.Common
{
    public static class CommonStatic
    {
        /// <summary>Главное окно (то же, что держит MdiManager).</summary>
        public static Form MainForm
        {
            get { return MdiManager.MainForm; }
        }
    }
}
