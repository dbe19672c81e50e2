/*
 * Lets the user pick a date range, a window length in minutes and which record kinds to load, then
 * pulls payments and quittances window by window. The constructor reads region options into the
 * static gisgmpVersion and chooses the period and the query count. btnOk_Click checks the input
 * against a limit of 100 queries and calls StartLoad. StartLoad either loops on the UI thread
 * through the form's LoadPayments, or hands a GISGMPPaymentLoader to backgroundWorker1. That
 * worker's progress reports at -1 carry messages, and its completion closes the form with
 * DialogResult.Yes. The loader reads gisgmpVersion to choose its final message, so a form must be
 * constructed before a loader runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms;
using IS.Core.Data;
using IS.DaldeNia.BLL.EPGU;
using IS.DaldeNia.BLL.GISGMP;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.DAL.GISGMP;
using IS.DaldeNia.DAL.SMEV;
using IS.DaldeNia.Platform.Common;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.UI.Common.WinForms;

namespace IS.DaldeNia.UI.GISGMP.WinForms
{
    public partial class LoadPaymentOnPeriodForm : AbstractWinForm
    {
        /// <summary>
        /// Static, filled by the constructor from region option 221 and read by
        /// GISGMPPaymentLoader.LoadPayments to pick its closing message; every new form overwrites
        /// it.
        /// </summary>
        public static string gisgmpVersion = string.Empty;
        /// <summary>
        /// Set only in the version-check branch of the constructor; otherwise it stays 0, so the
        /// limit checks in btnOk_Click then count only this run's windows.
        /// </summary>
        private int countQueries;

        public LoadPaymentOnPeriodForm()
        {
            InitializeComponent();

            // The default range is the last 24 hours.
            dtBeginDate.EditValueWithTime = DateTime.Now.AddDays(-1);
            dtEndDate.EditValueWithTime = DateTime.Now;
            // Stays No unless the background load completes, which sets Yes.
            DialogResult = DialogResult.No;
            using (var unitOfWork = new UnitOfWork(false))
            {
                var regionDAO = new RegionOptionDAO(unitOfWork);

                gisgmpVersion = regionDAO.Get(221).ValueData;
                var periodOption = regionDAO.Get(80).ValueData;
                // When this check passes, the period is forced to at least 60 minutes and locked,
                // and the remaining quota out of 100 is shown; otherwise the option value is used
                // as is and stays editable.
                if (GISGMPHelper.CheckVersionGisGmpFromVersionSmev(gisgmpVersion,
                    false, true, false)) //если актуальная версия ГИС
                {
                    if (!string.IsNullOrWhiteSpace(periodOption))
                    {
                        double minutes;
                        // An unparsable option leaves the editor at its designer default of 2.
                        if (double.TryParse(periodOption, out minutes))
                        {
                            // Example: option "30" gives 60, option "90" gives 90.
                            edPeriod.Value = (decimal)minutes > 60 ? (decimal)minutes : 60;
                        }
                    }
                    else
                    {
                        edPeriod.Value = 60;
                    }

                    edPeriod.Enabled = false;
                    // Counts existing requests of this kind for the current inspector; btnOk_Click
                    // refuses to start once this reaches 100.
                    countQueries = new SMEVQuestionDAO(unitOfWork).GetCountQueryGisGmpRequest("ГИС ГМП Платежи(Период)", Current.Inspector_Id, true);
                    lcFreeQuery.Visible = true;
                    lcFreeQuery.Text = string.Format("Доступно запросов: {0}", 100 - countQueries);
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(periodOption))
                    {
                        double minutes;
                        if (double.TryParse(periodOption, out minutes))
                        {
                            edPeriod.Value = (decimal) minutes;
                        }
                    }
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {

                // At least one record kind must be chosen, since both flags are passed to the DAO
                // for every window.
                if (!cbQuittances.Checked && !cbPayments.Checked)
                {
                    ShowMessage("Не выбран тип записей для загрузки", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }

                if (countQueries >= 100)
                {
                    ShowMessage("Достигнут лимит необработанных запросов за период!", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }

                // Equal dates pass this check; the load loop then runs zero windows and reports
                // zero counts.
                if (dtBeginDate.EditValueWithTime.Value > dtEndDate.EditValueWithTime.Value)
                {
                    ShowMessage("Дата начала должна быть меньше Даты окончания", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                else
                {
                    var range = dtEndDate.EditValueWithTime.Value - dtBeginDate.EditValueWithTime.Value;

                    // Convert.ToInt32 rounds the decimal spin value to whole minutes.
                    var min = Convert.ToInt32(edPeriod.Value);

                    // Predicts how many windows the run will send. Example: 24 hours is 1440
                    // minutes; with a 60-minute period that is 24 windows, so with 80 queries
                    // already counted 104 ≥ 100 and the run is refused, while 70 gives 94 and it
                    // proceeds.
                    if (range.TotalMinutes / min + countQueries >= 100)
                    {
                        ShowMessage("Лимит необработанных запросов за период будет превышен! Измените даты или уменьшите период!", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return;
                    }
                    StartLoad();
                }
            }
            catch (System.Exception ex)
            {
                ShowMessage("Ошибка загрузки платежей из ГИС ГМП." + ExceptionHelper.GetFullMessage(ex), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Runs the windowed load inside backgroundWorker1's DoWork; the form sets its public
        /// fields before passing it as the worker argument, and it talks back only through
        /// ReportProgress.
        /// </summary>
        public class GISGMPPaymentLoader
        {
            private BackgroundWorker _worker = null;

            /// <summary>
            /// True only after CancelAsync on an attached worker; it is checked once per window, so
            /// a window already being loaded still finishes.
            /// </summary>
            private bool _totalstop
            {
                get
                {
                    if (_worker == null)
                        return false;

                    return _worker.CancellationPending;
                }
            }

            public void Start(BackgroundWorker worker, DoWorkEventArgs e)
            {
                _worker = worker;

                // A cancellation requested before any work marks the run as cancelled without
                // contacting the service.
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                LoadPayments();
            }

            /// <summary>
            /// Progress payload; the form's ProgressChanged handler reads log when the percentage
            /// is -1.
            /// </summary>
            public class LoaderState
            {
                public string caption;
                public string log;
            }

            public DateTime beginDate = DateTime.MinValue;
            public DateTime endDate = DateTime.MinValue;
            /// <summary>
            /// Window length in minutes; StartLoad always overwrites this default with the spin
            /// value.
            /// </summary>
            public double period = 1000000;
            public bool isLoadingPayments = true;
            public bool isLoadingQuittances = false;

            /// <summary>
            /// Percentage -1 marks a message rather than progress; the handler shows log in a
            /// message box on the UI thread.
            /// </summary>
            private void ShowMessage(string text)
            {
                _worker.ReportProgress(-1, new LoaderState { log = text });
            }

            private void LoadPayments()
            {
                try
                {
                    var agent = new SMEVAgent();
                    var smevQuestion = new SMEVQuestion();
                    // A failed version check throws, and the outer catch turns it into the only
                    // message of the run.
                    var operationRes = agent.CheckServiceVersion(ref smevQuestion);
                    if (!operationRes)
                        throw new ApplicationException(smevQuestion.ResultText);

                    var listNewAddedPayments = new List<GISGMPPayment>();
                    var listNewAddedQuittances = new List<GISGMPQuittance>();
                    int countNewAddedPayment = 0;
                    // Denominator of the progress percentage reported after each window.
                    double totalHours = (endDate - beginDate).TotalHours;

                    DateTime? dtStart = null;
                    var dtCurrent = beginDate;
                    var warnings = string.Empty;

                    using (var unitOfWork = new UnitOfWork(false))
                    {
                        while (dtCurrent < endDate)
                        {
                            // Returning here skips the final summary; RunWorkerCompleted still
                            // runs and closes the form.
                            if (_totalstop) return;

                            dtStart = dtCurrent;

                            // Each step advances by period minutes and clips the last window to
                            // endDate. Example: 10:00–12:30 with period 60 gives 10–11, 11–12 and
                            // 12–12:30.
                            dtCurrent = dtCurrent.AddMinutes(period);
                            if (dtCurrent > endDate)
                            {
                                dtCurrent = endDate;
                            }

                            try
                            {
                                var dao = new GISGMPPaymentDAO(unitOfWork);
                                List<GISGMPPayment> gisgmpPayments;
                                List<GISGMPCharge> gisgmpCharges;
                                List<GISGMPQuittance> gisgmpQuittances;
                                int countNewPayments;

                                var epguStatementViewBLL = new EPGUStatementViewBLL(Current.UserRights, unitOfWork);

                                dao.LoadGISGMPPayment(dtStart, dtCurrent, Current.Inspector_Id, out gisgmpCharges, out gisgmpQuittances,
                                    out gisgmpPayments, out countNewPayments, isLoadingPayments, isLoadingQuittances);

                                // Each loaded charge is matched to its statement by PguId and
                                // checked for an end status before the DAO processes it.
                                if (gisgmpCharges != null)
                                {
                                    foreach (var gisgmpCharge in gisgmpCharges)
                                    {
                                        var epguStatementView = epguStatementViewBLL.GetByPguId(gisgmpCharge.PguId);
                                        var checkEndStatus = epguStatementViewBLL.CheckEndStatus(epguStatementView,
                                                                                                 Current.RegionCode, false);
                                        dao.CheckLoadPaymentByPeriodForEPGU(gisgmpCharge, null, checkEndStatus);
                                    }
                                }

                                listNewAddedPayments.AddRange(gisgmpPayments);
                                listNewAddedQuittances.AddRange(gisgmpQuittances);
                                countNewAddedPayment += countNewPayments;
                            }
                            catch (System.Exception ex)
                            {
                                // A failing window is recorded with its bounds and error text, and
                                // the loop moves on to the next window.
                                warnings += string.Format("Не удалось загрузить за период с {0:dd.MM.yyyy HH-mm} по {1:dd.MM.yyyy HH-mm}. {2}" + Environment.NewLine, dtStart, dtCurrent, ExceptionHelper.GetFullMessage(ex));
                            }

                            // Progress is the elapsed share of the range: after the first window
                            // of the example above, 100 × 1 / 2.5 = 40.
                            _worker.ReportProgress(Convert.ToInt32(100 * (dtCurrent - beginDate).TotalHours / totalHours), new LoaderState());
                            System.Windows.Forms.Application.DoEvents();
                        }
                    }

                    // When this version check passes, counts and warnings are reported, with
                    // warnings cut to 3400 characters plus "..."; otherwise only completion is
                    // reported, either asking the user to await the answer or followed by the
                    // warnings.
                    if (GISGMPHelper.CheckVersionGisGmpFromVersionSmev(gisgmpVersion, true, false, false))
                    {
                        ShowMessage(string.Format("Загружено {0} платежей и {1} квитанций за период. Создано новых платежей эксперта: {2}" +
                                                  Environment.NewLine + "{3}",
                                                  listNewAddedPayments == null ? 0 : listNewAddedPayments.Count,
                                                  listNewAddedQuittances == null ? 0 : listNewAddedQuittances.Count,
                                                  countNewAddedPayment, warnings.Length > 3400 ? warnings.Substring(0, 3400) + "..." : warnings));
                    }
                    else
                    {
                        ShowMessage(string.Format(
                        "Запрос платежей за период {0} - {1} завершен" +
                        (string.IsNullOrEmpty(warnings) ? ". Ожидайте получение ответа." : " с ошибкой." + Environment.NewLine + "{2}")
                        , beginDate, endDate, warnings));
                    }
                }
                catch (System.Exception ex)
                {
                    // Errors outside the per-window catch, such as the service check or the unit
                    // of work, end the run with their message.
                    ShowMessage(ExceptionHelper.GetFullMessage(ex));
                }
            }
        }
        #region Обработка формы
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // e.Argument is the loader passed by StartLoad through RunWorkerAsync.
            var worker = (BackgroundWorker)sender;
            ((GISGMPPaymentLoader)e.Argument).Start(worker, e);
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs whether the load finished, failed or was cancelled, since e is not inspected;
            // the form closes with DialogResult.Yes in each case.
            ChangeEnabled(true);
            DialogResult = DialogResult.Yes;
            Close();
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            var state = (GISGMPPaymentLoader.LoaderState)e.UserState;
            // -1 carries a LoaderState message from the loader; any other value is a percentage.
            if (e.ProgressPercentage == -1)
            {
                ShowMessage(state.log, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            progressBar.Position = e.ProgressPercentage;
        }

        private void ChangeEnabled(bool isEnabled)
        {
            // The checkboxes and Cancel stay active while loading.
            dtBeginDate.ReadOnly = !isEnabled;
            dtEndDate.ReadOnly = !isEnabled;
            btnOk.Enabled = isEnabled;
            edPeriod.Properties.ReadOnly = !isEnabled;
        }

        private void StartLoad()
        {
            ChangeEnabled(false);

            // Region 50 loads synchronously on the UI thread through the form's LoadPayments; that
            // path neither re-enables the controls nor closes the form. Every other region uses
            // the background loader.
            if (Current.RegionCode == 50)
            {
                LoadPayments(dtBeginDate.EditValueWithTime.Value, dtEndDate.EditValueWithTime.Value, Convert.ToInt32(edPeriod.Value), cbPayments.Checked, cbQuittances.Checked);
            }
            else
            {
                var loader = new GISGMPPaymentLoader
                {
                    beginDate = dtBeginDate.EditValueWithTime.Value,
                    endDate = dtEndDate.EditValueWithTime.Value,
                    period = Convert.ToInt32(edPeriod.Value),
                    isLoadingPayments = cbPayments.Checked,
                    isLoadingQuittances = cbQuittances.Checked
                };
                backgroundWorker1.RunWorkerAsync(loader);
            }
        }

        /// <summary>
        /// Synchronous counterpart of GISGMPPaymentLoader.LoadPayments, with the same windowing and
        /// per-charge checks. It has no service version check and no cancellation, records window
        /// warnings without exception text, and writes progress straight to the bar.
        /// </summary>
        private void LoadPayments(DateTime beginDate, DateTime endDate, int period, bool isLoadingPayments, bool isLoadingQuittances)
        {
            try
            {
                var agent = new SMEVAgent();

                List<GISGMPPayment> listNewAddedPayments = new List<GISGMPPayment>();
                List<GISGMPQuittance> listNewAddedQuittances = new List<GISGMPQuittance>();
                int countNewAddedPayment = 0;
                double totalHours = (endDate - beginDate).TotalHours;

                DateTime? dtStart = null;
                var dtCurrent = beginDate;
                var warnings = string.Empty;
                using (var unitOfWork = new UnitOfWork(false))
                {
                    while (dtCurrent < endDate)
                    {
                        dtStart = dtCurrent;

                        dtCurrent = dtCurrent.AddMinutes(period);
                        if (dtCurrent > endDate)
                        {
                            dtCurrent = endDate;
                        }

                        try
                        {
                            var dao = new GISGMPPaymentDAO(unitOfWork);
                            List<GISGMPPayment> gisgmpPayments;
                            List<GISGMPCharge> gisgmpCharges;
                            List<GISGMPQuittance> gisgmpQuittances;
                            int countNewPayments;

                            var epguStatementViewBLL = new EPGUStatementViewBLL(Current.UserRights, unitOfWork);

                            dao.LoadGISGMPPayment(dtStart, dtCurrent, Current.Inspector_Id, out gisgmpCharges, out gisgmpQuittances,
                                out gisgmpPayments, out countNewPayments, isLoadingPayments, isLoadingQuittances);

                            if (gisgmpCharges != null)
                            {
                                foreach (var gisgmpCharge in gisgmpCharges)
                                {
                                    var epguStatementView = epguStatementViewBLL.GetByPguId(gisgmpCharge.PguId);
                                    var checkEndStatus = epguStatementViewBLL.CheckEndStatus(epguStatementView,
                                        Current.RegionCode, false);
                                    dao.CheckLoadPaymentByPeriodForEPGU(gisgmpCharge, null, checkEndStatus);
                                }
                            }

                            listNewAddedPayments.AddRange(gisgmpPayments);
                            listNewAddedQuittances.AddRange(gisgmpQuittances);
                            countNewAddedPayment += countNewPayments;
                        }
                        catch (System.Exception)
                        {
                            warnings +=
                                string.Format("Не удалось загрузить за период с {0:dd.MM.yyyy HH-mm} по {1:dd.MM.yyyy HH-mm}." +
                                              Environment.NewLine, dtStart, dtCurrent);
                        }

                        ReportProgress(Convert.ToInt32(100 * (dtCurrent - beginDate).TotalHours / totalHours));
                        // DoEvents lets the UI thread repaint the bar and handle input between
                        // windows while this loop blocks it.
                        System.Windows.Forms.Application.DoEvents();
                    }
                }

                // The summary lists counts followed by any window warnings.
                ShowMessage(string.Format("Загружено {0} платежей и {1} квитанций за период. Создано новых платежей эксперта: {2}" + Environment.NewLine + warnings,
                    listNewAddedPayments == null ? 0 : listNewAddedPayments.Count, listNewAddedQuittances == null ? 0 : listNewAddedQuittances.Count, countNewAddedPayment));
            }

            catch (System.Exception ex)
            {
                ShowMessage(ex.GetFullMessage());
            }
        }

        private void ReportProgress(int progress)
        {
            // Called only from the synchronous path on the UI thread, so the bar is set directly
            // rather than through the worker.
            progressBar.Position = progress;
        }

        private void ShowMessage(string text)
        {
            ShowMessage(text, MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }



        #endregion

        private void LoadPaymentOnPeriodForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Asks a running loader to stop at its next window; because the designer enables
            // WorkerSupportsCancellation, this does not throw when no load is running.
            backgroundWorker1.CancelAsync();
        }
    }
}
