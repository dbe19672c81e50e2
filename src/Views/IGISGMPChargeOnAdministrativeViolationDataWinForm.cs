/*
 * Charge list view contract that rebuilds its charge table, reports the visible charge rows and
 * closes itself.
 */
using System.Collections.Generic;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.UI.Common.ViewModels;

namespace IS.DaldeNia.UI.GISGMP.Views
{
	public interface IGISGMPChargeOnAdministrativeViolationDataWinForm : IDataView<GISGMPChargeView>
	{
		void UpdateChargesDataTable();
		List<GISGMPChargeView> VisibleChargesRows { get; }
		void CloseForm();
	}
}
