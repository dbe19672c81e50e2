/*
 * Requests payments for one PaymentID entered by hand. In a single UnitOfWork it creates and saves
 * an import record, runs the payment load against that record's id, and returns the Note of the
 * reloaded import record.
 */
using System;
using IS.DaldeNia.UI.Common.ViewModels;
using IS.DaldeNia.DAL.GISGMP;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.Platform.BLL.Param;
using IS.DaldeNia.BLL.NSI;
using IS.DaldeNia.BLL.NSI.ParamCreate;
using IS.DaldeNia.DAL.NSI;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.Platform.BLL;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.BLL.GISGMP;

namespace IS.DaldeNia.UI.GISGMP.ViewModels
{
    /// <summary>
    /// Подгрузка платежей по идентификатору платежа в ручном режиме 
    /// </summary>
    public class LoadGISGMPPaymentOnPaymentViewModel : AbstractViewModel
    {
        public string PaymentID { get; set; }        

        public string SendRequest()
        {
            using (var unit = new UnitOfWork(false))
            {
                // Вначале добавляем запись в таблицу импорта
                var importBLL = new ImportDataBLL(Current.UserRights, unit);

                var param = new ImportDataParamCreate
                {
                    Type = "LoadGISGMPPaymentByPayment"
                };

                var item = importBLL.CreateItem(param);

                // If this save fails, the exception carries the save message and the load never
                // runs.
                var saveResult = importBLL.SaveWithPrepareItem(item, ExecuteType.Create, new QueryParamDeserialize(""), new BaseParamValidate());

                if (!saveResult.IsSaved)
                {
                    throw new Exception(saveResult.Message);
                }

                // Выполняем загрузку

                saveResult = new GISGMPPaymentBLL(Current.UserRights, unit, GetDAO<RegionOptionDAO>())
                      .LoadGISGMPPaymentByPayment(saveResult.ItemId.Value,
                                                PaymentID);

                if (!saveResult.IsSaved)
                {
                    throw new Exception(saveResult.Message);
                }

                // Reloaded by the id the load returns, so the Note reflects the load's outcome.
                item = importBLL.GetImportData(saveResult.ItemId.Value);

                return item.Note;
            }
        }

    }
}
