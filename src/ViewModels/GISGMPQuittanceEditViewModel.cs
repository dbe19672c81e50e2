/*
 * Keeps the quittance edit form's payment list and sends the payments the user checks, together
 * with the charge, as a quittance request. Payments are loaded into GISGMPPaymentCollection by one
 * of three queries: the given person's number, the charge's UnifiedPayerIdentifier, or every
 * payment when IsAllPayment is set. All three queries take the shared _isOnlyNotQuttance flag. The
 * identity-document picker and IdentityNumberFind turn user input into a type code and a number,
 * which they pass to the view. Save sends the checked payments by one of two client calls, chosen
 * by a region option, and then runs the refresh callback for each sent payment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.UI.Common.ViewModels;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.UI.GISGMP.Views;
using IS.DaldeNia.UI.GISGMP.Helpers;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.DAL.GISGMP;
using IS.DaldeNia.UI.Common;
using System.Windows.Data;
using System.Windows;
using IS.DaldeNia.DAL.NSI;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.Platform.Common;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.Core.Data.Domain.GISGMP;
using IS.Core.Data;

namespace IS.DaldeNia.UI.GISGMP.ViewModels
{
    public class GISGMPQuittanceEditViewModel : AbstractEditViewModel<GISGMPQuittance, GISGMPQuittanceDAO, IGISGMPQuittanceEditWinForm>
    {
        /// <summary>
        /// Region option whose ValueData Save checks to choose between SendQuittance and the SMEV3
        /// request.
        /// </summary>
        private const long GisGmpProtocolVersionOptionId = 221;

        private PersonView _personView;
        /// <summary>
        /// Save calls this with every checked payment view, after sending succeeds; it may be null.
        /// </summary>
        private Action<GISGMPPaymentView> _refreshPaymentAction;

        public GISGMPQuittanceEditViewModel(ExecuteType executeType, GISGMPQuittance item, IGISGMPQuittanceEditWinForm view, GISGMPChargeView gisgmpChargeView, PersonView personView, Action<GISGMPPaymentView> refreshPaymentAction)
            : base(executeType, item, view)
        {
            GISGMPChargeView = gisgmpChargeView;
            _personView = personView;
            _refreshPaymentAction = refreshPaymentAction;

            // The collection starts empty over a List<GISGMPPaymentView>. Save casts
            // SourceCollection back to that list type, so the backing collection must stay a
            // List<GISGMPPaymentView>.
            GISGMPPaymentCollection = new RangeListCollectionView(new List<GISGMPPaymentView>());
            var identityTypeList = GetDAO<IdentityDocumentTypeDAO>().GetAll();

            // This entry is added to the DAO result before sorting. IdentityNumberFind gives its
            // code 99 its own branch.
            identityTypeList.Add(new IdentityDocumentType("СНИЛС", 99, "снлс", "000-000-000 00" ));

            identityTypeList = identityTypeList.OrderBy(x => x.Name).ToList();
            IdentityDocumentTypeList = new ListCollectionView(identityTypeList);
            // SingleOrDefault leaves the selection null when no type has Id 6 and throws when more
            // than one does. A non-null value also makes the view update its search mask.
            SelectedIdentityType = IdentityDocumentTypeList.SourceCollection.OfType<IdentityDocumentType>().Where(x => x.Id == 6).SingleOrDefault();

            // BarsPayment must be assigned before CreateToolBarPayment, which clears it and fills
            // it.
            BarsPayment = new System.Collections.ObjectModel.ObservableCollection<UI.Common.ViewModels.Controls.BarModel>();

            CreateToolBarPayment();
            RefreshGISGMPPaymentCollection();
        }

        /// <summary>
        /// The getter builds a new command on every read, so each toolbar rebuild gets a fresh
        /// instance.
        /// </summary>
        private MyParentCommand YellowColorCommand
        {
            get
            {
                return new MyParentCommand(MyParentCommandType.CheckAbsent, null, System.Drawing.Color.Yellow) { Caption = "- Сквитировано" };
            }
        }

        public static readonly System.Windows.DependencyProperty BarsPaymentProperty = System.Windows.DependencyProperty.Register("BarsPayment", typeof(System.Collections.ObjectModel.ObservableCollection<UI.Common.ViewModels.Controls.BarModel>), typeof(GISGMPQuittanceEditViewModel), new PropertyMetadata(default(System.Collections.ObjectModel.ObservableCollection<UI.Common.ViewModels.Controls.BarModel>)));

        public System.Collections.ObjectModel.ObservableCollection<UI.Common.ViewModels.Controls.BarModel> BarsPayment
        {
            get { return (System.Collections.ObjectModel.ObservableCollection<UI.Common.ViewModels.Controls.BarModel>)GetValue(BarsPaymentProperty); }
            set { SetValue(BarsPaymentProperty, value); }
        }

        /// <summary>
        /// Builds one bar that holds ColorGroupCommand, which in turn holds the yellow command.
        /// Both collections are cleared first, so a repeated call does not add duplicates.
        /// </summary>
        protected void CreateToolBarPayment()
        {
            BarsPayment.Clear();

            var barModel = new IS.DaldeNia.UI.Common.ViewModels.Controls.BarModel();

            BarsPayment.Add(barModel);

            ColorGroupCommand.Commands.Clear();
            barModel.Commands.Add(ColorGroupCommand);

            ColorGroupCommand.Commands.Add(YellowColorCommand);
        }

        /// <summary>
        /// Field initializers run before the constructor body, so this group already exists when
        /// the constructor calls CreateToolBarPayment.
        /// </summary>
        private MyGroupCommand ColorGroupCommand = new MyGroupCommand
        {
            Caption = "",
            LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/palette_32.png"),
            SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons32/palette_32.png")
        };

        /// <summary>
        /// With a person view, loads the physical or juridical person by Id and queries payments by
        /// its Number. Without one, queries by the charge's payer identifier. A null or empty
        /// result clears the collection.
        /// </summary>
        private void RefreshGISGMPPaymentCollection()
        {
            if (_personView != null)
            {
                Person person = null;

                if (_personView.IsPhysical)
                {
                    person = GetDAO<PhysicalPersonDAO>().GetById(_personView.Id);
                    if ((person as PhysicalPerson).IdentityDocumentType_Id != null) 
                    {
                        var identityDocumentType = GetDAO<IdentityDocumentTypeDAO>().GetById((person as PhysicalPerson).IdentityDocumentType_Id.Value);
                    }

                    if ((person as PhysicalPerson).Citizenship_Id != null)
                    {
                        var country = GetDAO<CountryDAO>().GetById((person as PhysicalPerson).Citizenship_Id.Value);
                        if (country.CountryCode.HasValue) 
                        {
                            var countryCode = country.CountryCode.Value;
                        }
                    }
                }
                else
                {
                    person = GetDAO<JuridicalPersonDAO>().GetById(_personView.Id);
                }

                // Number.Value throws InvalidOperationException when the loaded person has no
                // Number.
                var payments = GetDAO<GISGMPPaymentDAO>().GetAllByPersonNumberView(person.Number.Value, _isOnlyNotQuttance);
                
                if (payments != null && payments.Count > 0)
                {
                    CollectionHelper.Refresh(GISGMPPaymentCollection, payments, null, true);
                }
                else
                {
                    GISGMPPaymentCollection.Clear();
                }
                
            }
            else
            {
                // When no person view was passed, GISGMPChargeView must be non-null.
                var payments = GetDAO<GISGMPPaymentDAO>().GetAllViewByPayerIdentifier(GISGMPChargeView.UnifiedPayerIdentifier, _isOnlyNotQuttance);
                if (payments != null && payments.Count > 0)
                {
                    CollectionHelper.Refresh(GISGMPPaymentCollection, payments);
                }
                else
                {
                    GISGMPPaymentCollection.Clear();
                }
                
            }
        }

        public string Charge { get; set; }
        public string Payment { get; set; }
        public GISGMPChargeView GISGMPChargeView { get; set; }
        public RangeListCollectionView GISGMPPaymentCollection { get; set; }
        public ListCollectionView IdentityDocumentTypeList { get; set; }

        private IdentityDocumentType _selectedIdentityType;

        /// <summary>
        /// A non-null value updates the view's mask. Null only clears the field and does not notify
        /// the view.
        /// </summary>
        public IdentityDocumentType SelectedIdentityType
        {
            get
            {
                return _selectedIdentityType;
            }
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

        private string _identityNumberFind;

        /// <summary>
        /// Blank input is stored and sent with an empty type code. Any other input is stored first
        /// and is then normalised for the selected document type.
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
                        if (SelectedIdentityType?.Code == 99) 
                        {
                            // The number is stripped of spaces, dashes and mask underscores, then
                            // left-padded with zeros to 19 characters.
                            _view.IdentityDocumentNumberEditValueChanged("14", _identityNumberFind.Replace(" ", "").Replace("-", "").Replace("_", "").PadLeft(19, '0'));
                        }
                        else 
                        {
                            // Every type other than code 99 is mapped through GISGMPHelper. No
                            // type selected gives null here, which leads to the error branch.
                            var gisGmpIDType = SelectedIdentityType == null ? null : GISGMPHelper.GetGisGmpDocCodeByIdentityCode(SelectedIdentityType.Code.Value);

                            string gisGmpIDTypeStr = "";

                            if (gisGmpIDType != null)
                            {
                                gisGmpIDTypeStr = string.Format("{0:00}", gisGmpIDType);
                                // "{0:00}" turns 1 into "01". The number "123-456-789 01" is
                                // stripped to 11 digits and padded to "0000000012345678901".
                                _view.IdentityDocumentNumberEditValueChanged(gisGmpIDTypeStr, _identityNumberFind.Replace(" ", "").Replace("-", "").Replace("_", "").PadLeft(19, '0'));
                            }
                            else 
                            {
                                _view.IdentityDocumentNumberEditValueChanged(gisGmpIDTypeStr, "");
                                // The view first receives empty values. The catch below shows this
                                // message instead of letting it propagate, and the raw input stays
                                // stored.
                                throw new System.ApplicationException("Выбран недопустимый тип документа ГИС ГМП");
                            }
                        }
                    }
                    catch (System.ApplicationException e)
                    {
                        _view.ShowMessage(e.Message, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
                else
                {
                    _identityNumberFind = value;
                    _view.IdentityDocumentNumberEditValueChanged("", _identityNumberFind);
                }
            }
        }

        private bool _isAllPayment;

        /// <summary>
        /// Only a real change acts. True loads every payment through the shared filter, and false
        /// returns to the person or payer query. Both properties then raise change notifications.
        /// </summary>
        public bool IsAllPayment
        {
            get
            {
                return _isAllPayment;
            }
            set
            {
                if (_isAllPayment != value)
                {
                    _isAllPayment = value;

                    if (value)
                    {
                        CollectionHelper.Refresh(GISGMPPaymentCollection, GetDAO<GISGMPPaymentDAO>().GetAllPaymentView(_isOnlyNotQuttance));
                    }
                    else
                    {
                        RefreshGISGMPPaymentCollection();
                    }

                    OnPropertyChanged(() => IsAllPayment);
                    OnPropertyChanged(() => GISGMPPaymentCollection);
                }
            }

        }

        /// <summary>
        /// Defaults to true and is passed to every payment query, including the first load in the
        /// constructor.
        /// </summary>
        private bool _isOnlyNotQuttance = true;

        public bool IsOnlyNotQuittance
        {
            get
            {
                return _isOnlyNotQuttance;
            }
            set
            {
                if (_isOnlyNotQuttance != value)
                {
                    _isOnlyNotQuttance = value;
                    // Reloads with the same query that IsAllPayment currently selects, so the two
                    // toggles stay consistent.
                    if (_isAllPayment)
                    {
                        CollectionHelper.Refresh(GISGMPPaymentCollection, GetDAO<GISGMPPaymentDAO>().GetAllPaymentView(_isOnlyNotQuttance));
                    }
                    else
                    {
                        RefreshGISGMPPaymentCollection();
                    }
                    
                    OnPropertyChanged(() => IsOnlyNotQuittance);
                    OnPropertyChanged(() => GISGMPPaymentCollection);
                }
            }

        }
        
        /// <summary>
        /// Sends only checked payments. It returns false when nothing is checked or when an
        /// ApplicationException is caught. Other exceptions propagate.
        /// </summary>
        protected override bool Save(bool exit)
        {            
            var listView = (GISGMPPaymentCollection.SourceCollection as List<GISGMPPaymentView>).Where(x => x.IsChecked).ToList();
            // This one unit loads the payment entities and later saves their waiting flag on the
            // SMEV3 path.
            var unit = new UnitOfWork(false);
            var payments = new GISGMPPaymentDAO(unit).GetByListView(listView);

            // Stops before anything is sent, so an empty selection never reaches the client.
            if (payments.Count == 0)
            {
                _view.ShowMessage("Не выбраны платежи", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return false;
            }

            try
            {
                if (IS.Core.Data.GISGMPHelper.CheckVersionGisGmpFromVersionSmev(GetDAO<RegionOptionDAO>().Get(GisGmpProtocolVersionOptionId).ValueData, true, false, false))
                {
                    Client.SendQuittance(GISGMPChargeView, payments);
                }
                else
                {
                    long? smevMessageId;

                    Client.SendQuittanceSmev3(GISGMPChargeView, payments, out smevMessageId);

                    // Payments are flagged only on this path and are saved through the same unit
                    // that loaded them.
                    payments.ForEach(x => x.IsWaitingForSmevAnswer = true);
                    unit.SaveChangesWithoutCheck();

                    _view.ShowMessage("Запрос принудительного квитирования отправлен. Ожидайте получение ответа.", MessageBoxButton.OK, MessageBoxImage.Information);
                    // With the WaitSmev3Answer client option on, a load form opens for the
                    // returned message id.
                    if (ClientOptionManager.WaitSmev3Answer)
                    {
                        GISGMPLoadWinFormHelper.ShowFormAndRefresh(smevMessageId, null);
                    }
                }

                      
                // The finished event fires before the refresh callbacks run.
                if (exit) RaiseExecutionFinishedEvent(null);

                // The callbacks receive the checked views, not the entities that were sent.
                listView.ForEach(x => { _refreshPaymentAction?.Invoke(x); });

                return true;
            }
            catch (System.ApplicationException ex)
            {
                _view.ShowMessage("Невозможно сохранить запись: " + ExceptionHelper.GetFullMessage(ex), MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            return false;
        }
    }
}
