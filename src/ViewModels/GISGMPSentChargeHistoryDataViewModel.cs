/*
 * Shows the read-only history of sent charges for one bill. The constructor takes the bill ID from
 * the caller's parameters, clears the toolbar and loads the list through Client.GetHistory. Show
 * does nothing, so rows cannot be opened from this list.
 */
#region directives

using System.Windows;
using System.Collections.Generic;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.GISGMP;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.UI.Common.ViewModels;
using IS.DaldeNia.UI.Common;
using IS.DaldeNia.BLL.GISGMP;

#endregion

namespace IS.DaldeNia.UI.GISGMP.ViewModels
{
    public class GISGMPSentChargeHistoryDataViewModel : AbstractDataViewModel<GISGMPSentChargeView, GISGMPSentCharge, GISGMPSentChargeViewDAO, IDataView<GISGMPSentCharge>>
    {
        #region private fields

        private string _billSupplierBillID;

        #endregion

        #region private properties

        private DataFormExecuteType _dataFormExecuteType { get; set; }

        #endregion

        #region ctor

        public GISGMPSentChargeHistoryDataViewModel(DataFormExecuteType executeType, IDataView<GISGMPSentCharge> view,
            object[] properties)
            : base(executeType, view)
        {
            // Only a single-element array supplies the ID; otherwise it stays null and GetHistory
            // receives null.
            if (properties.Length == 1)
            {
                _billSupplierBillID = properties[0]?.ToString();
            }

            // The key is stored before CreateToolBar and RefreshCollection run, since the override
            // below reads it.
            _dataFormExecuteType = executeType;
            CreateToolBar();
            RefreshCollection();
        }

        #endregion

        #region overrided protected methods

        protected override void RefreshCollection(GISGMPSentChargeView item)
        {
            DataCollection.AddRange(Client.GetHistory(_billSupplierBillID));
        }

        protected override void CreateToolBar()
        {
            Bars.Clear();
        }

        protected override void Show()
        {
        }

        #endregion
    }
}
