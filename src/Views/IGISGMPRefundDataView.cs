/*
 * Refund list view contract exposing a refund edit form and a form listing the history of sent
 * refunds.
 */
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Domain.GISGMP;
using IS.DaldeNia.UI.Common.ViewModels;

namespace IS.DaldeNia.UI.GISGMP.Views
{
	public interface IGISGMPRefundDataView : IDataView<GISGMPRefundView>
	{
		IExecutableForm<GISGMPRefund> GISGMPRefundEditForm { get; }
		IExecutableDataForm<GISGMPSentRefundView> GISGMPSentRefundHistoryDataWinForm { get; }
	}
}
