using IS.DaldeNia.Core.Data;
using IS.DaldeNia.UI.Common.WinForms;

namespace IS.DaldeNia.UI.GISGMP.WinForms
{
    /// <summary>
    /// Adds no members; all edit behaviour comes from AbstractEditWinForm for GISGMPRefund.
    /// </summary>
    public class FakeGISGMPRefundEditWinForm : AbstractEditWinForm<GISGMPRefund>
    {
        public FakeGISGMPRefundEditWinForm()
        {
        }
    }
}
