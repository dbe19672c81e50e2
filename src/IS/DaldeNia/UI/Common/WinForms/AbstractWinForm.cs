using System;
using System.Windows;
using System.Windows.Forms;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace IS.DaldeNia.UI.Common.WinForms
{
    /// <summary>Базовая форма программы.</summary>
    public class AbstractWinForm : Form
    {
        /// <summary>Окно (не MDI) открывается в пределах экрана: не больше него и не за его краем.</summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // An MDI child is placed by its parent and is not clamped.
            if (IsMdiChild)
                return;
            var area = Screen.FromControl(this).WorkingArea;
            // The size is clamped first, so the position below uses the reduced Width and Height.
            Size = new Size(Math.Min(Width, area.Width), Math.Min(Height, area.Height));
            // Example: area 0..1280, Left 1000, Width 500 gives Min(1000, 780) = 780; Max keeps
            // the left and top edges on screen.
            Location = new Point(Math.Max(area.Left, Math.Min(Left, area.Right - Width)), Math.Max(area.Top, Math.Min(Top, area.Bottom - Height)));
        }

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
