/*
 * Empty AbstractDataWinControl for GISGMPPayment that adds no members beyond its base class.
 */
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.UI.Common.WinControls;

namespace IS.DaldeNia.UI.GISGMP.WinControls
{
    public class FakeGISGMPPaymentDataWinControl : AbstractDataWinControl<GISGMPPayment>
    {
        public FakeGISGMPPaymentDataWinControl()
        {
        }
    }
}
