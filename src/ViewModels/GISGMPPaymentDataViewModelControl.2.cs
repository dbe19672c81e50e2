using System;
using System.Windows;
using IS.Core.Data;
using IS.DaldeNia.BLL.GISGMP;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.DAL.NSI;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.UI.Common;
using IS.DaldeNia.UI.GISGMP.Helpers;

namespace IS.DaldeNia.UI.GISGMP.ViewModels
{
    /// <summary>Платежи лица: загрузка из ГИС ГМП по идентификаторам плательщика лица.</summary>
    public partial class GISGMPPaymentDataViewModelControl
    {
        /// <summary>
        /// Запрашивает в ГИС ГМП платежи лица по каждому его идентификатору плательщика, ждёт ответов
        /// и обновляет списки.
        /// </summary>
        private void LoadGISGMPPayment()
        {
            try
            {
                MdiManager.SetWaitCursor();
                var person = _person.IsPhysical ? (Person)GetDAO<PhysicalPersonDAO>().GetById(_person.Id) : GetDAO<JuridicalPersonDAO>().GetById(_person.Id);
                var physical = person as PhysicalPerson;
                var countryCode = physical != null && physical.Citizenship_Id != null
                    ? GetDAO<CountryDAO>().GetById(physical.Citizenship_Id.Value).CountryCode ?? 643 : 643;
                var identifiers = GISGMPHelper.GetPersonIdentity(person, null, countryCode, GetDAO<RegionOptionDAO>().Get(221).ValueData);
                if (identifiers.Count == 0)
                {
                    _view.ShowMessage("У лица нет идентификаторов плательщика для ГИС ГМП.", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                var ids = new GISGMPPaymentBLL(Current.UserRights, _context, GetDAO<RegionOptionDAO>()).LoadGISGMPPaymentByPayer(identifiers);
                MdiManager.SetDefaultCursor();
                GISGMPLoadWinFormHelper.ShowFormAndRefresh(ids, _refreshAction ?? RefreshCollection);
            }
            catch (Exception ex)
            {
                MdiManager.ShowMessage("Ошибка при загрузке платежей.", ex);
            }
            finally
            {
                MdiManager.SetDefaultCursor();
            }
        }
    }
}
