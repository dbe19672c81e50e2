using System.Windows;
using System.Windows.Forms;

namespace IS.DaldeNia.UI.Common.WinForms
{
    /// <summary>Базовая форма программы.</summary>
    public class AbstractWinForm : Form
    {
        public MessageBoxResult ShowMessage(string text, MessageBoxButton button, MessageBoxImage image)
        {
            return ShowMessage(text, Text, button, image);
        }

        public MessageBoxResult ShowMessage(string text, string caption, MessageBoxButton button, MessageBoxImage image)
        {
            return MdiManager.ShowMessage(text, caption, button, image);
        }

        public void ShowMessage(string text)
        {
            ShowMessage(text, MessageBoxButton.OK, MessageBoxImage.Information);
        }
    }
}
