/*
 * Receipt edit view that refreshes its identity-number mask and reacts to edits of the document
 * type or number.
 */
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.UI.Common.ViewModels;

namespace IS.DaldeNia.UI.GISGMP.Views
{
	public interface IGISGMPQuittanceEditWinForm : IEditView
	{		
		void UpdateMaskFindByIdentity();
		void IdentityDocumentNumberEditValueChanged(string IdentityType, string IdentityNumber);
	}
}
