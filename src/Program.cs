/*
 * Starts the application. It reads Inspector_Id from the app settings, fills Current with that
 * value, and then runs a new MainForm as the MDI main form.
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.UI.Common;

namespace IS.DaldeNia.UI.GISGMP
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            // long.Parse throws if the setting is missing or not a number, and then no form opens.
            Current.Fill(long.Parse(ConfigurationManager.AppSettings["Inspector_Id"]));
            MdiManager.MainForm = new MainForm();
            Application.Run(MdiManager.MainForm);
        }
    }
}
