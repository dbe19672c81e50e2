/*
 * Lets the user pick a GIS GMP charge from a grid and link it to one administrative violation
 * fine. The constructor sets one-month default date ranges, selects the current user's
 * inspectorate and then loads the charges for the fine's person; the _initialized flag keeps that
 * load from running any earlier. Double-clicking a row runs AttachCharge. AttachCharge checks in
 * turn that a row is chosen, that neither the charge nor the fine is already linked, and that KBK
 * and amount match. It then saves the link in its own unit of work and closes the form. The
 * toolbar offers show, refresh and a colour legend.
 */
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.AdministrativeViolation;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.DAL.GISGMP;
using IS.DaldeNia.DAL.NSI;
using IS.DaldeNia.Platform.Common;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.UI.Common.ViewModels;
using IS.DaldeNia.UI.Common.ViewModels.Controls;
using IS.DaldeNia.UI.GISGMP.Views;
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;

namespace IS.DaldeNia.UI.GISGMP.ViewModels
{
    public class GISGMPChargeOnAdministrativeViolationDataViewModel : AbstractDataViewModel<GISGMPChargeView, GISGMPChargeViewDAO, IGISGMPChargeOnAdministrativeViolationDataWinForm>
    {
        /// <summary>
        /// Stays false until the constructor has set the defaults and the inspectorate. While it is
        /// false, RefreshCollection(item) loads nothing.
        /// </summary>
        private bool _initialized = false;
        /// <summary>
        /// Legend group that CreateToolBar puts on the toolbar. CreateToolBar clears and refills it
        /// on every build, so repeated builds do not pile up entries.
        /// </summary>
        private MyGroupCommand ColorGroupChargeCommand;
        private MyGroupCommand GISGMPGroupCommand;
        private MyGroupCommand ColorGroupCommand;
        private MyGroupCommand CheckChargesGroupCommand;
        private MyGroupCommand CheckGroupCommand;
        /// <summary>
        /// The fine being linked. Its Person_Id scopes the charge list, and its Id, FineSum and
        /// paid action drive the checks in AttachCharge.
        /// </summary>
        private AdministrativeViolationView _avView;
        /// <summary>
        /// Backing field for OKTMOPaymentFilter. Writing to it directly skips the change
        /// notification that the property raises.
        /// </summary>
        public string _OKTMOPaymentFilter;
        private Inspectorate _inspectorate;

        /// <summary>
        /// Returns the current item of OperationDataCollection cast to OperationView. An item of
        /// any other type fails the Trace.Assert, and then null is returned.
        /// </summary>
        public virtual OperationView SelectedOperationItem
        {
            get
            {
                if (OperationDataCollection.CurrentItem != null)
                {
                    OperationView item = OperationDataCollection.CurrentItem as OperationView;
                    Trace.Assert(item != null, "Объект коллекции имеет неверный тип.");
                    return item;
                }
                return null;
            }
        }

        /// <summary>
        /// avView must not be null, because RefreshCollection and AttachCharge read its Person_Id,
        /// Id and FineSum.
        /// </summary>
        public GISGMPChargeOnAdministrativeViolationDataViewModel(IGISGMPChargeOnAdministrativeViolationDataWinForm view, AdministrativeViolationView avView)
            : base(view)
        {
            ColorGroupChargeCommand = new MyGroupCommand()
            {
                Caption = "Цвет выделения записи",
                LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/palette_32.png"),
                SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons32/palette_32.png")
            };

            GISGMPGroupCommand = new MyGroupCommand()
            {
                Caption = "ГИС ГМП",
                SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/document_gear_16.png"),
                LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/document_gear_32.png")
            };

            ColorGroupCommand = new MyGroupCommand()
            {
                Caption = "Цвет выделения записи",
                LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/palette_32.png"),
                SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons32/palette_32.png")
            };

            CheckChargesGroupCommand = new MyGroupCommand()
            {
                Caption = "Привязать начисление к штрафу",
                LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/check2_32.png"),
                SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/check2_16.png")
            };

            CheckGroupCommand = new MyGroupCommand()
            {
                Caption = "Таблица начислений",
                LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/check2_32.png"),
                SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/check2_16.png")
            };

            IsOnlyFines = false;
            IsNotSended = false;
            // Each of the four date ranges defaults to DateHelper.StartOfDay of the moment one
            // month back, through to today.
            StartDate = DateHelper.StartOfDay(DateTime.Now.AddMonths(-1));
            EndDate = DateTime.Today;

            StartDateOperation = DateHelper.StartOfDay(DateTime.Now.AddMonths(-1));
            EndDateOperation = DateTime.Today;

            StartDatePayment = DateHelper.StartOfDay(DateTime.Now.AddMonths(-1));
            EndDatePayment = DateTime.Today;

            StartDateQuittance = DateHelper.StartOfDay(DateTime.Now.AddMonths(-1));
            EndDateQuittance = DateTime.Today;

            // Inspectorates come from GetAllWithoutZeroInspectorate, and the default is the one
            // whose Id equals Current.Inspectorate_Id. SingleOrDefault yields null when there is
            // no match and throws when more than one matches.
            InspectorateList = new ListCollectionView(GetDAO<InspectorateDAO>().GetAllWithoutZeroInspectorate());
            Inspectorate = InspectorateList.SourceCollection.OfType<Inspectorate>().Where(x => x.Id == Current.Inspectorate_Id).SingleOrDefault();

            // The flag is set only after the Inspectorate assignment, whose setter triggers a
            // refresh. The explicit RefreshCollection(null) below then does the first real load.
            _initialized = true;
            _avView = avView;

            RefreshCollection(null);
        }

        /// <summary>
        /// Runs again on every Inspectorate change, so Bars and the group commands are cleared
        /// before they are rebuilt.
        /// </summary>
        protected override void CreateToolBar()
        {
            Bars.Clear();
            BarModel barHeader = new BarModel();

            Bars.Add(barHeader);

            CheckChargesGroupCommand.Commands.Clear();
            GISGMPGroupCommand.Commands.Clear();
            ColorGroupChargeCommand.Commands.Clear();

            barHeader.Commands.Add(ShowCommand);
            barHeader.Commands.Add(RefreshCommand);
            barHeader.Commands.Add(ColorGroupChargeCommand);

            ColorGroupChargeCommand.Commands.Add(HasGISGMPCharge);
            ColorGroupChargeCommand.Commands.Add(YellowColorCommand);
            ColorGroupChargeCommand.Commands.Add(LightGrayColorCommand);

            OnToolbarCreated();
        }

        /// <summary>
        /// Each access builds a new MyParentCommand that pairs the Options.HasGISGMPCharge colour
        /// with its legend caption. The two properties below do the same with fixed colours.
        /// </summary>
        private MyParentCommand HasGISGMPCharge
        {
            get
            {
                return new MyParentCommand(MyParentCommandType.SelectRow, null, Options.HasGISGMPCharge)
                {

                    Caption = "- Отправлено в ГИС ГМП",
                };
            }
        }

        private MyParentCommand YellowColorCommand
        {
            get
            {
                return new MyParentCommand(MyParentCommandType.SelectRow, null, Color.Yellow)
                {
                    Caption = "- Изменено или аннулировано",
                };
            }
        }

        private MyParentCommand LightGrayColorCommand
        {
            get
            {
                return new MyParentCommand(MyParentCommandType.SelectRow, null, Color.LightGray)
                {

                    Caption = "- Изменение отправлено в ГИС ГМП",
                };
            }
        }

        /// <summary>
        /// Loads the charges of the fine's person between StartDate and EndDate, filtered by the
        /// IsNotSended and IsNotPayed flags. Both dates must have values, because .Value throws on
        /// null.
        /// </summary>
        protected override void RefreshCollection(GISGMPChargeView item)
        {
            if (_initialized)
                CollectionHelper.Refresh(DataCollection, Client.GetByPersonId(StartDate.Value, EndDate.Value, _avView.Person_Id, IsNotSended, IsNotPayed), item, true);
        }

        /// <summary>
        /// Left empty. Double-clicking a row attaches the charge instead of editing it.
        /// </summary>
        protected override void Edit()
        {
        }

        public override void DataGridDoubleClick()
        {
            AttachCharge();
        }

        /// <summary>
        /// Reloads a single row by Id instead of the whole list, then notifies the parent and
        /// collection listeners. A null item does nothing.
        /// </summary>
        protected override void RefreshCollectionById(DomainObject item)
        {
            if (item != null)
            {
                var refreshItem = Client.GetById(item.Id);
                CollectionHelper.RefreshItem(DataCollection, refreshItem);

                OnRefreshParent();
                OnCollectionRefreshed();
            }
        }

        private MyParentCommand HasGISGMPColorCommand
        {
            get
            {
                return new MyParentCommand(MyParentCommandType.SelectRow, null, Options.HasGISGMPCharge)
                {
                    Caption = "- Создано начисление ГИС ГМП",
                };
            }
        }

        private MyParentCommand HasNotGISGMPColorCommand
        {
            get
            {
                return new MyParentCommand(MyParentCommandType.SelectRow, null, Options.HasNotGISGMPCharge)
                {
                    Caption = "- Не создано начисление ГИС ГМП",
                };
            }
        }

        public virtual ICommand AllInspectorateCommand
        {
            get
            {
                return new RelayCommand(AllInspectorate);
            }
        }

        public RangeListCollectionView OperationDataCollection
        {
            get;
            set;
        }

        public RangeListCollectionView QuittanceDataCollection
        {
            get;
            set;
        }

        public RangeListCollectionView PaymentDataCollection
        {
            get;
            set;
        }

        public RangeListCollectionView ServiceCatalogDataCollection
        {
            get;
            set;
        }

        public ListCollectionView InspectorateList
        {
            get; set;
        }

        /// <summary>
        /// The date properties and flags below are plain auto-properties. Setting them raises no
        /// change notification and starts no reload; the next RefreshCollection reads them.
        /// </summary>
        public DateTime? StartDate
        {
            get;
            set;
        }

        public DateTime? EndDate
        {
            get;
            set;
        }

        public DateTime? StartDateOperation
        {
            get;
            set;
        }

        public DateTime? EndDateOperation
        {
            get;
            set;
        }

        public DateTime? StartDatePayment
        {
            get;
            set;
        }

        public DateTime? EndDatePayment
        {
            get;
            set;
        }

        public DateTime? StartDateQuittance
        {
            get;
            set;
        }

        public DateTime? EndDateQuittance
        {
            get;
            set;
        }

        public bool IsNotSended
        {
            get;
            set;
        }
        public bool IsNotPayed
        {
            get;
            set;
        }
        public bool IsOnlyFines
        {
            get;
            set;
        }

        /// <summary>
        /// Unlike the auto-properties, this one raises PropertyChanged on every set, even when the
        /// value is unchanged.
        /// </summary>
        public string OKTMOPaymentFilter
        {
            get
            {
                return _OKTMOPaymentFilter;
            }
            set
            {
                _OKTMOPaymentFilter = value;
                OnPropertyChanged(() => OKTMOPaymentFilter);
            }
        }

        public Inspectorate Inspectorate
        {
            get
            {
                return _inspectorate;
            }
            set
            {
                // When the value is the same object, nothing happens: no reload, no toolbar
                // rebuild and no notification.
                if (_inspectorate != value)
                {
                    // A Code of 0 is stored as null, the same as "all inspectorates". A Code-0
                    // object given while the field is already null still passes the check above,
                    // so it triggers a reload and a rebuild while leaving the field null.
                    if (value != null && value.Code != 0)
                        _inspectorate = value;
                    else
                        _inspectorate = null;

                    RefreshCollection();
                    CreateToolBar();

                    OnPropertyChanged(() => Inspectorate);
                }
            }
        }

        /// <summary>
        /// When Inspectorate is already null the setter does nothing, so the explicit
        /// RefreshCollection here still forces a reload.
        /// </summary>
        private void AllInspectorate()
        {
            Inspectorate = null;
            RefreshCollection();
        }

        /// <summary>
        /// With no selected row, the form simply closes. Otherwise every failed check shows a
        /// warning and leaves the form open; only a successful link closes it.
        /// </summary>
        public void AttachCharge()
        {
            // BillTotalAmount is in kopecks and is compared against FineSum scaled by 100. For
            // example, a fine of 500 must match a bill total of 50000.
            int kopecksPerRuble = 100;
            if (this.SelectedItem != null)
            {
                PaidAction paidAction;
                using (UnitOfWork uow = new UnitOfWork(false))
                {
                    // FirstOrDefault returns null for a fine with no paid action; such a fine
                    // has no KBK, so no charge's KBK matches it below.
                    paidAction = DaoFactory.GetDAO<PaidActionDAO>(uow).Get(_avView.Id).FirstOrDefault();
                    // The initial value is always overwritten by the read below before it is used.
                    bool fineHasCharge = true;
                    using (UnitOfWork uow2 = new UnitOfWork(false))
                    {
                        // The value comes from IsExistGISGMPCharge: true means the fine already
                        // has a charge. It is read in its own unit of work so the value is fresh.
                        fineHasCharge = DaoFactory.GetDAO<AdministrativeViolationViewDAO>(uow2).GetById(_avView.Id).IsExistGISGMPCharge;
                    }
                    // A charge with an Operation_Id other than null or 0 is already linked to
                    // something. This case gets the same message as a fine that already has a
                    // charge.
                    if (this.SelectedItem.Operation_Id == null || this.SelectedItem.Operation_Id == 0)
                    {
                        if (!fineHasCharge)
                        {
                            if (paidAction != null && this.SelectedItem.KBK == paidAction.KBK)
                            {
                                // For example, FineSum 1500 accepts a BillTotalAmount of 150000. A
                                // BillTotalAmount of 1500 gets the sum mismatch warning.
                                if (this.SelectedItem.BillTotalAmount == _avView.FineSum * kopecksPerRuble)
                                {
                                    using (UnitOfWork uow3 = new UnitOfWork(false))
                                    {
                                        // Operation_Id is set both on the grid row and on the
                                        // entity loaded through uow3. Only SaveChanges on uow3
                                        // persists the link; the outer uow is used only for
                                        // reading.
                                        this.SelectedItem.Operation_Id = _avView.Id;

                                        var gisGmpDAO = DaoFactory.GetDAO<GISGMPChargeDAO>(uow3);

                                        var tempGISGMPCharge = gisGmpDAO.GetById(this.SelectedItem.Id);
                                        tempGISGMPCharge.Operation_Id = _avView.Id;

                                        uow3.SaveChanges();
                                        _view.CloseForm();
                                    }
                                }
                                else
                                    _view.ShowMessage("Невозможно связать выбранные штраф и начисление. Сумма штрафа не соответствует сумме начисления.", "Внимание!", MessageBoxButton.OK, MessageBoxImage.Warning);
                            }
                            else
                                _view.ShowMessage("Невозможно связать выбранные штраф и начисление. КБК штрафа не соответствует КБК начисления.", "Внимание!", MessageBoxButton.OK, MessageBoxImage.Warning);
                        }
                        else
                            _view.ShowMessage("К данному штрафу уже привязано начисление.", "Внимание!", MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                    else
                        _view.ShowMessage("К данному штрафу уже привязано начисление.", "Внимание!", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            else
                _view.CloseForm();
        }

        internal void SaveChargeModifications()
        {
        }

        /// <summary>
        /// Read-only access to the fine passed to the constructor.
        /// </summary>
        public AdministrativeViolationView AdministrativeViolationView
        {
            get
            {
                return _avView;
            }
        }
    }
}
