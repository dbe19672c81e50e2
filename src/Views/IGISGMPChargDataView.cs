/*
 * Charge list view contract exposing a receipt edit form and a form listing sent-charge history.
 */
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.UI.Common.ViewModels;

namespace IS.DaldeNia.UI.GISGMP.Views
{
	public interface IGISGMPChargDataView : IDataView<GISGMPChargeView>
	{
		IExecutableForm<GISGMPQuittance> GISGMPQuittanceEditForm { get; }
		IExecutableDataForm<GISGMPSentChargeView> GISGMPSentChargeHistoryDataWinForm { get; }
	}
}
