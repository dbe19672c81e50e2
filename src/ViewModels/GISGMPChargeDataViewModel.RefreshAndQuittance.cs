/*
 * Refreshes the view model's GIS GMP lists and runs the reconciliation (quittance) actions on a
 * selected charge or payment. The lists are charges, operations, payments, reconciliations,
 * refunds and the service catalogue. Each bulk refresh does nothing until _initialized is set. For
 * the date-filtered lists it stops with a warning when either bound of the period is null, and
 * otherwise replaces its collection with the matching DAO query. Single-row refreshes reload one
 * record by id, and the charge and payment ones then call OnRefreshParent and
 * OnCollectionRefreshed. The reconciliation commands check the selected record, open an edit form
 * or send a request through SMEVAgent, and reload the affected rows; when the region's version
 * passes CheckVersionGisGmpFromVersionSmev they also call RefreshGisGmpQueryForInspector.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using IS.Core.Data;
using IS.DaldeNia.BLL.Common;
using IS.DaldeNia.BLL.GISGMP;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Consts;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.DAL.GISGMP;
using IS.DaldeNia.DAL.SMEV;
using IS.DaldeNia.Platform.Common;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.UI.Common.ViewModels;
using IS.DaldeNia.DAL.AdministrativeViolation;
using IS.DaldeNia.DAL.NSI;
using IS.DaldeNia.UI.GISGMP.Views;
using IS.DaldeNia.BLL.EPGU;
using IS.DaldeNia.DAL.EPGU;
using IS.DaldeNia.DAL.Payment;
using System.Windows.Threading;
using IS.DaldeNia.Core.Data.Domain.GISGMP;
using IS.DaldeNia.DAL.Operation;
using IS.DaldeNia.Platform.BLL;

namespace IS.DaldeNia.UI.GISGMP.ViewModels
{
    public partial class GISGMPChargeDataViewModel : AbstractDataViewModel<GISGMPChargeView, GISGMPChargeViewDAO, IGISGMPChargeRegisterDataWinForm>
    {
        #region Protected Methods

        /// <summary>
        /// Обновить данные о коллекции начислений
        /// </summary>
        protected override void RefreshCollection(GISGMPChargeView item)
        {
            // The guard makes a refresh requested before setup a no-op. The start date is checked
            // before the end date, so when both are empty only the start-date warning appears.
            if (_initialized)
            {
                if (StartDate == null)
                {
                    _view.ShowMessage("Не заполнена начальная дата!", MessageBoxButton.OK,
                        MessageBoxImage.Exclamation);
                    return;
                }

                if (EndDate == null)
                {
                    _view.ShowMessage("Не заполнена конечная дата!", MessageBoxButton.OK,
                        MessageBoxImage.Exclamation);
                    return;
                }

                // The query filters on the period, the optional inspectorate (a null id when none
                // is chosen), the not-sent and not-paid flags and the charge number. The given
                // item is passed on to the helper together with the true flag.
                CollectionHelper.Refresh(DataCollection, Client.GetAll(StartDate.Value, EndDate.Value,
                    Inspectorate?.Id, IsNotSended, IsNotPayed, ChargeNumber), item, true);
            }
        }

        /// <summary>
        /// Обновить данные о коллекции операций
        /// </summary>
        protected void RefreshOperationCollection(OperationView item)
        {
            if (_initialized)
            {
                // Operations have no date check: the inspectorate object, both dates and
                // IsOnlyFines go to GetForGISGMP unchanged.
                CollectionHelper.Refresh(OperationDataCollection, GetDAO<OperationViewDAO>().GetForGISGMP(InspectorateOperation,
                    StartDateOperation, EndDateOperation, IsOnlyFines), null, true);
            }
        }

        /// <summary>
        /// Обновить данные о коллекции платежей по id
        /// </summary>
        /// <param name="id"></param>
        protected void RefreshPaymentCollectionByIdFromDb(long id)
        {
            // An id of 0 is treated as no record and skips both the reload and the notifications.
            if (id != 0)
            {
                var newItem = GetDAO<GISGMPPaymentDAO>().GetViewById(id);
                CollectionHelper.RefreshItem(PaymentDataCollection, newItem);
                // The parent and listeners are notified only after the row has been replaced, so
                // they see the reloaded payment.
                OnRefreshParent();
                OnCollectionRefreshed();
            }
        }

        /// <summary>
        /// Обновить данные о коллекции платежей
        /// </summary>
        protected void RefreshPaymentCollectionByItem(GISGMPPaymentView item)
        {
            if (item != null)
            {
                CollectionHelper.RefreshItem(PaymentDataCollection, item);
                OnRefreshParent();
                OnCollectionRefreshed();
            }
        }

        /// <summary>
        /// Обновить данные о коллекции платежей
        /// </summary>
        protected void RefreshPaymentCollection(OperationView item)
        {
            if (_initialized)
            {
                if (StartDatePayment == null)
                {
                    _view.ShowMessage("Не заполнена начальная дата!", MessageBoxButton.OK,
                        MessageBoxImage.Exclamation);
                    return;
                }

                if (EndDatePayment == null)
                {
                    _view.ShowMessage("Не заполнена конечная дата!", MessageBoxButton.OK,
                        MessageBoxImage.Exclamation);
                    return;
                }

                // okato starts as an empty list, so when no inspectorate is chosen GetAllView
                // receives an empty list rather than null.
                List<OKATO> okato = new List<OKATO>();
                // The caption is cleared on every refresh so that text built for an earlier
                // inspectorate does not remain.
                OKTMOPaymentFilter = String.Empty;
                if (InspectoratePayment != null)
                {
                    okato = GetDAO<OkatoDAO>().GetByInspectorateId(InspectoratePayment.Id);
                    // Codes are joined with a comma and a space. For an inspectorate with codes 01
                    // and 02 the caption becomes the search prefix followed by "01, 02". If no
                    // codes are found, the caption is the prefix alone.
                    foreach (OKATO o in okato)
                    {
                        if (String.IsNullOrWhiteSpace(OKTMOPaymentFilter))
                        {
                            OKTMOPaymentFilter = o.Code;
                        }
                        else
                        {
                            OKTMOPaymentFilter = OKTMOPaymentFilter + ", " + o.Code;
                        }
                    }

                    OKTMOPaymentFilter = "Поиск по ОКТМО: " + OKTMOPaymentFilter;
                }
                // Both the inspectorate id and its code list go to the query, so the payments are
                // filtered by the same codes the caption lists.
                CollectionHelper.Refresh(PaymentDataCollection,
                    GetDAO<GISGMPPaymentDAO>().GetAllView(StartDatePayment.Value, EndDatePayment.Value, InspectoratePayment?.Id, okato ));
            }
        }

        /// <summary>
        /// Обновить данные о коллекции квитирований
        /// </summary>
        protected void RefreshQuittanceCollection()
        {
            if (_initialized)
            {
                if (StartDateQuittance == null)
                {
                    _view.ShowMessage("Не заполнена начальная дата!", MessageBoxButton.OK,
                        MessageBoxImage.Exclamation);
                    return;
                }

                if (EndDateQuittance == null)
                {
                    _view.ShowMessage("Не заполнена конечная дата!", MessageBoxButton.OK,
                        MessageBoxImage.Exclamation);
                    return;
                }

                // This follows the same pattern as charges: both dates are required, and the
                // inspectorate is optional and sent as a null id when absent.
                CollectionHelper.Refresh(QuittanceDataCollection,
                    GetDAO<GISGMPQuittanceDAO>().GetAllView(StartDateQuittance.Value, EndDateQuittance.Value,
                        InspectorateQuittance?.Id));
            }
        }

        /// <summary>
        /// Обновить данные о коллекции возвратов
        /// </summary>
        protected void RefreshRefundCollection()
        {
            if (_initialized)
            {
                if (StartDateRefund == null)
                {
                    _view.ShowMessage("Не заполнена начальная дата!", MessageBoxButton.OK,
                        MessageBoxImage.Exclamation);
                    return;
                }

                if (EndDateRefund == null)
                {
                    _view.ShowMessage("Не заполнена конечная дата!", MessageBoxButton.OK,
                        MessageBoxImage.Exclamation);
                    return;
                }

                // Refunds are read through the view DAO, the same one the single-row
                // RefreshRefundCollection overload uses.
                CollectionHelper.Refresh(RefundDataCollection,
                    GetDAO<GISGMPRefundViewDAO>().GetAllView(StartDateRefund.Value, EndDateRefund.Value,
                        InspectorateRefund?.Id));
            }
        }

        /// <summary>
        /// Обновить данные о коллекции справочника услуг
        /// </summary>
        protected void RefreshServiceCatalogCollection()
        {
            if (_initialized)
            {
                // The service catalogue has no filters and is reloaded in full.
                CollectionHelper.Refresh(ServiceCatalogDataCollection,
                    GetDAO<GISGMPServiceCatalogDAO>().GetAll());
            }
        }

        /// <summary>
        /// Проверка на права для колекции начислений
        /// </summary>
        protected override void AskAndDelete()
        {
            // Deletion proceeds only when CheckCanRights accepts the record's inspectorate, the
            // current user's inspectorate and the main-inspectorate flag. Otherwise the same
            // refusal text as in Edit is shown.
            if (GISGMPHelper.CheckCanRights(SelectedItem.Inspectorate_Id, Current.Inspectorate_Id, Current.IsMain))
            {
                base.AskAndDelete();
            }
            else
            {
                _view.ShowMessage("Редактирование и удаление записей других инспекций запрещено.", MessageBoxButton.OK,
                    MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// Applies the same inspectorate rights check as AskAndDelete. It also refuses to edit a
        /// charge whose BillVersion fails the new change-scheme check while the region's
        /// GisGmpVersion passes it.
        /// </summary>
        protected override void Edit()
        {
            if (GISGMPHelper.CheckCanRights(SelectedItem.Inspectorate_Id, Current.Inspectorate_Id, Current.IsMain))
            {
                // Example: if the region version passes and the charge version fails, the message
                // is shown and editing stops. If both pass, or the region version fails, editing
                // continues to base.Edit.
                if (GISGMPHelper.VersionCheckingForNewChangeScheme(GisGmpVersion) &&
                    !GISGMPHelper.VersionCheckingForNewChangeScheme(SelectedItem.BillVersion))
                {
                    _view.ShowMessage(
                        "Нельзя редактировать начисления созданные в старой версии ГИС ГМП.",
                        MessageBoxButton.OK,
                        MessageBoxImage.Exclamation);
                    return;
                }

                base.Edit();
            }
            else
            {
                _view.ShowMessage("Редактирование и удаление записей других инспекций запрещено.", MessageBoxButton.OK,
                    MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// Обновить начисление по id
        /// </summary>
        protected override void RefreshCollectionById(DomainObject item)
        {
            if (item != null)
            {
                // The charge is reloaded through Client, the same source RefreshCollection uses
                // for the full charge list.
                var itemRefresh = Client.GetById(item.Id);
                CollectionHelper.RefreshItem(DataCollection, itemRefresh);
                OnRefreshParent();
                OnCollectionRefreshed();
            }
        }

        /// <summary>
        /// Обновить начисление по id с запросом в бд
        /// </summary>
        private void RefreshChargeCollectionByIdFromDb(long id)
        {
            if (id != 0)
            {
                // Unlike RefreshCollectionById, this reads the charge view DAO directly. It is the
                // save callback of the payment reconciliation form and also runs after the charge
                // reconciliation form returns.
                var newItem = GetDAO<GISGMPChargeViewDAO>().GetById(id);
                CollectionHelper.RefreshItem(DataCollection, newItem);
                OnRefreshParent();
                OnCollectionRefreshed();
            }
        }
        /// <summary>
        /// Обновить данные о коллекции справочника услуг
        /// </summary>
        protected void RefreshServiceCatalogCollection(DomainObject item)
        {
            if (item != null)
            {
                // The single-row reloads for the catalogue and refunds replace only the row and
                // raise neither OnRefreshParent nor OnCollectionRefreshed.
                var itemRefresh = GetDAO<GISGMPServiceCatalogDAO>().GetById(item.Id);
                CollectionHelper.RefreshItem(ServiceCatalogDataCollection, itemRefresh);
            }
        }

        /// <summary>
        /// Обновить данные о коллекции возвратов
        /// </summary>
        protected void RefreshRefundCollection(DomainObject item)
        {
            if (item != null)
            {
                var itemRefresh = GetDAO<GISGMPRefundViewDAO>().GetById(item.Id);
                CollectionHelper.RefreshItem(RefundDataCollection, itemRefresh);
            }
        }
        #endregion Protected Methods

        /// <summary>
        /// Версия ГИС ГМП из настроек региона
        /// </summary>
        public string GisGmpVersion
        {
            get
            {
                // The version is cached lazily. Because the check is for null or empty, an empty
                // stored value is queried again on every read.
                if (string.IsNullOrEmpty(_gisGmpVersion))
                {
                    // The value comes from the ValueData of the region option with the fixed id
                    // 221.
                    _gisGmpVersion = GetDAO<RegionOptionDAO>().Get(221).ValueData;
                }

                return _gisGmpVersion;
            }
        }

        #region Command

        /// <summary>
        /// Each command getter builds a new MyCommand on every access. Whether the command is
        /// available comes from UserHasRights on GISGMPCharge with the given right code.
        /// </summary>
        private MyCommand QuittanceCommand
        {
            get
            {
                return new MyCommand(Quittance, UserHasRights<GISGMPCharge>("IN"))
                {
                    Caption = "Квитировать"
                };
            }
        }

        private MyCommand QuittanceWithoutPaymentCommand
        {
            get
            {
                return new MyCommand(QuittanceWithoutPayment, UserHasRights<GISGMPCharge>("IN"))
                {
                    Caption = "Принудительное квитирование без платежей"
                };
            }
        }

        private MyCommand CancelQuittanceCommand
        {
            get
            {
                return new MyCommand(CancelQuittance, UserHasRights<GISGMPCharge>("IN"))
                {
                    Caption = "Отмена квитирования"
                };
            }
        }

        /// <summary>
        /// Cancellation is the only command here that is gated on "UP" instead of "IN".
        /// </summary>
        private MyCommand CancellationCommand
        {
            get
            {
                return new MyCommand(Cancellation, UserHasRights<GISGMPCharge>("UP"))
                {
                    Caption = "Аннулировать"
                };
            }
        }

        private MyCommand RequestQuittanceChargeStatusCommand
        {
            get
            {
                return new MyCommand(RequestGISGMPQuittanceChargeStatus, UserHasRights<GISGMPCharge>("IN"))
                {
                    Caption = "Загрузить статус квитирования"
                };
            }
        }

        private MyCommand LoadGISGMPPaymentByChargeCommand
        {
            get
            {
                return new MyCommand(LoadGISGMPPaymentByCharge, UserHasRights<GISGMPCharge>("IN"))
                {
                    Caption = "Загрузить платежи и квитирования по начислению"
                };
            }
        }

        private MyCommand QuittancePaymentCommand
        {
            get
            {
                return new MyCommand(QuittancePayment, UserHasRights<GISGMPCharge>("IN"))
                {
                    Caption = "Квитировать",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/gears_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons32/gears_32.png")
                };
            }
        }

        /// <summary>
        /// The two color entries pass a null action and take their values from
        /// Options.HasGISGMPCharge and Options.HasNotGISGMPCharge; no rights check is applied to
        /// them.
        /// </summary>
        private MyParentCommand HasGISGMPColorCommand
        {
            get
            {
                return new MyParentCommand(MyParentCommandType.Color, null,
                    Options.HasGISGMPCharge)
                {
                    Caption = "- Создано начисление ГИС ГМП"
                };
            }
        }

        private MyParentCommand HasNotGISGMPColorCommand
        {
            get
            {
                return new MyParentCommand(MyParentCommandType.Color, null,
                    Options.HasNotGISGMPCharge)
                {
                    Caption = "- Не создано начисление ГИС ГМП"
                };
            }
        }

        #endregion Command

        /// <summary>
        /// Открыть окно "Отправка запроса на поиск платежей и квитирование по ГИС ГМП"
        /// </summary>
        private void QuittancePayment()
        {
            // This starts from the payment list: a payment must be selected and linked to a person
            // before the form opens.
            if (SelectedGISGMPPayment != null)
            {
                if (SelectedGISGMPPayment.Person_Id != null)
                {
                    GetSmevAgent();
                    // When the form saves a charge, only that charge row is reloaded from the
                    // database.
                    Action<GISGMPChargeView> onSaveAction = x => { RefreshChargeCollectionByIdFromDb(x.Id); };
                    _view.GISGMPQuittancePaymentEditForm.Execute(ExecuteType.Insert, null, null, SelectedGISGMPPayment, SelectedGISGMPPayment.Person_Id, onSaveAction);
                    // After the form call returns, the selected payment row is reloaded as well,
                    // whether or not anything was saved.
                    RefreshPaymentCollectionByIdFromDb(SelectedGISGMPPayment.Id);

                    if (GISGMPHelper.CheckVersionGisGmpFromVersionSmev(GisGmpVersion))
                    {
                        RefreshGisGmpQueryForInspector();
                    }
                }
                else
                {
                    _view.ShowMessage("Платеж не привязан к лицу!", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            else
            {
                _view.ShowMessage("Платеж не выбран!", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// Открыть окно редактирование документа "Квитирование по ГИС ГМП"
        /// </summary>
        private void Quittance()
        {
            if (SelectedItem == null)
            {
                _view.ShowMessage("Начисление не выбрано!", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            // The possibility check receives the charge and whether a stored payment already has
            // the charge's payment identifier. A non-empty returned text is the refusal reason and
            // is shown as it is.
            var billsPaymentsCheck = GISGMPCheckupPossibilityOfQuittance.
                CheckPossibilityOfQuittanceByCharge(SelectedItem, GetDAO<GISGMPPaymentDAO>().
                    IsExistingPaymentWithSameUniquePaymentIdentifire(SelectedItem.
                        PaymentTypePaymentIdentificationDataTypeSystemIdentifier));
            if(!string.IsNullOrEmpty(billsPaymentsCheck))
            {
                _view.ShowMessage(billsPaymentsCheck, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            GetSmevAgent();
            // The person is looked up from the selected charge and passed to the form together
            // with it.
            var person = GetDAO<PersonViewDAO>().Get(SelectedItem);

            // Saving in the form reloads the created payment row. The selected charge row is
            // reloaded afterwards in every case.
            Action<GISGMPPaymentView> onSaveAction = x =>
            {
                RefreshPaymentCollectionByIdFromDb(x.Id);
            };
            _view.GISGMPQuittanceEditForm.Execute(ExecuteType.Insert, null, null, SelectedItem, person, onSaveAction);
            RefreshChargeCollectionByIdFromDb(SelectedItem.Id);

            if (GISGMPHelper.CheckVersionGisGmpFromVersionSmev(GisGmpVersion))
            {
                RefreshGisGmpQueryForInspector();
            }
        }

        /// <summary>
        /// Asks GIS GMP to mark the selected charge as reconciled without any payment. It first
        /// checks that the charge has a UIN, has been sent, and is not already reconciled or being
        /// processed.
        /// </summary>
        private void QuittanceWithoutPayment()
        {
            if (SelectedItem != null)
            {
                if (string.IsNullOrWhiteSpace(SelectedItem.BillSupplierBillID) || !SelectedItem.IsSended)
                {
                    _view.ShowMessage("Отсутствует УИН или начисление не отправлено в ГИС ГМП.", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }

                // The request is refused when the status is one of the four reconciled states and
                // either the charge is not annulled or its request is ordered or in processing.
                // Example: status Quittanced with Annulment true and a processing status of
                // neither Order nor InProcessing passes; the same status with Annulment false or
                // null is refused.
                if (!string.IsNullOrEmpty(SelectedItem.QuittanceStatusText) &&
                    (SelectedItem.QuittanceStatusText.Equals(GISGMPQuittanceStatusConsts.QuittancedWithoutPayment) ||
                    SelectedItem.QuittanceStatusText.Equals(GISGMPQuittanceStatusConsts.Quittanced) ||
                    SelectedItem.QuittanceStatusText.Equals(GISGMPQuittanceStatusConsts.PreliminaryQuittanced) ||
                    SelectedItem.QuittanceStatusText.Equals(GISGMPQuittanceStatusConsts.ForcedQuittanced))
                    && (SelectedItem.Annulment != true
                    || SelectedItem.StatusProcessingQuittance == (int)StatusProcessingQuittanceEnum.Order
                    || SelectedItem.StatusProcessingQuittance == (int)StatusProcessingQuittanceEnum.InProcessing))
                {
                    _view.ShowMessage("Начисление уже сквитировано с отсутствующим платежом, либо запрос находится в обработке.", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }

                if (_view.ShowMessage("Квитировать без платежа?", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    try
                    {
                        // The request is sent by UIN only. Any exception from the send or from the
                        // following version check is caught and shown with its full message.
                        new SMEVAgent().SendQuittanceWithoutPayments(SelectedItem.BillSupplierBillID);

                        // When the version check with these flags passes, only a "sent" notice is
                        // shown. Otherwise the user is told to wait for confirmation and the
                        // inspector's queries are refreshed.
                        if (GISGMPHelper.CheckVersionGisGmpFromVersionSmev(GisGmpVersion, true, false, false))
                        {
                            _view.ShowMessage("Квитирование отправлено.", MessageBoxButton.OK, MessageBoxImage.Information);
                        }
                        else
                        {
                            _view.ShowMessage("Квитирование отправлено. Ожидайте подтверждение.", MessageBoxButton.OK, MessageBoxImage.Information);
                            RefreshGisGmpQueryForInspector();
                        }
                    }
                    catch (Exception ex)
                    {
                        _view.ShowMessage("Ошибка отправки квитирования. " + ExceptionHelper.GetFullMessage(ex), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
            }
            else
            {
                _view.ShowMessage("Не выбрано начисление для квитирования.", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// Requests cancellation of the selected charge's reconciliation and updates the stored
        /// reconciliation rows within one unit of work.
        /// </summary>
        private void CancelQuittance()
        {
            if (SelectedItem != null)
            {
                // Cancellation requires a UIN, a sent charge, and a status that is neither empty
                // nor NotQuittanced.
                if (string.IsNullOrWhiteSpace(SelectedItem.BillSupplierBillID) || !SelectedItem.IsSended
                    || string.IsNullOrEmpty(SelectedItem.QuittanceStatusText) || SelectedItem.QuittanceStatusText == GISGMPQuittanceStatusConsts.NotQuittanced)
                {
                    _view.ShowMessage("Отсутствует УИН или начисление не отправлено в ГИС ГМП или начисление не сквитировано.", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }

                // A single UnitOfWork backs both the identifier lookup and the later saves, so the
                // saves act on entities read through it.
                using (UnitOfWork unitOfWork = new UnitOfWork())
                {
                    GISGMPQuittanceDAO dao = new GISGMPQuittanceDAO(unitOfWork);
                    List<GISGMPQuittance> paymentIdentifires = dao.GetPaymentIdentifireByCharge(SelectedItem.BillSupplierBillID);

                    string message = "Отправить запрос отмены квитирования";
                    // Only the first returned reconciliation row chooses the prompt wording; with
                    // no rows stored the cancellation is asked for as one without payment.
                    if (string.IsNullOrWhiteSpace(paymentIdentifires.FirstOrDefault()?.PaymentIdentificationDataPaymentIdentificationDataTypeSystemIdentifier) ||
                        paymentIdentifires[0].PaymentIdentificationDataPaymentIdentificationDataTypeSystemIdentifier == "Сквитировано без платежа")
                    {
                        message += " без платежа";
                    }
                    if (_view.ShowMessage(message + "?", MessageBoxButton.YesNo, MessageBoxImage.Question)
                        == MessageBoxResult.Yes)
                    {
                        try
                        {
                            // Marker rows are dropped from the identifiers that are sent. When
                            // every stored row is a marker, or none exist, an empty array is sent.
                            new SMEVAgent().SendAnnulmentQuittance(SelectedItem.BillSupplierBillID, paymentIdentifires.
                                Where(x => x.PaymentIdentificationDataPaymentIdentificationDataTypeSystemIdentifier != "Сквитировано без платежа").
                                    Select(x => x.PaymentIdentificationDataPaymentIdentificationDataTypeSystemIdentifier).ToList().ToArray());

                            // The rows are updated only after the send succeeds, because a send
                            // exception jumps straight to the catch. Each row is looked up again
                            // by its SupplierBillID, gets Annulment set to false, and is saved
                            // immediately without checks.
                            foreach (var paymentIdentificationData in paymentIdentifires)
                            {
                                var entityWithPaymentsIdentifire = dao.GetQuittanceForAnnulment(paymentIdentificationData.
                                    SupplierBillID);
                                entityWithPaymentsIdentifire.Annulment = false;
                                unitOfWork.SaveChangesWithoutCheck();
                            }
                            _view.ShowMessage("Запрос отмены квитирования отправлен. Ожидайте подтверждение.", MessageBoxButton.OK, MessageBoxImage.Information);
                            if (GISGMPHelper.CheckVersionGisGmpFromVersionSmev(GisGmpVersion))
                            {
                                RefreshGisGmpQueryForInspector();
                            }
                        }
                        catch (Exception ex)
                        {
                            _view.ShowMessage("Ошибка отправки квитирования. " + ExceptionHelper.GetFullMessage(ex), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        }
                    }
                }

                // The charge row is reloaded after the unit of work is disposed, whether the user
                // confirmed or declined and whether the send failed or not.
                RefreshCollectionById(SelectedItem);
            }
            else
            {
                _view.ShowMessage("Не выбрано начисление для квитирования.", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }
    }
}
