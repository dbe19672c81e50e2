/*
 * Runs the GIS GMP operations behind the charge screen: rebinding payments to persons, loading
 * charges for a payer, requesting quittance statuses, creating a known payment from a charge,
 * loading and sending the service catalog, and resending or cancelling a charge. Most commands
 * follow one pattern. They set the wait cursor and obtain an SMEVAgent, either directly or through
 * GetSmevAgent, which checks the service version first. They open a UnitOfWork, wrap failures in
 * ApplicationException, restore the default cursor in finally and then reload the affected
 * collection. Checked grid rows usually take precedence over the single selected row.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.DAL.GISGMP;
using IS.DaldeNia.DAL.Payment;
using IS.DaldeNia.DAL.SMEV;
using IS.DaldeNia.Platform.Common.Delegates;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.UI.Common;
using IS.DaldeNia.UI.Common.ViewModels;
using IS.DaldeNia.UI.GISGMP.Views;
using IS.DaldeNia.DAL.Operation;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.Platform.Common;
using IS.DaldeNia.BLL.EPGU;
using IS.DaldeNia.BLL.GISGMP;

namespace IS.DaldeNia.UI.GISGMP.ViewModels
{
    public partial class GISGMPChargeDataViewModel : AbstractDataViewModel<GISGMPChargeView, GISGMPChargeViewDAO, IGISGMPChargeRegisterDataWinForm>
    {
        /// <summary>
        /// Builds the work list from checked payments, falling back to SelectedGISGMPPayment when
        /// none are checked. After confirmation it calls RebindPayment once per payment while
        /// updating a progress form, then reports how many were rebound and reloads the payment
        /// collection.
        /// </summary>
        private void RebindPayments()
        {
            _view.RefreshPaymentGrid();
            
            List<GISGMPPaymentView> paymentList = new List<GISGMPPaymentView>();

            // Requires PaymentDataCollection's source to be a List<GISGMPPaymentView>; with any
            // other source the as-cast yields null and the foreach throws.
            foreach (GISGMPPaymentView item in ((PaymentDataCollection.SourceCollection) as List<GISGMPPaymentView>))
            {
                if (item.IsChecked)
                {
                    paymentList.Add(item);
                }
            }

            // The selected row is used only when no row is checked, so checked rows always win
            // over the selection.
            if (paymentList.Count == 0 && SelectedGISGMPPayment != null)
            {
                paymentList.Add(SelectedGISGMPPayment);
            }

            if (paymentList.Count == 0)
            {
                _view.ShowMessage("Не выбраны платежи.", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else if (_view.ShowMessage("Будет перепривязано " + paymentList.Count + " платежей." + (paymentList.Count > 1000 ? " Это может занять длительное время." : "") + " Вы уверены, что хотите перепривязать все платежи к лицам?", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
            {
                try
                {
                    GISGMPProgressBarForm progressBarFrom = new GISGMPProgressBarForm();
                    // The loop polls this flag before each payment, so an interruption takes
                    // effect between payments, never in the middle of one.
                    progressBarFrom.interrupted = false;
                    progressBarFrom.Show();

                    progressBarFrom.setFirstLabel("Платеж 1 из " + paymentList.Count);
                    progressBarFrom.setSecondLabel("Перепривязано 0");
                    progressBarFrom.btnInterruptClose.Text = "Прервать";

                    progressBarFrom.setFirstProgressBar(0);

                    int count = 1;
                    int result = 0;

                    bool interrupted = false;

                    foreach (GISGMPPaymentView currentGISGMPPayment in paymentList)
                    {
                        if (progressBarFrom.interrupted)
                        {
                            interrupted = true;
                            break;
                        }

                        progressBarFrom.setFirstLabel("Платеж " + count + " из " + paymentList.Count);
                        // Integer percentage computed before division, e.g. payment 3 of 8 gives
                        // 300 / 8 = 37, and the last payment always gives 100.
                        progressBarFrom.setFirstProgressBar(Convert.ToInt32(count * 100 / paymentList.Count));

                        // Only payments for which RebindPayment returns true are counted; a false
                        // result still advances the counter but not the rebound total.
                        if (GetDAO<GISGMPPaymentDAO>().RebindPayment(currentGISGMPPayment))
                        {
                            result++;
                        }

                        progressBarFrom.setSecondLabel("Перепривязано " + result);

                        count++;
                    }

                    if (interrupted)
                    {
                        _view.ShowMessage("Перепривязывание было прервано. Перепривязано " + result + " платежей.", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    else
                    {
                        _view.ShowMessage("Перепривязывание завершено успешно. Перепривязано " + result + " платежей.", MessageBoxButton.OK, MessageBoxImage.Information);
                    }

                    // The form stays open after the loop; only its button caption changes once the
                    // summary message is closed.
                    progressBarFrom.btnInterruptClose.Text = "Закрыть";

                    RefreshPaymentCollection(null);
                }
                catch (ApplicationException e)
                {
                    _view.ShowMessage("Невозможно перепривязать записи: " + ExceptionHelper.GetFullMessage(e), MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }
        #region Commands
        public void DataGridPaymentDoubleClick()
        {
            ShowGISGMPPaymeny();
        }

        public void DataGridQuittanceDoubleClick()
        {
            ShowQuittance();
        }

        public void DataGridRefundDoubleClick()
        {
            ShowRefund();
        }

        public void DataGridServiceCatalogDoubleClick()
        {
            ShowGISGMPServiceCatalog();
        }

        private void RefreshOperation()
        {
            this.RefreshOperationCollection(null);
        }

        private void RefreshPayment()
        {
            this.RefreshPaymentCollection(null);
        }

        /// <summary>
        /// Each All* command clears one grid's inspectorate filter property and then reloads that
        /// grid's collection.
        /// </summary>
        private void AllInspectorate()
        {
            Inspectorate = null;
            RefreshCollection(null);
        }

        private void AllInspectorateOperation()
        {
            InspectorateOperation = null;
            RefreshOperationCollection(null);
        }

        private void AllInspectoratePayment()
        {
            InspectoratePayment = null;
            RefreshPaymentCollection(null);
        }

        private void AllInspectorateQuittance()
        {
            InspectorateQuittance = null;
            RefreshQuittanceCollection();
        }

        private void AllInspectorateRefund()
        {
            InspectorateRefund = null;
            RefreshRefundCollection(null);
        }
        #endregion


        /// <summary>
        /// Does nothing without a selected charge. Requests charges by the selected item's
        /// UnifiedPayerIdentifier, passed as a one-element list, and reports the count
        /// RequestCharges returns.
        /// </summary>
        private void LoadGISGMPCharge()
        {
            if (SelectedItem != null)
            {
                try
                {
                    MdiManager.SetWaitCursor();
                    SMEVAgent smevAgent = new SMEVAgent();
                    using (UnitOfWork unitOfWork = new UnitOfWork())
                    {
                        try
                        {
                            int loadedCount = smevAgent.RequestCharges(new List<string> { SelectedItem.UnifiedPayerIdentifier });
                            MdiManager.ShowMessage(string.Format("Загружено {0} начислений по выбранному лицу. Информацию о начислениях смотрите в логах.", loadedCount));
                        }
                        catch (Exception e)
                        {
                            // Any failure is rethrown with the selected charge Id; the outer
                            // finally still restores the cursor.
                            throw new ApplicationException("Ошибка при загрузке начисления №" + SelectedItem.Id, e);
                        }
                    }
                }
                finally
                {
                    MdiManager.SetDefaultCursor();
                }
            }
        }

        /// <summary>
        /// Works in two modes. With no checked rows it refreshes the single selected charge and
        /// throws if that charge has expired. Otherwise it refreshes every checked, unexpired
        /// charge and shows a summary.
        /// </summary>
        private void RequestGISGMPQuittanceChargeStatus()
        {
            // With nothing checked and nothing selected, the else branch runs over zero checked
            // rows and still refreshes and shows a summary of 0, 0 and 0.
            if (((List<GISGMPChargeView>)DataCollection.SourceCollection).Where(x => x.IsChecked).Count() == 0 && SelectedItem != null)
            {
                // A charge counts as valid when BillValidUntil is null or strictly later than
                // today's date; a charge valid until today itself is treated as expired.
                if (SelectedItem.BillValidUntil > DateTime.Now.Date || SelectedItem.BillValidUntil == null)
                {
                    try
                    {
                        MdiManager.SetWaitCursor();
                        // This path runs the service version check through GetSmevAgent, while the
                        // batch path below creates its agent directly without that check.
                        SMEVAgent smevAgent = GetSmevAgent();
                        using (UnitOfWork unitOfWork = new UnitOfWork())
                        {
                            try
                            {
                                var dao = new GISGMPChargeDAO(unitOfWork);
                                GISGMPCharge currentGISGMPCharge = dao.GetById(SelectedItem.Id);
                                // The first result element becomes QuittanceStatus as a byte and
                                // the second becomes DutyResidueSum parsed with invariant culture,
                                // so "150.50" means 150.5. Missing elements leave the fields
                                // unchanged, and unparsable text throws into the catch below.
                                List<string> result = smevAgent.RequestChargeQuittanceStatus(currentGISGMPCharge);
                                if (result.Count > 0)
                                {
                                    currentGISGMPCharge.QuittanceStatus = byte.Parse(result[0]);
                                }
                                if (result.Count > 1)
                                {
                                    currentGISGMPCharge.DutyResidueSum = decimal.Parse(result[1], CultureInfo.InvariantCulture);
                                }
                                unitOfWork.SaveChanges();
                            }
                            catch (Exception e)
                            {
                                throw new ApplicationException("Ошибка при загрузке начисления №" + SelectedItem.Id, e);
                            }
                        }
                        RefreshCollection(null);
                    }
                    finally
                    {
                        MdiManager.SetDefaultCursor();
                    }
                }
                else
                {
                    // Thrown before the wait cursor is set, so there is nothing to restore.
                    throw new ApplicationException("Ошибка при загрузке начисления №" + SelectedItem.Id + ": Истек срок действия начисления");
                }
            }
            else
            {
                // numberOfItemsSend counts checked charges that were attempted, and
                // numberOfChargeNotSend holds the total checked; their difference is the expired
                // count. Example: 5 checked with 2 expired gives the summary 5, 3, 2.
                int numberOfItemsSend = 0;
                int numberOfChargeNotSend = ((List<GISGMPChargeView>)DataCollection.SourceCollection).Where(x => x.IsChecked).Count();
                foreach (GISGMPChargeView currentGISGMPCharge in (DataCollection.SourceCollection as List<GISGMPChargeView>))
                {
                    if (currentGISGMPCharge.IsChecked)
                    {
                        if (currentGISGMPCharge.BillValidUntil > DateTime.Now.Date || currentGISGMPCharge.BillValidUntil == null)
                        {
                            try
                            {
                                MdiManager.SetWaitCursor();
                                // Each charge gets its own agent and UnitOfWork, so each status
                                // update is saved independently of the others.
                                SMEVAgent smevAgent = new SMEVAgent();
                                using (UnitOfWork unitOfWork = new UnitOfWork())
                                {
                                    try
                                    {
                                        var dao = new GISGMPChargeDAO(unitOfWork);
                                        GISGMPCharge charge = dao.GetById(currentGISGMPCharge.Id);
                                        List<string> result = smevAgent.RequestChargeQuittanceStatus(charge);
                                        if (result.Count > 0)
                                        {
                                            charge.QuittanceStatus = byte.Parse(result[0]);
                                        }
                                        if (result.Count > 1)
                                        {
                                            charge.DutyResidueSum = decimal.Parse(result[1], CultureInfo.InvariantCulture);
                                        }
                                        unitOfWork.SaveChanges();
                                    }
                                    catch (Exception e)
                                    {
                                        // A failure on one charge leaves the loop and the method.
                                        // Charges already saved through their own units stay
                                        // saved, and the refresh and summary are skipped.
                                        throw new ApplicationException("Ошибка при загрузке начисления №" + currentGISGMPCharge.Id, e);
                                    }
                                }
                            }
                            finally
                            {
                                MdiManager.SetDefaultCursor();
                                // Incremented in finally, so the counter advances even when the
                                // attempt throws, though the exception then ends the method.
                                numberOfItemsSend++;
                            }
                        }
                    }
                }
                RefreshCollection(null);
                _view.ShowMessage(string.Format("Запрошены статусы квитирования для {0} начислений" + Environment.NewLine + "Обработано начислений: {1}" + Environment.NewLine + "Не обработано начислений (прошел срок действия): {2} ", numberOfChargeNotSend, numberOfItemsSend, numberOfChargeNotSend - numberOfItemsSend), MessageBoxButton.OK, MessageBoxImage.Information);

            }
            
        }


        /// <summary>
        /// Builds a fresh MyCommand on every get. Whether it is available comes from
        /// UserHasRights&lt;GISGMPCharge&gt; with the "IN" argument.
        /// </summary>
        private MyCommand CreatePaymentByGISGMPChargeCommand
        {
            get
            {
                return new MyCommand(CreatePaymentByGISGMPCharge, UserHasRights<GISGMPCharge>("IN"))
                    {
                        Caption = "Создать платеж по начислению"
                    };
            }
        }

        /// <summary>
        /// Needs a selected charge with a person attached, and either a quittance status of 0 or a
        /// bill status of 0. Each failed precondition shows its own message and creates nothing.
        /// </summary>
        private void CreatePaymentByGISGMPCharge()
        {
            if (SelectedItem != null)
            {
                if (SelectedItem.Person_Id!=null)
                {
                    if ((SelectedItem.QuittanceStatus != null && SelectedItem.QuittanceStatus == 0) || (SelectedItem.BillStatus != null && SelectedItem.BillStatus == 0))
                    {
                        // The charge is read through GetDAO, outside the UnitOfWork that creates
                        // and saves the new payment.
                        GISGMPCharge gisgmpCharge = GetDAO<GISGMPChargeDAO>().GetById(SelectedItem.Id);

                        using (UnitOfWork unitOfWork = new UnitOfWork())
                        {

                            IS.DaldeNia.Platform.Core.Data.KnownPayment knownPayment = new IS.DaldeNia.DAL.Payment.KnownPaymentDAO(unitOfWork).Create();
                            knownPayment.Inspectorate_Id = Current.Inspectorate_Id;
                            knownPayment.KBK = gisgmpCharge.KBK;
                            // The payment sum is the charge's Money minus DutyResidueSum when a
                            // residue is known, e.g. 1000 − 300 = 700; without a residue it is the
                            // full 1000.
                            knownPayment.MoneySum = gisgmpCharge.DutyResidueSum.HasValue ? gisgmpCharge.Money - gisgmpCharge.DutyResidueSum.Value : gisgmpCharge.Money;

                            if (!string.IsNullOrWhiteSpace(gisgmpCharge.OKATO))
                            {
                                // A blank charge OKATO skips the lookup; a code with no matching
                                // OKATO record leaves the payment's OKATO null.
                                knownPayment.OKATO = new OkatoDAO(unitOfWork).GetAll().Where(x => x.Code == gisgmpCharge.OKATO).FirstOrDefault();
                            }

                            knownPayment.PaymentGroup_Id = 3;
                            knownPayment.Person_Id = gisgmpCharge.Person_Id;
                            knownPayment.PaymentDocumentType_Id = 2;
                            knownPayment.PresentationDate = DateTime.Now;
                            knownPayment.PaymentDate = DateTime.Now;
                            // The payment number comes from DomainObject.GetNumber using the
                            // current region, inspectorate and workplace codes.
                            knownPayment.Number = DomainObject.GetNumber(Current.RegionCode, Current.InspectorateCode, Current.WorkplaceCode, 1).ToString();
                            knownPayment.Purpose = gisgmpCharge.BudgetIndexPurpose;
                            unitOfWork.SaveChanges();

                            _view.ShowMessage("Платеж по начислению ГИС ГМП успешно создан", MessageBoxButton.OK, MessageBoxImage.Information);
                        }
                    }
                    else
                    {
                        _view.ShowMessage("Ошибка при создании платежа. Перед созданием платежа необходимо отправить начисление в ГИС ГМП и загрузить статус квитирования.", MessageBoxButton.OK, MessageBoxImage.Stop);
                    }
                }
                else
                {
                    _view.ShowMessage("Ошибка при создании платежа. Запрещено создавать платеж по начислению, который создан из заявления ЕПГУ, до проведения операции по заявлению.", MessageBoxButton.OK, MessageBoxImage.Stop);
                }
            }
           
        }
        /// <summary>
        /// Loads the service catalog for the current region code and then reloads the catalog grid;
        /// an exception skips the reload but still restores the cursor.
        /// </summary>
        private void RequestGISGMPServiceCatalog()
        {
            try
            {
                MdiManager.SetWaitCursor();
                SMEVAgent smevAgent = new SMEVAgent();
                using (UnitOfWork unitOfWork = new UnitOfWork())
                {
                    try
                    {
                        smevAgent.RequestGISGMPServiceCatalog(Current.RegionCode);
                        MdiManager.ShowMessage("Каталог услуг загружен из ГИС ГМП.");
                    }
                    catch (Exception e)
                    {
                        throw new ApplicationException("Ошибка при загрузке каталога услуг", e);
                    }
                }
                RefreshServiceCatalogCollection();
            }
            finally
            {
                MdiManager.SetDefaultCursor();
            }
        }

        private void SendGISGMPServiceCatalog()
        {
            try
            {
                MdiManager.SetWaitCursor();
                SMEVAgent smevAgent = new SMEVAgent();
                using (UnitOfWork unitOfWork = new UnitOfWork())
                {
                    try
                    {
                        // Sends the grid's current source list as-is. The success message appears
                        // only when AddServiceCatalog returns true, and a false result passes
                        // silently to the refresh.
                        if (smevAgent.AddServiceCatalog(ServiceCatalogDataCollection.SourceCollection as List<GISGMPServiceCatalog>))
                        {
                            MdiManager.ShowMessage("Каталог услуг отправлен в ГИС ГМП");
                        }
                    }
                    catch (Exception e)
                    {
                        throw new ApplicationException("Ошибка при отравке каталога услуг", e);
                    }
                }
                RefreshServiceCatalogCollection();
            }
            finally
            {
                MdiManager.SetDefaultCursor();
            }
        }

        /// <summary>
        /// Creates an agent and verifies the service version before returning it. On failure it
        /// throws with the ResultText that CheckServiceVersion filled into the ref message.
        /// </summary>
        private SMEVAgent GetSmevAgent()
        {
            SMEVAgent smevAgent = new SMEVAgent();
            SMEVQuestion message = new SMEVQuestion(); ;
            if (!smevAgent.CheckServiceVersion(ref message))
            {
                throw new ApplicationException(message.ResultText);
            }
            return smevAgent;
        }

        /// <summary>
        /// The version check runs before the charge is loaded. An already-sent charge is resent
        /// only after the user confirms, and returning early still restores the cursor through
        /// finally.
        /// </summary>
        private void ReSendCharge()
        {
            if (SelectedItem == null)
                return;
            try
            {
                MdiManager.SetWaitCursor();
                SMEVAgent smevAgent = GetSmevAgent();
                using (UnitOfWork unitOfWork = new UnitOfWork())
                {
                    GISGMPCharge gisgmpCharge = new GISGMPChargeDAO(unitOfWork).GetById(SelectedItem.Id);
                    if (gisgmpCharge.IsSended && MdiManager.ShowMessage("Начисление уже отправлено на сервис ГИС ГМП." + Environment.NewLine + "Отправить заново?", "Отправка начисления", MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.Yes)
                        return;
                    string errors;
                    // GISGMPChargeCommand.ReSendCharge must succeed before anything is sent to the
                    // service; its error text is shown to the user and the send is abandoned.
                    if (!new GISGMPChargeCommand().ReSendCharge(gisgmpCharge.Id, out errors))
                    {
                        MdiManager.ShowMessage(errors, "Отправка начисления", MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }
                    EPGUStatementViewBLL epguBll = new EPGUStatementViewBLL(Current.UserRights, unitOfWork);
                    EPGUStatementView currentEPGUStatement = epguBll.GetByPguId(gisgmpCharge.PguId);
                    // Finds the EPGU statement linked by the charge's PguId and checks whether it
                    // has reached an end status for the current region.
                    bool isFinish = epguBll.CheckEndStatus(currentEPGUStatement, Current.RegionCode);
                    // The callback SetStatusWaitForPayment is passed only while the statement is
                    // unfinished. The null is cast to CreateEpguStatus8WithSend so that both
                    // branches of the conditional share the delegate type.
                    smevAgent.AddCharge(gisgmpCharge, !isFinish ? GISGMPChargeDAO.SetStatusWaitForPayment : (CreateEpguStatus8WithSend)null);
                }
            }
            catch (Exception e)
            {
                // Every failure here, including a failed version check or command, is rethrown
                // with the selected charge Id, and the collection is not refreshed.
                throw new ApplicationException("Ошибка при отравке начисления №" + SelectedItem.Id, e);
            }
            finally
            {
                MdiManager.SetDefaultCursor();
            }
        }

        /// <summary>
        /// Аннулирование начисления ГИС ГМП
        /// </summary>
        private void Cancellation()
        {
            // Only SelectedItem is cancelled. When several visible rows are checked the user is
            // warned, but processing still covers just the selected charge.
            if (SelectedItem == null)
                return;

            if ((_view.VisibleChargesRows.Where(x => x.IsChecked)).Count() > 1)
            {
                MdiManager.ShowMessage("Обращаем Ваше внимание, что отправка начислений совершается строго по одному", "Отправка начисления", MessageBoxButton.OK, MessageBoxImage.Information);
            }

            try
            {
                MdiManager.SetWaitCursor();
                SMEVAgent smevAgent = GetSmevAgent();
                using (UnitOfWork unitOfWork = new UnitOfWork())
                {
                    try
                    {
                        string errors;
                        // Cancellation is prepared by GISGMPChargeCommand first. The charge is
                        // then reloaded in this unit and sent with the same callback rule as
                        // ReSendCharge.
                        if (new GISGMPChargeCommand().GISGMPChargeCancellation(SelectedItem.Id, out errors))
                        {
                            GISGMPCharge gisgmpCharge = new GISGMPChargeDAO(unitOfWork).GetById(SelectedItem.Id);

                            EPGUStatementViewBLL epguBll = new EPGUStatementViewBLL(Current.UserRights, unitOfWork);
                            EPGUStatementView currentEPGUStatement = epguBll.GetByPguId(gisgmpCharge.PguId);
                            bool isFinish = epguBll.CheckEndStatus(currentEPGUStatement, Current.RegionCode);
                            // A false result from AddCharge means the charge was sent but not yet
                            // processed, and the user is told to press send again to check its
                            // status.
                            if (!smevAgent.AddCharge(gisgmpCharge, !isFinish ? GISGMPChargeDAO.SetStatusWaitForPayment : (CreateEpguStatus8WithSend)null))
                                MdiManager.ShowMessage("Начисление отправлено на сервис ГИС ГМП, но пока не обработано." + Environment.NewLine + "Для проверки статуса обработки повторно нажмите кнопку 'Отправить начисление'.", "Отправка начисления", MessageBoxButton.OK, MessageBoxImage.Information);
                        }
                        else
                        {
                            MdiManager.ShowMessage(errors, "Аннулирование начисления", MessageBoxButton.OK, MessageBoxImage.Stop);
                        }
                    }
                    catch (Exception e)
                    {
                        // Wrapping here skips RefreshCollection, while the outer finally still
                        // restores the cursor.
                        throw new ApplicationException("Ошибка при отравке начисления №" + SelectedItem.Id, e);
                    }
                }
                RefreshCollection(null);
            }
            finally
            {
                MdiManager.SetDefaultCursor();
            }
        }
    }
}
