/*
 * Shows the read-only history of sent refunds for one person. The constructor takes the person ID
 * from the parameters, clears the toolbar and loads the list through Client.GetHistory. Show does
 * nothing, so rows cannot be opened from this list.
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
    internal class GISGMPSentRefundHistoryDataViewModel : AbstractDataViewModel<GISGMPSentRefundView, GISGMPSentRefund, GISGMPSentRefundViewDAO, IDataView<GISGMPSentRefund>>
    {
        #region private fields

        private long? _person_Id;

        #endregion

        #region private properties

        private DataFormExecuteType _dataFormExecuteType { get; set; }

        #endregion

        #region ctor

        public GISGMPSentRefundHistoryDataViewModel(DataFormExecuteType executeType, IDataView<GISGMPSentRefund> view,
            object[] properties)
            : base(executeType, view)
        {
            // With any other array length _person_Id stays null, and GetHistory receives null.
            if (properties.Length == 1)
            {
                // The unboxing cast accepts null or a boxed long; any other type throws
                // InvalidCastException.
                _person_Id = (long?)properties[0];
            }

            _dataFormExecuteType = executeType;
            CreateToolBar();
            RefreshCollection();
        }

        #endregion

        #region overrided protected methods

        protected override void RefreshCollection(GISGMPSentRefundView item)
        {
            DataCollection.AddRange(Client.GetHistory(_person_Id));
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
