/*
 * Declares the message calls a view offers its model; the two with buttons return the button the
 * user pressed, and the text-only one returns nothing.
 */
using System.Windows;

namespace IS.DaldeNia.UI.Common.ViewModels
{
    /// <summary>Представление, которое показывает сообщения пользователю.</summary>
    public interface IView
    {
        MessageBoxResult ShowMessage(string text, MessageBoxButton button, MessageBoxImage image);

        MessageBoxResult ShowMessage(string text, string caption, MessageBoxButton button, MessageBoxImage image);

        void ShowMessage(string text);
    }
}
