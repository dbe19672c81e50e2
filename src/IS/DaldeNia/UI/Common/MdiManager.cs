/*
 * Keeps the main form and the cursor and message helpers that forms share. Every ShowMessage
 * overload ends in MessageHandler, a replaceable delegate. Its default shows a WinForms message
 * box owned by MainForm, casting the WPF button, icon and result enums to and from their WinForms
 * counterparts.
 */
using System;
using System.Windows;
using System.Windows.Forms;

namespace IS.DaldeNia.UI.Common
{
    /// <summary>Главное окно MDI и общие для форм действия с ним.</summary>
    public static class MdiManager
    {
        /// <summary>Показывает сообщение; по умолчанию - окно сообщения WinForms.</summary>
        public static Func<string, string, MessageBoxButton, MessageBoxImage, MessageBoxResult> MessageHandler =
            (text, caption, button, image) => (MessageBoxResult)System.Windows.Forms.MessageBox.Show(
                MainForm, text, caption, (MessageBoxButtons)button, (MessageBoxIcon)image);

        public static Form MainForm { get; set; }

        public static void SetWaitCursor()
        {
            Cursor.Current = Cursors.WaitCursor;
        }

        public static void SetDefaultCursor()
        {
            Cursor.Current = Cursors.Default;
        }

        public static MessageBoxResult ShowMessage(string text, string caption, MessageBoxButton button, MessageBoxImage image)
        {
            return MessageHandler(text, caption, button, image);
        }

        public static void ShowMessage(string text)
        {
            // Plain notices use the caption Внимание and an information icon.
            ShowMessage(text, "Внимание", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        /// <summary>Сообщение об ошибке с полным текстом исключения.</summary>
        public static void ShowMessage(string text, Exception ex)
        {
            // The full exception message goes on a new line under the text, shown with the caption
            // Ошибка and an error icon.
            ShowMessage(text + Environment.NewLine + IS.DaldeNia.Platform.Common.ExceptionHelper.GetFullMessage(ex), "Ошибка", MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}
