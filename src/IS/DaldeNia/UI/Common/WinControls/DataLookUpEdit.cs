using DevExpress.XtraEditors;

namespace IS.DaldeNia.UI.Common.WinControls
{
    /// <summary>Выбор значения из справочника.</summary>
    public class DataLookUpEdit : LookUpEdit
    {
    }
}
