using DevExpress.XtraEditors;

namespace IS.DaldeNia.UI.Common.WinControls
{
    /// <summary>Поле ввода значения для отбора строк таблицы.</summary>
    public class DataTextEdit : TextEdit
    {
    }
}
