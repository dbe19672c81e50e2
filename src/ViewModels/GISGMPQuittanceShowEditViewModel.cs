/*
 * Edit view model for a quittance view record that adds nothing of its own, so loading, display
 * and saving come entirely from AbstractEditViewModel with GISGMPQuittanceViewDAO.
 */
using IS.DaldeNia.Core.Data.Domain.GISGMP;
using IS.DaldeNia.DAL.GISGMP;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.UI.Common.ViewModels;

namespace IS.DaldeNia.UI.GISGMP.ViewModels
{
    public class GISGMPQuittanceShowEditViewModel : AbstractEditViewModel<GISGMPQuittanceView, GISGMPQuittanceViewDAO, IEditView>
    {
        public GISGMPQuittanceShowEditViewModel(ExecuteType executeType, GISGMPQuittanceView item, IEditView view)
            : base(executeType, item, view)
        {
        }
    }
}
