/*
 * Creates and saves import journal entries. CreateItem fills in the type, the current inspector
 * and the local creation time. SaveWithPrepareItem adds the entry to the unit of work only for
 * Create.
 */
using System;
using IS.DaldeNia.BLL.NSI.ParamCreate;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.Platform.BLL;
using IS.DaldeNia.Platform.BLL.Param;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.BLL.NSI
{
    /// <summary>Журнал импорта.</summary>
    public class ImportDataBLL
    {
        private readonly UnitOfWork _unitOfWork;

        public ImportDataBLL(UserRights userRights, UnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        public ImportData CreateItem(ImportDataParamCreate param)
        {
            // DateTime.Now is the server's local time, not UTC.
            return new ImportData { Type = param.Type, Inspector_Id = Current.Inspector_Id, CreateDate = DateTime.Now };
        }

        public ResultSave SaveWithPrepareItem(ImportData item, ExecuteType executeType, QueryParamDeserialize query, BaseParamValidate validate)
        {
            // Only Create adds the item. Every other execute type goes straight to SaveChanges and
            // reports IsSaved with the item's current Id.
            if (executeType == ExecuteType.Create)
                _unitOfWork.Add(item);
            _unitOfWork.SaveChanges();
            return new ResultSave { IsSaved = true, ItemId = item.Id };
        }

        public ImportData GetImportData(long id)
        {
            // Reads an entry through the generic DAO, the same way GISGMPPaymentBLL.Load fetches
            // the entry it annotates.
            return new AbstractDAO<ImportData>(_unitOfWork).GetById(id);
        }
    }
}
