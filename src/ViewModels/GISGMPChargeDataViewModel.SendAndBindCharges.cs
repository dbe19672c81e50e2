/*
 * Handles the charge grid's commands for sending GIS GMP charges through a SMEV agent, requesting
 * payments for charges, and binding, rebinding or unbinding charges to a person. The rows to act
 * on come from the checked rows of DataCollection's source list, with SelectedItem used when
 * nothing is checked. The send paths re-read each charge through its own UnitOfWork and work out
 * whether its EPGU statement has reached an end status. Only when it has not do they pass
 * AddCharge a CreateEpguStatus8WithSend callback wrapping GISGMPChargeDAO.SetStatusWaitForPayment.
 * The binding commands share one pipeline: GetCheckedCharges, then CheckChargesEpgu, then a
 * confirmation, then BindChargesToPerson or RebindCharges, and any empty step ends the command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using WinForms = System.Windows.Forms;
using System.Data;
using IS.Core.Data;
using IS.DaldeNia.BLL.AdministrativeViolation;
using IS.DaldeNia.BLL.Common;
using IS.DaldeNia.BLL.EPGU;
using IS.DaldeNia.BLL.GISGMP;
using IS.DaldeNia.BLL.NSI;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Domain.EPGU;
using IS.DaldeNia.DAL.AdministrativeViolation;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.DAL.EPGU;
using IS.DaldeNia.DAL.GISGMP;
using IS.DaldeNia.DAL.NSI;
using IS.DaldeNia.DAL.SMEV;
using IS.DaldeNia.Platform.Common;
using IS.DaldeNia.Platform.Common.Delegates;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.UI.Common;
using IS.DaldeNia.UI.Common.Helpers;
using IS.DaldeNia.UI.Common.ViewModels;
using IS.DaldeNia.UI.Common.WinForms;
using IS.DaldeNia.UI.GISGMP.Views;
using IS.DaldeNia.UI.GISGMP.WinForms;
using IS.DaldeNia.UI.NSI.WinForms;

namespace IS.DaldeNia.UI.GISGMP.ViewModels
{
    public partial class GISGMPChargeDataViewModel : AbstractDataViewModel<GISGMPChargeView, GISGMPChargeViewDAO, IGISGMPChargeRegisterDataWinForm>
    {
        #region Обработчик котроллера

        #region Формирование и отправка сообщений

        /// <summary>
        /// Сформировать и отправить начисление ГИС ГМП
        /// </summary>
        private void SendOneGISGMPCharge()
        {
            // Only the focused row is sent, so without a selection the command does nothing.
            if (SelectedItem == null)
            {
                return;
            }

            // Checked rows are not sent by this command: with more than one checked, the user is
            // only told that charges go one at a time, and sending continues with SelectedItem
            // alone.
            if (_view.VisibleChargesRows.Count(x => x.IsChecked) > 1)
            {
                MdiManager.ShowMessage("Обращаем Ваше внимание, что отправка начислений совершается строго по одному", @"Отправка начисления", MessageBoxButton.OK, MessageBoxImage.Information);
            }

            try
            {
                // The finally block restores the cursor even when the wrapped exception below
                // escapes this method.
                MdiManager.SetWaitCursor();

                var agent = GetSmevAgent();
                {
                    // The charge is re-read by Id through a separate unit of work, not taken from
                    // the grid row, and that unit of work is disposed when the block ends.
                    using (var context = new UnitOfWork())
                    {
                        try
                        {
                            var charge = new GISGMPChargeDAO(context).GetById(SelectedItem.Id);

                            // isFinish decides the callback: when the statement is in an end
                            // status for the current region, AddCharge gets null; otherwise it
                            // gets the SetStatusWaitForPayment callback.
                            var epguBll = new EPGUStatementViewBLL(Current.UserRights, context);
                            var epgu = epguBll.GetByPguId(charge.PguId);
                            var isFinish = epguBll.CheckEndStatus(epgu, Current.RegionCode);

                            // The version check with flags (true, false, false) selects this
                            // branch; every other GIS GMP version goes to the else branch below.
                            if (GISGMPHelper.CheckVersionGisGmpFromVersionSmev(GisGmpVersion, true, false, false))
                            {
                                // In this branch a charge already marked as sent is never resent;
                                // the user only gets a notice.
                                if (!charge.IsSended)
                                {
                                    // A false result from AddCharge produces the message telling
                                    // the user to press the send button again to check the
                                    // processing status.
                                    if (!agent.AddCharge(charge, isFinish ? null : new CreateEpguStatus8WithSend(GISGMPChargeDAO.SetStatusWaitForPayment)))
                                    {
                                        MdiManager.ShowMessage("Начисление отправлено на сервис ГИС ГМП, но пока не обработано." + Environment.NewLine +
                                                    "Для проверки статуса обработки повторно нажмите кнопку 'Отправить начисление'.",
                                                    @"Отправка начисления", MessageBoxButton.OK, MessageBoxImage.Information);
                                    }
                                }
                                else
                                {
                                    MdiManager.ShowMessage(@"Начисление уже отправлено на сервис ГИС ГМП." + Environment.NewLine,
                                                @"Отправка начисления", MessageBoxButton.OK, MessageBoxImage.Information);
                                }
                            }
                            else
                            {
                                // isWaiting blocks a resend when the status text contains "в
                                // обработке" and PackageDate is today or later. For example, a
                                // package dated yesterday leaves isWaiting false and the charge is
                                // sent again. A null PackageDate also sends.
                                var isWaiting = false;
                                if (charge.ChangeStatusText.Contains("в обработке"))
                                {
                                    if (charge.PackageDate != null)
                                    {
                                        if (charge.PackageDate.Value.Date >= DateTime.Now.Date)
                                        {
                                            _view.ShowMessage("Ожидайте получение ответа из СМЭВ 3.", MessageBoxButton.OK, MessageBoxImage.Information);
                                            isWaiting = true;
                                        }
                                    }
                                }

                                if (!isWaiting)
                                {
                                    // Unlike the first branch, the result of AddCharge is ignored
                                    // here, and the charge's IsSended flag is not checked.
                                    agent.AddCharge(charge, isFinish ? null : new CreateEpguStatus8WithSend(GISGMPChargeDAO.SetStatusWaitForPayment));
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // The wrapped exception carries the charge Id and leaves the method,
                            // so RefreshCollection below is skipped on failure.
                            throw new ApplicationException("Ошибка при отравке начисления №" + SelectedItem.Id, ex);
                        }
                    }
                }
                // The grid is refreshed only after a send attempt that threw no exception.
                RefreshCollection();
            }
            finally
            {
                MdiManager.SetDefaultCursor();
            }
        }

        /// <summary>
        /// Загрузить платежи и квитирования из начислений
        /// </summary>
        private void LoadGISGMPPaymentByCharge()
        {
            // These business objects use the shared _context, unlike the send methods, which open
            // their own UnitOfWork for each charge.
            var epguBll = new EPGUStatementViewBLL(Current.UserRights, _context);
            var paymentBll = new GISGMPPaymentBLL(Current.UserRights, _context, GetDAO<RegionOptionDAO>());

            // With no checked rows the method works on SelectedItem alone and returns; otherwise
            // it loops over every checked row and collects a single report.
            if ((DataCollection.SourceCollection as List<GISGMPChargeView>).Count(x => x.IsChecked) == 0)
            {
                #region Загрузка платежей из одного начисления

                if (SelectedItem != null)
                {
                    try
                    {
                        var agent = GetSmevAgent();
                        MdiManager.SetWaitCursor();

                        List<GISGMPQuittance> quittances;
                        List<GISGMPPayment> payments;
                        int numCreatedPayments;

                        var epgu = epguBll.GetByPguId(SelectedItem.PguId);
                        var isFinish = epguBll.CheckEndStatus(epgu, Current.RegionCode);
                        // Only payments are requested (loadPayments true, loadQuittances false).
                        // The results come back through the out lists and the count of newly
                        // created payments.
                        paymentBll.LoadGISGMPPaymentByCharge(null, null, SelectedItem.BillSupplierBillID, isFinish,
                                                            out quittances, out payments, out numCreatedPayments,
                                                            loadPayments: true, loadQuittances: false);

                        // When region option 70 holds "1", or the version check with flags (false,
                        // true, false) passes, the user is only told to wait for a reply and no
                        // counts are shown.
                        if (GetDAO<RegionOptionDAO>().Get(70).ValueData == "1"
                            || GISGMPHelper.CheckVersionGisGmpFromVersionSmev(GisGmpVersion, false, true, false))
                        {
                            _view.ShowMessage("Запрос платежей завершен. Ожидайте получение ответа.", MessageBoxButton.OK, MessageBoxImage.Information);

                        }
                        else if (GISGMPHelper.CheckVersionGisGmpFromVersionSmev(GisGmpVersion, true, false, false))
                        {
                            // Only the (true, false, false) version shows loaded counts. A null
                            // list counts as zero, so the message never dereferences null.
                            if (payments == null || payments.Count == 0)
                            {
                                _view.ShowMessage("Платежи по начислению отсутствуют.", MessageBoxButton.OK, MessageBoxImage.Information);
                            }
                            else
                            {
                                _view.ShowMessage(string.Format("Загружено {0} платежей и {1} квитанций по начислению №{2}. Создано новых платежей эксперта: {3}",
                                        payments == null ? 0 : payments.Count,
                                        quittances == null ? 0 : quittances.Count,
                                        SelectedItem.BillSupplierBillID, numCreatedPayments), MessageBoxButton.OK, MessageBoxImage.Information);
                            }
                        }
                        else
                        {
                            _view.ShowMessage("Запрос платежей завершен. Ожидайте получение ответа.", MessageBoxButton.OK, MessageBoxImage.Information);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors are reported with their message and not rethrown, so the refresh
                        // below still runs.
                        _view.ShowMessage("Ошибка при загрузке платежей и квитирований." + ex.Message, MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    finally
                    {
                        MdiManager.SetDefaultCursor();
                    }
                    // This runs after the finally block, so the grid refreshes whether or not the
                    // load succeeded.
                    RefreshCollection();
                    // The inspector query list is refreshed only for the (false, true, false)
                    // version, which is also the version that gets the "wait for reply" message
                    // above.
                    if (GISGMPHelper.CheckVersionGisGmpFromVersionSmev(GisGmpVersion, false, true, false))
                    {
                        RefreshGisGmpQueryForInspector();
                    }
                }

                #endregion

                // The return keeps the single-row path from falling into the batch loop below.
                return;
            }


            // The batch report gets one line for each checked charge. A failure on one charge
            // becomes a line of its own, and the loop goes on to the next charge.
            string loadChargesReport = "";
            MdiManager.SetWaitCursor();
            foreach (var currentCharge in (DataCollection.SourceCollection as List<GISGMPChargeView>).Where(x => x.IsChecked))
            {
                try
                {
                    List<GISGMPQuittance> quittances;
                    List<GISGMPPayment> payments;
                    int numCreatedPayments;
                    var epgu = epguBll.GetByPguId(currentCharge.PguId);
                    var isFinish = epguBll.CheckEndStatus(epgu, Current.RegionCode);
                    paymentBll.LoadGISGMPPaymentByCharge(null, null, currentCharge.BillSupplierBillID, isFinish, out quittances, out payments, out numCreatedPayments, loadPayments: true, loadQuittances: false);

                    // This is the same condition as in the single-row path. Matching charges add a
                    // "wait for reply" line and skip the count lines.
                    if (GetDAO<RegionOptionDAO>().Get(70).ValueData == "1"
                        || GISGMPHelper.CheckVersionGisGmpFromVersionSmev(GisGmpVersion, false, true, false))
                    {
                        loadChargesReport = loadChargesReport +
                            @"Запрос платежей по начислению " + currentCharge.BillSupplierBillID + " завершен. Ожидайте получение ответа." + Environment.NewLine;
                        continue;
                    }

                    // Unlike the single-row path, there is no separate version check here, so any
                    // charge not caught above reports either "no payments" or its counts.
                    if (payments == null || payments.Count == 0)
                    {
                        loadChargesReport = loadChargesReport + @"Платежи по начислению " + currentCharge.BillSupplierBillID + " отсутствуют." + Environment.NewLine;
                        continue;
                    }

                    // The null guards repeat the single-row message. Here payments is already
                    // known to be non-null and non-empty.
                    loadChargesReport = loadChargesReport + String.Format(@"Загружено {0} платежей и {1} квитанций по начислению №{2}. Создано новых платежей эксперта: {3}" + Environment.NewLine,
                        payments == null ? 0 : payments.Count,
                        quittances == null ? 0 : quittances.Count,
                        currentCharge.BillSupplierBillID, numCreatedPayments);
                }
                catch (Exception ex)
                {
                    loadChargesReport = loadChargesReport + "Ошибка при загрузке платежей и квитирований по начислению " + currentCharge.BillSupplierBillID + ": " + ex.Message + "." +
                        Environment.NewLine;
                }

            }
            // These two calls are not in a finally block. They still run after the loop because
            // every exception is caught inside each iteration.
            RefreshCollection();
            MdiManager.SetDefaultCursor();
            // Формируем и выводим общее сообщение для пользователя
            if (!string.IsNullOrWhiteSpace(loadChargesReport))
            {
                // The accumulated report is shown once, after all checked charges have been
                // processed.
                _view.ShowMessage(loadChargesReport, MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Отправить начисление ГИС ГМП
        /// </summary>
        private void SendGISGMPCharge()
        {
            try
            {
                MdiManager.SetWaitCursor();
                try
                {
                    // This command builds a new SMEVAgent directly instead of calling
                    // GetSmevAgent.
                    var agent = new SMEVAgent();
                    // Every row in the source list with IsSended false is sent, whether or not it
                    // is checked. ToList takes a snapshot of those rows before the loop starts.
                    foreach (var currentCharge in (DataCollection.SourceCollection as List<GISGMPChargeView>).Where(x => x.IsSended == false).ToList())
                    {
                        // Each charge gets its own unit of work, which is disposed after that
                        // charge is processed.
                        using (var context = new UnitOfWork())
                        {
                            try
                            {
                                var charge = new GISGMPChargeDAO(context).GetById(currentCharge.Id);

                                var epguBll = new EPGUStatementViewBLL(Current.UserRights, context);
                                var epgu = epguBll.GetByPguId(charge.PguId);
                                var isFinish = epguBll.CheckEndStatus(epgu, Current.RegionCode);

                                // The callback is chosen as in SendOneGISGMPCharge, and the result
                                // of AddCharge is ignored.
                                agent.AddCharge(charge, isFinish ? null : new CreateEpguStatus8WithSend(GISGMPChargeDAO.SetStatusWaitForPayment));
                            }
                            catch (Exception ex)
                            {
                                // The rethrow ends the loop at the first failing charge, so later
                                // unsent charges are not attempted in this call.
                                throw new ApplicationException("Ошибка при отравке начисления №" + currentCharge.Id, ex);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The outer catch shows one message for the failure, so the refresh below
                    // still runs.
                    MdiManager.ShowMessage("Произошли ошибки при отправке начислений.", ex);
                }
                RefreshCollection();
            }
            finally
            {
                MdiManager.SetDefaultCursor();
            }
        }

        #endregion

        #region Привязка начислений к субъекту

        /// <summary>
        /// Привязать начисления к субъекту
        /// </summary>
        private void BindChargesAndPerson()
        {
            // GetCheckedCharges shows its own "nothing selected" message, so an empty result here
            // just ends the command.
            var charges = GetCheckedCharges();
            if (charges.Count == 0)
            {
                return;
            }

            // The list is reduced to charges that have a PguId; an empty result means the user was
            // warned or declined to continue.
            charges = CheckChargesEpgu(charges);
            if (charges.Count == 0)
            {
                return;
            }

            // A null person means the selection dialog returned no one.
            var person = GetPerson();
            if (person == null)
            {
                return;
            }

            // An empty string means there is no GIS GMP identifier record for the person, and the
            // command stops without a message.
            var personIdentifier = GetPersonIdentifiersString(person);
            if (string.IsNullOrEmpty(personIdentifier))
            {
                return;
            }

            var chargesIdentifier = GetChargesIdentifiersString(charges);
            if (string.IsNullOrEmpty(chargesIdentifier))
            {
                return;
            }

            // The confirmation lists the distinct payer identifiers of the charges and the
            // person's identifiers. Any answer other than Yes cancels the bind.
            if (_view.ShowMessage("Идентификатор начислений:" + System.Environment.NewLine +
                chargesIdentifier + System.Environment.NewLine + System.Environment.NewLine +
                personIdentifier + System.Environment.NewLine + System.Environment.NewLine +
                "Выполнить привязку?", MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.Yes)
            {
                return;
            }

            BindChargesToPerson(charges, person);
        }

        /// <summary>
        /// Перепривязать начисления к субъектам
        /// </summary>
        private void RebindChargesToPersons()
        {
            var charges = GetCheckedCharges();
            if (charges.Count == 0)
            {
                return;
            }
            charges = CheckChargesEpgu(charges);
            if (charges.Count == 0)
            {
                return;
            }

            // The long-time warning appears only above 1000 charges. For example, 1500 charges
            // include it and exactly 1000 do not.
            if (_view.ShowMessage(string.Format(
                "Будет перепривязано {0} начислений.{1}{2}Вы уверены, что хотите перепривязать все начисления к лицам ? ",
                    charges.Count,
                    charges.Count > 1000 ? @" Это может занять длительное время." : "",
                    Environment.NewLine),
                MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.Yes)
            {
                return;
            }

            var progressForm = InitGisGmpChargesProgressForm(charges.Count);
            if (progressForm == null)
            {
                return;
            }

            // The rebind runs in this method's thread while the progress form is open, and the
            // form's interrupted flag is polled between charges.
            RebindCharges(charges, progressForm);

        }

        /// <summary>
        /// Отвязать начисления
        /// </summary>
        private void UnbindCharges()
        {
            var charges = GetCheckedCharges();
            if (charges.Count == 0)
            {
                return;
            }
            charges = CheckChargesEpgu(charges);
            if (charges.Count == 0)
            {
                return;
            }

            if (_view.ShowMessage(string.Format(
                "Будет произведена отвязка {0} начислений." + Environment.NewLine + "Выполнить отвязку?",
                    charges.Count),
                MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.Yes)
            {
                return;
            }

            // Passing null as the person unbinds the charges; BindChargesToPerson then clears the
            // person fields on each row.
            BindChargesToPerson(charges, null);
        }
        #endregion

        #region Локальные методы
        /// <summary>
        /// Проверить начисления ЕПГУ
        /// </summary>
        private List<GISGMPChargeView> CheckChargesEpgu(List<GISGMPChargeView> charges)
        {
            // If all charges lack a PguId, the user is warned and an empty list is returned. An
            // empty input also takes this path, because 0 equals 0.
            var chargesWithoutIdentifersCount = charges.Count(x => string.IsNullOrEmpty(x.PguId));
            {
                if (chargesWithoutIdentifersCount == charges.Count)
                {
                    _view.ShowMessage("У начислений отсутствуют идентификаторы ЕПГУ", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return new List<GISGMPChargeView>();
                }
            }
            // If only some charges lack a PguId, the user chooses whether to continue. For
            // example, with 5 charges of which 2 lack one, Yes returns the other 3 and No returns
            // an empty list.
            if (chargesWithoutIdentifersCount > 0)
            {
                if (_view.ShowMessage(string.Format(
                "У {0} начислений отсутствуют идентификаторы ЕПГУ.{1}Продолжить для остальных?",
                    chargesWithoutIdentifersCount, Environment.NewLine),
                MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.Yes)
                {
                    return new List<GISGMPChargeView>();
                }
            }
            return charges.Where(x => !string.IsNullOrEmpty(x.PguId)).ToList();
        }

        /// <summary>
        /// Получить начисления
        /// </summary>
        private List<GISGMPChargeView> GetCheckedCharges()
        {
            var charges = new List<GISGMPChargeView>();
            // Checked rows take precedence; the focused row is used only when nothing is checked.
            charges = (DataCollection.SourceCollection as List<GISGMPChargeView>).Where(x => x.IsChecked).ToList();
            if (charges.Count == 0 && SelectedItem != null)
            {
                charges.Add(SelectedItem);
            }

            if (charges.Count == 0)
            {
                // The warning is shown here so that callers can simply return on an empty list.
                _view.ShowMessage("Не выбраны начисления.", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            return charges;
        }

        /// <summary>
        /// Получить субъект
        /// </summary>
        private PersonView GetPerson()
        {
            PersonView person = null;

            // person is read right after Execute returns, so only an item passed to the callback
            // during Execute is seen; otherwise null is returned.
            new SelectedPersonDataWinForm().Execute(afterExecuteAction: item =>
            {
                person = item;
            });
            return person;
        }

        /// <summary>
        /// Получить строку с идентификаторами субъекта
        /// </summary>
        private string GetPersonIdentifiersString(PersonView person)
        {
            string personIdentifiersString = string.Empty;
            // The GIS GMP identifiers are looked up by the person's Id; with no record the method
            // returns an empty string, which the caller treats as a stop.
            var gisgmpPerson = GetDAO<GISGMPPaymentDAO>().GetPersonIdentifier(person.Id);
            if (gisgmpPerson != null)
            {
                string emptyIdentifier = "ОТСУТСТВУЕТ";
                // A natural person shows three identifiers, labelled passport, INN and SNILS; a
                // legal entity shows one INN/KPP identifier. Blank values are shown as
                // "ОТСУТСТВУЕТ".
                if (person.IsPhysical) //Для ФЛ
                {
                    var identifierPassportOrEmpty = !string.IsNullOrWhiteSpace(gisgmpPerson.GisgmpIdentityFL2) ? gisgmpPerson.GisgmpIdentityFL2 : emptyIdentifier;
                    var identifierTaxpayerOrEmpty = !string.IsNullOrWhiteSpace(gisgmpPerson.GisgmpIdentityFL1) ? gisgmpPerson.GisgmpIdentityFL1 : emptyIdentifier;
                    var snilsIdentifierOrEmpty = !string.IsNullOrWhiteSpace(gisgmpPerson.GisgmpIdentityFL3) ? gisgmpPerson.GisgmpIdentityFL3 : emptyIdentifier;
                    personIdentifiersString = "Идентификаторы владельца " + gisgmpPerson.Name + ":" + System.Environment.NewLine;
                    personIdentifiersString = personIdentifiersString + " По паспорту: " + identifierPassportOrEmpty + System.Environment.NewLine;
                    personIdentifiersString = personIdentifiersString + " По ИНН: " + identifierTaxpayerOrEmpty + System.Environment.NewLine;
                    personIdentifiersString = personIdentifiersString + " По СНИЛС: " + snilsIdentifierOrEmpty;
                }
                else//Для ЮЛ
                {
                    var identifierOrEmpty = !string.IsNullOrWhiteSpace(gisgmpPerson.GisgmpIdentityUL) ? gisgmpPerson.GisgmpIdentityUL : emptyIdentifier;
                    personIdentifiersString = "Идентификатор владельца " + gisgmpPerson.Name + ":" + System.Environment.NewLine;
                    personIdentifiersString = personIdentifiersString + " По ИНН и КПП: " + identifierOrEmpty;
                }
            }
            return personIdentifiersString;
        }
        /// <summary>
        /// Получить строку с идентификаторами начислений
        /// </summary>
        private string GetChargesIdentifiersString(List<GISGMPChargeView> charges)
        {
            // Grouping by UnifiedPayerIdentifier lists each distinct value once, one per line with
            // a leading space. For example, charges with identifiers A, A and B give " A" and " B"
            // on two lines.
            return string.Join(System.Environment.NewLine, charges.GroupBy(x => x.UnifiedPayerIdentifier).Select(x => @" " + x.Key));
        }

        /// <summary>
        /// Привязать начисления к субъекту
        /// </summary>
        private void BindChargesToPerson(List<GISGMPChargeView> charges, PersonView person)
        {
            GISGMPChargeDAO chargeDAO = GetDAO<GISGMPChargeDAO>();
            foreach (var charge in charges)
            {
                // The DAO writes the binding first, then the grid row's person name, number and Id
                // are copied from the person, or set to null when unbinding.
                chargeDAO.BindChargeToPerson(charge, person);
                charge.PersonName = person?.Name;
                charge.PersonNumber = person?.Number;
                charge.Person_Id = person?.Id;

                // The row refresh and both notifications run once for each charge, not once for
                // the whole batch.
                CollectionHelper.RefreshItem(DataCollection, charge);
                base.OnRefreshParent();
                base.OnCollectionRefreshed();
            }
        }

        /// <summary>
        /// Перепривязать начисления
        /// </summary>
        private void RebindCharges(List<GISGMPChargeView> charges, GISGMPProgressBarForm progressForm)
        {
            // numLoaded is the 1-based position of the current charge. The percentage uses integer
            // division: with 3 charges the bar goes 33, 66, 100.
            var numLoaded = 1;
            var numRebinded = 0;
            var interrupted = false;


            var dao = GetDAO<GISGMPChargeDAO>();
            foreach (var currentPayment in charges)
            {
                // The interrupt flag set by the form's button is checked before each charge, so
                // the charge in progress always completes.
                if (progressForm.interrupted)
                {
                    interrupted = true;
                    break;
                }
                progressForm.setFirstLabel("Начисление " + numLoaded.ToString() + " из " + charges.Count.ToString());
                progressForm.setFirstProgressBar(Convert.ToInt32((numLoaded * 100) / charges.Count));

                // Only charges for which RebindChargeToPerson returns true are counted as rebound.
                if (dao.RebindChargeToPerson(currentPayment))
                {
                    numRebinded++;
                }

                progressForm.setSecondLabel("Перепривязано " + numRebinded.ToString());
                numLoaded++;
            }

            // The final message says whether the run was interrupted and how many charges were
            // rebound up to that point.
            _view.ShowMessage(String.Format("Перепривязывание {0}. Перепривязано {1} начислений;",
                               interrupted ? "было прервано" : "успешно завершено",
                               numRebinded), MessageBoxButton.OK, MessageBoxImage.Information);

            // The button's caption changes from "Прервать" to "Закрыть" once the loop ends; the
            // form is left open.
            progressForm.btnInterruptClose.Text = "Закрыть";
            // DataCollection.Refresh is used here instead of RefreshCollection, then the same
            // parent and collection notifications are raised as in BindChargesToPerson.
            DataCollection.Refresh();
            base.OnRefreshParent();
            base.OnCollectionRefreshed();
        }

        /// <summary>
        /// Инициализация прогресс-бара перепривязки начислений
        /// </summary>
        private GISGMPProgressBarForm InitGisGmpChargesProgressForm(long itemsCount)
        {
            // The interrupted flag starts false, so the first check in RebindCharges lets the loop
            // begin.
            var progressForm = new GISGMPProgressBarForm()
            {
                interrupted = false
            };

            // Show is used rather than ShowDialog, so this method returns at once and
            // RebindCharges drives the labels and bar.
            progressForm.Show();
            // The labels start as "1 of N" and "rebound 0", matching the first text RebindCharges
            // writes for the first charge.
            progressForm.setFirstLabel("Начисление 1 из " + itemsCount.ToString());
            progressForm.setSecondLabel("Перепривязано 0");
            progressForm.btnInterruptClose.Text = "Прервать";
            progressForm.setFirstProgressBar(0);

            return progressForm;
        }
        #endregion
        #endregion
    }
}
