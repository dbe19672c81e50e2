/*
 * Lists the GIS GMP quittances of one person and lets the user request new ones. The constructor
 * resolves the person record and country code. It then builds the payer identifier list with
 * GISGMPHelper, using the value of region option 221. Errors there become warnings, so the list
 * can stay empty. LoadQuittance requests quittances for those identifiers and reports the outcome.
 * RefreshCollection reads the stored quittances by the identifiers and the person number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Domain.GISGMP;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.DAL.GISGMP;
using IS.DaldeNia.DAL.NSI;
using IS.DaldeNia.DAL.Payment;
using IS.DaldeNia.Platform.Common;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.UI.Common;
using IS.DaldeNia.UI.Common.ViewModels;
using IS.DaldeNia.UI.Common.ViewModels.Controls;

namespace IS.DaldeNia.UI.GISGMP.ViewModels
{
    public class GISGMPQuittanceDataViewModel : AbstractDataViewModel<GISGMPQuittanceView, GISGMPQuittanceViewDAO, IDataView<GISGMPQuittanceView>>
    {
        /// <summary>
        /// Person whose quittances are shown. IsPhysical and Id choose the record, and Number
        /// filters the list.
        /// </summary>
        private PersonView _personView;

        /// <summary>
        /// Флаг, закончена ли загрузка списка.
        /// </summary>
        private bool _isLoad;

        /// <summary>
        /// Set from region option 221 in the constructor. It stays null if that step throws, in
        /// which case LoadQuittance's own handler catches the error it reads.
        /// </summary>
        private RegionOption GISGMPVersion { get; set; }

        /// <summary>
        /// Filled once in the constructor. If the helper call throws, it keeps the empty list
        /// created at the start.
        /// </summary>
        List<string> personIdentifireList;

        #region Constructors and Destructor

        public GISGMPQuittanceDataViewModel(IDataView<GISGMPQuittanceView> view, PersonView personView)
            : base(view)
        {
            _personView = personView;
            // Set before the first refresh at the end of this constructor, which RefreshCollection
            // needs in order to load anything.
            _isLoad = true;

            #region Создание параметров начисления из карточки лица

            personIdentifireList = new List<string>();

            Person personObj = null;
            // This default remains for juridical persons and for physical persons without
            // citizenship or a country code.
            var countryCode = 643; //code = 643 => страна - Россия (по умолчанию)
            // Lookup errors become a warning. personObj may then stay null and still be passed to
            // GetPersonIdentity below.
            try
            {
                if (_personView.IsPhysical)
                {
                    //Если физ лицо
                    personObj = GetDAO<PhysicalPersonDAO>().GetById(_personView.Id);
                    if (((PhysicalPerson)personObj).IdentityDocumentType_Id != null)
                    {
                        var docType = GetDAO<IdentityDocumentTypeDAO>().GetById(((PhysicalPerson)personObj).IdentityDocumentType_Id.Value);
                    }
                    if (((PhysicalPerson)personObj).Citizenship_Id != null)
                    {
                        var country = GetDAO<CountryDAO>().GetById(((PhysicalPerson)personObj).Citizenship_Id.Value);
                        if (country.CountryCode != null)
                        {
                            countryCode = country.CountryCode.Value;
                        }
                    }
                }
                else
                {
                    //Если юр лицо
                    personObj = GetDAO<JuridicalPersonDAO>().GetById(_personView.Id);
                }
            }
            catch (Exception e)
            {
                _view.ShowMessage("Ошибка получения идентификаторов владельца для ГИС ГМП. " + ExceptionHelper.GetFullMessage(e), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            try
            {
                GISGMPVersion = new RegionOptionDAO(_context).Get(221);
                // The identifiers depend on the person record, the country code and the version
                // value read just before.
                personIdentifireList = IS.Core.Data.GISGMPHelper.GetPersonIdentity(personObj, null, countryCode, GISGMPVersion.ValueData);
                #endregion 
            }
            catch (Exception e)
            {
                _view.ShowMessage(ExceptionHelper.GetFullMessage(e), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            // Initial load, after the identifier list is in place.
            RefreshCollection(null);
        }
        #endregion
        #region Interface implementations

        protected override void CreateToolBar()
        {
            Bars.Clear();

            var mainBarModel = new BarModel();
            Bars.Add(mainBarModel);
            // Show comes before load and refresh on the bar.
            mainBarModel.Commands.Add(ShowCommand);
            mainBarModel.Commands.Add(LoadQuittanceCommand);
            mainBarModel.Commands.Add(RefreshCommand);
            OnToolbarCreated();
        }

        #endregion

        #region Commands

        /// <summary>
        /// Sets a wait cursor, checks the SMEV version, requests quittances and picks a message.
        /// Example: option 70 equal to "1" gives the pending-reply message, 0 results give "none",
        /// and 3 results give "Загружено 3".
        /// </summary>
        private void LoadQuittance()
        {
            try
            {
                MdiManager.SetWaitCursor();
                if (IS.Core.Data.GISGMPHelper.CheckVersionGisGmpFromVersionSmev(GetDAO<RegionOptionDAO>().Get(221).ValueData, true, false))
                {
                    var quittanceList = GetDAO<GISGMPQuittanceDAO>().LoadQuittanceByPayerIdentifier(personIdentifireList, _personView.Id);
                    // Reloads the list right after the request, before the message is chosen.
                    RefreshCollection(null);
                    // When option 70 is "1" or this second version check passes, the returned
                    // count is not reported and a pending-reply message is shown instead.
                    if (GetDAO<RegionOptionDAO>().Get(70).ValueData == "1" || IS.Core.Data.GISGMPHelper.CheckVersionGisGmpFromVersionSmev(GISGMPVersion.ValueData, false, true, false))
                        MdiManager.ShowMessage("Запрос квитирований завершен. Ожидайте получение ответа.");
                    else if (quittanceList == null || quittanceList.Count == 0)
                    {
                        _view.ShowMessage("Квитирования по лицу отсутствуют.");
                    }
                    else
                    {
                        _view.ShowMessage(string.Format("Загружено {0} квитанций по лицу.", quittanceList == null ? 0 : quittanceList.Count));
                    }
                }
                else
                {
                    // Shown when the first version check returns false, so no request is sent.
                    _view.ShowMessage("Запрос квитирования по лицу не предусмотрен в СМЭВ 3.");
                }
            }
            catch (Exception e)
            {
                // Any failure, including the version lookups, is reported through MdiManager
                // together with the exception.
                MdiManager.ShowMessage("Ошибка при загрузке квитирований.", e);
            }
            finally
            {
                // Runs even after an exception, so the wait cursor never stays on.
                MdiManager.SetDefaultCursor();
            }

            // Runs after the finally block, so the list is reloaded after a failure too.
            RefreshCollection(null);


        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Создать команду "Загрузить квитирования"
        /// </summary>
        private MyCommand LoadQuittanceCommand
        {
            get
            {
                // Availability depends on "IN" rights on GISGMPCharge.
                return new MyCommand(LoadQuittance, UserHasRights<GISGMPCharge>("IN"))
                {
                    Caption = "Загрузить квитирования",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/import_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons32/import_32.png")

                };
            }
        }


        /// <summary>
        /// Метод, вызываемый после обновления записи в списке.
        /// </summary>
        /// <param name="item">Запись.</param>
        protected override void RefreshCollection(GISGMPQuittanceView item)
        {
            // Loads nothing until the constructor sets _isLoad. The passed item goes to
            // CollectionHelper.Refresh.
            if (_isLoad)
            {
                CollectionHelper.Refresh(DataCollection, Client.GetAll(personIdentifireList, _personView.Number), item);
            }
        }

        #endregion

    }
}
