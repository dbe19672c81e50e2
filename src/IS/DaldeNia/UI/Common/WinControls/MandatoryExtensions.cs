using System.Drawing;
using DevExpress.XtraEditors;

namespace IS.DaldeNia.UI.Common.WinControls
{
    /// <summary>Отметка обязательных полей формы.</summary>
    public static class MandatoryExtensions
    {
        /// <summary>Цвет фона обязательного поля.</summary>
        public static readonly Color MandatoryBackColor = Color.FromArgb(255, 250, 205);

        /// <summary>Отмечает поле как обязательное для заполнения (цветом фона).</summary>
        public static void SetMandatory(this BaseEdit edit)
        {
            edit.Properties.Appearance.BackColor = MandatoryBackColor;
        }
    }
}
