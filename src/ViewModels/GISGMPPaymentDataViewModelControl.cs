/*
 * Lists the GIS GMP payments of one person and offers a toolbar of commands that act on the
 * selected row. The constructor stores the person and a refresh callback, sets the load flag and
 * fills the list. RefreshCollection reads the person's physical or juridical record and fetches
 * payment views by that record's number. The action command getters each build a new MyCommand
 * whose availability comes from the user's "IN" rights on a domain type. Their handlers check the
 * selected row and then either open a form from the view or show a message. The charge and
 * quittance forms get callbacks that refresh the list when they finish.
 */
using System;
using System.Windows;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.GISGMP;
using IS.DaldeNia.DAL.NSI;
using IS.DaldeNia.DAL.SMEV;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.UI.Common.ViewModels;
using IS.DaldeNia.UI.Common.ViewModels.Controls;
using IS.DaldeNia.UI.GISGMP.Views;
using IS.DaldeNia.UI.NSI.ViewModels;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.Platform.DAL.Common;
using System.Drawing;
using IS.DaldeNia.BLL.GISGMP;
using IS.DaldeNia.Platform.Core.Data.Enum;

namespace IS.DaldeNia.UI.GISGMP.ViewModels
{
    /// <summary>
    /// Модель представления списка платежей ГИС ГМП.
    /// </summary>
    public partial class GISGMPPaymentDataViewModelControl : AbstractDataViewModel<GISGMPPaymentView, GISGMPPaymentViewDAO, IGISGMPPaymentDataView>
    {
        #region Private  fields

        /// <summary>
        /// RefreshCollection loads nothing while this is false. The constructor body sets it only
        /// after _person is assigned, so a refresh call that arrives earlier does nothing instead
        /// of reading a null _person.
        /// </summary>
        private bool _isLoad;

        /// <summary>
        /// Person whose payments are listed. IsPhysical picks the DAO used in RefreshCollection, Id
        /// selects the record, and Id and Number are also passed when a payment document or charge
        /// is created.
        /// </summary>
        private PersonView _person;

        private DataFormExecuteType _dataFormExecuteType { get; set; }

        private Action _refreshAction;

        #endregion

        #region Constructors and Destructor

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="view">Представление.</param>
        /// <param name="person">Лицо.</param>
        /// <param name="refreshAction"></param>
        public GISGMPPaymentDataViewModelControl(IGISGMPPaymentDataView view, PersonView person, Action refreshAction)
            : base(view, person)
        {
            // Built once here, unlike the getter-built commands, so the same group instance is
            // placed on every toolbar that CreateToolBar rebuilds.
            ColorGroupCommand = new MyGroupCommand
            {
                Caption = "",
                LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/palette_32.png"),
                SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons32/palette_32.png")
            };
            _person = person;
            _isLoad = true;
            _refreshAction = refreshAction;
            // Runs last, after _person and _isLoad are set, because RefreshCollection needs both.
            RefreshCollection();
        }

        #endregion

        #region Interface implementations

        /// <summary>
        /// Holds the palette drop-down. CreateToolBar fills it with the two colour-legend entries.
        /// </summary>
        private MyGroupCommand ColorGroupCommand;

        /// <summary>
        /// Создает панель управления.
        /// </summary>
        protected override void CreateToolBar()
        {
            // Old bars are removed first, so calling CreateToolBar again does not stack duplicate
            // bars.
            Bars.Clear();

            var mainBarModel = new BarModel();
            Bars.Add(mainBarModel);
            // The order of these Add calls is the order of the buttons on the bar. Each getter
            // returns a new command, so rights are checked again on every rebuild.
            mainBarModel.Commands.Add(LoadGISGMPPaymentCommand);
            mainBarModel.Commands.Add(CreateChargeByPaymentCommand);
            mainBarModel.Commands.Add(CreatePaymentByGisGmpPaymentCommand);
            mainBarModel.Commands.Add(QuittancePaymentCommand);
            mainBarModel.Commands.Add(CreateRefundByPaymentCommand);
            mainBarModel.Commands.Add(ShowCommand);
            mainBarModel.Commands.Add(EditCommand);
            mainBarModel.Commands.Add(DeleteCommand);
            mainBarModel.Commands.Add(RefreshCommand);
            mainBarModel.Commands.Add(ColorGroupCommand);

            // The group object is kept, so its sub-commands are cleared before they are added.
            ColorGroupCommand.Commands.Clear();
            ColorGroupCommand.Commands.Add(GreenColorCommand);
            ColorGroupCommand.Commands.Add(WhiteColorCommand);

            // Called only after every command and sub-command has been added.
            OnToolbarCreated();
        }

        private MyParentCommand GreenColorCommand
        {
            get
            {
                // Colour entry with the HasGISGMPCharge option colour, labelled as quittanced. A
                // new instance is created on every read.
                return new MyParentCommand(MyParentCommandType.Color, null, Options.HasGISGMPCharge)
                {
                    Caption = "- Сквитировано"
                };
            }
        }

        private MyParentCommand WhiteColorCommand
        {
            get
            {
                // Matching white entry, labelled as not quittanced.
                return new MyParentCommand(MyParentCommandType.Color, null, Color.White)
                {
                    Caption = "- Несквитировано"
                };
            }
        }

        protected MyCommand CreateRefundByPaymentCommand
        {
            get
            {
                // Availability depends on "IN" rights on GISGMPRefund, not on the payment type.
                return new MyCommand(CreateRefundByPayment, UserHasRights<GISGMPRefund>("IN"))
                {
                    Caption = "Создать возврат",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/undo_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons32/undo_32.png")
                };
            }
        }

        /// <summary>
        /// Runs three checks in order, each with its own stop message: a row is selected, the
        /// stored payment is bound to a person, and not all of the money has been refunded. Only
        /// when all pass does it open the refund form in Add mode with the payment.
        /// </summary>
        private void CreateRefundByPayment()
        {
            if (SelectedItem != null)
            {
                // Reads the stored payment by its system identifier. The person binding and refund
                // checks below therefore use stored values rather than the row's.
                var payment = new GISGMPPaymentViewDAO(_context).GetBySystemIdentifier(SelectedItem.PaymentTypePaymentIdentificationDataTypeSystemIdentifier);

                if (payment != null && payment.Person_Id.HasValue)
                {
                    // Example: Money 500 and RefundMoney 500 shows "already refunded", while
                    // RefundMoney 200 opens the form for the rest.
                    if (payment.Money != payment.RefundMoney)
                    {
                        _view.GISGMPRefundEditForm.Execute(ExecuteType.Add, null, null, payment);
                    }
                    else
                        _view.ShowMessage("Платеж уже имеет возврат!", MessageBoxButton.OK, MessageBoxImage.Stop);
                }
                else//если платеж не привязан к лицу, то попросить привязать к существующему
                    _view.ShowMessage("Перед возвратом необходимо привязать платеж к лицу!", MessageBoxButton.OK,
                        MessageBoxImage.Stop);
            }
            else
                _view.ShowMessage("Платеж ГИС ГМП не выбран.", MessageBoxButton.OK, MessageBoxImage.Stop);
        }

        /// <summary>
        /// Opens the edit form read-only. Unlike the other handlers, it shows nothing when no row
        /// is selected.
        /// </summary>
        protected override void Show()
        {
            if (SelectedItem != null)
                _view.EditForm.Execute(ExecuteType.Show, SelectedItem, null);
        }

        /// <summary>
        /// Делегат.
        /// </summary>
        protected MyCommand LoadGISGMPPaymentCommand
        {
            get
            {
                // Availability depends on "IN" rights on GISGMPPayment.
                return new MyCommand(LoadGISGMPPayment, UserHasRights<GISGMPPayment>("IN"))
                {
                    Caption = "Загрузить платежи из ГИС ГМП",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/import_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/import_16.png")

                };
            }
        }

        /// <summary>
        /// Делегат.
        /// </summary>
        protected MyCommand CreateChargeByPaymentCommand
        {
            get
            {
                // Uses the same payment rights as loading, even though it creates a charge.
                return new MyCommand(CreateChargeByPayment, UserHasRights<GISGMPPayment>("IN"))
                {
                    Caption = "Создать начисление по платежу",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/note_new.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons32/note_new.png")
                };
            }
        }

        /// <summary>
        /// Делегат.
        /// </summary>
        protected MyCommand CreatePaymentByGisGmpPaymentCommand
        {
            get
            {
                return new MyCommand(CreatePaymentByGisGmpPayment, UserHasRights<GISGMPPayment>("IN"))
                {
                    Caption = "Создать платеж по платежу из ГИС ГМП",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/money_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/money_16.png")
                };
            }
        }
        
        /// <summary>
        /// Делегат.
        /// </summary>
        private MyCommand QuittancePaymentCommand
        {
            get
            {
                // Availability depends on "IN" rights on GISGMPCharge.
                return new MyCommand(Quittance, UserHasRights<GISGMPCharge>("IN"))
                {
                    Caption = "Квитировать",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/gears_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons32/gears_32.png")
                };
            }
        }

        
        
        /// <summary>
        /// Метод, вызываемый после обновления записи в списке.
        /// </summary>
        /// <param name="item">Запись.</param>
        protected override void RefreshCollection(GISGMPPaymentView item)
        {
            // Skipped until the constructor sets _isLoad. Otherwise the whole list is rebuilt from
            // the person's number, and the passed item goes to CollectionHelper.Refresh.
            if (_isLoad)
            {
                Person personObj = null;
                // The casts below rely on PhysicalPersonDAO returning a PhysicalPerson.
                if (_person.IsPhysical)
                {//Если физ лицо
                    personObj = GetDAO<PhysicalPersonDAO>().GetById(_person.Id);
                    if (((PhysicalPerson)personObj).IdentityDocumentType_Id != null)
                    {
                        var docType = GetDAO<IdentityDocumentTypeDAO>().GetById(((PhysicalPerson)personObj).IdentityDocumentType_Id.Value);
                    }
                    if (((PhysicalPerson)personObj).Citizenship_Id != null)
                    {
                        var country = GetDAO<CountryDAO>().GetById(((PhysicalPerson)personObj).Citizenship_Id.Value);
                        if (country.CountryCode != null)
                        {
                            var countryCode = country.CountryCode.Value;
                        }
                    }
                }
                else
                {//Если юр лицо
                    personObj = GetDAO<JuridicalPersonDAO>().GetById(_person.Id);
                }

                // Throws if the record is not found or has no Number, because Number.Value is read
                // unconditionally.
                CollectionHelper.Refresh(DataCollection, Client.GetAllPaymentViewByPersonNumber(personObj.Number.Value), item, true);
            }

        }

        /// <summary>
        /// Метод, вызываемый после обновления записи в списке.
        /// </summary>
        /// <param name="item">Запись.</param>
        protected void RefreshPaymentCollectionById(DomainObject item)
        {
            // Ignores the item and reloads the whole list. Its signature matches the callback the
            // quittance form is given.
            RefreshCollection();

        }

        #endregion

        #region Private methods
        /// <summary>
        /// создает платеж по платежу из ГИС ГМП
        /// </summary>
        private void CreatePaymentByGisGmpPayment()
        {
            // Loads the full payment by the row's Id and passes the person's data. The text
            // returned by the DAO is shown as the message. With no selection, nothing happens.
            long paymentId = 0;
            if (SelectedItem != null)
                _view.ShowMessage(GetDAO<GISGMPPaymentDAO>().CreatePaymentDocumentByGisGmpPayment(GetDAO<GISGMPPaymentDAO>().GetById(SelectedItem.Id), _person.IsPhysical, _person.Id, _person.Number.Value, ref paymentId, null), "Создание платежа", MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        /// <summary>
        /// Создаёт начисление по выбранному платежу.
        /// </summary>
        private void CreateChargeByPayment()
        {

            if (SelectedItem != null)
            {
                // A row already flagged as having a charge stops here, so a second charge form is
                // not opened for the same payment.
                if (SelectedItem.IsExistingChargeByThisPayment == true )
                {
                    _view.ShowMessage("По данному платежу уже создано начисление!", "Внимание", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                ((IDataView<GISGMPChargeView>)_view).EditForm.Execute(ExecuteType.Create, null, RefreshPayment, _person.Id, this.SelectedItem);
            }

        }

        /// <summary>
        /// Callback from the charge form. It refreshes the row that is still selected rather than
        /// the charge view it receives.
        /// </summary>
        private void RefreshPayment(GISGMPChargeView view)
        {
            RefreshCollectionById(SelectedItem);
        }

        /// <summary>
        /// Квитирует платеж.
        /// </summary>
        private void Quittance()
        {
            
            // Needs a selected row bound to a person. Each failed check shows its own message and
            // opens no form.
            if (SelectedItem != null)
            {
                if (SelectedItem.Person_Id.HasValue)
                {
                    SMEVAgent smevAgent = new SMEVAgent();
                    SMEVQuestion smevQuestion = new SMEVQuestion();
                    // The SMEV service version is checked before any form opens. On failure,
                    // ApplicationException carries the result text filled in by
                    // CheckServiceVersion.
                    if(!smevAgent.CheckServiceVersion(ref smevQuestion))
                        throw new ApplicationException(smevQuestion.ResultText);
                    
                    // The form is given RefreshPaymentCollectionById, so the list is reloaded when
                    // the form finishes.
                    _view.GISGMPQuittancePaymentEditForm.Execute(ExecuteType.Create, null, RefreshPaymentCollectionById, SelectedItem,
                        SelectedItem.Person_Id);

                    // After Execute returns, the list is refreshed again only when the version
                    // check on region option 221, with these flag values, returns true.
                    if (IS.Core.Data.GISGMPHelper.CheckVersionGisGmpFromVersionSmev(GetDAO<RegionOptionDAO>().Get(221).ValueData, false, true, false))
                     RefreshCollection();
                }
                else
                    _view.ShowMessage("Платеж не привязан к лицу!", MessageBoxButton.OK, MessageBoxImage.Stop);
            }
            else
                _view.ShowMessage("Платеж не выбран!", MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        #endregion

    }
}
