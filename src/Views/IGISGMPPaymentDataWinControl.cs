/*
 * Merges the payment, charge, refund and receipt list contracts into one control contract, adding
 * a form for viewing a receipt.
 */
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Domain.GISGMP;
using IS.DaldeNia.UI.Common.ViewModels;

namespace IS.DaldeNia.UI.GISGMP.Views
{
	public interface IGISGMPPaymentDataWinControl : IGISGMPPaymentDataView, IDataView<GISGMPPaymentView>, IGISGMPChargDataView, IDataView<GISGMPChargeView>, IDataView<GISGMPQuittanceView>, IGISGMPRefundDataView, IDataView<GISGMPRefundView>
	{
		IExecutableForm<GISGMPQuittanceView> ShowQuittanceForm { get; }
	}
}
