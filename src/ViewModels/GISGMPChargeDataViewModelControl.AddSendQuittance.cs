/*
 * Actions for a person's charge list: adding a charge (either a blank card or one prefilled for an
 * operation type), sending the selected charge to ГИС ГМП, and opening quittance for it. Every add
 * path opens _view.EditForm in Create mode with a callback that refreshes the list. Sending
 * reloads the charge inside its own UnitOfWork and stops if the charge was already sent. Quittance
 * runs a possibility check first and opens the quittance form only when that check returns no
 * message.
 */
using System.Linq;
using System.Windows;
using IS.Core.Data;
using IS.DaldeNia.BLL.EPGU;
using IS.DaldeNia.BLL.GISGMP;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Consts;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.DAL.GISGMP;
using IS.DaldeNia.Platform.Common.Delegates;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.UI.Common;
using IS.DaldeNia.UI.Common.ViewModels;

namespace IS.DaldeNia.UI.GISGMP.ViewModels
{
    /// <summary>Начисления лица: добавление по видам операций, отправка и квитирование выбранного.</summary>
    public partial class GISGMPChargeDataViewModelControl
    {
        private MyCommand AddChargeOtherOperationCommand
        {
            get
            {
                // A new MyCommand is built on every read, so the rights check
                // UserHasRights<GISGMPCharge>("IN") is evaluated again at that moment.
                return new MyCommand(AddChargeOtherOperation, UserHasRights<GISGMPCharge>("IN"))
                {
                    Caption = "Добавить начисление по другой операции",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/add2_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/add2_16.png")
                };
            }
        }

        /// <summary>Карточка нового начисления лица, заполняемая вручную.</summary>
        private void AddChargeOtherOperation()
        {
            // The person id is the only property, so the edit form receives it as properties[0],
            // where GISGMPChargeEditWinForm reads it as personId.
            _view.EditForm.Execute(ExecuteType.Create, null, item => RefreshCollection(null), _person.Id);
        }

        private void AddChargeRegistration()
        {
            AddChargeForOperation(PlatformOperationTypeConsts.Registration);
        }

        private void AddChargeDeregistration()
        {
            AddChargeForOperation(PlatformOperationTypeConsts.Deregistration);
        }

        private void AddChargeDeregistrationWriteoff()
        {
            AddChargeForOperation(PlatformOperationTypeConsts.DeregistrationWriteoff);
        }

        private void AddChargeIssueUTM()
        {
            AddChargeForOperation(PlatformOperationTypeConsts.IssueUTM);
        }

        private void AddChargeChangeUTM()
        {
            AddChargeForOperation(PlatformOperationTypeConsts.ChangeUTM);
        }

        private void AddChargeCheckup()
        {
            AddChargeForOperation(PlatformOperationTypeConsts.CheckupOperation);
        }

        /// <summary>Начисление штрафа: в карточке только КБК штрафов.</summary>
        private void AddChargePenalty()
        {
            // The "AddChargePenalty" string follows the prefilled charge in the properties passed
            // to the card.
            AddChargeForOperation(PlatformOperationTypeConsts.ProtocolResolution, "AddChargePenalty");
        }

        /// <summary>Карточка нового начисления, заполненная по виду операции (ChargeForOperation).</summary>
        private void AddChargeForOperation(long operationTypeId, params object[] properties)
        {
            // If ChargeForOperation returns null, no card opens. Otherwise the charge comes first
            // and the extra properties follow, so AddChargePenalty passes { charge,
            // "AddChargePenalty" }.
            var charge = ChargeForOperation(operationTypeId);
            if (charge != null)
                _view.EditForm.Execute(ExecuteType.Create, null, item => RefreshCollection(null), new object[] { charge }.Concat(properties).ToArray());
        }

        /// <summary>Отправляет выбранное начисление в ГИС ГМП (как в реестре начислений).</summary>
        private void SendOneGISGMPCharge()
        {
            if (SelectedItem == null)
            {
                return;
            }
            try
            {
                MdiManager.SetWaitCursor();
                var agent = GetSmevAgent();
                using (var context = new UnitOfWork())
                {
                    var charge = new GISGMPChargeDAO(context).GetById(SelectedItem.Id);
                    // An already-sent charge only shows a message. The finally block still
                    // restores the cursor, and the list is not refreshed.
                    if (charge.IsSended)
                    {
                        MdiManager.ShowMessage("Начисление уже отправлено на сервис ГИС ГМП.", "Отправка начисления", MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }
                    var epguBll = new EPGUStatementViewBLL(Current.UserRights, context);
                    // isFinish tells whether the EPGU statement found by the charge's PguId has
                    // reached its end status for the region.
                    var isFinish = epguBll.CheckEndStatus(epguBll.GetByPguId(charge.PguId), Current.RegionCode);
                    // When isFinish is true, AddCharge gets no callback. Otherwise it gets a
                    // CreateEpguStatus8WithSend that wraps
                    // GISGMPChargeDAO.SetStatusWaitForPayment. The "not yet processed" message
                    // appears only when AddCharge returns false and the version check also returns
                    // true.
                    if (!agent.AddCharge(charge, isFinish ? null : new CreateEpguStatus8WithSend(GISGMPChargeDAO.SetStatusWaitForPayment))
                        && GISGMPHelper.CheckVersionGisGmpFromVersionSmev(GisGmpVersion, true, false, false))
                    {
                        MdiManager.ShowMessage("Начисление отправлено на сервис ГИС ГМП, но пока не обработано.", "Отправка начисления",
                            MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
                // The refresh runs after the unit of work has been disposed.
                RefreshCollection(null);
            }
            finally
            {
                // There is no catch block, so exceptions propagate, but the cursor is restored in
                // every case.
                MdiManager.SetDefaultCursor();
            }
        }

        /// <summary>Квитирование выбранного начисления с платежами лица (форма квитирования).</summary>
        private void Quittance()
        {
            if (SelectedItem == null)
            {
                _view.ShowMessage("Начисление не выбрано!", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            // A non-empty string is the reason quittance is refused. The second argument says
            // whether a payment with the same identifier already exists.
            var check = GISGMPCheckupPossibilityOfQuittance.CheckPossibilityOfQuittanceByCharge(SelectedItem,
                GetDAO<GISGMPPaymentDAO>().IsExistingPaymentWithSameUniquePaymentIdentifire(SelectedItem.PaymentTypePaymentIdentificationDataTypeSystemIdentifier));
            if (!string.IsNullOrEmpty(check))
            {
                _view.ShowMessage(check, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            GetSmevAgent();
            _view.GISGMPQuittanceEditForm.Execute(ExecuteType.Insert, null, null, SelectedItem, _person);
            RefreshCollectionById(SelectedItem);
        }
    }
}
