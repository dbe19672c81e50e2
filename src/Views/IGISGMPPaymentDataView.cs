/*
 * Payment list view contract exposing edit forms for a receipt tied to a payment and for a refund.
 */
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Domain.GISGMP;
using IS.DaldeNia.UI.Common.ViewModels;

namespace IS.DaldeNia.UI.GISGMP.Views
{
	public interface IGISGMPPaymentDataView : IDataView<GISGMPPaymentView>
	{
		IExecutableForm<GISGMPQuittance> GISGMPQuittancePaymentEditForm { get; }
		IExecutableForm<GISGMPRefund> GISGMPRefundEditForm { get; }
	}
}
