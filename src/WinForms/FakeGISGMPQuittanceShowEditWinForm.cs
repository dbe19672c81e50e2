using IS.DaldeNia.Core.Data.Domain.GISGMP;
using IS.DaldeNia.Core.Data.Interfaces.Repositories.GISGMP;
using IS.DaldeNia.UI.Common.WinForms;
using IS.DaldeNia.Core.Data.Interfaces.Repositories.Common;
using IS.DaldeNia.BLL.Common.GISGMP;
using IS.DaldeNia.Core.Data.Domain.Common;

namespace IS.DaldeNia.UI.GISGMP.WinForms
{
    /// <summary>
    /// Представление для редактирования квитанций из приема
    /// </summary>
    public class FakeGISGMPQuittanceShowEditWinForm : Common.WinForms.AbstractEditWinForm<GISGMPQuittanceView>
    {
    }
}
