/*
 * Edit-view contract adding a person picker, a print form for a charge's payment document,
 * switches for the discount fields and a way to hide the person.
 */
using System;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.UI.Common.ViewModels;
using IS.DaldeNia.UI.GISGMP.Helpers;
using IS.DaldeNia.UI.GISGMP.Views;
using IS.DaldeNia.UI.GISGMP.WinForms;

namespace IS.DaldeNia.UI.GISGMP
{
	public interface IGISGMPView : IEditView
	{
		IExecutableDataForm<PersonView> SelectPersonDataForm { get; }
		IExecutableForm<GISGMPCharge> PrintPaymentPP { get; }
		void DiscountVisiblity(Boolean showGP, Boolean showPenalty);
		void HidePerson();
	}
}
