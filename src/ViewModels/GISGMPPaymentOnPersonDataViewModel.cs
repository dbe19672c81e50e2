/*
 * Drives a WPF screen that lists GIS GMP payments for one person, filtered by a date range and an
 * inspectorate, and lets the user check rows, open one, delete one, or turn rows into payment
 * documents. The constructor sets default filters and loads the inspectorate list. It then sets
 * _initialized and does the first load through RefreshPaymentCollection, which every later reload
 * also uses: the refresh commands, the InspectoratePayment setter, deletion and document creation.
 * The selected row comes from the collection's current item and checked rows from each row's
 * IsChecked flag. Toolbar commands are properties that build a new command object on each read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.GISGMP;
using IS.DaldeNia.Platform.Common;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.UI.Common.ViewModels;
using IS.DaldeNia.UI.GISGMP.Views;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.UI.Common.ViewModels.Controls;
using System.Data;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;


namespace IS.DaldeNia.UI.GISGMP.ViewModels
{
    public partial class GISGMPPaymentOnPersonDataViewModel : AbstractDataViewModel<GISGMPPayment, GISGMPPaymentDAO, IGISGMPPaymentOnPersonDataWinForm>
    {
        /// <summary>
        /// Guards RefreshPaymentCollection during construction. Setting InspectoratePayment in the
        /// constructor runs its setter, which calls the refresh while PaymentDataCollection is
        /// still null. Without this flag that first call would dereference null.
        /// </summary>
        private bool _initialized;

        /// <summary>
        /// The person's Number filters the query. IsPhysical, Id and Number are also passed on when
        /// payment documents are created.
        /// </summary>
        private PersonView _person;

        /// <summary>
        /// LoadResultQueries reads result text only when this holds a value.
        /// </summary>
        private long? _SMEVQuestion_Id;

        
        public GISGMPPaymentOnPersonDataViewModel(IGISGMPPaymentOnPersonDataWinForm view, PersonView person)
            : base(view)
        {
            _person = person;

            IsOnlyFines = false;

            IsNotSended = false;

            // The start is StartOfDay applied to the current time one month back. DateTime.Today
            // on the next line has a zero time part.
            StartDatePayment = DateHelper.StartOfDay(DateTime.Now.AddMonths(-1));

            EndDatePayment = DateTime.Today;

            InspectorateList = new ListCollectionView(GetDAO<InspectorateDAO>().GetAllWithoutZeroInspectorate());

            // Preselects the current inspectorate from the loaded list. SingleOrDefault yields
            // null when no entry matches and throws if two entries share the Id. The setter's
            // refresh is skipped here because _initialized is still false.
            InspectoratePayment = InspectorateList.SourceCollection.OfType<Inspectorate>().Where(x => x.Id == Platform.DAL.Common.Current.Inspectorate_Id).SingleOrDefault();

            PaymentDataCollection = new RangeListCollectionView(new List<GISGMPPaymentShortView>());

            // The flag must be set after PaymentDataCollection exists and before the first load
            // below, or that load would be skipped.
            _initialized = true;

            RefreshPaymentCollection(null);
        }

        /// <summary>
        /// Returns null when the grid has no current item. Trace.Assert reports an item of another
        /// type, and null is then returned through the failed cast.
        /// </summary>
        public virtual GISGMPPaymentShortView SelectedGISGMPPayment
        {
            get
            {
                if (PaymentDataCollection.CurrentItem != null)
                {
                    var selected = PaymentDataCollection.CurrentItem as GISGMPPaymentShortView;

                    Trace.Assert(selected != null, "Объект коллекции имеет неверный тип.");

                    return selected;
                }

                return null;

            }
        }

        /// <summary>
        /// Creates a new menu entry on each read. CreateToolBar places it under the colour group.
        /// </summary>
        private MyParentCommand HasExpertPaymentColorCommand
        {
            get
            {
                return new MyParentCommand(MyParentCommandType.SimpleMenu, null, Options.HasGISGMPCharge)
                {
                    Caption = "- Создан платеж в Эксперте"
                };

            }
        }

        /// <summary>
        /// Bars and both group commands are cleared first, so a repeated call rebuilds the toolbar
        /// instead of appending duplicates. The order of the Add calls is the order shown on the
        /// toolbar.
        /// </summary>
        protected override void CreateToolBar()
        {
            Bars.Clear();
            var toolBar = new BarModel();
            Bars.Add(toolBar);
            

            CheckGroupCommand.Commands.Clear();
            CheckGroupCommand.Commands.Add(CheckAllCommand);
            CheckGroupCommand.Commands.Add(CheckAllVissibleCommand);
            CheckGroupCommand.Commands.Add(UncheckAllCommand);
            toolBar.Commands.Add(CheckGroupCommand);

            toolBar.Commands.Add(CreateExpertPaymentCommand);
            toolBar.Commands.Add(LoadGISGMPPaymentCommand);
            toolBar.Commands.Add(ShowGISGMPPaymenyCommand);

            toolBar.Commands.Add(ColorGroupCommand);
            ColorGroupCommand.Commands.Clear();
            ColorGroupCommand.Commands.Add(HasExpertPaymentColorCommand);

            OnToolbarCreated();
        }


        /// <summary>
        /// Builds a new list on every read by walking the whole collection, including rows hidden
        /// by any view filter. The typed foreach throws InvalidCastException if an item is not a
        /// GISGMPPaymentShortView.
        /// </summary>
        public List<GISGMPPaymentShortView> CheckedRows
        {
            get
            {
                var checkedRows = new List<GISGMPPaymentShortView>();

                foreach (GISGMPPaymentShortView row in PaymentDataCollection)
                {
                    if (row.IsChecked)
                        checkedRows.Add(row);
                }

                return checkedRows;
            }
        }


       
        /// <summary>
        /// Left empty because this screen loads its rows through RefreshPaymentCollection instead.
        /// </summary>
        protected override void RefreshCollection(GISGMPPayment item)
        {
        }

        /// <summary>
        /// The item argument is ignored. A missing start date is replaced with
        /// DateHelper.TaltatorBeginDate and a missing end date with DateTime.Now, and both are
        /// written back to the properties. With no inspectorate selected, null is passed instead of
        /// an Id.
        /// </summary>
        protected void RefreshPaymentCollection(OperationView item)
        {
            if (_initialized)
            {

                if (!StartDatePayment.HasValue)
                    StartDatePayment = DateHelper.TaltatorBeginDate;
            
                if (!EndDatePayment.HasValue)
                    EndDatePayment = DateTime.Now;

               
              PaymentDataCollection.Refresh(GetDAO<GISGMPPaymentDAO>().GetAllViewOnPerson(StartDatePayment.Value, EndDatePayment.Value, InspectoratePayment == null ? (long?)null : InspectoratePayment.Id, _person.Number));
            }
        }

        /// <summary>
        /// Re-reads one object by Id and replaces it in the base DataCollection, not in
        /// PaymentDataCollection. A null item does nothing.
        /// </summary>
        protected override void RefreshCollectionById(DomainObject item)
        {
            if (item != null)
            {
                var domainObject = Client.GetById(item.Id);

                DataCollection.RefreshItem(domainObject);

                OnRefreshParent();

                OnCollectionRefreshed();
            }
        }


        public void RefreshData()
        {
            RefreshPaymentCollection(null);
        }


        /// <summary>
        /// Opens its own UnitOfWork, which the using block disposes. The text reaches the view only
        /// when the question is found.
        /// </summary>
        public void LoadResultQueries()
        {
            if (_SMEVQuestion_Id.HasValue)
            {
                using (var u = new DAL.Common.UnitOfWork(false))
                {
                    var requery = new DAL.SMEV.SMEVQuestionDAO(u).GetById(_SMEVQuestion_Id.Value);

                    if (requery != null)
                    {
                        _view.SetText(requery.ShortResultText);
                    }
                }
            }
        }

        /// <summary>
        /// Acts only when some row is checked or a row is selected. With no checked rows, only the
        /// selected row is used. Otherwise only the checked rows are used, and a selected but
        /// unchecked row is ignored. Example: three rows checked and a fourth selected gives three
        /// payments. Each row is reloaded in full by Id before use.
        /// </summary>
        public void CreatePaymentsBySelectedGisGmpPayments()
        {
            if (CheckedRows.Count > 0 || SelectedGISGMPPayment != null)
            {
                var gisFmpPayments = new List<GISGMPPayment>();

                if (CheckedRows.Count == 0)
                {
                    gisFmpPayments.Add(GetDAO<GISGMPPaymentDAO>().GetById(SelectedGISGMPPayment.Id));
                }

                foreach (var checkedRow in CheckedRows)
                {
                   gisFmpPayments.Add(GetDAO<GISGMPPaymentDAO>().GetById(checkedRow.Id)); 
                }



                if (gisFmpPayments.Count != 0)
                {
                   // Shows the text returned by the DAO. _person.Number.Value throws
                   // InvalidOperationException when the person has no Number.
                   _view.ShowMessage(GetDAO<GISGMPPaymentDAO>().CreatePaymentDocumentsByGisGmpPaymentList(gisFmpPayments, _person.IsPhysical, _person.Id, _person.Number.Value), "Создание платежа", MessageBoxButton.OK, MessageBoxImage.Warning);

                   
                }
                else
                {
                    _view.ShowMessage("Ошибка подбора платежного документа из ГИС ГМП.", MessageBoxButton.OK, MessageBoxImage.Warning);
                }

                // Reloads whether creation succeeded or not, so the grid reflects any state the
                // DAO changed.
                RefreshPaymentCollection(null);

            }
           
        }


        /// <summary>
        /// Returns a new RelayCommand on each read.
        /// </summary>
        public virtual ICommand AllInspectoratePaymentCommand
        {
            get { return new RelayCommand(AllInspectoratePayment); }
        }

        /// <summary>
        /// The enabled flag is evaluated from the user's "IN" right on GISGMPCharge each time the
        /// property is read.
        /// </summary>
        public MyCommand RefreshPaymentCommand
        {
            get
            {
                return new MyCommand(RefreshPayment, UserHasRights<GISGMPCharge>("IN"))
                {
                    Caption = "Обновить платежи",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/refresh_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/refresh_16.png"),
                };
            }
        }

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

        private MyCommand CreateExpertPaymentCommand
        {
            get
            {
                // Requires the "IN" right on GISGMPPayment.
                return new MyCommand(CreatePaymentsBySelectedGisGmpPayments, UserHasRights<GISGMPPayment>("IN"))
                {
                    Caption = "Создать платеж(и) Эксперта для проведения операции",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/money_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/money_16.png"),
                };
            }
        }

        private MyCommand LoadGISGMPPaymentCommand
        {
            get
            {
                return new MyCommand(LoadGISGMPPayment, UserHasRights<GISGMPPayment>("IN"))
                {
                    Caption = "Загрузить платежи по владельцу",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/import_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/import_16.png"),
                };
            }
        }

        private MyCommand DeleteGISGMPPaymenyCommand
        {
            get
            {
                // Requires the "DL" right on GISGMPPayment.
                return new MyCommand(DeleteGISGMPPaymeny, UserHasRights<GISGMPPayment>("DL"))
                {
                    Caption = "Удалить платеж",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/delete2_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/delete2_16.png"),
                };
            }
        }

        private MyParentCommand CheckAllCommand
        {
            get
            {
                return new MyParentCommand(MyParentCommandType.Simple, CheckAll)
                {
                    Caption = "Отметить все платежи"
                };
            }
        }

        private MyParentCommand UncheckAllCommand
        {
            get
            {
                return new MyParentCommand(MyParentCommandType.Simple, UncheckAll)
                {
                    Caption = "Снять отметки со всех платежей"
                };
            }
        }

        private MyParentCommand CheckAllVissibleCommand
        {
            get
            {
                return new MyParentCommand(MyParentCommandType.Simple, CheckAllVissible)
                {
                    Caption = "Отметить видимые платежи"
                };
            }
        }

        public RangeListCollectionView PaymentDataCollection { get; set; }

        public ListCollectionView InspectorateList { get; set; }


        /// <summary>
        /// Created once per instance. CreateToolBar clears and refills its child commands.
        /// </summary>
        private MyGroupCommand ColorGroupCommand = new MyGroupCommand()
        {
            Caption = "",
            LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/palette_32.png"),
            SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons32/palette_32.png")

        };

        private MyGroupCommand CheckGroupCommand = new MyGroupCommand()
        {
            Caption = "",
            LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/check2_32.png"),
            SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/check2_16.png"),

        };

        /// <summary>
        /// Either date may be null; RefreshPaymentCollection fills it before querying.
        /// </summary>
        public DateTime? StartDatePayment { get; set; }
        public DateTime? EndDatePayment { get; set; }
        public bool IsNotSended { get; set; }

        public bool IsOnlyFines { get; set; }

        private Inspectorate _inspectorate;

        public Inspectorate Inspectorate
        {
            get { return _inspectorate; }
            set
            {
                if (_inspectorate != value)
                {
                    // A null value or an entry with Code 0 is stored as null, so choosing such an
                    // entry reads back as no inspectorate.
                    _inspectorate = value == null || value.Code == 0 ? null : value;

                    RefreshCollection();

                    OnPropertyChanged(() => Inspectorate);
                }
            }
        }

        private Inspectorate _inspectoratePayment;

        public Inspectorate InspectoratePayment
        {
            get { return _inspectoratePayment; }
            set
            {
                if (_inspectoratePayment != value)
                {
                    // Same normalisation as Inspectorate. The reload runs before the change
                    // notification is raised.
                    _inspectoratePayment = value == null || value.Code == 0 ? null : value;

                    RefreshPaymentCollection(null);

                    OnPropertyChanged(() => InspectoratePayment);
                }
            }
        }

        /// <summary>
        /// Marks only the rows the view reports as visible, for example after a grid filter.
        /// CheckAll and UncheckAll below touch every row in the collection.
        /// </summary>
        void CheckAllVissible()
        {
            _view.VisibleRows.ForEach(x=>x.IsChecked=true);
            _view.UpdateDataTable();
        }

        void UncheckAll()
        {
            foreach (GISGMPPaymentShortView checkedRow in PaymentDataCollection)
            {
                checkedRow.IsChecked = false;
            }

            // The view is told to redraw because IsChecked is changed directly on the row objects.
            _view.UpdateDataTable();
        }

        void CheckAll()
        {
            foreach (GISGMPPaymentShortView checkedRow in PaymentDataCollection)
            {
                checkedRow.IsChecked = true;
            }

            _view.UpdateDataTable();
        }

        void ShowGISGMPPaymeny()
        {
            if (SelectedGISGMPPayment != null)
            {
                // The edit command receives a view object carrying only the Id.
                _view.EditGISGMPPayment.Execute(ExecuteType.Update, new GISGMPPaymentView
                                                                        {
                                                                            Id = SelectedGISGMPPayment.Id,
                                                                        });
            }
        }


        void DeleteGISGMPPaymeny()
        {
            // Nothing happens unless a row is selected and the user answers Yes.
            if (SelectedGISGMPPayment != null && _view.ShowMessage("Вы уверены, что хотите удалить запись?", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
            {
                try
                {
                    var dao =this.GetDAO<GISGMPPaymentDAO>();
                    // Deletes through a new object that carries only the Id and commits at once.
                    dao.DeleteAndCommit(new GISGMPPayment(){Id = SelectedGISGMPPayment.Id});

                    // The list is reloaded only when the delete succeeds.
                    RefreshPaymentCollection(null);
                }
                catch (ApplicationException ex)
                {
                    _view.ShowMessage("Невозможно удалить запись. " + ExceptionHelper.GetFullMessage(ex),
                        MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }


        public void DataGridPaymentDoubleClick()
        {
            ShowGISGMPPaymeny();
        }

        void RefreshPayment()
        {
            RefreshPaymentCollection(null);
        }

        void AllInspectoratePayment()
        {
            // When the value was already null the setter does nothing, so the explicit call below
            // performs the reload. Otherwise the setter has already reloaded once and this call
            // loads again.
            InspectoratePayment = null;
            RefreshPaymentCollection(null);
        }
        
        public void OkButtonClick()
        {
        }
    }
}
