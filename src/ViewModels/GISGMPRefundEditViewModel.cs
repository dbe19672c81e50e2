/*
 * Backs the edit form for a payment refund application. On add, the constructor fills the refund
 * from a linked payment. On edit, it reloads that payment. In both cases it sets the payer fields
 * from the current inspectorate and loads the lookup lists the form binds to. Saving goes from
 * SaveAndExit to Save, which checks the amount and payee identifier, adjusts the status on edit,
 * validates, writes the record, assigns a refund number and, when IsSendGisGmp is set, sends the
 * refund through SMEVAgent. ChangeStatus is shared state read by the cancel flag, the enabled flag
 * and the save checks, while oldChangeStatus keeps its loaded value.
 */
#region directives
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.UI.Common.ViewModels;
using IS.DaldeNia.UI.Common;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.DAL.GISGMP;
using IS.DaldeNia.DAL.NSI;
using IS.DaldeNia.DAL.SMEV;
using IS.DaldeNia.Platform.Common;
using IS.DaldeNia.DAL;
using IS.DaldeNia.Core.Data.Consts;
using IS.DaldeNia.BLL;
using IS.Core.Data;
#endregion

namespace IS.DaldeNia.UI.GISGMP.ViewModels
{
    /// <summary>
    /// Модель представления для формы заявки на возврат платежа
    /// </summary>
    public class GISGMPRefundEditViewModel : AbstractEditViewModel<GISGMPRefund, GISGMPRefundDAO, IEditView>
    {
        #region private fields

        /// <summary>
        /// ChangeStatus as it was when the record was opened for editing; it stays null when
        /// adding. SaveAndExit compares against it and ChangeStatusBeforeSaving receives it.
        /// </summary>
        private string oldChangeStatus;

        #endregion

        #region properties

        /// <summary>
        /// The payment this refund belongs to: given by the caller on add, looked up by system
        /// identifier on edit. It may be null, and IsValidate then skips the amount limit.
        /// </summary>
        private GISGMPPaymentView GisgmpPaymentView { get; set; }

        public List<GISSGMPRefundHelper.BudgetLevel> ListBudgetLevel { get; set; }
        public List<GISSGMPRefundHelper.CashType> ListCashType { get; set; }
        public List<KBK> ListKBK { get; set; }
        public List<OKATO> ListOKATO { get; set; }
        public List<string> ListBIC { get; set; }
        /// <summary>
        /// Passed to each identifier helper in FillPersonIdentifier and to
        /// ChangeStatusBeforeSaving.
        /// </summary>
        private string GisGmpVersion { get; set; }

        /// <summary>
        /// When true, Save sends the refund after writing it; it is reset to false once sending
        /// succeeds.
        /// </summary>
        public bool IsSendGisGmp { get; set; }

        #endregion

        #region constructor
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="executeType">Тип действия с записью (добавление, изменение, 
        /// удаление, просмотр)</param>
        /// <param name="item">Объект</param>
        /// <param name="view">Представление</param>
        public GISGMPRefundEditViewModel(ExecuteType executeType, GISGMPRefund item, IEditView view, GISGMPPaymentView gisgmpPaymentView, object[] properties)
            : base(executeType, item, view)
        {
            // The lookup lists are loaded first because the add branch below matches the payment's
            // KBK and OKATO against them.
            ListKBK = GetDAO<KbkDAO>().GetAll();
            ListOKATO = GetDAO<OkatoDAO>().GetByInspectorateId(Current.Inspectorate_Id);
            // Only the codes from the bank directory are kept, as plain strings.
            ListBIC = GetDAO<BicDAO>().GetAll().Select(x => x.Code).ToList();
            // Region options 221 and 206 are read with Get(...).ValueData. If either option row is
            // absent, the constructor throws. The version is read first, as the payer identifier
            // below is built with it.
            GisGmpVersion = GetDAO<RegionOptionDAO>().Get(221L).ValueData;

            if(executeType == ExecuteType.Add)
            {
                GisgmpPaymentView = gisgmpPaymentView;

                if(gisgmpPaymentView != null)
                {
                    Model.RefundApplicationPaymentIdentificationDataTypeSystemIdentifier = gisgmpPaymentView.PaymentTypePaymentIdentificationDataTypeSystemIdentifier;
                    Model.RefundApplicationPurpose = gisgmpPaymentView.PaymentTypeBudgetIndexPurpose;
                    // The default amount is what remains unrefunded: for a payment of 1000 with
                    // 300 already refunded, it is 700.
                    Model.Money = (gisgmpPaymentView.Money - gisgmpPaymentView.RefundMoney);
                    Model.RefundPayeePayerName = gisgmpPaymentView.PersonName;

                    // Needs GisgmpPaymentView and GisGmpVersion set above. On failure it shows a
                    // warning and leaves the identifier null, so Save will try it again.
                    FillPersonIdentifier();

                    Model.Person_Id = gisgmpPaymentView.Person_Id;
                }

                Model.Inspector_Id = Current.Inspector_Id;
                Model.Inspectorate_Id = Current.Inspectorate_Id;
                Model.RefundDocDate = DateTime.Now;
                // New refunds start in status "1"; the IsCancelling setter also returns to it when
                // the cancel flag is cleared in add mode.
                Model.ChangeStatus = "1";

                // KBK is copied only when the payment's code exists in the list; otherwise it
                // keeps whatever value the model had.
                if (gisgmpPaymentView != null && ListKBK.Any(x => x.Code == gisgmpPaymentView.KBK))
                    Model.KBK = ListKBK.First(x => x.Code == gisgmpPaymentView.KBK).Code;
                // When there is no payment or its OKATO is not in the list, this falls back to the
                // active default entry, then to any active entry, then to null.
                if (gisgmpPaymentView != null && ListOKATO.Any(x => x.Code == gisgmpPaymentView.OKATO))
                    Model.OKATO = ListOKATO.First(x => x.Code == gisgmpPaymentView.OKATO).Code;
                else
                    Model.OKATO = (ListOKATO.FirstOrDefault(x => x.IsActive && x.IsDefault) ?? ListOKATO.FirstOrDefault(x => x.IsActive))?.Code;
            }
            else if(executeType == ExecuteType.Edit)
            {
                // Remembered before any edits, so SaveAndExit can recognise a record that was
                // already cancelled when opened.
                oldChangeStatus = Model.ChangeStatus;
                GisgmpPaymentView = new GISGMPPaymentViewDAO(_context).GetBySystemIdentifier(Model.RefundApplicationPaymentIdentificationDataTypeSystemIdentifier);

                if (GisgmpPaymentView != null)
                {
                    GisgmpPaymentView.RefundAmount = GisgmpPaymentView.RefundAmount - Model.RefundApplicationAmount;
                }
            }

            // A non-empty configured recipient replaces the inspectorate name only when option 206
            // is "1".
            if(GetDAO<RegionOptionDAO>().Get(206L).ValueData == "1"
                && !string.IsNullOrWhiteSpace(Options.Recipient))
            {
                Model.RefundPayerName = Options.Recipient;
            }
            else
            {
                Model.RefundPayerName = Current.Inspectorate.Name;
            }

            // The payer tax details always come from the current inspectorate, on add and on edit
            // alike, overwriting the stored values.
            Model.RefundPayerINN = Current.Inspectorate.INN;
            Model.RefundPayerKPP = Current.Inspectorate.KPP;
            Model.RefundPayerOGRN = Current.Inspectorate.OGRN;
            Model.Version = Current.VersionGISGMP;

            ListBudgetLevel = GISSGMPRefundHelper.listBudgetLevel;
            ListCashType = GISSGMPRefundHelper.listCashType;

            // Lets a change of the payee bank BIC look up the bank name and offer it.
            Model.PropertyChanged += Model_PropertyChanged;
        }

        #endregion

        #region private functions
        /// <summary>
        /// Builds the payee identifier from the payment's person and stores it upper-cased,
        /// returning false after a warning when the person lacks the needed data. A physical person
        /// uses the identity document when its number, type and type code are all present, and
        /// otherwise the driver licence. Any person that is not a PhysicalPerson is loaded as a
        /// juridical person and uses INN and KPP.
        /// </summary>
        private bool FillPersonIdentifier()
        {
            Person person = GetDAO<PersonDAO>().GetById(GisgmpPaymentView.Person_Id.Value);
            string paySource;
            // Passed unchanged to both physical-person identifier helpers.
            int documentPartnerCode = 643;

            if (person is PhysicalPerson)
            {
                // Reloaded through PhysicalPersonDAO; the result is cast to PhysicalPerson for the
                // document fields below.
                person = GetDAO<PhysicalPersonDAO>().GetById(person.Id);

                if (string.IsNullOrWhiteSpace(((PhysicalPerson)person).IdentityDocumentNumber) == true ||
                    ((PhysicalPerson)person).IdentityDocumentType == null ||
                    ((PhysicalPerson)person).IdentityDocumentType.Code == null)
                {
                    if(string.IsNullOrWhiteSpace(((PhysicalPerson)person).DriverLicense))
                    {
                        _view.ShowMessage("Отсутствует документ, удостоверяющий личность у владельца " + person.Fullname + "!", MessageBoxButton.OK, MessageBoxImage.Warning);
                        return false;
                    }

                    paySource = GISGMPHelper.GetPhysicalIdentifierDriverLicense(((PhysicalPerson)person).DriverLicense, documentPartnerCode, GisGmpVersion);
                }
                else
                    paySource = GISGMPHelper.GetPhysicalIdentifierDocument(((PhysicalPerson)person).IdentityDocumentNumber, ((PhysicalPerson)person).IdentityDocumentType.Code.Value,
                        documentPartnerCode, GisGmpVersion);

                // An empty result from either helper means the identifier could not be built.
                if (string.IsNullOrWhiteSpace(paySource) == true)
                {
                    _view.ShowMessage("Ошибка в формирование идентификатора владельца " + person.Fullname + "!", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return false;
                }
            }
            else
            {
                person = GetDAO<JuridicalPersonDAO>().GetById(person.Id);

                paySource = GISGMPHelper.GetJuridicalIdentifier(person.Inn, ((JuridicalPerson)person).Kpp, GisGmpVersion);

                if (string.IsNullOrWhiteSpace(paySource) == true)
                {
                    _view.ShowMessage("Отсутствует ИНН или КПП у владельца " + person.Fullname + "!", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return false;
                }
            }

            // Upper-cased so that letters in the source values are stored in one case.
            Model.RefundPayeePayerIdentifier = paySource.ToUpperInvariant();

            return true;
        }

        #endregion

        #region overpid functions

        /// <summary>
        /// Сохранить и закрыть форму
        /// </summary>
        protected override void SaveAndExit()
        {
            if (IsReadOnly == false)
            {
                // Blocks saving only when the record was cancelled on load and still is; clearing
                // the cancel flag first lets it save. In add mode oldChangeStatus is null, so this
                // never fires.
                if(oldChangeStatus == "3" && Model.ChangeStatus == "3")
                {
                    _view.ShowMessage("Запрещено изменять аннулированные возвраты." + Environment.NewLine + "Для изменения возврата снимите признак 'Аннулировано'.",
                        MessageBoxButton.OK, MessageBoxImage.Information);

                    return;
                }

                Save(true);
            }
        }

        /// <summary>
        /// Returns true only after the record has been written and, if requested, sent; every
        /// failure path shows a message and returns false.
        /// </summary>
        protected override bool Save(bool exit)
        {
            try
            {
                // The finally block restores the cursor on every return path, including
                // exceptions.
                MdiManager.SetWaitCursor();

                // Zero and negative amounts are rejected before any other check.
                if(Model.Money <= 0)
                {
                    _view.ShowMessage("Сумма должна быть больше 0!", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return false;
                }

                // A missing identifier is built here instead; the outcome of that attempt is
                // returned and the steps below are not reached.
                if(Model.RefundPayeePayerIdentifier == null)
                {
                    return FillPersonIdentifier();
                }

                if (_executeType == ExecuteType.Edit)
                {
                    // Runs before IsValidate, so validation sees the adjusted status.
                    GetDAO<GISGMPRefundDAO>().ChangeStatusBeforeSaving(Model, GisGmpVersion, oldChangeStatus);
                }

                if (IsValidate() == true)
                {
                    try
                    {
                        GetDAO<AutoCompleteDAO>().AddValue(ClientOptionManager.UseAutoCompleteInspector ? (long?)Current.Inspector_Id : null, Model.RefundBasisDocKind, AutoCompleteTypeConsts.RefundBasisDocKind, true);

                        // The first write gives the model its Id, which GetRefundId needs.
                        SaveChanges();

                        SMEVAgent agent = new SMEVAgent();

                        if (Model.RefundId == null)
                        {
                            // The refund number is derived from the record Id and the document
                            // date and stored with a second save; an existing number is kept.
                            Model.RefundId = agent.GetRefundId(Model.Id, Model.RefundDocDate.Value);
                            SaveChanges();
                        }

                        if (IsSendGisGmp == true)
                        {
                            try
                            {
                                SMEVQuestion question = new SMEVQuestion();

                                // The service version is checked first; on a mismatch its
                                // ResultText becomes the error message.
                                if (!agent.CheckServiceVersion(ref question))
                                {
                                    throw new ApplicationException(question.ResultText);
                                }

                                agent.AddRefund(Model);
                                MdiManager.ShowMessage("Возврат отправлен на сервис ГИС ГМП, но пока не обработан." + Environment.NewLine +
                                    "Ожидайте подтверждение.", "Отправка возврата", MessageBoxButton.OK, MessageBoxImage.Information);
                                // Cleared so that a later save does not send the same refund
                                // again.
                                IsSendGisGmp = false;
                            }
                            catch (Exception ex)
                            {
                                // The record is already saved at this point. This message reaches
                                // the user through the outer catch, and Save returns false.
                                throw new ApplicationException("Ошибка при отравке возврата №" + Model.RefundId + Environment.NewLine +
                                    "Вы можете сохранить возврат без отправки.", ex);
                            }
                        }

                        if (exit == true)
                        {
                            // The finished event carries only Id and RefundId, not the edited
                            // model.
                            RaiseExecutionFinishedEvent(new GISGMPRefund() { Id = Model != null ? Model.Id : 0, RefundId = Model.RefundId });
                        }

                        return true;
                    }
                    catch (Exception ex)
                    {
                        // Any failure in writing or sending ends up here, and the form stays open.
                        _view.ShowMessage("Невозможно сохранить запись: " + ExceptionHelper.GetFullMessage(ex), MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }

                return false;
            }
            finally
            {
                MdiManager.SetDefaultCursor();
            }
        }

        protected override bool IsValidate()
        {
            int code;

            // Rejects a refund that would push the total refunded past the payment: with a payment
            // of 1000 and 300 already refunded, 700 passes and 701 fails.
            if(GisgmpPaymentView != null && (Model.Money + GisgmpPaymentView.RefundMoney) > GisgmpPaymentView.Money)
            {
                _view.ShowMessage("Сумма возврата не может превышать сумму платежа!", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }

            // The budget level must parse as an integer that exists in the helper's list; text and
            // unknown codes both fail.
            if (int.TryParse(Model.BudgetLevel, out code) == false
                || (int.TryParse(Model.BudgetLevel, out code) == true
                    && GISSGMPRefundHelper.listBudgetLevel.Where(x => x.Code == code).FirstOrDefault() == null))
            {
                _view.ShowMessage("Уровень бюджета заполнен неправильно! Выберите значение из списка!", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }

            // The cash type follows the same rule, checked against the helper's cash type list.
            if (int.TryParse(Model.RefundApplicationСashType, out code) == false
                || (int.TryParse(Model.RefundApplicationСashType, out code) == true
                    && GISSGMPRefundHelper.listCashType.Where(x => x.Code == code).FirstOrDefault() == null))
            {
                _view.ShowMessage("Вид средств для осуществления возврата заполнен неправильно! Выберите значение из списка!", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }

            // Base validation runs only after both list checks pass.
            return base.IsValidate();
        }

        /// <summary>
        /// Form fields are disabled in view mode and while the refund is cancelled. The
        /// IsCancelling setter raises the change notification for this property.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                if (_executeType == ExecuteType.View)
                    return false;

                return !IsCancelling;
            }
        }

        public bool IsCancelling
        {
            get
            {
                // Status "3" is the only one reported as cancelled.
                if(Model.ChangeStatus == "3")
                    return true;
                else
                    return false;
            }
            // Clearing the flag chooses the status by context: "1" in add mode, "4" if the refund
            // was already sent, otherwise "2".
            set
            {
                if(Model != null)
                {
                    // Cancelling is refused for a never-sent refund still in status "1", and the
                    // model keeps its status.
                    if(value == true && Model.IsSended == false && Model.ChangeStatus == "1")
                    {
                        _view.ShowMessage("Запрещено аннулировать возврат до первой отправки в ГИС ГМП.",
                            MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                    else if (value == true)
                        Model.ChangeStatus = "3";
                    else if (_executeType == ExecuteType.Add)
                        Model.ChangeStatus = "1";
                    else if (Model.IsSended == true)
                        Model.ChangeStatus = "4";
                    else
                        Model.ChangeStatus = "2";
                }

                // Raised even when the change was refused, so a bound control reads the unchanged
                // status again.
                OnPropertyChanged("IsCancelling");
                OnPropertyChanged("IsEnabled");
            }
        }

        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Reacts only to a change of the BIC, and only when it is non-empty.
            if(e.PropertyName == GetPropertyName<GISGMPRefund, String>(x => x.RefundPayeePayerBankBik) &&
                string.IsNullOrWhiteSpace(Model.RefundPayeePayerBankBik) == false)
            {
                string bankName = GetDAO<BicDAO>().GetBankByCode(Model.RefundPayeePayerBankBik);

                // An empty bank name is filled in silently; an existing one is replaced only after
                // the user agrees.
                if(string.IsNullOrWhiteSpace(Model.RefundPayeePayerBankName))
                {
                    Model.RefundPayeePayerBankName = bankName;
                }
                else
                {
                    if(_view.ShowMessage(string.Format("Изменить наименование банка на \"{0}\"?", bankName), "Внимание", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        Model.RefundPayeePayerBankName = bankName;
                    }
                }
            }
        }

        #endregion
    }
}
