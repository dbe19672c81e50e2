/*
 * Declares an edit form for GISGMPServiceCatalog that inherits all behaviour from the generic
 * AbstractEditWinForm and adds nothing.
 */
namespace IS.DaldeNia.UI.GISGMP.WinForms
{
    using DevExpress.XtraLayout;
    using DevExpress.XtraEditors;
    using IS.DaldeNia.UI.Common.WinForms;
    using IS.DaldeNia.Core.Data;

    public class FakeGISGMPServiceCatalogEditWinForm : AbstractEditWinForm<GISGMPServiceCatalog>
    {
        /// <summary>
        /// The empty body implicitly calls the base class's parameterless constructor, so any setup
        /// happens there.
        /// </summary>
        public FakeGISGMPServiceCatalogEditWinForm()
        {
        }
    }
}
