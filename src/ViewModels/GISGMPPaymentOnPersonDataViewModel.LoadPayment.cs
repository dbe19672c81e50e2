using System;
using IS.DaldeNia.DAL.GISGMP;
using IS.DaldeNia.DAL.SMEV;
using IS.DaldeNia.UI.Common;
using IS.DaldeNia.UI.GISGMP.Helpers;

namespace IS.DaldeNia.UI.GISGMP.ViewModels
{
    public partial class GISGMPPaymentOnPersonDataViewModel
    {
        /// <summary>
        /// "Загрузить платежи по владельцу": платежи владельца за период списка запрашиваются в ГИС
        /// ГМП, запрос запоминается в _SMEVQuestion_Id, и его итог показывается на форме. Если ответ
        /// придёт позже (версия 2.1), форма ожидания ждёт его и обновляет список.
        /// </summary>
        private void LoadGISGMPPayment()
        {
            try
            {
                MdiManager.SetWaitCursor();
                _SMEVQuestion_Id = GetDAO<GISGMPPaymentDAO>().LoadGISGMPPaymentByPerson(StartDatePayment, EndDatePayment, _person.Id);
            }
            catch (Exception e)
            {
                MdiManager.ShowMessage("Ошибка при загрузке платежей.", e);
            }
            finally
            {
                MdiManager.SetDefaultCursor();
            }
            if (SMEVAgent.IsAnswerLater())
                GISGMPLoadWinFormHelper.ShowFormAndRefresh(_SMEVQuestion_Id, RefreshData);
            RefreshPaymentCollection(null);
            LoadResultQueries();
        }
    }
}
