using IS.DaldeNia.Core.Data;
using IS.DaldeNia.UI.Common.WinForms;

namespace IS.DaldeNia.UI.GISGMP.WinForms
{
    /// <summary>
    /// Adds no behaviour of its own; everything comes from AbstractEditWinForm closed over
    /// GISGMPChargeView.
    /// </summary>
    public class FakeGISGMPChargeEditWinForm : AbstractEditWinForm<GISGMPChargeView>
    {
        /// <summary>
        /// The empty body only runs the base class's parameterless constructor.
        /// </summary>
        public FakeGISGMPChargeEditWinForm()
        {
        }
    }
}
