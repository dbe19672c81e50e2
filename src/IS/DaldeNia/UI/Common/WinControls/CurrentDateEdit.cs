using DevExpress.XtraEditors;

namespace IS.DaldeNia.UI.Common.WinControls
{
    /// <summary>
    /// Поле даты. Пустое поле остаётся пустым, а его календарь открывается на текущей дате.
    /// </summary>
    public class CurrentDateEdit : DateEdit
    {
    }
}
