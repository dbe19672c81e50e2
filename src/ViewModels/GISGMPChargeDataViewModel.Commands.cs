/*
 * Defines the commands, data views and filter values for the GIS GMP charge register: charges,
 * operations, payments, quittances, refunds and the service catalog. Almost every command property
 * builds a new MyCommand or MyParentCommand on each read. Each one pairs a handler method with a
 * rights check: UserHasRights on an entity type with a code such as "IN", "UP", "DL" or "SL", or a
 * constant true. The handlers defined here check the current grid selection, fill or reload a
 * record through GetDAO, and open one of the _view forms. Those forms get refresh methods as
 * callbacks, so the affected collection is reloaded when they finish.
 */
using System;
using System.Linq;
using System.Windows.Input;
using DevExpress.Data.Filtering;
using DevExpress.XtraLayout;
using IS.DaldeNia.BLL.AdministrativeViolation;
using IS.DaldeNia.BLL.GISGMP;
using IS.DaldeNia.BLL.NSI;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Domain.GISGMP;
using IS.DaldeNia.DAL.GISGMP;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.UI.Common.ViewModels;
using IS.DaldeNia.UI.GISGMP.Views;
using IS.DaldeNia.UI.NSI.ViewModels;
using System.Windows;
using System.Windows.Data;
using IS.DaldeNia.DAL.SMEV;
using IS.DaldeNia.BLL.Common;

namespace IS.DaldeNia.UI.GISGMP.ViewModels
{
    public partial class GISGMPChargeDataViewModel : AbstractDataViewModel<GISGMPChargeView, GISGMPChargeViewDAO, IGISGMPChargeRegisterDataWinForm>
    {
        #region Команды
        /// <summary>
        /// Because the getter builds a new command each time,
        /// UserHasRights&lt;GISGMPPayment&gt;("IN") is checked again on every read of the property.
        /// It is not checked once when the view model is created.
        /// </summary>
        protected MyCommand CreatePaymentByGisGmpPaymentCommand
        {
            get
            {
                return new MyCommand(CreatePaymentByGisGmpPayment, UserHasRights<GISGMPPayment>("IN"))
                {
                    Caption = "Создать платеж по платежу из ГИС ГМП",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/money_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/money_16.png"),
                };
            }
        }
        /// <summary>
        /// The rights check is on GISGMPRefund, not on GISGMPPayment, even though the command works
        /// from the selected payment.
        /// </summary>
        protected MyCommand CreateRefundByPaymentCommand
        {
            get
            {
                return new MyCommand(CreateRefundByPayment, UserHasRights<GISGMPRefund>("IN"))
                {
                    Caption = "Создать возврат",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/undo_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons32/undo_32.png"),
                };
            }
        }

        /// <summary>
        /// The checks run in a fixed order, and each failure shows its own stop message: first a
        /// payment must be selected, then it must be bound to a person, then its Money must differ
        /// from its RefundMoney. For example, Money 500 with RefundMoney 500 is rejected as already
        /// refunded. Money 500 with RefundMoney 200 opens the refund form. The test is plain
        /// inequality, so a RefundMoney above Money also opens the form.
        /// </summary>
        private void CreateRefundByPayment()
        {
            if (SelectedGISGMPPayment != null)
            {
                if (SelectedGISGMPPayment.Person_Id.HasValue)
                {
                    if (SelectedGISGMPPayment.Money != SelectedGISGMPPayment.RefundMoney)
                    {
                        // The form opens in Add mode with no existing item and the selected
                        // payment as context. RefreshRefundCollection is its completion callback,
                        // so the refund list is reloaded from there.
                        _view.GISGMPRefundEditForm.Execute(ExecuteType.Add, null, RefreshRefundCollection, SelectedGISGMPPayment);
                        // The payment list is reloaded as soon as the form call returns, whether
                        // or not a refund was saved.
                        RefreshPaymentCollection(null);
                    }
                    else
                    {
                        _view.ShowMessage("Платеж уже имеет возврат!", MessageBoxButton.OK, MessageBoxImage.Stop);
                    }
                }
                else
                {
                    _view.ShowMessage("Перед возвратом необходимо привязать платеж к лицу!", MessageBoxButton.OK, MessageBoxImage.Stop);
                }
            }
            else
            {
                _view.ShowMessage("Платеж ГИС ГМП не выбран.", MessageBoxButton.OK, MessageBoxImage.Stop);
            }
        }

        /// <summary>
        /// Unlike CreateRefundByPayment, this does nothing and shows no message when no payment is
        /// selected. The work goes on in SearchPayment, which the person selection form calls in
        /// Select mode.
        /// </summary>
        private void CreatePaymentByGisGmpPayment()
        {
            if (SelectedGISGMPPayment != null)
            {
                _view.SelectPersonDataForm.Execute(
                    DataFormExecuteType.Select
                    , SearchPayment);
            }
        }
        /// <summary>
        /// The service catalog commands follow one rights pattern on GISGMPServiceCatalog: create
        /// uses "IN", delete uses "DL", view and refresh use "SL", and edit uses "UP".
        /// </summary>
        private MyCommand CreateGISGMPServiceCatalogCommand
        {
            get
            {
                return new MyCommand(
                    CreateGISGMPServiceCatalog
                    , UserHasRights<GISGMPServiceCatalog>("IN"))
                {
                    Caption = "Создать",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/add2_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/add2_16.png"),
                };
            }
        }
        private MyCommand DeleteGISGMPServiceCatalogCommand
        {
            get
            {
                return new MyCommand(
                    DeleteGISGMPServiceCatalog
                    , UserHasRights<GISGMPServiceCatalog>("DL"))
                {
                    Caption = "Удалить",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/delete2_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/delete2_16.png"),
                };
            }
        }
        private MyCommand ShowGISGMPServiceCatalogCommand
        {
            get
            {
                return new MyCommand(
                    ShowGISGMPServiceCatalog
                    , UserHasRights<GISGMPServiceCatalog>("SL"))
                {
                    Caption = "Просмотр",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/form_green_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/form_green_16.png"),
                };
            }
        }
        private MyCommand RefreshGISGMPServiceCatalogCommand
        {
            get
            {
                return new MyCommand(
                    RefreshGISGMPServiceCatalog
                    , UserHasRights<GISGMPServiceCatalog>("SL"))
                {
                    Caption = "Обновить",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/refresh_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/refresh_16.png"),
                };
            }
        }

        private MyCommand EditGISGMPServiceCatalogCommand
        {
            get
            {
                return new MyCommand(EditGISGMPServiceCatalog, UserHasRights<GISGMPServiceCatalog>("UP"))
                {
                    Caption = "Редактировать",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/replace2_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/replace2_16.png"),
                };
            }
        }
        /// <summary>
        /// Sending the catalog is gated by the same "IN" right as creating a catalog entry. The
        /// request command below uses that right too.
        /// </summary>
        private MyCommand SendGISGMPServiceCatalogCommand
        {
            get
            {
                return new MyCommand(SendGISGMPServiceCatalog, UserHasRights<GISGMPServiceCatalog>("IN"))
                {
                    Caption = "Отправить каталог в ГИС ГМП",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/export_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/excel_16.png"),

                };
            }
        }
        private MyCommand RequestGISGMPServiceCatalogCommand
        {
            get
            {
                return new MyCommand(RequestGISGMPServiceCatalog, UserHasRights<GISGMPServiceCatalog>("IN"))
                {
                    Caption = "Загрузить каталог из ГИС ГМП",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/import_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/import_16.png"),
                };
            }
        }

        #region Операции
        /// <summary>
        /// Gated by the "IN" right on GISGMPCharge, because the handler creates a new charge.
        /// </summary>
        private MyCommand CreateChargeCommand
        {
            get
            {
                return new MyCommand(CreateCharge, UserHasRights<GISGMPCharge>("IN"))
                {
                    Caption = "Создать начисление по операции",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/gear_run_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons32/gear_run_32.png"),
                };
            }
        }
        #endregion
        /// <summary>
        /// Создать начисление по операции: карточка начисления для лица операции, заполненная по
        /// виду платного действия её типа (наименование, КБК, сумма).
        /// </summary>
        private void CreateCharge()
        {
            // The selection is copied to a local. The refresh callback then targets this operation
            // even if the grid selection changes while the form is open.
            var operation = SelectedOperationItem;
            if (operation == null)
                return;
            // A paid action type is looked up only when the operation has a type id. If several
            // types match, the first one is used. If none match, the value is null and every field
            // below falls back to the operation.
            var paidActionType = operation.OperationType_Id.HasValue
                ? GetDAO<Platform.DAL.Common.PaidActionTypeDAO>().GetByOperationTypeId(operation.OperationType_Id.Value).FirstOrDefault()
                : null;
            // Each field takes its value from the paid action type when one was found, otherwise
            // from the operation. The ?? 0 applies to the whole conditional. So a found type with
            // a null Price gives Money 0, not operation.Sum. Without a type, a Sum of 1500 gives
            // 1500 and a null Sum gives 0. The charge is dated today and assigned to the current
            // inspectorate.
            var charge = new GISGMPCharge
            {
                Person_Id = operation.Person_Id,
                Inspectorate_Id = Platform.DAL.Common.Current.Inspectorate_Id,
                Operation_Id = operation.Id,
                BillBillDate = DateTime.Today,
                BillBillFor = paidActionType != null ? paidActionType.Name : operation.OperationTypeName,
                KBK = paidActionType != null ? paidActionType.KBK : operation.KBK,
                Money = (paidActionType != null ? paidActionType.Price : operation.Sum) ?? 0
            };
            // The prefilled charge is passed to the edit form in Create mode. The callback ignores
            // the saved item and reloads the operation list for the captured operation.
            _view.EditForm.Execute(ExecuteType.Create, null, item => RefreshOperationCollection(operation), charge);
        }

        #region Квитирование
        private MyCommand ShowQuittanceCommand
        {
            get
            {
                // This passes a constant true where most commands pass a rights check, so viewing
                // quittances does not depend on a user right. The refund and payment view commands
                // below do the same.
                return new MyCommand(ShowQuittance, true)
                {
                    Caption = "Просмотр",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/form_green_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/form_green_16.png"),
                };
            }
        }
        #endregion
        #region Возвраты
        private MyCommand ShowRefundCommand
        {
            get
            {
                return new MyCommand(ShowRefund, true)
                {
                    Caption = "Просмотр",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/form_green_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/form_green_16.png"),
                };
            }
        }
        /// <summary>
        /// The record is loaded again by Id through GISGMPQuittanceViewDAO instead of passing the
        /// grid row. The form therefore receives a record read from the DAO. Nothing happens when
        /// no quittance is selected.
        /// </summary>
        private void ShowQuittance()
        {
            if (SelectedGISGMPQuittance != null)
            {
                _view.GISGMPQuittanceShowEditForm.Execute(ExecuteType.View, GetDAO<GISGMPQuittanceViewDAO>().GetById(SelectedGISGMPQuittance.Id));
            }
        }
        /// <summary>
        /// Same pattern as ShowQuittance: the refund is read again by Id through GISGMPRefundDAO
        /// and opened in View mode. Nothing happens without a selection.
        /// </summary>
        private void ShowRefund()
        {
            if (SelectedGISGMPRefund != null)
            {
                _view.GISGMPRefundEditForm.Execute(ExecuteType.View, GetDAO<GISGMPRefundDAO>().GetById(SelectedGISGMPRefund.Id));
            }
        }
        #endregion
        #endregion

        #region Валидация

        /// <summary>
        /// These are plain RelayCommands with no rights check. Each read returns a new instance
        /// that wraps the matching AllInspectorate handler for the charge, operation, payment,
        /// quittance or refund list.
        /// </summary>
        public virtual ICommand AllInspectorateCommand
        {
            get { return new RelayCommand(AllInspectorate); }
        }
        public virtual ICommand AllInspectorateOperationCommand
        {
            get { return new RelayCommand(AllInspectorateOperation); }
        }
        public virtual ICommand AllInspectoratePaymentCommand
        {
            get { return new RelayCommand(AllInspectoratePayment); }
        }
        public virtual ICommand AllInspectorateQuittanceCommand
        {
            get { return new RelayCommand(AllInspectorateQuittance); }
        }
        public virtual ICommand AllInspectorateRefundCommand
        {
            get { return new RelayCommand(AllInspectorateRefund); }
        }
        #endregion

        #region Данные

        /// <summary>
        /// Gated by the "IN" right on GISGMPCharge, like the single send and resend commands below.
        /// </summary>
        private MyCommand SendGISGMPChargeCommand
        {
            get
            {
                return new MyCommand(SendGISGMPCharge, UserHasRights<GISGMPCharge>("IN"))
                {
                    Caption = "Отправит все начисления",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/exportmany_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons32/exportmany_32.png"),
                };
            }
        }
        /// <summary>
        /// Only a caption is set, with no glyphs, so this command shows as text only wherever it is
        /// placed.
        /// </summary>
        private MyCommand SendOneGISGMPChargeCommand
        {
            get
            {
                return new MyCommand(SendOneGISGMPCharge, UserHasRights<GISGMPCharge>("IN"))
                {
                    Caption = "Отправить начисление",
                };
            }
        }
        /// <summary>
        /// Переотправить начисление
        /// </summary>
        private MyCommand ReSendChargeCommand
        {
            get
            {
                return new MyCommand(ReSendCharge, UserHasRights<GISGMPCharge>("IN"))
                {
                    Caption = "Переотправить начисление"
                };
            }
        }
        /// <summary>
        /// Runs LoadGISGMPCharge, which has no "One" in its name. The caption ties the load to the
        /// selected person.
        /// </summary>
        private MyCommand LoadOneGISGMPChargeCommand
        {
            get
            {
                return new MyCommand(LoadGISGMPCharge, UserHasRights<GISGMPCharge>("IN"))
                {
                    Caption = "Загрузить начисления по выбранному лицу",
                };
            }
        }
        #region Операции
        /// <summary>
        /// Обновить коллекцию операций
        /// </summary>
        public MyCommand RefreshOperationCommand
        {
            get
            {
                // Refreshing operations is gated by the "IN" right on GISGMPCharge. Quittances and
                // refunds are refreshed under their own "SL" rights.
                return new MyCommand(RefreshOperation, UserHasRights<GISGMPCharge>("IN"))
                {
                    Caption = "Обновить операции",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/refresh_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/refresh_16.png"),
                };
            }
        }
        #endregion
        #region Платежи
        /// <summary>
        /// Обновить коллекцию платежей
        /// </summary>
        public MyCommand RefreshPaymentCommand
        {
            get
            {
                // Refreshing payments is also gated by the "IN" right on GISGMPCharge, not by a
                // payment right.
                return new MyCommand(RefreshPayment, UserHasRights<GISGMPCharge>("IN"))
                {
                    Caption = "Обновить платежи",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/refresh_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/refresh_16.png"),
                };
            }
        }
        #endregion
        #region Квитирование
        /// <summary>
        /// Обновить коллекцию квитирований
        /// </summary>
        public MyCommand RefreshQuittanceCommand
        {
            get
            {
                // The handler is RefreshQuittanceCollection itself, the same method used elsewhere
                // as a form callback.
                return new MyCommand(RefreshQuittanceCollection, UserHasRights<GISGMPQuittance>("SL"))
                {
                    Caption = "Обновить квитирование",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/refresh_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/refresh_16.png"),
                };
            }
        }

        #endregion
        #region Возвраты
        /// <summary>
        /// Обновить коллекцию возвратов
        /// </summary>
        public MyCommand RefreshRefundCommand
        {
            get
            {
                // The handler is RefreshRefundCollection, the same method passed as the callback
                // to the refund form in CreateRefundByPayment.
                return new MyCommand(RefreshRefundCollection, UserHasRights<GISGMPRefund>("SL"))
                {
                    Caption = "Обновить возвраты",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/refresh_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/refresh_16.png"),
                };
            }
        }
        #endregion
        /// <summary>
        /// Both this command and LoadGISGMPPaymenyOnPeriodCommandNew run LoadGISGMPPaymenyOnPeriod.
        /// This one checks the "IN" right on GISGMPCharge and has glyphs.
        /// </summary>
        private MyCommand LoadGISGMPPaymenyOnPeriodCommand
        {
            get
            {
                return new MyCommand(LoadGISGMPPaymenyOnPeriod, UserHasRights<GISGMPCharge>("IN"))
                {
                    Caption = "Загрузить платежи за период",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/import_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons32/import_32.png"),
                };
            }
        }
        /// <summary>
        /// Same handler as LoadGISGMPPaymenyOnPeriodCommand, but the right is checked on
        /// GISGMPPayment and no glyphs are set.
        /// </summary>
        private MyCommand LoadGISGMPPaymenyOnPeriodCommandNew
        {
            get
            {
                return new MyCommand(LoadGISGMPPaymenyOnPeriod, UserHasRights<GISGMPPayment>("IN"))
                {
                    Caption = "Загрузить платежи за период",
                };
            }
        }
        /// <summary>
        /// Loads a single payment by its УИП rather than by period. It is gated by the "IN" right
        /// on GISGMPPayment.
        /// </summary>
        private MyCommand LoadGISGMPPaymenyOnPaymentIdCommand
        {
            get
            {
                return new MyCommand(LoadGISGMPPaymenyOnPaymentId, UserHasRights<GISGMPPayment>("IN"))
                {
                    Caption = "Загрузить платёж по УИП",
                };
            }
        }
        private MyCommand LoadPaymentOnIdentityDocumentCommand
        {
            get
            {
                return new MyCommand(LoadPaymentOnIdentityDocument, UserHasRights<GISGMPPayment>("IN"))
                {
                    Caption = "Загрузить платёж по документу, удостоверяющему личность",
                };
            }
        }

        /// <summary>
        /// Creates a charge from a payment, so it checks the "IN" right on GISGMPCharge rather than
        /// on GISGMPPayment.
        /// </summary>
        private MyCommand AddChargeGISGMPPaymentCommand
        {
            get
            {
                return new MyCommand(AddChargeGISGMPPayment, UserHasRights<GISGMPCharge>("IN"))
                {
                    Caption = "Создать начисление по платежу",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/note_new.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons32/note_new.png"),
                };
            }
        }
        /// <summary>
        /// Viewing a payment passes true instead of a rights check, like the other view commands.
        /// </summary>
        private MyCommand ShowGISGMPPaymenyCommand
        {
            get
            {
                return new MyCommand(ShowGISGMPPaymeny, true)
                {
                    Caption = "Просмотр платежа",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/form_green_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/form_green_16.png"),
                };
            }
        }
        /// <summary>
        /// Editing payments and refunds uses the "UP" right of their own entity types.
        /// </summary>
        private MyCommand EditGISGMPPaymentCommand
        {
            get
            {
                return new MyCommand(EditGISGMPPayment, UserHasRights<GISGMPPayment>("UP"))
                {
                    Caption = "Редактирование платежа",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/replace2_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/replace2_16.png"),
                };
            }
        }

        private MyCommand EditGISGMPRefundCommand
        {
            get
            {
                return new MyCommand(EditGISGMPRefund, UserHasRights<GISGMPRefund>("UP"))
                {
                    Caption = "Редактирование возврата",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/replace2_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/replace2_16.png"),
                };
            }
        }

        /// <summary>
        /// Deleting payments and refunds uses the "DL" right of their own entity types.
        /// </summary>
        private MyCommand DeleteGISGMPPaymenyCommand
        {
            get
            {
                return new MyCommand(DeleteGISGMPPaymeny, UserHasRights<GISGMPPayment>("DL"))
                {
                    Caption = "Удалить платеж",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/delete2_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/delete2_16.png"),
                };
            }
        }
        private MyCommand DeleteRefundCommand
        {
            get
            {
                return new MyCommand(DeleteGISGMPRefund, UserHasRights<GISGMPRefund>("DL"))
                {
                    Caption = "Удалить возврат",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/delete2_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/delete2_16.png"),
                };
            }
        }
        /// <summary>
        /// The rebind, select-person and unbind commands are MyParentCommand of type Edit. Each
        /// checks the "UP" right on GISGMPPayment or GISGMPCharge, depending on which records it
        /// changes.
        /// </summary>
        private MyCommand RebindPaymentsCommand
        {
            get
            {
                return new MyParentCommand(MyParentCommandType.Edit, RebindPayments, UserHasRights<GISGMPPayment>("UP"))
                {
                    Caption = "Перепривязать платежи к лицам"
                };
            }
        }
        private MyCommand SelectPersonForPaymentsCommand
        {
            get
            {
                return new MyParentCommand(MyParentCommandType.Edit, SelectPersonForPayments, UserHasRights<GISGMPPayment>("UP"))
                {
                    Caption = "Выбрать лицо для платежей"
                };
            }
        }
        private MyCommand SelectPersonForChargesCommand
        {
            get
            {
                // Despite the property name, the handler here is BindChargesAndPerson.
                return new MyParentCommand(MyParentCommandType.Edit, BindChargesAndPerson, UserHasRights<GISGMPCharge>("UP"))
                {
                    Caption = "Выбрать лицо для начислений"
                };
            }
        }
        private MyCommand UnbindChargesCommand
        {
            get
            {
                return new MyParentCommand(MyParentCommandType.Edit, UnbindCharges, UserHasRights<GISGMPCharge>("UP"))
                {
                    Caption = "Отвязать начисления"
                };
            }
        }
        private MyCommand RebindChargesToPersonCommand
        {
            get
            {
                return new MyParentCommand(MyParentCommandType.Edit, RebindChargesToPersons, UserHasRights<GISGMPCharge>("UP"))
                {
                    Caption = "Перепривязать начисления"
                };
            }
        }
        private MyCommand UnbindPaymentsCommand
        {
            get
            {
                return new MyParentCommand(MyParentCommandType.Edit, UnbindPayments, UserHasRights<GISGMPPayment>("UP"))
                {
                    Caption = "Отвязать платежи от лица"
                };
            }
        }
        /// <summary>
        /// The check and uncheck commands pass no rights argument at all. Marking rows is therefore
        /// not tied to any entity right.
        /// </summary>
        private MyParentCommand CheckAllCommand
        {
            get
            {
                return new MyParentCommand(
                    MyParentCommandType.Edit
                    , CheckAll)
                {
                    Caption = "Отметить все платежи",
                };
            }
        }

        private MyParentCommand UncheckAllCommand
        {
            get
            {
                return new MyParentCommand(
                    MyParentCommandType.Edit
                    , UncheckAll)
                {
                    Caption = "Снять отметки со всех платежей",
                };
            }
        }
        private MyParentCommand CheckAllChargesCommand
        {
            get
            {
                return new MyParentCommand(
                    MyParentCommandType.Edit
                    , CheckAllCharges)
                {
                    Caption = "Отметить все начисления",
                };
            }
        }

        /// <summary>
        /// Selects only the visible charges, as opposed to CheckAllCharges.
        /// </summary>
        private MyParentCommand CheckAllVissibleChargesCommand
        {
            get
            {
                return new MyParentCommand(
                    MyParentCommandType.Edit
                    , CheckAllVissibleCharges)
                {
                    Caption = "Отметить видимые начисления",
                };
            }
        }
        private MyParentCommand UncheckAllChargesCommand
        {
            get
            {
                return new MyParentCommand(
                    MyParentCommandType.Edit
                    , UncheckAllCharges)
                {
                    Caption = "Снять отметки со всех начислений",
                };
            }
        }
        private MyParentCommand CheckAllVissibleCommand
        {
            get
            {
                return new MyParentCommand(
                    MyParentCommandType.Edit
                    , CheckAllVissible)
                {
                    Caption = "Отметить видимые платежи",
                };
            }
        }
        /// <summary>
        /// The history commands pass true as the third argument, where the other MyParentCommands
        /// here pass a rights check.
        /// </summary>
        private MyParentCommand ChargeHistoryCommand
        {
            get
            {
                return new MyParentCommand(
                    MyParentCommandType.Edit
                    , ChargeHistory, true)
                {
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/history_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/history_16.png"),
                    Caption = "История начислений ГИС ГМП",
                };
            }
        }

        private MyParentCommand RefundHistoryCommand
        {
            get
            {
                return new MyParentCommand(
                    MyParentCommandType.Edit
                    , RefundHistory, true)
                {
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/history_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/history_16.png"),
                    Caption = "История возвратов ГИС ГМП",
                };
            }
        }

        #endregion

        /// <summary>
        /// The grids bind to these collection views. They are plain auto-properties, so assigning a
        /// new view raises no change notification from this part of the class.
        /// </summary>
        public RangeListCollectionView OperationDataCollection { get; set; }
        public RangeListCollectionView QuittanceDataCollection { get; set; }
        /// <summary>
        /// Данные в коллекции платежей ГИС ГМП
        /// </summary>
        public RangeListCollectionView PaymentDataCollection { get; set; }
        /// <summary>
        /// Данные в коллекции возвратов ГИС ГМП
        /// </summary>
        public RangeListCollectionView RefundDataCollection { get; set; }
        public RangeListCollectionView ServiceCatalogDataCollection { get; set; }
        /// <summary>
        /// InspectorateList and IdentityDocumentTypeList use ListCollectionView rather than
        /// RangeListCollectionView, unlike the data collections above.
        /// </summary>
        public ListCollectionView InspectorateList { get; set; }
        public ListCollectionView IdentityDocumentTypeList { get; set; }

        #region Фильтры
        /// <summary>
        /// Дата начала выборки
        /// </summary>
        public DateTime? StartDate { get; set; }
        /// <summary>
        /// Дата окончания выборки
        /// </summary>
        public DateTime? EndDate { get; set; }
        /// <summary>
        /// Номер начисления
        /// </summary>
        public string ChargeNumber { get; set; }

        /// <summary>
        /// Each nullable date pair belongs to one list: operations, payments, quittances or
        /// refunds. These pairs are separate from StartDate and EndDate above, so each list can
        /// keep its own range.
        /// </summary>
        public DateTime? StartDateOperation { get; set; }
        public DateTime? EndDateOperation { get; set; }

        public DateTime? StartDatePayment { get; set; }
        public DateTime? EndDatePayment { get; set; }

        public DateTime? StartDateQuittance { get; set; }
        public DateTime? EndDateQuittance { get; set; }

        public DateTime? StartDateRefund { get; set; }
        public DateTime? EndDateRefund { get; set; }

        /// <summary>
        /// Plain boolean filter flags with no change notification. Where they are applied is not
        /// part of this class section.
        /// </summary>
        public bool IsNotSended { get; set; }

        public bool IsNotPayed { get; set; }
        #endregion
    }
}
