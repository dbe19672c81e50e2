/*
 * Declares an edit form for GISGMPPaymentView that takes all its behavior from its generic base
 * form.
 */
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.BLL;
using IS.DaldeNia.Platform.Common;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.UI.Common.WinForms;

using DevExpress.XtraEditors;

namespace IS.DaldeNia.UI.GISGMP.WinForms
{
    /// <summary>
    /// The empty body adds and overrides no members.
    /// </summary>
    public class FakeGISGMPPaymentEditWinForm:AbstractEditWinForm<GISGMPPaymentView>
    {
    }
}
