/*
 * Drives the charge register form and its side tabs: operations, payments, quittances, service
 * catalog and refunds. The constructor sets default date ranges and selects the user's
 * inspectorate on each tab. It fills the identity document list and creates empty collection
 * views. It then builds every tab's toolbar, runs the first refreshes, and may start a background
 * timer. Toolbars are assembled from command properties and from collapsible group commands stored
 * in fields. The group objects live for the life of the view model, so builders add child commands
 * to the same instances on each call. Which commands appear depends on the GIS GMP version checks,
 * the region code and whether the user may edit the chosen inspectorate.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Data;
using IS.Core.Data;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Consts;
using IS.DaldeNia.Core.Data.Domain.GISGMP;
using IS.DaldeNia.DAL.GISGMP;
using IS.DaldeNia.DAL.NSI;
using IS.DaldeNia.UI.Common.ViewModels;
using IS.DaldeNia.UI.Common.ViewModels.Controls;
using IS.DaldeNia.UI.GISGMP.Views;
using GISGMPPaymentView = IS.DaldeNia.Core.Data.GISGMPPaymentView;

namespace IS.DaldeNia.UI.GISGMP.ViewModels
{
    /// <summary>
    /// ViewModel для формы реестра начислений ГИС ГМП
    /// </summary>
    public partial class GISGMPChargeDataViewModel : AbstractDataViewModel<GISGMPChargeView, GISGMPChargeViewDAO, IGISGMPChargeRegisterDataWinForm>
    {
        /// <summary>
        /// Becomes true only after the five tab collection views exist, and before the toolbars are
        /// built and the first refresh runs.
        /// </summary>
        private bool _initialized;
        /// <summary>
        /// Created only when the version check in the constructor passes; otherwise it stays null
        /// and no periodic query runs.
        /// </summary>
        private System.Threading.Timer _timer;
        private string _gisGmpVersion;
        public string _OKTMOPaymentFilter;
        /// <summary>
        /// Each tab keeps its own inspectorate filter. All five start as the current user's
        /// inspectorate, so changing one tab's filter leaves the others as they are.
        /// </summary>
        private Inspectorate _inspectorate;
        private Inspectorate _inspectorateOperation;
        private Inspectorate _inspectoratePayment;
        private Inspectorate _inspectorateQuittance;
        private Inspectorate _inspectorateRefund;
        private IdentityDocumentType _selectedIdentityType;
        private string _identityNumberFind;
        
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="view"></param>
        public GISGMPChargeDataViewModel(IGISGMPChargeRegisterDataWinForm view)
            : base(view)
        {
            // Raised before the constructor's refresh calls and lowered again after them, so code
            // run by those refreshes can tell the initial load from later ones.
            _firstRefresh = true;
            // The group commands are created here, before the CreateToolBar* calls below, because
            // those builders add child commands into these instances and would fail on null
            // fields.
            ColorGroupChargeCommand = new MyGroupCommand
            {
                Caption = "",
                LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/palette_32.png"),
                SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons32/palette_32.png")
            };

            GISGMPGroupCommand = new MyGroupCommand
            {
                Caption = "ГИС ГМП",
                SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/document_gear_16.png"),
                LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/document_gear_32.png")
            };
            PrintChargesGroupCommand = new MyGroupCommand
            {
                Caption = "Печать",
                SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/printer_16.png"),
                LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/printer_32.png")
            };
            RebindChargeCommandGroup = new MyGroupCommand
                                           {
                                               Caption = "",
                                               LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/link_add_32.png"),
                                               SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons32/link_add_32.png")
                                           };
            RebindPaymentGroupCommand = new MyGroupCommand
                                           {
                                               Caption = "",
                                               LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/link_add_32.png"),
                                               SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons32/link_add_32.png")
                                           };
            ColorGroupCommand = new MyGroupCommand
                                    {
                                        Caption = "",
                                        LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/palette_32.png"),
                                        SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons32/palette_32.png")
                                    };
            CheckChargesGroupCommand = new MyGroupCommand
            {
                Caption = "",
                LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/check2_32.png"),
                SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/check2_16.png")
            };
            CheckGroupCommand = new MyGroupCommand
            {
                Caption = "",
                LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/check2_32.png"),
                SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/check2_16.png")
            };
            QueryPaymentGroupCommand = new MyGroupCommand
            {
                Caption = "",
                LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/import_32.png"),
                SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/import_16.png")
            };
            // Default periods: for example, if today is 15 March, the charge and refund tabs cover
            // 15 February to 15 March. The operation, payment and quittance tabs cover 1 January
            // of this year to 15 March.
            IsOnlyFines = false;
            IsNotSended = false;
            StartDate = DateTime.Today.AddMonths(-1);
            EndDate = DateTime.Today;
            StartDateOperation = new DateTime(DateTime.Today.Year, 1, 1);
            EndDateOperation = DateTime.Today;
            StartDatePayment = new DateTime(DateTime.Today.Year, 1, 1);
            EndDatePayment = DateTime.Today;
            StartDateQuittance = new DateTime(DateTime.Today.Year, 1, 1);
            EndDateQuittance = DateTime.Today;
            StartDateRefund = DateTime.Today.AddMonths(-1);
            EndDateRefund = DateTime.Today;
            // The inspectorate list is loaded once here and shared as the source for every per-tab
            // inspectorate selection below.
            InspectorateList = new ListCollectionView(GetDAO<InspectorateDAO>().GetAll());

            var identityDocumentTypeDAO = GetDAO<IdentityDocumentTypeDAO>();

            //заполнения списка удостоверений личности
            var identityTypeList = identityDocumentTypeDAO.GetAll();
            // Adds an extra identity type with Id 99 that does not come from the DAO. The list is
            // then re-sorted by name, so this entry takes its alphabetical place instead of
            // staying last.
            identityTypeList.Add(new IdentityDocumentType("СНИЛС", 99, "снлс", "000-000-000 00"));
            identityTypeList = identityTypeList.OrderBy(x => x.Name).ToList();
            IdentityDocumentTypeList = new ListCollectionView(identityTypeList);
            // The default identity type is the one with Id 6. SingleOrDefault yields null when no
            // such type exists and throws if the list holds two entries with that Id.
            SelectedIdentityType = IdentityDocumentTypeList.SourceCollection.OfType<IdentityDocumentType>().Where(x => x.Id == 6).SingleOrDefault();

            // Заполнение списка инспекций
            Inspectorate =
                InspectorateList.SourceCollection.OfType<Inspectorate>().Where(
                    x => x.Id == Current.Inspectorate_Id).SingleOrDefault();
            // The same lookup is repeated for each tab. Each result is null when the user's
            // inspectorate is missing from the list, which later checks such as the one in
            // CreateToolBar must tolerate.
            InspectorateOperation =
                InspectorateList.SourceCollection.OfType<Inspectorate>().Where(
                    x => x.Id == Current.Inspectorate_Id).SingleOrDefault();
            InspectoratePayment =
                InspectorateList.SourceCollection.OfType<Inspectorate>().Where(
                    x => x.Id == Current.Inspectorate_Id).SingleOrDefault();
            InspectorateQuittance =
                InspectorateList.SourceCollection.OfType<Inspectorate>().Where(
                    x => x.Id == Current.Inspectorate_Id).SingleOrDefault();
           InspectorateRefund =
                InspectorateList.SourceCollection.OfType<Inspectorate>().Where(
                    x => x.Id == Current.Inspectorate_Id).SingleOrDefault();

            // Заполнение списков

            OperationDataCollection = new RangeListCollectionView(new List<OperationView>());
            // Every tab starts with an empty list, so bindings have a non-null collection before
            // any data is requested.
            PaymentDataCollection = new RangeListCollectionView(new List<GISGMPPaymentView>());
            QuittanceDataCollection = new RangeListCollectionView(new List<GISGMPQuittanceView>());
            ServiceCatalogDataCollection = new RangeListCollectionView(new List<GISGMPServiceCatalog>());
            RefundDataCollection = new RangeListCollectionView(new List<GISGMPRefundView>()); 
            // Set before the toolbars and refreshes below, which come after the collection views
            // they work with.
            _initialized = true;

            // Заполнение панелей инструментов

            BarsOperation = new ObservableCollection<BarModel>();
            // Each Bars collection must be assigned before its builder runs, because the builder
            // starts by calling Clear on it.
            CreateToolBarOperation();
            BarsPayment = new ObservableCollection<BarModel>();
            BarsQuittance = new ObservableCollection<BarModel>();
            BarsServiceCatalog = new ObservableCollection<BarModel>();
            BarsRefund = new ObservableCollection<BarModel>();
            CreateToolBarPayment();
            CreateToolBarQuittance();
            CreateToolBarServiceCatalog();
            CreateToolBarRefund();
            // Runs while _firstRefresh is still true; the service catalog refresh follows, and
            // only then is the flag cleared.
            RefreshCollection();

            RefreshServiceCatalogCollection();
            _firstRefresh = false;
            // The periodic query is set up only for the GIS GMP version that passes this check
            // with the given flag arguments.
            if (GISGMPHelper.CheckVersionGisGmpFromVersionSmev(GisGmpVersion, false, true, false))
            {
                // The timer callback runs on a thread-pool thread. The empty catch keeps an
                // exception from RefreshGisGmpQueryForInspector from going unhandled there, which
                // in .NET would end the process; failures are dropped silently and the next tick
                // tries again.
                _timer = new System.Threading.Timer(o =>
                {
                    try
                    {
                        RefreshGisGmpQueryForInspector();
                    }
                    catch { }
                }

                );
                // The one-argument Timer constructor creates a stopped timer. This call arms it:
                // the first run comes 60 seconds after construction and then every 60 seconds.
                _timer.Change(60000, 60000);
            }

        }

        private bool _firstRefresh;

        /// <summary>
        /// Сворачиваемая группа команд для группировки цветов записей 
        /// </summary>
        private MyGroupCommand ColorGroupChargeCommand;
        /// <summary>
        /// Сворачиваемая группа команд для работы с ГИС ГМП
        /// </summary>
        private MyGroupCommand GISGMPGroupCommand;
        /// <summary>
        /// Сворачиваемая группа команд для работы с печатью извещений и квитанции
        /// </summary>
        private MyGroupCommand PrintChargesGroupCommand;

        /// <summary>
        /// Сворачиваемая группа команд для привязки извещения с ФЛ
        /// </summary>
        private MyGroupCommand RebindChargeCommandGroup;
        
        /// <summary>
        /// Сворачиваемая группа команд для привязки платежа с ФЛ
        /// </summary>
        private MyGroupCommand RebindPaymentGroupCommand;
        
        /// <summary>
        /// Сворачиваемая группа команд для группировки цветов платежей 
        /// </summary>
        private MyGroupCommand ColorGroupCommand;
        /// <summary>
        /// Сворачиваемая группа команд для отметки начислений 
        /// </summary>
        private MyGroupCommand CheckChargesGroupCommand;
        /// <summary>
        /// Сворачиваемая группа команд для отметки платежей 
        /// </summary>
        private MyGroupCommand CheckGroupCommand;
        /// <summary>
        /// Сворачиваемая группа команд для запросов ГИС ГМП по запросчику 
        /// </summary>
        private MyGroupCommand QueryPaymentGroupCommand;
        /// <summary>
        /// Выбранное извещение (read-only)
        /// </summary>
        public virtual OperationView SelectedOperationItem
        {
            // Returns the current row of the operations grid. A row of another type trips
            // Trace.Assert; if execution goes on, the `as` cast gives null, so callers get either
            // a valid OperationView or null.
            get
            {
                if (OperationDataCollection.CurrentItem != null)
                {
                    var result = OperationDataCollection.CurrentItem as OperationView;
                    Trace.Assert(result != null, "Объект коллекции имеет неверный тип.");
                    return result;
                }
                return null;
            }
        }
       
        #region data for operation

        public ObservableCollection<BarModel> BarsOperation
        {
            // Stored through GetValue/SetValue under its registered property, so bindings to the
            // operations toolbar see the collection being replaced as well as its contents
            // changing.
            get { return (ObservableCollection<BarModel>)GetValue(BarsOperationProperty); }
            set { SetValue(BarsOperationProperty, value); }
        }

        public ObservableCollection<BarModel> BarsServiceCatalog
        {
            get { return (ObservableCollection<BarModel>)GetValue(BarsServiceCatalogProperty); }
            set { SetValue(BarsServiceCatalogProperty, value); }
        }

        #endregion


        protected void CreateToolBarOperation()
        {
            // Clearing first lets the method rebuild the toolbar from scratch without stacking a
            // second bar beside the old one.
            BarsOperation.Clear();

            var barChargeGISGMP = new BarModel();
            BarsOperation.Add(barChargeGISGMP);
            barChargeGISGMP.Commands.Add(CreateChargeCommand);
            barChargeGISGMP.Commands.Add(ShowPersonCommand);
            barChargeGISGMP.Commands.Add(RefreshCommand);
            barChargeGISGMP.Commands.Add(ColorGroupCommand);
            // The color legend entry is added to ColorGroupCommand, the same group instance that
            // sits on the bar, so it shows up as a child of that collapsible group.
            ColorGroupCommand.Commands.Add(HasGISGMPColorCommand);
        }
        
         public ObservableCollection<BarModel> BarsPayment
        {
            get { return (ObservableCollection<BarModel>)GetValue(BarsPaymentProperty); }
            set { SetValue(BarsPaymentProperty, value); }
        }

        protected void CreateToolBarPayment()
        {
            BarsPayment.Clear();

            var barChargeGISGMP = new BarModel();
            BarsPayment.Add(barChargeGISGMP);
            barChargeGISGMP.Commands.Add(AddChargeGISGMPPaymentCommand);
           // The version decides the shape of the payment toolbar. Newer schemes get a group with
           // three query commands (by period, by payment id, by identity document); otherwise a
           // single period-load command is added directly to the bar.
           if (GISGMPHelper.VersionCheckingForNewChangeScheme(GisGmpVersion))
            {
            QueryPaymentGroupCommand.Commands.Add(LoadGISGMPPaymenyOnPeriodCommandNew); 
            QueryPaymentGroupCommand.Commands.Add(LoadGISGMPPaymenyOnPaymentIdCommand);
            QueryPaymentGroupCommand.Commands.Add(LoadPaymentOnIdentityDocumentCommand);
            barChargeGISGMP.Commands.Add(QueryPaymentGroupCommand);
            }
            else
            barChargeGISGMP.Commands.Add(LoadGISGMPPaymenyOnPeriodCommand);
            // These commands are added in both branches, after the query command or group, so
            // their position on the bar is the same either way.
            barChargeGISGMP.Commands.Add(CreatePaymentByGisGmpPaymentCommand); 
            barChargeGISGMP.Commands.Add(DeleteGISGMPPaymenyCommand);
            barChargeGISGMP.Commands.Add(ShowGISGMPPaymenyCommand);
            barChargeGISGMP.Commands.Add(EditGISGMPPaymentCommand);

            barChargeGISGMP.Commands.Add(RebindPaymentGroupCommand);

            // The rebind group was already placed on the bar just above; its children are filled
            // in afterwards, which works because the bar holds the same group instance.
            RebindPaymentGroupCommand.Commands.Add(RebindPaymentsCommand);
            RebindPaymentGroupCommand.Commands.Add(SelectPersonForPaymentsCommand);
            RebindPaymentGroupCommand.Commands.Add(UnbindPaymentsCommand);

            // Check-all, check-all-visible and uncheck-all are grouped under one collapsible
            // button on the payments bar.
            CheckGroupCommand.Commands.Add(CheckAllCommand);
            CheckGroupCommand.Commands.Add(CheckAllVissibleCommand);
            CheckGroupCommand.Commands.Add(UncheckAllCommand);
            barChargeGISGMP.Commands.Add(CheckGroupCommand);
            barChargeGISGMP.Commands.Add(QuittancePaymentCommand);
            barChargeGISGMP.Commands.Add(CreateRefundByPaymentCommand);
        }

        protected void CreateToolBarServiceCatalog()
        {
            BarsServiceCatalog.Clear();

            var barChargeGISGMP = new BarModel();
            BarsServiceCatalog.Add(barChargeGISGMP);
            barChargeGISGMP.Commands.Add(ShowGISGMPServiceCatalogCommand);
            barChargeGISGMP.Commands.Add(RequestGISGMPServiceCatalogCommand);
        }

        #region data for Quittance

        public ObservableCollection<BarModel> BarsQuittance
        {
            get { return (ObservableCollection<BarModel>)GetValue(BarsQuittanceProperty); }
            set { SetValue(BarsQuittanceProperty, value); }
        }

        #endregion

        protected void CreateToolBarQuittance()
        {
            BarsQuittance.Clear();

            var barChargeGISGMP = new BarModel();
            BarsQuittance.Add(barChargeGISGMP);
            // The quittance tab has a single toolbar button.
            barChargeGISGMP.Commands.Add(ShowQuittanceCommand);
            
        }

        #region data for Refund

        public ObservableCollection<BarModel> BarsRefund
        {
            get { return (ObservableCollection<BarModel>)GetValue(BarsRefundProperty); }
            set { SetValue(BarsRefundProperty, value); }
        }

        #endregion

        protected void CreateToolBarRefund()
        {
            BarsRefund.Clear();

            var barGISGMP = new BarModel();
            BarsRefund.Add(barGISGMP);
            // Edit, delete and show are always present on the refunds bar. The history command is
            // added only when Current.VersionGISGMP passes the new-scheme check.
            barGISGMP.Commands.Add(EditGISGMPRefundCommand);
            barGISGMP.Commands.Add(DeleteRefundCommand);
            barGISGMP.Commands.Add(ShowRefundCommand);
            // The refunds bar reuses ColorGroupChargeCommand, the same group instance the charges
            // toolbar fills in CreateToolBar, so both bars show the same color legend.
            barGISGMP.Commands.Add(ColorGroupChargeCommand);
            if( GISGMPHelper.VersionCheckingForNewChangeScheme(Current.VersionGISGMP))
            {
                barGISGMP.Commands.Add(RefundHistoryCommand);
            }

        }

        /// <summary>
        /// Builds the main charges toolbar. The groups' children are cleared first because the
        /// group objects persist across calls; without this, each rebuild would add duplicate child
        /// commands.
        /// </summary>
        protected override void CreateToolBar()
        {
            Bars.Clear();

            var barChargeGISGMP = new BarModel();
            Bars.Add(barChargeGISGMP);

            CheckChargesGroupCommand.Commands.Clear();
            GISGMPGroupCommand.Commands.Clear();
            ColorGroupChargeCommand.Commands.Clear();
            // Editing commands appear only for a main user, or when the selected inspectorate's
            // code equals the user's own. For example, a non-main user looking at another
            // inspectorate gets no add, edit, delete or rebind buttons. A null Inspectorate also
            // hides them.
            if (Current.IsMain || (Inspectorate != null && Inspectorate.Code == Current.InspectorateCode))
            {
                barChargeGISGMP.Commands.Add(AddCommand);
                barChargeGISGMP.Commands.Add(EditCommand);
                barChargeGISGMP.Commands.Add(DeleteCommand);

                // The rebind group is cleared only inside this branch, the only place that fills
                // it.
                RebindChargeCommandGroup.Commands.Clear();
                barChargeGISGMP.Commands.Add(RebindChargeCommandGroup);
                RebindChargeCommandGroup.Commands.Add(SelectPersonForChargesCommand);
                RebindChargeCommandGroup.Commands.Add(UnbindChargesCommand);
                RebindChargeCommandGroup.Commands.Add(RebindChargesToPersonCommand);
            }

            barChargeGISGMP.Commands.Add(CheckChargesGroupCommand);
            CheckChargesGroupCommand.Commands.Add(CheckAllChargesCommand);
            CheckChargesGroupCommand.Commands.Add(CheckAllVissibleChargesCommand);
            CheckChargesGroupCommand.Commands.Add(UncheckAllChargesCommand);
            
            barChargeGISGMP.Commands.Add(GISGMPGroupCommand);
            GISGMPGroupCommand.Commands.Add(SendOneGISGMPChargeCommand);
            GISGMPGroupCommand.Commands.Add(QuittanceCommand);
            GISGMPGroupCommand.Commands.Add(QuittanceWithoutPaymentCommand);
            // Cancelling a quittance is offered only when the version check with these flag
            // arguments passes.
            if (GISGMPHelper.CheckVersionGisGmpFromVersionSmev(GisGmpVersion, false, true, false))
            { GISGMPGroupCommand.Commands.Add(CancelQuittanceCommand); }
            //Команда запроса статуса квитирования платежей только для отдельных регионов
            if (Current.RegionCode == 50||Current.RegionCode==2|| Current.RegionCode == 26)
            {
                // Inside the listed regions, the status request still needs a separate version
                // check with different flag arguments.
                if (GISGMPHelper.CheckVersionGisGmpFromVersionSmev(GisGmpVersion, true, false, false))
                {GISGMPGroupCommand.Commands.Add(RequestQuittanceChargeStatusCommand); }
                
            }
            // These three commands are added to the GIS GMP group for every user, version and
            // region.
            GISGMPGroupCommand.Commands.Add(CreatePaymentByGISGMPChargeCommand);
            GISGMPGroupCommand.Commands.Add(LoadGISGMPPaymentByChargeCommand);
            GISGMPGroupCommand.Commands.Add(ReSendChargeCommand);
            // Cancellation, like the history command below, depends on the new-scheme check
            // against Current.VersionGISGMP rather than GisGmpVersion.
            if (GISGMPHelper.VersionCheckingForNewChangeScheme(Current.VersionGISGMP))
            {
                GISGMPGroupCommand.Commands.Add(CancellationCommand);
            }
            barChargeGISGMP.Commands.Add(ShowCommand);
            barChargeGISGMP.Commands.Add(RefreshCommand);

            // The print group is cleared and placed on the bar, but this method adds no children
            // to it.
            PrintChargesGroupCommand.Commands.Clear();
            barChargeGISGMP.Commands.Add(PrintChargesGroupCommand);
            barChargeGISGMP.Commands.Add(ColorGroupChargeCommand);
            // The color group here holds a legend: each entry pairs a background color with the
            // meaning of rows shown in that color.
            ColorGroupChargeCommand.Commands.Add(HasGISGMPCharge);
            ColorGroupChargeCommand.Commands.Add(YellowColorCommand);
            ColorGroupChargeCommand.Commands.Add(LightGrayColorCommand);
            if (GISGMPHelper.VersionCheckingForNewChangeScheme(Current.VersionGISGMP))
            {
                barChargeGISGMP.Commands.Add(ChargeHistoryCommand);
            }
            // Called last, once every bar and group child is in place.
            OnToolbarCreated();
        }

        /// <summary>
        /// Each read builds a new command instance, so every toolbar rebuild adds a fresh legend
        /// entry. Its color comes from Options.HasGISGMPCharge rather than a fixed constant.
        /// </summary>
        private MyParentCommand HasGISGMPCharge
        {
            get
            {
                return new MyParentCommand(MyParentCommandType.BackgroundColor, null, Options.HasGISGMPCharge) { Caption = "- Отправлено в ГИС ГМП" };
            }
        }

        private MyParentCommand YellowColorCommand
        {
            get
            {
                return new MyParentCommand(MyParentCommandType.BackgroundColor, null, Color.Yellow) { Caption = "- Изменено или аннулировано" };
            }
        }

        private MyParentCommand LightGrayColorCommand
        {
            get
            {
                return new MyParentCommand(MyParentCommandType.BackgroundColor, null, Color.LightGray) { Caption = "- Изменение отправлено в ГИС ГМП" };
            }
        }


        #region Дополнительные команды

        private MyParentCommand ShowPersonCommand
        {
            get
            {

                // A new command is built on every read; running it calls ShowPerson for the
                // currently selected operation.
                return new MyParentCommand(MyParentCommandType.Execute, ShowPerson)
                {
                    Caption = "Показать данные о владельце",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/worker_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/worker_16.png")
                };
            }
        }

        private void ShowPerson()
        {
            // Does nothing when no operation is selected or the operation has no linked person.
            if (SelectedOperationItem != null && SelectedOperationItem.Person_Id.HasValue)
            {
                // The person record is loaded by id at click time and handed with the person page
                // identifier to the callback, which opens the owner's data.
                ShowPersonCallback.CallbackEventHandler.Invoke(GetDAO<PersonViewDAO>().GetById(SelectedOperationItem.Person_Id.Value), PersonOperationPage.PersonPage);
            }
        }

        #endregion Дополнительные команды
    }
}
