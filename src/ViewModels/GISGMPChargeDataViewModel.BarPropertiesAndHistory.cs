/*
 * Keeps the bar lists and history actions of the charge view model. Five dependency properties
 * hold bar collections for operations, service catalog, payments, quittances and refunds. A
 * background step refreshes the inspector query, a GIS GMP payment is turned into a payment
 * document, and the charge or refund history forms open read-only with a callback that reloads the
 * collection.
 */
using System.Collections.ObjectModel;
using System.Windows;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Domain.GISGMP;
using IS.DaldeNia.DAL.EPGU;
using IS.DaldeNia.DAL.GISGMP;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.UI.Common.ViewModels;
using IS.DaldeNia.UI.Common.ViewModels.Controls;
using IS.DaldeNia.UI.GISGMP.Views;

namespace IS.DaldeNia.UI.GISGMP.ViewModels
{
    public partial class GISGMPChargeDataViewModel : AbstractDataViewModel<GISGMPChargeView, GISGMPChargeViewDAO, IGISGMPChargeRegisterDataWinForm>
    {
        /// <summary>
        /// Each bar property is registered with AbstractViewModel as owner type and a null default,
        /// so a collection stays null until code assigns one.
        /// </summary>
        public static readonly DependencyProperty BarsOperationProperty = DependencyProperty.Register("BarsOperation", typeof(ObservableCollection<BarModel>), typeof(AbstractViewModel), new PropertyMetadata(null));
        public static readonly DependencyProperty BarsServiceCatalogProperty = DependencyProperty.Register("BarsServiceCatalog", typeof(ObservableCollection<BarModel>), typeof(AbstractViewModel), new PropertyMetadata(null));
        public static readonly DependencyProperty BarsPaymentProperty = DependencyProperty.Register("BarsPayment", typeof(ObservableCollection<BarModel>), typeof(AbstractViewModel), new PropertyMetadata(null));
        public static readonly DependencyProperty BarsQuittanceProperty = DependencyProperty.Register("BarsQuittance", typeof(ObservableCollection<BarModel>), typeof(AbstractViewModel), new PropertyMetadata(null));
        public static readonly DependencyProperty BarsRefundProperty = DependencyProperty.Register("BarsRefund", typeof(ObservableCollection<BarModel>), typeof(AbstractViewModel), new PropertyMetadata(null));

        private void RefreshBackgroundWorkerDoWork(object sender)
        {
            // Any exception from the refresh is discarded, so the background work ends without
            // reporting an error.
            try
            {
                RefreshGisGmpQueryForInspector();
            }
            catch { }
        }

        private void SearchPayment(PersonView personItem)
        {
            // Starts at 0 and is passed by ref to the DAO, which may write a paid action id into
            // it.
            long paidActionId = 0;
            // найдем саму запись по Инкриментивному ключу
            var payment = GetDAO<GISGMPPaymentDAO>().GetById(SelectedGISGMPPayment.Id);
            // If no record exists for the selected payment's id, only an error message is shown
            // and no document is created.
            if (payment != null)
            {
                // The text returned by the DAO becomes the message shown as a warning.
                _view.ShowMessage(GetDAO<GISGMPPaymentDAO>().CreatePaymentDocumentByGisGmpPayment(payment, personItem.IsPhysical, personItem.Id, (long)personItem.Number, ref paidActionId, null), "Создание платежа", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else
            {
                _view.ShowMessage("Ошибка подбора платежного документа из ГИС ГМП.", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private void ChargeHistory()
        {
            // Nothing opens without a selected charge; the form is keyed by the charge's bill id.
            if (SelectedItem != null)
                _view.GISGMPSentChargeHistoryDataWinForm.Execute(DataFormExecuteType.Read, item => RefreshCollection(), SelectedItem.BillSupplierBillID);
        }

        private void RefundHistory()
        {
            // Refund history is keyed by the refund's Person_Id, not by a bill id.
            if (SelectedGISGMPRefund != null)
                _view.GISGMPSentRefundHistoryDataWinForm.Execute(DataFormExecuteType.Read, item => RefreshCollection(), SelectedGISGMPRefund.Person_Id);
        }
    }
}
