/*
 * View-model logic for the ГИС ГМП charge screen that works on the payment, charge, refund and
 * service-catalog grids through the shared `_view` and its collection views. The check and uncheck
 * helpers set `IsChecked` flags on the charge and payment rows. The payment unbind and
 * person-binding actions later read those flags, falling back to the selected row. The create,
 * edit and delete actions open `_view` forms or call DAOs, then reload the affected collection,
 * either directly or through a refresh callback passed to the form. Property setters turn
 * identity-document input into a search key, map an inspectorate with `Code` 0 to "no filter", and
 * trigger reloads. The pending-request labels are queued onto the WinForms UI thread.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using IS.Core.Data;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Domain.GISGMP;
using IS.DaldeNia.DAL.GISGMP;
using IS.DaldeNia.Platform.Common;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.UI.Common.ViewModels;
using IS.DaldeNia.UI.GISGMP.Views;
using IS.DaldeNia.UI.NSI.WinForms;
using IS.DaldeNia.DAL.SMEV;
using IS.DaldeNia.DAL.Operation;

namespace IS.DaldeNia.UI.GISGMP.ViewModels
{
    public partial class GISGMPChargeDataViewModel : AbstractDataViewModel<GISGMPChargeView, GISGMPChargeViewDAO,
                                                                 IGISGMPChargeRegisterDataWinForm>
    {
        /// <summary>
        /// Marks only the rows the view reports in `VisibleRows`, unlike `CheckAll`, which walks
        /// `PaymentDataCollection`; the table is then redrawn so the grid shows the new flags.
        /// </summary>
        private void CheckAllVissible()
        {
            _view.VisibleRows.ForEach(x => x.IsChecked = true);
            _view.UpdateDataTable();
        }

        /// <summary>
        /// Clears `IsChecked` on each payment in `PaymentDataCollection`; the unbind and bind
        /// actions below pick up whatever is still checked.
        /// </summary>
        private void UncheckAll()
        {
            foreach (GISGMPPaymentView charge in PaymentDataCollection)
            {
                charge.IsChecked = false;
            }
            _view.UpdateDataTable();
        }

        private void CheckAll()
        {
            foreach (GISGMPPaymentView charge in PaymentDataCollection)
            {
                charge.IsChecked = true;
            }
            _view.UpdateDataTable();
        }

        /// <summary>
        /// Charge-grid counterpart of `CheckAllVissible`, using `VisibleChargesRows` and redrawing
        /// the charges table instead of the payments table.
        /// </summary>
        private void CheckAllVissibleCharges()
        {
            _view.VisibleChargesRows.ForEach(x => x.IsChecked = true);
            _view.UpdateChargesDataTable();
        }

        /// <summary>
        /// Clears the flag on each charge in `DataCollection` and redraws the charges table.
        /// </summary>
        private void UncheckAllCharges()
        {
            foreach (GISGMPChargeView charge in DataCollection)
            {
                charge.IsChecked = false;
            }
            _view.UpdateChargesDataTable();
        }

        /// <summary>
        /// Sets the flag on each charge in `DataCollection`, then redraws the charges table.
        /// </summary>
        private void CheckAllCharges()
        {
            foreach (GISGMPChargeView charge in DataCollection)
            {
                charge.IsChecked = true;
            }
            _view.UpdateChargesDataTable();
        }

        /// <summary>
        /// Does nothing unless the view's `LoadPaymentOnPeriod` flag is set. It reloads payments
        /// and, when `GisGmpVersion` passes `CheckVersionGisGmpFromVersionSmev(…, false, true)`,
        /// also refreshes the pending-request labels. The next two methods have the same shape and
        /// differ only in the flag they test.
        /// </summary>
        private void LoadGISGMPPaymenyOnPeriod()
        {
            if (_view.LoadPaymentOnPeriod)
            {
                RefreshPayment();
                if (GISGMPHelper.CheckVersionGisGmpFromVersionSmev(GisGmpVersion, false, true))
                {
                    RefreshGisGmpQueryForInspector();
                }
            }
        }

        /// <summary>
        /// Same reload as the period variant, gated by `LoadPaymentOnPaymentId`.
        /// </summary>
        private void LoadGISGMPPaymenyOnPaymentId()
        {
            if (_view.LoadPaymentOnPaymentId)
            {
                RefreshPayment();
                if (GISGMPHelper.CheckVersionGisGmpFromVersionSmev(GisGmpVersion, false, true))
                {
                    RefreshGisGmpQueryForInspector();
                }
            }
        }

        /// <summary>
        /// Same reload as the period variant, gated by `LoadPaymentOnIdentityDocument`.
        /// </summary>
        private void LoadPaymentOnIdentityDocument()
        {
            if (_view.LoadPaymentOnIdentityDocument)
            {
                RefreshPayment();
                if (GISGMPHelper.CheckVersionGisGmpFromVersionSmev(GisGmpVersion, false, true))
                {
                    RefreshGisGmpQueryForInspector();
                }
            }
        }

        /// <summary>
        /// Opens the payment form read-only, passing a new `GISGMPPaymentView` that holds only the
        /// selected `Id` rather than the selected row object.
        /// </summary>
        private void ShowGISGMPPaymeny()
        {
            if (SelectedGISGMPPayment != null)
            {
                _view.EditGISGMPPayment.Execute(ExecuteType.View,
                                                new GISGMPPaymentView {Id = SelectedGISGMPPayment.Id});
            }
        }

        /// <summary>
        /// Two guards run before the charge form opens: a payment that already has a charge, and a
        /// payment with no `Person_Id`. Each shows a warning and stops. Otherwise the form is
        /// opened in Create mode with the payment as context and `RefreshPayment` as its callback.
        /// </summary>
        private void AddChargeGISGMPPayment()
        {
            if (SelectedGISGMPPayment != null)
            {
                if (SelectedGISGMPPayment.IsExistingChargeByThisPayment)
                {
                    _view.ShowMessage("По данному платежу уже создано начисление!", "Внимание", MessageBoxButton.OK,
                                      MessageBoxImage.Warning);
                    return;
                }
                if (!SelectedGISGMPPayment.Person_Id.HasValue)
                {
                    _view.ShowMessage("Начисление невозможно создать, так как платеж не привязан к лицу!", "Внимание",
                                      MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                _view.EditForm.Execute(ExecuteType.Create, null, RefreshPayment,
                                       SelectedGISGMPPayment);
            }
        }

        /// <summary>
        /// Callback for the charge form. Its argument is ignored, and only the row of whichever
        /// payment is selected when the callback runs is reloaded from the database by `Id`.
        /// </summary>
        private void RefreshPayment(GISGMPChargeView view)
        {
            RefreshPaymentCollectionByIdFromDb(SelectedGISGMPPayment.Id);
        }

        /// <summary>
        /// Loads a fresh copy of the payment by `Id` for the Update form. The whole payment
        /// collection is then reloaded once `Execute` returns, since no refresh callback is handed
        /// to the form.
        /// </summary>
        private void EditGISGMPPayment()
        {
            if (SelectedGISGMPPayment != null)
            {
                _view.EditGISGMPPayment.Execute(ExecuteType.Update,
                                                GetDAO<GISGMPPaymentViewDAO>().GetById(SelectedGISGMPPayment.Id));
                RefreshPaymentCollection(null);
            }
        }

        /// <summary>
        /// `CheckCanRights` compares the refund's inspectorate with the current user's inspectorate
        /// and `IsMain` flag. Only when it passes is a freshly loaded refund opened for editing,
        /// with `RefreshRefundCollection` run as the form's callback.
        /// </summary>
        private void EditGISGMPRefund()
        {
            if (SelectedGISGMPRefund != null)
            {
                // проверка прав на редактирование и удаление
                if (GISGMPHelper.CheckCanRights(SelectedGISGMPRefund.Inspectorate_Id,
                    Current.Inspectorate_Id, Current.IsMain))
                {
                    _view.GISGMPRefundEditForm.Execute(ExecuteType.Edit,
                                                       GetDAO<GISGMPRefundDAO>().GetById(SelectedGISGMPRefund.Id),
                                                       RefreshRefundCollection);
                }
                else
                {
                    _view.ShowMessage("Редактирование и удаление записей других инспекций запрещено.",
                        MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
            }
        }

        /// <summary>
        /// Uses the same rights check as editing. It deletes through the view DAO with a stub
        /// holding only the `Id`, then reloads refunds; there is no Yes/No prompt here.
        /// </summary>
        private void DeleteGISGMPRefund()
        {
            if (SelectedGISGMPRefund != null)
            {
                // проверка прав на редактирование и удаление
                if (GISGMPHelper.CheckCanRights(SelectedGISGMPRefund.Inspectorate_Id,
                    Current.Inspectorate_Id, Current.IsMain))
                {
                    GetDAO<GISGMPRefundViewDAO>().DeleteAndCommit(new GISGMPRefundView { Id = SelectedGISGMPRefund.Id });
                    RefreshRefundCollection();
                }
                else
                {
                    _view.ShowMessage("Редактирование и удаление записей других инспекций запрещено.",
                        MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
            }
        }

        /// <summary>
        /// `&amp;&amp;` short-circuits, so the confirmation prompt appears only when a payment is
        /// selected. Only `ApplicationException` from the delete is caught and shown with its full
        /// message; other exception types propagate to the caller.
        /// </summary>
        private void DeleteGISGMPPaymeny()
        {
            if ((SelectedGISGMPPayment != null)
                &&
                (_view.ShowMessage("Вы уверены, что хотите удалить запись?", MessageBoxButton.YesNo,
                                   MessageBoxImage.Warning)
                 == MessageBoxResult.Yes))
            {
                try
                {
                    GetDAO<GISGMPPaymentDAO>().DeleteAndCommit(new GISGMPPayment { Id = SelectedGISGMPPayment.Id });
                    RefreshPaymentCollection(null);
                }
                catch (ApplicationException appEx)
                {
                    _view.ShowMessage("Невозможно удалить запись. " + appEx.GetFullMessage(),
                                      MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }

        /// <summary>
        /// Same confirm-then-delete flow for a catalog entry. On `ApplicationException` only
        /// `ex.Message` is shown, not the full message chain used for payments.
        /// </summary>
        private void DeleteGISGMPServiceCatalog()
        {
            if ((SelectedGISGMPServiceCatalog != null)
                &&
                (_view.ShowMessage("Вы уверены, что хотите удалить запись", MessageBoxButton.YesNo,
                                   MessageBoxImage.Warning)
                 == MessageBoxResult.Yes))
            {
                try
                {
                    GetDAO<GISGMPServiceCatalogDAO>().DeleteAndCommit(new GISGMPServiceCatalog
                    {
                        Id = SelectedGISGMPServiceCatalog.Id
                    });
                    RefreshServiceCatalogCollection();
                }
                catch (ApplicationException ex)
                {
                    _view.ShowMessage(ex.Message, MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }

        /// <summary>
        /// Opens an empty Create form; the catalog grid reloads through the callback after the form
        /// finishes.
        /// </summary>
        private void CreateGISGMPServiceCatalog()
        {
            _view.GISGMPServiceCatalogEditForm.Execute(ExecuteType.Create, null, RefreshServiceCatalogCollection);
        }

        /// <summary>
        /// View mode passes no callback because nothing can change.
        /// </summary>
        private void ShowGISGMPServiceCatalog()
        {
            if (SelectedGISGMPServiceCatalog != null)
            {
                _view.GISGMPServiceCatalogEditForm.Execute(ExecuteType.View, SelectedGISGMPServiceCatalog, null);
            }
        }

        /// <summary>
        /// Update mode hands the selected catalog object itself to the form, not a reloaded copy,
        /// and reloads the catalog through the callback.
        /// </summary>
        private void EditGISGMPServiceCatalog()
        {
            if (SelectedGISGMPServiceCatalog != null)
            {
                _view.GISGMPServiceCatalogEditForm.Execute(ExecuteType.Update, SelectedGISGMPServiceCatalog,
                                                           RefreshServiceCatalogCollection);
            }
        }

        private void RefreshGISGMPServiceCatalog()
        {
            RefreshServiceCatalogCollection();
        }

        /// <summary>
        /// `RefreshPaymentGrid` runs before the `IsChecked` flags are read. Rows are gathered from
        /// `SourceCollection`, which must be a `List&lt;GISGMPPaymentView&gt;`; otherwise the `as`
        /// cast gives null and the `foreach` throws.
        /// </summary>
        private void UnbindPayments()
        {
            _view.RefreshPaymentGrid();
            List<GISGMPPaymentView> toUnbingPayments = new List<GISGMPPaymentView>();
            foreach (GISGMPPaymentView paymentCheck in (PaymentDataCollection.SourceCollection as List<GISGMPPaymentView>))
            {
                if (paymentCheck.IsChecked)
                {
                    toUnbingPayments.Add( paymentCheck);
                }
            }
            // With nothing checked, the current row stands in, so a single selected payment can be
            // unbound without ticking it.
            if ((toUnbingPayments.Count == 0) && (SelectedGISGMPPayment != null))
            {
                toUnbingPayments.Add(SelectedGISGMPPayment);
            }
            if (toUnbingPayments.Count == 0)
            {
                _view.ShowMessage("Не выбраны платежи.", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            // Passing null as the person id detaches each payment. The full collection is reloaded
            // afterwards rather than each row separately.
            toUnbingPayments.ForEach(paymentToUnbind => GetDAO<GISGMPPaymentDAO>().RebindPaymentBySetPersonId(paymentToUnbind, null));
            RefreshPaymentCollection(null);
        }

        /// <summary>
        /// Gathers payments exactly as `UnbindPayments` does, with the same fallback to the
        /// selected row and the same message when there are none.
        /// </summary>
        private void SelectPersonForPayments()
        {
            _view.RefreshPaymentGrid();
            List<GISGMPPaymentView> checkedPayments = new List<GISGMPPaymentView>();
            foreach (GISGMPPaymentView paymentCheck in (PaymentDataCollection.SourceCollection as List<GISGMPPaymentView>))
            {
                if (paymentCheck.IsChecked)
                {
                    checkedPayments.Add(paymentCheck);
                }
            }
            if ((checkedPayments.Count == 0) && (SelectedGISGMPPayment != null))
            {
                checkedPayments.Add(SelectedGISGMPPayment);
            }
            if (checkedPayments.Count == 0)
            {
                _view.ShowMessage("Не выбраны платежи.", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            string identityPayment = string.Empty;

            // Builds one indented line per distinct `PaymentTypePayerIdentifier`. For example,
            // payments with identifiers A, A and B give "  A\n  B", since grouping collapses the
            // duplicate.
            foreach(var x in checkedPayments.GroupBy(x => x.PaymentTypePayerIdentifier).ToList())
            {
                if (string.IsNullOrWhiteSpace(identityPayment))
                {
                    identityPayment = "  " + x.Key;
                }
                else
                {
                    identityPayment = identityPayment + "\n" + "  " + x.Key;
                }
            }

            // Opens the person picker in `SelectedList` mode. All binding happens inside the
            // callback, which receives the chosen person as `item`.
            new SelectedPersonDataWinForm()
                .Execute(Platform.Core.Data.Enum.DataFormExecuteType.SelectedList, item =>
            {
                var identityPersonPaymentMessage = string.Empty;


                // `personView` may be null. In that case all identifiers stay null, the label and
                // identity message stay empty, and the prompt lists only the payment identifiers.
                GISGMPPersonView personView = GetDAO<GISGMPPaymentDAO>().GetPersonIdentifier(item.Id);

                // The version check chooses between the `…201` identifier fields and the plain
                // ones for each of the four identifiers below.
                bool versionGisGmpCodeIdentity = GISGMPHelper.CheckVersionGisGmpFromVersionSmev(GisGmpVersion, false, true);

                string identityPersonFL1 = personView == null ? null : versionGisGmpCodeIdentity ? personView.GisgmpIdentityFL1201 : personView.GisgmpIdentityFL1;
                string identityPersonFL2 = personView == null ? null : versionGisGmpCodeIdentity ? personView.GisgmpIdentityFL2201 : personView.GisgmpIdentityFL2;
                string identityPersonFL3 = personView == null ? null : versionGisGmpCodeIdentity ? personView.GisgmpIdentityFL3201 : personView.GisgmpIdentityFL3;
                string identityPersonUL = personView == null ? null : versionGisGmpCodeIdentity ? personView.GisgmpIdentityUL201 : personView.GisgmpIdentityUL;

                string IdentityPersonLabel = string.Empty;

                if (personView != null)
                {
                    // `item` is cast to `PersonViewPlatform`, so any other item type throws here.
                    // A physical person gets three lines (passport from FL2, INN from FL1, СНИЛС
                    // from FL3); any other person gets one ИНН and КПП line from UL. A blank value
                    // prints as "ОТСУТСТВУЕТ".
                    if (((Platform.Core.Data.PersonViewPlatform) item).IsPhysical)
                    {
                        IdentityPersonLabel = string.Format("Идентификаторы владельца {0} :", personView.Name);
                        identityPersonPaymentMessage = "  По паспорту : " + (!string.IsNullOrWhiteSpace(identityPersonFL2) ? identityPersonFL2 : "ОТСУТСТВУЕТ") + "\n";

                        identityPersonPaymentMessage = identityPersonPaymentMessage + "  По ИНН : " +
                            (!string.IsNullOrWhiteSpace(identityPersonFL1) ? identityPersonFL1 : "ОТСУТСТВУЕТ") + "\n";
                        identityPersonPaymentMessage = identityPersonPaymentMessage + "  По СНИЛС : " +
                            (!string.IsNullOrWhiteSpace(identityPersonFL3) ? identityPersonFL3 : "ОТСУТСТВУЕТ") + "\n";
                    }
                    else
                    {
                        identityPersonPaymentMessage = "  По ИНН и КПП : " +
                            (!string.IsNullOrWhiteSpace(identityPersonUL) ? identityPersonUL : "ОТСУТСТВУЕТ") + "\n";

                        IdentityPersonLabel = string.Format("Идентификатор владельца {0}: ", personView.Name);
                    }
                }
                // Only a Yes answer binds. Each payment is rebound in the database, its in-memory
                // `PersonName`, `PersonNumber` and `Person_Id` are set to the chosen person, and
                // only that row is refreshed, instead of reloading the whole collection.
                if (this._view.ShowMessage(string.Format("Идентификатор платежей:\n{0} \n\n{1}\n{2}\nВыполнить привязку?", identityPayment, IdentityPersonLabel, identityPersonPaymentMessage), MessageBoxButton.YesNo, MessageBoxImage.Exclamation)
                    == MessageBoxResult.Yes)
                {
                    foreach (GISGMPPaymentView paymentToBind in checkedPayments)
                    {
                        GetDAO<GISGMPPaymentDAO>().RebindPaymentBySetPersonId(paymentToBind, item.Id);
                        paymentToBind.PersonName = item.Name;
                        paymentToBind.PersonNumber = item.Number;
                        paymentToBind.Person_Id = item.Id;
                        RefreshPaymentCollectionByItem(paymentToBind);
                    }
                }
                return;
            });
        }

        /// <summary>
        /// A non-null type also updates the search field's input mask through the view. Setting
        /// null only clears the field and leaves the mask as it was. No property-change
        /// notification is raised either way.
        /// </summary>
        public IdentityDocumentType SelectedIdentityType
        {
            get { return _selectedIdentityType; }
            set
            {
                if (value != null)
                {
                    _selectedIdentityType = value;
                    _view.UpdateMaskFindByIdentity();
                }
                else
                {
                    _selectedIdentityType = null;
                }
            }
        }

        /// <summary>
        /// A non-blank number is stored first, then sent to the view with a document code. If no
        /// code can be found, the view receives empty strings and the thrown `ApplicationException`
        /// is caught below and shown as a warning, while `_identityNumberFind` keeps the typed
        /// value. A blank value is stored and passed with an empty code and no normalisation.
        /// </summary>
        public string IdentityNumberFind
        {
            get { return _identityNumberFind; }
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    try
                    {
                        _identityNumberFind = value;
                        // Type code 99 is sent with the fixed document code "14" instead of one
                        // looked up through `GetGisGmpDocCodeByIdentityCode`.
                        if (SelectedIdentityType?.Code == 99)
                        {
                            // The typed number is normalised before searching: spaces, dashes and
                            // mask underscores go, then it is left-padded with '0' to 19
                            // characters. Example: "12 34-567890" becomes "1234567890", padded to
                            // "0000000001234567890".
                            _view.IdentityDocumentNumberEditValueChanged("14",
                                _identityNumberFind.Replace(" ", "").Replace("-", "").Replace("_", "").PadLeft(19, '0'));
                        }
                        else
                        {
                            // With no type selected, `docCode` is null, so the lookup is skipped
                            // and the error branch is taken.
                            int? docCode = SelectedIdentityType == null ? null : GISGMPHelper.GetGisGmpDocCodeByIdentityCode(SelectedIdentityType.Code.Value);
                            string docCodeStr = "";

                            if (docCode.HasValue)
                            {
                                // The `"{0:00}"` format pads the code to two digits: 4 becomes
                                // "04", while 21 stays "21".
                                docCodeStr = string.Format("{0:00}", docCode);
                                _view.IdentityDocumentNumberEditValueChanged(docCodeStr,
                                _identityNumberFind.Replace(" ", "").Replace("-", "").Replace("_", "").PadLeft(19, '0'));
                            }
                            else
                            {
                                _view.IdentityDocumentNumberEditValueChanged(docCodeStr, "");
                                throw new ApplicationException("Выбран недопустимый тип документа ГИС ГМП");
                            }
                        }
                    }
                    catch (ApplicationException appEx)
                    {
                        _view.ShowMessage(appEx.Message, MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
                else
                {
                    _identityNumberFind = value;
                    _view.IdentityDocumentNumberEditValueChanged("", _identityNumberFind);
                }
            }
        }

        /// <summary>
        /// Returns the collection view's current item cast to the payment type, or null when there
        /// is no current item. `Trace.Assert` reports an item of another type, and null is returned
        /// in that case too. The three selectors below follow the same pattern for their own
        /// collections.
        /// </summary>
        public virtual GISGMPPaymentView SelectedGISGMPPayment
        {
            get
            {
                if (PaymentDataCollection.CurrentItem != null)
                {
                    GISGMPPaymentView result = PaymentDataCollection.CurrentItem as GISGMPPaymentView;
                    Trace.Assert(result != null, "Объект коллекции имеет неверный тип.");
                    return result;
                }
                return null;
            }
        }

        /// <summary>
        /// Current quittance row, or null when there is none.
        /// </summary>
        public virtual GISGMPQuittanceView SelectedGISGMPQuittance
        {
            get
            {
                if (QuittanceDataCollection.CurrentItem != null)
                {
                    GISGMPQuittanceView result = QuittanceDataCollection.CurrentItem as GISGMPQuittanceView;
                    Trace.Assert(result != null, "Объект коллекции имеет неверный тип.");
                    return result;
                }
                return null;
            }
        }

        /// <summary>
        /// Current refund row, or null; the refund edit and delete actions test this for null
        /// before acting.
        /// </summary>
        public virtual GISGMPRefundView SelectedGISGMPRefund
        {
            get
            {
                if (RefundDataCollection.CurrentItem != null)
                {
                    GISGMPRefundView result = RefundDataCollection.CurrentItem as GISGMPRefundView;
                    Trace.Assert(result != null, "Объект коллекции имеет неверный тип.");
                    return result;
                }
                return null;
            }
        }

        /// <summary>
        /// Current catalog entry, or null; it is the object the edit, view and delete catalog
        /// actions pass on.
        /// </summary>
        public virtual GISGMPServiceCatalog SelectedGISGMPServiceCatalog
        {
            get
            {
                if (ServiceCatalogDataCollection.CurrentItem != null)
                {
                    GISGMPServiceCatalog result = ServiceCatalogDataCollection.CurrentItem as GISGMPServiceCatalog;
                    Trace.Assert(result != null, "Объект коллекции имеет неверный тип.");
                    return result;
                }
                return null;
            }
        }

        /// <summary>
        /// The setter raises `PropertyChanged` on every assignment, including the same value again,
        /// and reloads nothing by itself.
        /// </summary>
        public string OKTMOPaymentFilter
        {
            get { return _OKTMOPaymentFilter; }
            set
            {
                _OKTMOPaymentFilter = value;
                OnPropertyChanged(() => OKTMOPaymentFilter);
            }
        }

        /// <summary>
        /// `_view` must be a WinForms `Control`; otherwise the `as` cast is null and the call
        /// throws. The label update is queued onto the UI thread and this method returns at once.
        /// Each label read runs a fresh count query, so the payment text is queried twice. Any
        /// exception is swallowed, and labels already set before a failure keep their new text.
        /// </summary>
        public void RefreshGisGmpQueryForInspector()
        {
            (_view as System.Windows.Forms.Control).BeginInvoke(new Action(() =>
            {
                try
                {
                    _view.GetControlByName("labelQueryPaymentGisGmpCharge").Text = GisGmpPaymentQueryForInspector;
                    _view.GetControlByName("labelQueryPaymentGisGmp").Text = GisGmpPaymentQueryForInspector;
                    _view.GetControlByName("labelQueryQuittanceGisGmp").Text = GisGmpQuittanceQueryForInspector;
                }
                catch { }
            }));
        }

        /// <summary>
        /// Each read builds a new `SMEVQuestionDAO` over a new `UnitOfWork(false)` and counts the
        /// "ГИС ГМП Платежи" requests for the current inspector. A count of 3 gives "…в обработке:
        /// 3", while 0 gives the "необработанных запросов нет" text.
        /// </summary>
        public string GisGmpPaymentQueryForInspector
        {
            get
            {
                var countRequest = new SMEVQuestionDAO(new DAL.Common.UnitOfWork(false))
                    .GetCountQueryGisGmpRequest("ГИС ГМП Платежи", Current.Inspector_Id, false);

                return string.Format("Количество запросов платежей в обработке: {0}",
                    countRequest != 0 ? countRequest.ToString() : "необработанных запросов нет");
            }
        }

        /// <summary>
        /// Same as the payment count, but for "ГИС ГМП Квитанции" requests.
        /// </summary>
        public string GisGmpQuittanceQueryForInspector
        {
            get
            {
                var countRequest = new SMEVQuestionDAO(new DAL.Common.UnitOfWork(false))
                    .GetCountQueryGisGmpRequest("ГИС ГМП Квитанции", Current.Inspector_Id, false);

                return string.Format("Количество запросов квитанций в обработке: {0}",
                    countRequest != 0 ? countRequest.ToString() : "необработанных запросов нет");
            }
        }

        /// <summary>
        /// Only a changed value acts: it reloads the main collection, rebuilds the toolbar and
        /// raises `PropertyChanged`, in that order. Unlike the filters below, an inspectorate with
        /// `Code` 0 is stored as is.
        /// </summary>
        public Inspectorate Inspectorate
        {
            get { return _inspectorate; }
            set
            {
                if (_inspectorate != value)
                {
                    if (value == null)
                    {
                        _inspectorate = null;
                    }
                    else
                    {
                        _inspectorate = value;
                    }
                    RefreshCollection();
                    CreateToolBar();
                    OnPropertyChanged(() => Inspectorate);
                }
            }
        }

        /// <summary>
        /// An inspectorate with `Code` 0 is stored as null, meaning no filter, before the operation
        /// list reloads.
        /// </summary>
        public Inspectorate InspectorateOperation
        {
            get { return _inspectorateOperation; }
            set
            {
                if (_inspectorateOperation != value)
                {
                    if ((value != null) && (value.Code == 0))
                    {
                        _inspectorateOperation = null;
                    }
                    else
                    {
                        _inspectorateOperation = value;
                    }
                    RefreshOperationCollection(null);
                    OnPropertyChanged(() => InspectorateOperation);
                }
            }
        }

        /// <summary>
        /// Same `Code` 0 rule as the operation filter; the payment collection is reloaded with a
        /// null argument.
        /// </summary>
        public Inspectorate InspectoratePayment
        {
            get { return _inspectoratePayment; }
            set
            {
                if (_inspectoratePayment != value)
                {
                    if ((value != null) && (value.Code == 0))
                    {
                        _inspectoratePayment = null;
                    }
                    else
                    {
                        _inspectoratePayment = value;
                    }
                    RefreshPaymentCollection(null);
                    OnPropertyChanged(() => InspectoratePayment);
                }
            }
        }

        /// <summary>
        /// Same `Code` 0 rule; on a change the quittance collection reloads.
        /// </summary>
        public Inspectorate InspectorateQuittance
        {
            get { return _inspectorateQuittance; }
            set
            {
                if (_inspectorateQuittance != value)
                {
                    if ((value != null) && (value.Code == 0))
                    {
                        _inspectorateQuittance = null;
                    }
                    else
                    {
                        _inspectorateQuittance = value;
                    }
                    RefreshQuittanceCollection();
                    OnPropertyChanged(() => InspectorateQuittance);
                }
            }
        }

        /// <summary>
        /// Same `Code` 0 rule; on a change the refund collection reloads.
        /// </summary>
        public Inspectorate InspectorateRefund
        {
            get { return _inspectorateRefund; }
            set
            {
                if (_inspectorateRefund != value)
                {
                    if ((value != null) && (value.Code == 0))
                    {
                        _inspectorateRefund = null;
                    }
                    else
                    {
                        _inspectorateRefund = value;
                    }
                    RefreshRefundCollection();
                    OnPropertyChanged(() => InspectorateRefund);
                }
            }
        }


        /// <summary>
        /// Plain auto-property: setting it raises no notification and triggers no reload here.
        /// </summary>
        public bool IsOnlyFines { get; set; }
    }
}
