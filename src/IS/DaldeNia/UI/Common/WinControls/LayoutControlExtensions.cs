using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;

namespace IS.DaldeNia.UI.Common.WinControls
{
    /// <summary>Поля форм, построенных в коде: редактор с подписью в строке раскладки.</summary>
    public static class LayoutControlExtensions
    {
        /// <summary>
        /// Редактор edit (имя - namePrefix + member), привязанный к member источника source, в строке
        /// row раскладки: элемент шириной width с подписью шириной captionWidth.
        /// </summary>
        public static LayoutControlItem AddField(this LayoutControl layoutControl, string caption, BaseEdit edit, string namePrefix,
            BindingSource source, string member, int row, int width, int captionWidth)
        {
            edit.DataBindings.Add(new Binding("EditValue", source, member, true));
            edit.Name = namePrefix + member;
            edit.StyleController = layoutControl;
            layoutControl.Controls.Add(edit);
            return new LayoutControlItem
            {
                Control = edit,
                Location = new Point(0, row * 24),
                Name = "lc" + member,
                Size = new Size(width, 24),
                Text = caption,
                TextSize = new Size(captionWidth, 13)
            };
        }
    }
}
