/*
 * Data form for GISGMPPayment objects whose behaviour comes entirely from the generic
 * AbstractDataWinForm base.
 */
using IS.DaldeNia.UI.Common.WinForms;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.BLL.GISGMP;
using IS.DaldeNia.UI.NSI;

namespace IS.DaldeNia.UI.GISGMP.WinForms
{
    public class FakeRegisterGISGMPPaymentOnPersonDataWinForm : AbstractDataWinForm<GISGMPPayment>
    {
        /// <summary>
        /// Empty body, so construction relies on the base class alone.
        /// </summary>
        public FakeRegisterGISGMPPaymentOnPersonDataWinForm()
        {
        }
    }
}
