using IS.DaldeNia.Core.Data;
using IS.DaldeNia.UI.Common.ViewModels;

namespace IS.DaldeNia.UI.GISGMP.Views
{
    /// <summary>Принудительное квитирование платежа: форма редактирования со списком начислений.</summary>
    public interface IGISGMPQuittancePaymentEditWinForm : IEditView, IDataView<GISGMPChargeView>
    {
    }
}
