/*
 * Sends a forced quittance request that pairs one GIS GMP payment with a charge the user picks in
 * a nested charge list. The constructor reloads the payment entity by the Id of the passed view
 * row, keeps the person id and an optional refresh callback, and builds the charge list for that
 * person and the payment's identification system identifier. Save checks that a charge is selected
 * and that the quittance check passes. It then sends through one of two client paths, chosen by a
 * version check on a region option value. On success it can signal completion and then calls the
 * refresh callback with the selected charge.
 */
using System;
using System.Windows;
using IS.Core.Data;
using IS.DaldeNia.BLL.GISGMP;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.DAL.GISGMP;
using IS.DaldeNia.Platform.Common;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.UI.Common.Helpers;
using IS.DaldeNia.UI.Common.ViewModels;
using IS.DaldeNia.UI.Common.ViewModels.Controls;
using IS.DaldeNia.UI.GISGMP.Helpers;
using IS.DaldeNia.UI.GISGMP.Views;

namespace IS.DaldeNia.UI.GISGMP.ViewModels
{
    /// <summary>
    /// Вью-модель принудительного квитирования платежа с начислением
    /// </summary>
    public class GISGMPQuittancePaymentEditViewModel : AbstractEditViewModel<GISGMPQuittance, GISGMPQuittanceDAO, IGISGMPQuittancePaymentEditWinForm>
    {
        private long? _personId;
        private Action<GISGMPChargeView> _refreshChargeAction;


        /// <summary>
        /// Модель отображения ГИС ГМП.
        /// </summary>
        public GISGMPQuittancePaymentEditViewModel(ExecuteType executeType, GISGMPQuittance item, IGISGMPQuittancePaymentEditWinForm view,
            GISGMPPaymentView gisgmpPaymentView, long? personId, Action<GISGMPChargeView> refreshChargeAction)
            : base(executeType, item, view)
        {
            // Only the payment view row is passed in, so the full payment entity is loaded by its
            // Id; both send paths need this entity.
            GISGMPPayment = GetDAO<GISGMPPaymentDAO>().GetById(gisgmpPaymentView.Id);
            _personId = personId;
            _refreshChargeAction = refreshChargeAction;

            // This nested view model owns the charge selection that Save reads as SelectedItem;
            // its list depends on the person and on the payment's identification system
            // identifier.
            GISGMPChargeQuittancePaymentDataViewModel = new GISGMPChargeQuittancePaymentDataViewModel(view, _personId, gisgmpPaymentView.PaymentTypePaymentIdentificationDataTypeSystemIdentifier);
        }

        public GISGMPPayment GISGMPPayment { get; set; }

        public GISGMPChargeQuittancePaymentDataViewModel GISGMPChargeQuittancePaymentDataViewModel { get; set; }


        /// <summary>
        /// Returns true only after a request has been sent; each validation failure or caught
        /// ApplicationException shows a warning and returns false. When exit is true, the
        /// completion event is raised after sending.
        /// </summary>
        protected override bool Save(bool exit)
        {
            // Without a selected charge there is nothing to pair the payment with, so no request
            // is attempted.
            if (GISGMPChargeQuittancePaymentDataViewModel.SelectedItem == null)
            {
                _view.ShowMessage("Не выбрано начисление", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }

            // The check returns null or an empty string when quittance is allowed; any other text
            // is the reason, and it is shown to the user as is.
            var result = GISGMPCheckupPossibilityOfQuittance.CheckPossibilityOfQuittanceByPayment(GISGMPChargeQuittancePaymentDataViewModel.SelectedItem);
            if (!string.IsNullOrEmpty(result))
            {
                _view.ShowMessage(result, MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }

            // Only ApplicationException is caught here; any other exception leaves Save without a
            // message.
            try
            {
                var mainDAO = GetDAO<RegionOptionDAO>();
                // The ValueData of region option 221 is passed as the version string that chooses
                // the send path below.
                var clientVersion = mainDAO.Get(221).ValueData;
                if (GISGMPHelper.CheckVersionGisGmpFromVersionSmev(clientVersion, true, false, false))
                {
                    // The client takes a list of payments; here it always holds just this one
                    // payment.
                    Client.SendQuittance(GISGMPChargeQuittancePaymentDataViewModel.SelectedItem, new System.Collections.Generic.List<GISGMPPayment>() { GISGMPPayment });
                }
                else
                {
                    // SendQuittanceSmev3 fills this id, and the waiting form below is opened with
                    // it.
                    long? quittanceIdForException;
                    Client.SendQuittanceSmev3(GISGMPChargeQuittancePaymentDataViewModel.SelectedItem,
                        new System.Collections.Generic.List<GISGMPPayment>() { GISGMPPayment }, out quittanceIdForException);

                    // Установка существующим оплатам статуса "Ожидание ответа из СМЭВ"
                    using (UnitOfWork unitOfWork = new UnitOfWork(false))
                    {
                        // The payment is reloaded in a separate unit of work, so setting the
                        // waiting flag is saved on its own, apart from the send call above.
                        var payment = new GISGMPPaymentDAO(unitOfWork).GetById(GISGMPPayment.Id);
                        payment.IsWaitingForSmevAnswer = true;
                        unitOfWork.SaveChangesWithoutCheck();
                    }

                    // A client option decides whether a waiting form opens for the sent request.
                    // The information message below is shown in both cases.
                    if (UI.Common.ClientOptionManager.WaitSmev3Answer)
                    {
                        GISGMPLoadWinFormHelper.ShowFormAndRefresh(quittanceIdForException, null);
                    }

                    _view.ShowMessage("Запрос принудительного квитирования отправлен. Ожидайте получение ответа.", MessageBoxButton.OK,
                    MessageBoxImage.Information);
                }

                // Completion is signalled before the refresh callback runs.
                if (exit)
                    RaiseExecutionFinishedEvent(null);

                // The callback is optional; when set, it receives the charge the payment was
                // paired with.
                _refreshChargeAction?.Invoke(GISGMPChargeQuittancePaymentDataViewModel.SelectedItem);

                return true;
            }
            catch (ApplicationException ex)
            {
                // The full message chain of the exception is shown, so inner errors reach the
                // user.
                _view.ShowMessage("Невозможно сохранить запись: " + ExceptionHelper.GetFullMessage(ex), MessageBoxButton.OK, MessageBoxImage.Warning);
            }

            // Reached only after the ApplicationException handler has shown its warning.
            return false;
        }
    }
}
