using System;
using IS.DaldeNia.DAL.GISGMP;
using IS.DaldeNia.UI.Common;
using IS.DaldeNia.UI.GISGMP.Helpers;

namespace IS.DaldeNia.UI.GISGMP.ViewModels
{
    /// <summary>Платежи лица: загрузка из ГИС ГМП по идентификаторам плательщика лица.</summary>
    public partial class GISGMPPaymentDataViewModelControl
    {
        /// <summary>
        /// Запрашивает в ГИС ГМП платежи лица по его идентификаторам плательщика (платежи без лица
        /// привязываются к нему), ждёт ответа и обновляет списки.
        /// </summary>
        private void LoadGISGMPPayment()
        {
            long questionId;
            try
            {
                MdiManager.SetWaitCursor();
                questionId = GetDAO<GISGMPPaymentDAO>().LoadGISGMPPaymentByPerson(null, null, _person.Id);
            }
            catch (Exception ex)
            {
                MdiManager.ShowMessage("Ошибка при загрузке платежей.", ex);
                return;
            }
            finally
            {
                MdiManager.SetDefaultCursor();
            }
            GISGMPLoadWinFormHelper.ShowFormAndRefresh(questionId, _refreshAction ?? RefreshCollection);
        }
    }
}
