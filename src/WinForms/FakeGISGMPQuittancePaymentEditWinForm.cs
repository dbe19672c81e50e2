/*
 * Declares an edit form for GISGMPQuittance that adds nothing beyond what the inherited
 * AbstractEditWinForm provides.
 */
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.UI.Common.WinForms;

namespace IS.DaldeNia.UI.GISGMP.WinForms
{
    public class FakeGISGMPQuittancePaymentEditWinForm : AbstractEditWinForm<GISGMPQuittance>
    {
        /// <summary>
        /// The body is empty, so only the base class's parameterless constructor does any setup.
        /// </summary>
        public FakeGISGMPQuittancePaymentEditWinForm()
        {
        }
    }
}
