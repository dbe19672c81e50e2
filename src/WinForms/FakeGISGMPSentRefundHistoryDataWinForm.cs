/*
 * A concrete subclass of AbstractDataWinForm closed over GISGMPSentRefundView, with a
 * parameterless constructor that calls the base one; GISGMPSentRefundHistoryDataWinForm derives
 * from it.
 */
using System.Windows.Forms;
using IS.DaldeNia.UI.Common.WinForms;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.UI.Common.ViewModels;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.UI.GISGMP.ViewModels;
using DevExpress.XtraGrid.Views.Base;

namespace IS.DaldeNia.UI.GISGMP.WinForms
{
    public class FakeGISGMPSentRefundHistoryDataWinForm : AbstractDataWinForm<GISGMPSentRefundView>
    {
        public FakeGISGMPSentRefundHistoryDataWinForm()
            : base()
        { }
    }
}
