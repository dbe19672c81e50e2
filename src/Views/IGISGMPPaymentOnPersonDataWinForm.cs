/*
 * Payment list form contract with a period-load flag, a payment edit form, grid refresh, the
 * visible payment and charge rows, a toggle showing or hiding a query label with its text, and a
 * text setter.
 */
using System.Collections.Generic;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.UI.Common.ViewModels;

namespace IS.DaldeNia.UI.GISGMP.Views
{
	public interface IGISGMPPaymentOnPersonDataWinForm : IDataView<GISGMPPayment>
	{
		/// <summary>Загружать начисления с ГИС ГМП/ЕПГУ на период.</summary>
		bool LoadPaymentOnPeriod { get; }
		IExecutableForm<GISGMPPaymentView> EditGISGMPPayment { get; }
		void UpdateDataTable();
		void UpdateChargesDataTable();
		List<GISGMPPaymentShortView> VisibleRows { get; }
		List<GISGMPChargeView> VisibleChargesRows { get; }
		void RefreshPaymentGrid();
		void VisiblityLabelQuery(bool isShow, string query);
		void SetText(string text);
	}
}
