/*
 * Base WinForms control for data lists that offers the same three ShowMessage calls as IView, all
 * of them ending in MdiManager.ShowMessage.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;

namespace IS.DaldeNia.UI.Common.WinControls
{
    /// <summary>Базовый элемент со списками записей T, который встраивается в окно программы.</summary>
    public class AbstractDataWinControl<T> : UserControl
    {
        /// <summary>Таблицы элемента.</summary>
        protected virtual List<DataGridControl> ListDataGridControls
        {
            // Returns a new empty list on each read unless a subclass overrides it.
            get { return new List<DataGridControl>(); }
        }

        /// <summary>Заголовок элемента; им подписаны его сообщения.</summary>
        protected new virtual string Text
        {
            get { return base.Text; }
        }

        public MessageBoxResult ShowMessage(string text, MessageBoxButton button, MessageBoxImage image)
        {
            // The caption is the control's Text, which a subclass may replace.
            return ShowMessage(text, Text, button, image);
        }

        public MessageBoxResult ShowMessage(string text, string caption, MessageBoxButton button, MessageBoxImage image)
        {
            // Every overload reaches the user through this one call.
            return MdiManager.ShowMessage(text, caption, button, image);
        }

        public void ShowMessage(string text)
        {
            ShowMessage(text, MessageBoxButton.OK, MessageBoxImage.Information);
        }
    }
}
