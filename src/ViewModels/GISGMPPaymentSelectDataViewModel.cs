/*
 * Lists one person's GIS GMP payment records in a WPF view and turns chosen records into payment
 * documents. The constructor sets a date window of one month back to today and loads the
 * inspectorate list. It picks the current user's inspectorate as the filter, then marks itself
 * initialized and loads the payments. RefreshPaymentCollection is the loader behind the
 * constructor, the refresh commands, the inspectorate filter and deletion. It fills in missing
 * dates and queries the payment DAO by dates, optional inspectorate id and person number. The
 * check commands set IsChecked on rows and ask the view to redraw, and batch creation then reads
 * those marks.
 */
namespace IS.DaldeNia.UI.GISGMP.ViewModels
{
    using IS.DaldeNia.Core.Data;
    using IS.DaldeNia.Platform.Core.Data.Enum;
    using IS.DaldeNia.DAL.AdministrativeViolation;
    using IS.DaldeNia.DAL.GISGMP;
    using IS.DaldeNia.DAL.Operation;
    using IS.DaldeNia.DAL.Payment;
    using IS.DaldeNia.Platform.BLL;
    using IS.DaldeNia.Platform.Common;
    using IS.DaldeNia.Platform.Core.Data;
    using IS.DaldeNia.Platform.DAL.Common;
    using IS.DaldeNia.UI.Common.ViewModels;
    using IS.DaldeNia.UI.Common.ViewModels.Controls;
    using IS.DaldeNia.UI.GISGMP.Views;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Input;

    /// <summary>
    /// The base class is typed over charge views, but the list this model fills is
    /// PaymentDataCollection of GISGMPPaymentView, and the charge-typed DataCollection is touched
    /// only by RefreshCollectionById.
    /// </summary>
    public class GISGMPPaymentSelectDataViewModel : AbstractDataViewModel<GISGMPChargeView, GISGMPChargeViewDAO, IGISGMPChargeRegisterDataWinForm>
    {
        /// <summary>
        /// Stays false until PaymentDataCollection exists, so the InspectoratePayment setter called
        /// from the constructor does not query into a null collection.
        /// </summary>
        private bool _initialized;
        /// <summary>
        /// Supplies the Number used to filter the query and the IsPhysical, Id and Number given to
        /// batch payment creation.
        /// </summary>
        private PersonView _person;
        private Inspectorate _inspectorate;
        /// <summary>
        /// A null value means no inspectorate filter, because a null id is passed to the query.
        /// </summary>
        private Inspectorate _inspectoratePayment;

        /// <summary>
        /// Drop-down group for the row-colouring options, filled in CreateToolBar.
        /// </summary>
        MyGroupCommand ColorGroupCommand =
                    new MyGroupCommand
                    {
                        Caption = "",
                        LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/palette_32.png"),
                        SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons32/palette_32.png")
                    };

        /// <summary>
        /// Drop-down group that CreateToolBar fills with the three check and uncheck commands.
        /// </summary>
        MyGroupCommand CheckGroupCommand =
                    new MyGroupCommand
                    {
                        Caption = "",
                        LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/check2_32.png"),
                        SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/check2_16.png")
                    };

        public GISGMPPaymentSelectDataViewModel(IGISGMPChargeRegisterDataWinForm view, PersonView person)
            :  base (view)
        {
            _person = person;

            IsOnlyFines = false;

            IsNotSended = false;

            // For example, at 15 March 10:30 this gives the day one month back, 15 February,
            // passed through DateHelper.StartOfDay; the end is today's date with no time part.
            StartDatePayment = DateHelper.StartOfDay(DateTime.Now.AddMonths(-1));

            EndDatePayment = DateTime.Today;

            InspectorateList = new ListCollectionView(GetDAO<InspectorateDAO>().GetAllWithoutZeroInspectorate());

            // SingleOrDefault gives null when the user's inspectorate is absent from the list and
            // throws if two entries share the Id. Its refresh call does nothing here because
            // _initialized is still false.
            InspectoratePayment = InspectorateList.SourceCollection.OfType<Inspectorate>().Where(x => x.Id == Current.Inspectorate_Id).SingleOrDefault<Inspectorate>();

            // Must be created before _initialized is set, since every refresh after that writes
            // into it.
            PaymentDataCollection = new RangeListCollectionView(new List<GISGMPPaymentView>());

            _initialized = true;

            // First real load, now that the dates, the filter and the collection are all set.
            RefreshPaymentCollection(null);
        }

        public virtual GISGMPPaymentView SelectedGISGMPPayment
        {
            get
            {
                if (PaymentDataCollection.CurrentItem != null)
                {
                    var selected = PaymentDataCollection.CurrentItem as GISGMPPaymentView;
                    // The cast yields null for an item of another type, which makes this assertion
                    // fire.
                    Trace.Assert(selected != null, "Объект коллекции имеет неверный тип.");
                    return selected;
                }
                return null;
            }
        }

        private MyParentCommand HasExpertPaymentColorCommand
        {
            get
            {
                // A new command object is built on each read; the ColorRow type is tied to the
                // Options.HasGISGMPCharge option.
                return new MyParentCommand(MyParentCommandType.ColorRow, null, Options.HasGISGMPCharge)
                { Caption = "- Создан платеж в Эксперте" };
            }
        }

        protected override void CreateToolBar()
        {
            // Rebuilds a single bar holding the view button, the check group and the colour group.
            Bars.Clear();
            var bar = new BarModel();
            Bars.Add(bar);

            bar.Commands.Add(ShowGISGMPPaymenyCommand);

            //
            // Выделить платежи
            // 
            CheckGroupCommand.Commands.Add(CheckAllCommand);
            CheckGroupCommand.Commands.Add(CheckAllVissibleCommand);
            CheckGroupCommand.Commands.Add(UncheckAllCommand);
            bar.Commands.Add(CheckGroupCommand);

            bar.Commands.Add(ColorGroupCommand);

            // The colour group is already on the bar, so adding its child now still shows, because
            // the bar holds the same object.
            ColorGroupCommand.Commands.Add( HasExpertPaymentColorCommand);

            OnToolbarCreated();
        }

        /// <summary>
        /// Builds a fresh list on each read by scanning the whole collection; the typed foreach
        /// throws InvalidCastException on an item that is not a GISGMPPaymentView.
        /// </summary>
        public List<GISGMPPaymentView> CheckedRows
        {
            get
            {
                var result = new List<GISGMPPaymentView>();

                foreach(GISGMPPaymentView item in PaymentDataCollection)
                {
                    if(item.IsChecked)
                    {
                        result.Add(item);
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Intentionally empty: this model's list is refreshed through RefreshPaymentCollection,
        /// not the charge collection.
        /// </summary>
        protected override void RefreshCollection(GISGMPChargeView item)
        {
        }

        /// <summary>
        /// Missing dates are written back to the properties, so bound date fields show the values
        /// actually queried. An empty end becomes DateTime.Now with its time part, unlike the
        /// constructor's midnight value.
        /// </summary>
        protected void RefreshPaymentCollection(OperationView item)
        {
            if (_initialized)
            {
                if (!StartDatePayment.HasValue)
                {
                    StartDatePayment = DateHelper.TaltatorBeginDate;
                }

                if (!EndDatePayment.HasValue)
                {
                    EndDatePayment = DateTime.Now;
                }

                // With no inspectorate filter a null id is passed, so the query is not limited to
                // one inspectorate.
                CollectionHelper.Refresh(PaymentDataCollection, GetDAO<GISGMPPaymentDAO>().GetAllViewOnPersonOrNullReference(StartDatePayment.Value, EndDatePayment.Value, InspectoratePayment == null ? (Int64?)null : InspectoratePayment.Id, _person.Number));
            }
        }

        /// <summary>
        /// Reloads one charge by id, replaces it in DataCollection, then notifies the parent and
        /// any collection-refreshed listeners; a null item does nothing.
        /// </summary>
        protected override void RefreshCollectionById(DomainObject item)
        {
            if (item != null)
            {
                GISGMPChargeView refreshedItem = Client.GetById(item.Id);
                CollectionHelper.RefreshItem(DataCollection, refreshedItem);

                OnRefreshParent();
                OnCollectionRefreshed();
            }
        }

        public void RefreshData()
        {
            RefreshPaymentCollection(null);
        }

        private void CreatePaymentByGisGmpPayment()
        {
            if (SelectedGISGMPPayment != null)
            {
                // SelectedGISGMPPayment is read inside the callback, so the row used is the one
                // current when the person form returns, and the person chosen there replaces
                // _person.
                _view.SelectPersonDataForm.Execute(DataFormExecuteType.View, (person) =>
                {
                    var payment = GetDAO<GISGMPPaymentDAO>().GetById(SelectedGISGMPPayment.Id);

                    if (payment != null)
                    {
                        Int64 operationId = 0;
                        // The DAO returns the text shown to the user as the result.
                        _view.ShowMessage(GetDAO<GISGMPPaymentDAO>().CreatePaymentDocumentByGisGmpPayment(payment, person.IsPhysical, person.Id, (Int64)person.Number, ref operationId), "Создание платежа", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                    else
                    {
                        _view.ShowMessage("Ошибка подбора платежного документа из ГИС ГМП.", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                });
            }
        }
        
        /// <summary>
        /// Checked rows take priority over the current row: with three checked rows and a current
        /// row, three records are sent; with none checked, only the current row is sent.
        /// </summary>
        public void CreatePaymentsBySelectedGisGmpPayments()
        {
            if (CheckedRows.Count > 0 || SelectedGISGMPPayment != null)
            {
                var gisGmpPaymentList = new List<GISGMPPayment>();

                if (CheckedRows.Count == 0)
                {
                    gisGmpPaymentList.Add(GetDAO<GISGMPPaymentDAO>().GetById(SelectedGISGMPPayment.Id));
                }

                foreach(var gisGmpPaymentView in CheckedRows)
                {
                    gisGmpPaymentList.Add(GetDAO<GISGMPPaymentDAO>().GetById(gisGmpPaymentView.Id));
                }

                // Payments no longer stored come back null from GetById and are left out, so
                // the error below is shown when none of them is stored.
                gisGmpPaymentList.RemoveAll(x => x == null);
                if(gisGmpPaymentList.Count > 0)
                {
                    _view.ShowMessage(GetDAO<GISGMPPaymentDAO>().CreatePaymentDocumentsByGisGmpPaymentList(gisGmpPaymentList, _person.IsPhysical, _person.Id, (Int64)_person.Number), "Создание платежа", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                else
                {
                    _view.ShowMessage("Ошибка подбора платежного документа из ГИС ГМП.", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
        }

        /// <summary>
        /// A new RelayCommand is built on each read.
        /// </summary>
        public virtual ICommand AllInspectoratePaymentCommand
        {
            get
            {
                return new RelayCommand((AllInspectoratePayment));
            }
        }

        public MyCommand RefreshPaymentCommand
        {
            get
            {
                // The command is enabled only when UserHasRights for GISGMPCharge with the code
                // "IN" returns true.
                return new MyCommand(RefreshPayment, UserHasRights<GISGMPCharge>("IN"))
                {
                    Caption = "Обновить платежи",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/refresh_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/refresh_16.png"),
                };
            }
        }

        MyCommand ShowGISGMPPaymenyCommand
        {
            get
            {
                // Enabled unconditionally; the action itself does nothing without a current row.
                return new MyCommand(ShowGISGMPPaymeny, true)
                {
                    Caption = "Просмотр платежа",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/form_green_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/form_green_16.png")
                };
            }
        }

        MyCommand DeleteGISGMPPaymenyCommand
        {
            get
            {
                return new MyCommand(DeleteGISGMPPaymeny, true)
                {
                    Caption = "Удалить платеж",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/delete2_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/delete2_16.png"),
                };
            }
        }

        /// <summary>
        /// Each of the three check properties builds a new command on read, and CreateToolBar
        /// places them in CheckGroupCommand.
        /// </summary>
        private MyParentCommand CheckAllCommand
        {
            get { return new MyParentCommand(MyParentCommandType.Other, CheckAll) { Caption = "Отметить все платежи" }; }
        }

        private MyParentCommand UncheckAllCommand
        {
            get { return new MyParentCommand(MyParentCommandType.Other, UncheckAll) { Caption = "Снять отметки со всех платежей" }; }
        }

        private MyParentCommand CheckAllVissibleCommand
        {
            get { return new MyParentCommand(MyParentCommandType.Other, CheckAllVissible) { Caption = "Отметить видимые платежи" }; }
        }


        public RangeListCollectionView PaymentDataCollection { get; set; }
        public ListCollectionView InspectorateList { get; set; }

        /// <summary>
        /// Null means no lower bound; refresh replaces it with DateHelper.TaltatorBeginDate.
        /// </summary>
        public DateTime? StartDatePayment { get; set; } // нач.дата ДО
        public DateTime? EndDatePayment { get; set; }

        public bool IsNotSended { get; set; } // выводить только неотправленные на оплату / показывать все           

        public bool IsOnlyFines { get; set; } // учитывать только штрафы / показывать все

        /// <summary>
        /// An inspectorate whose Code is 0 is stored as null, so choosing it makes the getter
        /// return null rather than the chosen item.
        /// </summary>
        public Inspectorate Inspectorate // Инспекция
        {
            get
            {
                return _inspectorate;
            }
           
            set
            {
                if (_inspectorate != value)
                {
                    // Setting a Code-0 item while the field is already null still passes the check
                    // above, leaves null and still refreshes.
                    _inspectorate = (value != null && value.Code != 0) ? value : null;
                    RefreshCollection();
                    OnPropertyChanged(() => Inspectorate);
                }
            }
        }

        //Отборажать платежи по инспекции
        public Inspectorate InspectoratePayment
        {
            get
            {
                return _inspectoratePayment;
            }
            set
            {
                if (_inspectoratePayment != value)
                {
                    // As with Inspectorate, Code 0 clears the filter, and the list reloads
                    // immediately with the new filter.
                    _inspectoratePayment = (value != null && value.Code != 0) ? value : null;
                    RefreshPaymentCollection(null);
                    OnPropertyChanged(() => InspectoratePayment);
                }
            }
        }

        void CheckAllVissible()
        {
             // Marks only the rows the view reports as visible, such as those left after grid
             // filtering, unlike CheckAll.
             _view.VisibleRows.ForEach(x => { x.IsChecked = true; });
            _view.UpdateDataTable();
        }

        void UncheckAll()
        {
            foreach (GISGMPPaymentView item in PaymentDataCollection)
            {
                item.IsChecked = false;
            }
            // The marks live on the row objects, so the view is asked to redraw to show them.
            _view.UpdateDataTable();
        }

        void CheckAll()
        {
            foreach (GISGMPPaymentView item in PaymentDataCollection)
            {
                item.IsChecked = true;
            }
            _view.UpdateDataTable();
        }

        private void ShowGISGMPPaymeny()
        {
            if (SelectedGISGMPPayment != null)
            {
                // Opens the edit form in view mode with a new view object carrying only the Id.
                _view.EditGISGMPPayment.Execute(ExecuteType.View, new GISGMPPaymentView() { Id = SelectedGISGMPPayment.Id });
            }
        }

        private void DeleteGISGMPPaymeny()
        {
            // Nothing happens without a current row or when the user does not answer Yes.
            if (SelectedGISGMPPayment != null && _view.ShowMessage("Вы уверены, что хотите удалить запись?", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
            {
                try
                {
                    var dao = GetDAO<GISGMPPaymentDAO>();
                    // Deletes through an entity that carries only the Id, commits, then reloads
                    // the list.
                    dao.DeleteAndCommit(new GISGMPPayment() { Id = SelectedGISGMPPayment.Id });
                    RefreshPaymentCollection(null);
                }
                catch (ApplicationException ex)
                {
                    _view.ShowMessage("Невозможно удалить запись. " + ExceptionHelper.GetFullMessage(ex), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
        }

        public void DataGridPaymentDoubleClick()
        {
            ShowGISGMPPaymeny();
        }

        private void RefreshPayment()
        {
            RefreshPaymentCollection(null);
        }

        private void AllInspectoratePayment()
        {
            // When the filter changes, the setter has already reloaded the list, so it loads
            // twice. The explicit call makes the command reload even when the filter was already
            // null.
            InspectoratePayment = null;
            RefreshPaymentCollection(null);
        }
    }
}
