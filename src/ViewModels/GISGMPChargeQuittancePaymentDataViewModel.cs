/*
 * Shows a payer's charges as GISGMPChargeView rows and offers toolbar commands that work with the
 * GIS GMP service through SMEV. The constructor may receive a payer id and a payment identifier,
 * which switch on a filter before the first load. RefreshCollection reads every charge for
 * personId through Client and, when the filter is on, keeps only the charges tied to that payment
 * that still await quittance or are annulled. The three service commands act on SelectedItem, save
 * through a UnitOfWork or the shared _context, and reload the grid afterwards. GisGmpVersion is
 * read lazily from region option 221 and chooses which SMEV-flow messages are shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Consts;
using IS.DaldeNia.DAL.Common;
using IS.Core.Data;
using IS.DaldeNia.BLL.EPGU;
using IS.DaldeNia.DAL.GISGMP;
using IS.DaldeNia.Platform.Common.Delegates;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.BLL.GISGMP;
using IS.DaldeNia.DAL.SMEV;
using IS.DaldeNia.UI.Common;
using IS.DaldeNia.UI.Common.ViewModels;
using IS.DaldeNia.UI.Common.ViewModels.Controls;
using IS.DaldeNia.UI.GISGMP.Views;
using IS.DaldeNia.UI.GISGMP.WinForms;

namespace IS.DaldeNia.UI.GISGMP.ViewModels
{
    /// <summary>
    /// Binds GISGMPChargeViewDAO data to a view that implements IGISGMPQuittancePaymentEditWinForm.
    /// </summary>
    public class GISGMPChargeQuittancePaymentDataViewModel : AbstractDataViewModel<GISGMPChargeView, GISGMPChargeViewDAO, IGISGMPQuittancePaymentEditWinForm>
    {
        /// <summary>
        /// Идентификатор выбранного в поиске объекта
        /// </summary>
        private long? personId;

        /// <summary>
        /// Unfiltered result of the last Client.GetAllByPersonId call; the filtered rows are built
        /// from it on each refresh.
        /// </summary>
        private List<GISGMPChargeView> gisgmpChargesCollection;
        /// <summary>
        /// Compared, ignoring case under the current culture, with each charge's
        /// PaymentTypePaymentIdentificationDataTypeSystemIdentifier when the filter is on.
        /// </summary>
        private string uniquePaymentEdentifier;

        public GISGMPChargeQuittancePaymentDataViewModel(IGISGMPQuittancePaymentEditWinForm view, params object[] properties)
            : base(view)
        {
            // Built once per view model; CreateToolBar clears and refills its child commands on
            // every call.
            ColorGroupCommand = new MyGroupCommand
                                  {
                                      Caption = "",
                                      LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/palette_32.png"),
                                      SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons32/palette_32.png")
                                  };
            if (properties != null && properties.Length >= 1)
            {
                // A boxed long gives a value here and anything else gives null. For example,
                // properties {42L, "ABC"} sets personId 42, identifier "ABC" and turns the filter
                // on, while properties {"x"} leaves all three fields unset.
                var payment = properties[0] as long?;
                if (payment != null)
                {
                    personId = (long) properties[0];
                    this.uniquePaymentEdentifier = (string)properties[1];
                    // Assigns the field rather than the property, so the setter's reload does not
                    // run; the single load below runs instead.
                    this.isDisplayOnlyUnacknowledgeChargesByPayment = true;
                }
            }
            // Loads the initial rows once the payer and filter fields are in place.
            RefreshCollection();
        }

        private MyGroupCommand ColorGroupCommand;

        /// <summary>
        /// Backing field; it defaults to false, so a window opened without a payer id shows charges
        /// unfiltered.
        /// </summary>
        private bool isDisplayOnlyUnacknowledgeChargesByPayment;

        /// <summary>
        /// Выводить только неквитированные начисления по платежу
        /// </summary>
        public bool IsDisplayOnlyUnacknowledgeChargesByPayment
        {
            get { return isDisplayOnlyUnacknowledgeChargesByPayment; }
            set
            {
                // Setting the same value again does nothing. A change reloads and filters the
                // charges at once.
                if (isDisplayOnlyUnacknowledgeChargesByPayment != value)
                {
                    isDisplayOnlyUnacknowledgeChargesByPayment = value;

                    RefreshCollection();
                }

            }
        }

        /// <summary>
        /// Rebuilds the toolbar from scratch as a single BarModel, so repeated calls replace the
        /// commands instead of stacking them.
        /// </summary>
        protected override void CreateToolBar()
        {
            Bars.Clear();
            var barModel = new BarModel();
            Bars.Add(barModel);
            barModel.Commands.Add(ShowCommand);

            #region "Сервис ГИС ГМП"
            barModel.Commands.Add(SendOneGISGMPChargeCommand);
            barModel.Commands.Add(LoadGISGMPPaymentByChargeCommand);
            // The quittance status command is offered only for region codes 50, 2 and 26; other
            // regions get no such button.
            if (Current.RegionCode == 50 ||
                Current.RegionCode == 2 ||
                Current.RegionCode == 26)
                barModel.Commands.Add(RequestQuittanceChargeStatusCommand);

            #endregion

            barModel.Commands.Add(RefreshCommand);

            // The colour group only holds legend entries explaining row colours; it is cleared
            // first, so calling CreateToolBar again adds no duplicate entries.
            barModel.Commands.Add(ColorGroupCommand);
            ColorGroupCommand.Commands.Clear();
            ColorGroupCommand.Commands.Add(HasGISGMPCharge);
            ColorGroupCommand.Commands.Add(YellowColorCommand);
            ColorGroupCommand.Commands.Add(LightGrayColorCommand);
            ColorGroupCommand.Commands.Add(WhiteColorCommand);

            // Raised only after every command and legend entry has been added.
            OnToolbarCreated();
        }

        /// <summary>
        /// Обновить данные
        /// </summary>
        /// <param name="item"></param>
        protected override void RefreshCollection(GISGMPChargeView item)
        {
            // With no payer chosen, nothing is refreshed, so DataCollection keeps whatever it held
            // before. Otherwise the payer's charges are read anew on every refresh.
            if (personId != null)
            {
                // Reads from the data source on every refresh, so rows reflect changes saved by
                // the commands below.
                gisgmpChargesCollection = Client.GetAllByPersonId(personId);
                if (IsDisplayOnlyUnacknowledgeChargesByPayment)
                {
                    CollectionHelper.Refresh(DataCollection, gisgmpChargesCollection.Where(x =>
                    {
                        // A charge passes only if its payment identifier matches. Among matching
                        // charges, a blank status or NotQuittanced keeps it; any other status
                        // keeps it only when Annulment is true. Example: a matching charge with
                        // another status and Annulment null is dropped, and one with Annulment
                        // true is kept.
                        if (string.Equals(x.PaymentTypePaymentIdentificationDataTypeSystemIdentifier, uniquePaymentEdentifier, StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (!string.IsNullOrWhiteSpace(x.QuittanceStatusTextNew) && x.QuittanceStatusTextNew != GISGMPQuittanceStatusConsts.NotQuittanced)
                                return x.Annulment == true;
                            return true;
                        }
                        return false;
                    }).ToList(), item);
                }
                else
                CollectionHelper.Refresh(DataCollection, gisgmpChargesCollection, item);
            }
        }

        /// <summary>
        /// Legend entry whose colour comes from Options.HasGISGMPCharge rather than a fixed colour;
        /// each getter call creates a new command object.
        /// </summary>
        private MyParentCommand HasGISGMPCharge
        {
            get
            {
                return new MyParentCommand(MyParentCommandType.Link,
                                    null,
                                    Options.HasGISGMPCharge)
                {
                    Caption = "- Отправлено в ГИС ГМП"
                };
            }
        }

        /// <summary>
        /// Legend entry for yellow rows; a new command is built per access, like the other legend
        /// entries.
        /// </summary>
        private MyParentCommand YellowColorCommand
        {
            get
            {
                return new MyParentCommand(MyParentCommandType.Link,
                                    null,
                                    System.Drawing.Color.Yellow)
                {
                    Caption = "- Изменено и не отправлено в ГИС ГМП"
                };
            }
        }

        /// <summary>
        /// Legend entry for light grey rows.
        /// </summary>
        private MyParentCommand LightGrayColorCommand
        {
            get { 
                return new MyParentCommand(MyParentCommandType.Link,
                                    null,
                                    System.Drawing.Color.LightGray)
                                    {
                                        Caption = "- Аннулировано и отправлено в ГИС ГМП"
                                    };
            }
        }

        /// <summary>
        /// Legend entry for white rows.
        /// </summary>
        private MyParentCommand WhiteColorCommand
        {
            get { 
                return new MyParentCommand(MyParentCommandType.Link,
                                    null,
                                    System.Drawing.Color.White)
                                    {
                                        Caption = "- Не отправлено в ГИС ГМП"
                                    };
            }
        }
        #region ГИС ГМП

        /// <summary>
        /// Отправить начисление в ГИС ГМП
        /// </summary>
        private MyCommand SendOneGISGMPChargeCommand
        {
            get
            {
                // All three service commands are enabled by the same
                // UserHasRights<GISGMPCharge>("IN") check.
                return new MyCommand(SendOneGISGMPCharge,
                                        UserHasRights<GISGMPCharge>("IN"))
                {
                    Caption = "Отправить начисление",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/export_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons32/export_32.png")
                };
            }
        }

        /// <summary>
        /// Загрузить и квитировать платежи по единичному начислению
        /// </summary>
        private MyCommand LoadGISGMPPaymentByChargeCommand
        {
            get
            {
                return new MyCommand(LoadGISGMPPaymentByCharge,
                                        UserHasRights<GISGMPCharge>("IN"))
                {
                    Caption = "Загрузить платежи и квитанции по выбранному начислению",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/import_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons32/import_32.png")
                };
            }
        }

        /// <summary>
        /// Загрузить статус квитирования по единичному начислениию
        /// </summary>
        private MyCommand RequestQuittanceChargeStatusCommand
        {
            get
            {
                return new MyCommand(RequestGISGMPQuittanceChargeStatus,
                                        UserHasRights<GISGMPCharge>("IN"))
                {
                    Caption = "Загрузить статус квитирования",
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/document_gear_16.png"),
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/document_gear_32.png")
                };
            }
        }

        /// <summary>
        /// Версия сервиса ГИС ГМП
        /// </summary>
        public string GisGmpVersion
        {
            get
            {
                // The value is cached after the first non-empty read; if the option holds null or
                // an empty string, it is read again on every access.
                if (string.IsNullOrEmpty(_gisGmpVersion)) {
                    _gisGmpVersion = GetDAO<RegionOptionDAO>().Get(221).ValueData;
                }

                return _gisGmpVersion;
            }
        }

        private string _gisGmpVersion;


        /// <summary>
        /// Отправить начисления в ГИС ГМП
        /// </summary>
        private void SendOneGISGMPCharge()
        {
            // With no row selected, nothing is sent and the grid is not reloaded.
            if (SelectedItem == null) 
                return;

            // Region code 50 sends through a modal progress form in its own unit of work instead
            // of calling SMEVAgent directly.
            if (Current.RegionCode == 50)
            {
                using (var unitOfWork = new UnitOfWork())
                    try
                    {
                        var charge = new GISGMPChargeDAO(unitOfWork).GetById(SelectedItem.Id);
                        var epguBLL = new EPGUStatementViewBLL(Current.UserRights, unitOfWork);
                        var statement = epguBLL.GetByPguId(charge.PguId);
                        // When the statement is already in an end status, the callback passed on
                        // is null, so no status-update delegate is supplied; otherwise a
                        // CreateEpguStatus8WithSend wrapping
                        // GISGMPChargeDAO.SetStatusWaitForPayment goes with the charge.
                        var isEnd = epguBLL.CheckEndStatus(statement, Current.RegionCode, false);

                        var sendGISGMPChargeForm = new SendChargeProgressForm(charge, isEnd ? null : new CreateEpguStatus8WithSend(GISGMPChargeDAO.SetStatusWaitForPayment), GisGmpVersion);
                        sendGISGMPChargeForm.ShowDialog();
                    }
                    catch (Exception error)
                    {
                        // The error is rethrown with the selected charge id and the original
                        // exception kept as the inner exception; the reload below is then skipped.
                        throw new ApplicationException(string.Format("Ошибка при отравке начисления №{0}", (SelectedItem.Id)), error);
                    }
            }
            else
            {
                try
                {
                    // The wait cursor is restored in the finally block even when sending throws.
                    MdiManager.SetWaitCursor();
                    var agent = new SMEVAgent();
                    using (var unitOfWork = new UnitOfWork())
                        try
                        {
                            // Sends when the version check passes or the row's ChangeStatusText
                            // lacks "в обработке"; otherwise only a wait message is shown. When
                            // the version check passes, a charge still in processing may be sent
                            // again, which the message below relies on to re-check its status.
                            if (GISGMPHelper.CheckVersionGisGmpFromVersionSmev(GisGmpVersion) || !SelectedItem.ChangeStatusText.Contains("в обработке"))
                            {
                                var charge = new GISGMPChargeDAO(unitOfWork).GetById(SelectedItem.Id);
                                var epguBLL = new EPGUStatementViewBLL(Current.UserRights, unitOfWork);
                                var statement = epguBLL.GetByPguId(charge.PguId);
                                var isEnd = epguBLL.CheckEndStatus(statement, Current.RegionCode, false);
                                // A false result means the charge was accepted but not yet
                                // processed; a true result shows no message.
                                if (!agent.AddCharge(charge, isEnd ? null : new CreateEpguStatus8WithSend(GISGMPChargeDAO.SetStatusWaitForPayment)))
                                    if (GISGMPHelper.CheckVersionGisGmpFromVersionSmev(GisGmpVersion))
                                    {
                                        _view.ShowMessage(string.Format("Начисление отправлено на сервис ГИС ГМП, но пока не обработано.{0}Для проверки статуса обработки повторно нажмите кнопку 'Отправить начисление'.",Environment.NewLine),System.Windows.MessageBoxButton.OK,System.Windows.MessageBoxImage.Asterisk);
                                    }
                                    else
                                    {
                                        _view.ShowMessage(string.Format("Начисление отправлено на сервис ГИС ГМП, но пока не обработано.{0}Ожидайте получение ответа из СМЭВ 3.",Environment.NewLine), System.Windows.MessageBoxButton.OK,System.Windows.MessageBoxImage.Asterisk);
                                    }
                            } else
                            {
                                _view.ShowMessage("Ожидайте получение ответа из СМЭВ 3.", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                            }
                        }
                        catch (Exception error)
                        {
                            throw new ApplicationException(string.Format("Ошибка при отравке начисления №{0}", (SelectedItem.Id)), error);
                        }
                }
                finally
                {
                    MdiManager.SetDefaultCursor();
                }
                    
            }
            // Reached after either path unless an exception was rethrown.
            RefreshCollection();
        }

        /// <summary>
        /// Загрузить платежи по единичному начислениию.
        /// </summary>
        private void LoadGISGMPPaymentByCharge()
        {
            if (SelectedItem == null)
                return;

            try
            {
                MdiManager.SetWaitCursor();
                // Uses the shared _context instead of a local UnitOfWork, unlike the other two
                // commands.
                var epguBLL = new EPGUStatementViewBLL(Current.UserRights, _context);
                var gisgmpPaymentBll = new GISGMPPaymentBLL(Current.UserRights, _context, GetDAO<RegionOptionDAO>());
                List<GISGMPQuittance> receivedQuittanceCollection;
                List<GISGMPPayment> receivedPaymentCollection;
                int countPaymetsCreateExpert;

                var statement = epguBLL.GetByPguId(SelectedItem.PguId);
                var isEnd = epguBLL.CheckEndStatus(statement, Current.RegionCode, false);

                // Payments are requested by the selected row's BillSupplierBillID; the results and
                // the count of new expert payments come back through out parameters.
                gisgmpPaymentBll.LoadGISGMPPaymentByCharge(null, null, SelectedItem.BillSupplierBillID, isEnd, out receivedQuittanceCollection, out receivedPaymentCollection, out countPaymetsCreateExpert,
                    true, false); //Отправить запрос платежей ГИС ГМП по начислению

                // Reloaded before the message so the grid is already updated while the dialog is
                // open.
                RefreshCollection();

                // If region option 70 equals "1", or option 221 passes the version check with
                // these flags, only a wait message is shown. Option 221 is read directly here, not
                // through the cached GisGmpVersion. Counts are reported only when GisGmpVersion
                // passes the default check.
                if (GetDAO<RegionOptionDAO>().Get(70).ValueData == "1" || GISGMPHelper.CheckVersionGisGmpFromVersionSmev(GetDAO<RegionOptionDAO>().Get(221).ValueData, false, true))
                    _view.ShowMessage("Запрос платежей завершен. Ожидайте получение ответа.",
                    System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Asterisk);
                else if (GISGMPHelper.CheckVersionGisGmpFromVersionSmev(GisGmpVersion))
                {
                    // An empty or null payment list gives a short message; otherwise the counts
                    // are shown, with a null quittance list counted as 0.
                    if (receivedPaymentCollection == null || receivedPaymentCollection.Count == 0)
                    {
                        _view.ShowMessage(string.Format("Платежи по начислению отсутствуют."), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                    }
                    else
                    {
                        _view.ShowMessage(
                            string.Format("Загружено {0} платежей и {1} квитанций по начислению №{2}. Создано новых платежей эксперта: {3}",
                                (receivedPaymentCollection == null ? 0 : receivedPaymentCollection.Count),
                                (receivedQuittanceCollection == null ? 0 : receivedQuittanceCollection.Count),
                                (SelectedItem.BillSupplierBillID), countPaymetsCreateExpert),
                            System.Windows.MessageBoxButton.OK,
                            System.Windows.MessageBoxImage.Asterisk);
                    }
                }else
                    _view.ShowMessage("Запрос платежей завершен. Ожидайте получение ответа.",
                    System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Asterisk);
            }
            catch (Exception error)
            {
                // Unlike the other commands, errors here are shown to the user and not rethrown,
                // so the reload below still runs.
                _view.ShowMessage("Ошибка при загрузке платежей и квитирований." + error.Message,
                            System.Windows.MessageBoxButton.OK,
                            System.Windows.MessageBoxImage.Error);

            }
            finally
            {
                MdiManager.SetDefaultCursor();
            }

            RefreshCollection();
        }

        /// <summary>
        /// Запрос статуса квитирования у выбранного начисления.
        /// </summary>
        private void RequestGISGMPQuittanceChargeStatus()
        {
            if (SelectedItem == null) 
                return;

            try
            {
                MdiManager.SetWaitCursor();
                var agent = new SMEVAgent();
                using (var unitOfWork = new UnitOfWork())
                    try
                    {
                        var charge = new GISGMPChargeDAO(unitOfWork).GetById(SelectedItem.Id);
                        // Element 0 is parsed as a byte status and element 1 as an
                        // invariant-culture decimal residue; missing elements leave those fields
                        // unchanged, and SaveChanges runs either way. Example: ["2", "150.50"]
                        // sets QuittanceStatus 2 and DutyResidueSum 150.50.
                        var response = agent.RequestChargeQuittanceStatus(charge);
                        if (response.Count > 0)
                            charge.QuittanceStatus = byte.Parse(response[0]); //Статус квитирования начисления
                        if (response.Count > 1)
                            charge.DutyResidueSum =
                                decimal.Parse(response[1], System.Globalization.NumberFormatInfo.InvariantInfo);
                            //Остаток непогашенной задолженности по начислению.
                        unitOfWork.SaveChanges();
                    }
                    catch (Exception error)
                    {
                        // A parse or service failure is wrapped with the charge id; nothing is
                        // saved, because SaveChanges is not reached.
                        throw new ApplicationException(
                            string.Format("Ошибка при загрузке статуса квитирования начисления №{0}", (SelectedItem.Id)),
                            error);
                    }
            }
            finally
            {
                MdiManager.SetDefaultCursor();
            }

            // Runs only when the request and save succeeded.
            RefreshCollection();
        }


        #endregion
    }
}
