/*
 * Savable person-payment operation view offering a charge picker and a payments comparison report
 * form, optionally for one person.
 */
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.UI.Common.ViewModels;
using IS.DaldeNia.UI.Common.WinForms;

namespace IS.DaldeNia.UI.GISGMP.Views
{
	public interface IPaymentDataView : IOperationDataView<PersonPaymentView>, ISaveForm
	{
		IExecutableDataForm<GISGMPChargeView> GISGMPPaymentSelectForm { get; }

		AbstractWinForm GetPaymentsComparisonReportPrintForm(PersonView person = null);
	}
}
