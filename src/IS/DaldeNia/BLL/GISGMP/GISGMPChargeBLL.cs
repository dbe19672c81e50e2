using System;
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.DAL.GISGMP;
using IS.DaldeNia.Platform.BLL;
using IS.DaldeNia.Platform.BLL.Common;
using IS.DaldeNia.Platform.BLL.Param;
using IS.DaldeNia.Platform.Common;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.BLL.GISGMP
{
    /// <summary>Начисления ГИС ГМП: реквизиты получателя и сохранение.</summary>
    public class GISGMPChargeBLL
    {
        /// <summary>Параметр инспекции: казначейский (корреспондентский) счёт банка получателя.</summary>
        public const long CorrespondentAccountOptionId = 17;

        private readonly UserRights _userRights;
        private readonly UnitOfWork _unitOfWork;

        public GISGMPChargeBLL(UserRights userRights, UnitOfWork unitOfWork)
        {
            _userRights = userRights;
            _unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Корреспондентский счёт банка получателя для счёта получателя account: казначейский счёт
        /// из параметра инспекции 17. Отказ, если счёт получателя или параметр - не 20 цифр.
        /// </summary>
        public ValidateResult GetCorrespondentBankAccount(string account)
        {
            account = (account ?? "").Trim();
            if (!IsAccount(account))
            {
                return ValidateResult.Invalid("Номер счёта получателя должен состоять из 20 цифр: \"" + account + "\".");
            }
            var option = new OptionDAO(_unitOfWork).Get(Current.Inspectorate_Id, CorrespondentAccountOptionId);
            var correspondent = option == null ? "" : (option.ValueData ?? "").Trim();
            if (correspondent.Length == 0)
            {
                return ValidateResult.Invalid("Заполните казначейский счёт (корреспондентский счёт банка получателя) в опциях!");
            }
            if (!IsAccount(correspondent))
            {
                return ValidateResult.Invalid("Корреспондентский счёт банка получателя в опциях должен состоять из 20 цифр: \"" + correspondent + "\".");
            }
            return new ValidateResult { IsValidate = true, Data = correspondent };
        }

        /// <summary>Id начисления с УИН billId; null, если его нет.</summary>
        public long? GetChargeIdByBillSupplierBillID(string billId)
        {
            if (string.IsNullOrWhiteSpace(billId))
            {
                return null;
            }
            var charge = new GISGMPChargeDAO(_unitOfWork).GetByBillSupplierBillID(billId.Trim());
            return charge == null ? (long?)null : charge.Id;
        }

        /// <summary>
        /// Сохраняет начисление: новое (Create, Add, Insert, Copy, CreateByTemplate) добавляется,
        /// иное записывается в строку со своим Id целиком, даже если загружено не через эту единицу
        /// работы; если ту строку ГИС ГМП уже принимала, начисление будет отправлено как её
        /// изменение (2). Перед сохранением дополняются инспектор, инспекция и версия ГИС ГМП.
        /// </summary>
        public ResultSave SaveWithPrepareItem(GISGMPCharge item, ExecuteType executeType, QueryParamDeserialize query, BaseParamValidate validate)
        {
            var isNew = executeType == ExecuteType.Create || executeType == ExecuteType.Add || executeType == ExecuteType.Insert
                || executeType == ExecuteType.Copy || executeType == ExecuteType.CreateByTemplate;
            var right = isNew ? "IN" : "UP";
            if (_userRights != null && !_userRights.Has(typeof(GISGMPCharge).Name, right))
            {
                return new ResultSave { Message = "Нет прав на " + (isNew ? "добавление" : "изменение") + " начислений ГИС ГМП." };
            }
            if (item == null)
            {
                return new ResultSave { Message = "Начисление не задано." };
            }
            Prepare(item);
            try
            {
                if (isNew)
                {
                    _unitOfWork.Attach(item);
                }
                else
                {
                    var stored = _unitOfWork.Query<GISGMPCharge>("SELECT * FROM GISGMPCharge WHERE Id = @Id", new { item.Id }).FirstOrDefault();
                    if (stored == null)
                    {
                        return new ResultSave { Message = "Начисление " + item.Id + " не найдено." };
                    }
                    _unitOfWork.Detach(stored);
                    // What GIS GMP already holds under this Id is changed, not sent anew.
                    if ((stored.IsSended || (stored.ChangeStatus ?? "1") != "1") && item.ChangeStatus != "3" && item.ChangeStatus != "4")
                    {
                        item.ChangeStatus = "2";
                        item.IsSended = false;
                    }
                    _unitOfWork.AttachModified(item);
                }
                _unitOfWork.SaveChanges();
            }
            catch (Exception ex)
            {
                return new ResultSave { Message = ex.GetFullMessage() };
            }
            return new ResultSave { IsSaved = true, ItemId = item.Id };
        }

        /// <summary>Дополняет начисление тем, что у него должно быть при любом сохранении.</summary>
        private static void Prepare(GISGMPCharge item)
        {
            if (item.Inspector_Id == 0)
            {
                item.Inspector_Id = Current.Inspector_Id;
            }
            if (item.Inspectorate_Id == 0)
            {
                item.Inspectorate_Id = Current.Inspectorate_Id;
            }
            if (string.IsNullOrEmpty(item.BillVersion))
            {
                item.BillVersion = Current.VersionGISGMP;
            }
            if (string.IsNullOrEmpty(item.ChangeStatus))
            {
                item.ChangeStatus = "1";
            }
            if (item.UnifiedPayerIdentifier != null)
            {
                item.UnifiedPayerIdentifier = item.UnifiedPayerIdentifier.ToUpperInvariant();
            }
        }

        private static bool IsAccount(string account)
        {
            return account.Length == 20 && account.All(char.IsDigit);
        }
    }
}
