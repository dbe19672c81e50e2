/*
 * An edit form for GISGMPCharge records that adds no behavior to its base class.
 */
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.UI.Common.WinForms;

namespace IS.DaldeNia.UI.NSI.WinForms
{
    public class FakePaymentDocumentGISGMPPrintEditWinForm : AbstractEditWinForm<GISGMPCharge>
    {

        /// <summary>
        /// Empty, so only the base class's parameterless constructor runs.
        /// </summary>
        public FakePaymentDocumentGISGMPPrintEditWinForm()
        {
        }

    }
}
