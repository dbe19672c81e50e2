using IS.DaldeNia.Core.Data.Domain.GISGMP;
using IS.DaldeNia.UI.Common.WinForms;

namespace IS.DaldeNia.UI.GISGMP.WinForms
{
    /// <summary>
    /// Представление для редактирования квитанций из приема
    /// </summary>
    public class FakeGISGMPQuittanceShowEditWinForm : Common.WinForms.AbstractEditWinForm<GISGMPQuittanceView>
    {
    }
}
