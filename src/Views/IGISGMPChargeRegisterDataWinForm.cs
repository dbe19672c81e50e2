/*
 * Contract of a register view that shows both payments and charges. Three flags report which load
 * mode the user picked: by period, by charge id or by identity document. It hands out edit forms
 * for receipts, payments, refunds and service catalog entries, plus history forms for sent charges
 * and sent refunds. Callers can also refresh the grids, read the visible payment and charge rows,
 * update the identity-number mask, find a control by name and ask for a save folder.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Domain.GISGMP;
using IS.DaldeNia.UI.Common.ViewModels;

namespace IS.DaldeNia.UI.GISGMP.Views
{
	public interface IGISGMPChargeRegisterDataWinForm : IDataView<GISGMPChargeView>
	{
		/// <summary>Загружать начисления с ГИС ГМП/ЕПГУ на период.</summary>
		bool LoadPaymentOnPeriod { get; }
		/// <summary>Загружать начисление с ГИС ГМП по идентификатору начисления.</summary>
		bool LoadPaymentOnPaymentId { get; }
		/// <summary>Загружать начисление с ГИС ГМП по указанному ДУЛ.</summary>
		bool LoadPaymentOnIdentityDocument { get; }
		IExecutableForm<GISGMPQuittance> GISGMPQuittanceEditForm { get; }
		IExecutableForm<GISGMPQuittance> GISGMPQuittancePaymentEditForm { get; }
		IExecutableForm<GISGMPPaymentView> EditGISGMPPayment { get; }
		IExecutableForm<GISGMPQuittanceView> GISGMPQuittanceShowEditForm { get; }
		IExecutableForm<GISGMPRefund> GISGMPRefundEditForm { get; }
		IExecutableDataForm<PersonView> SelectPersonDataForm { get; }
		void UpdateDataTable();
		void UpdateChargesDataTable();
		void UpdateMaskFindByIdentity();
		void IdentityDocumentNumberEditValueChanged(string IdentityType, string IdentityNumber);
		List<GISGMPPaymentView> VisibleRows { get; }
		List<GISGMPChargeView> VisibleChargesRows { get; }
		IExecutableForm<GISGMPServiceCatalog> GISGMPServiceCatalogEditForm { get; }
		IExecutableDataForm<GISGMPSentChargeView> GISGMPSentChargeHistoryDataWinForm { get; }
		IExecutableDataForm<GISGMPSentRefundView> GISGMPSentRefundHistoryDataWinForm { get; }
		void RefreshPaymentGrid();
		Control GetControlByName(string name);
		string GetSaveDirectoryPath();
	}
}
