using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.AdministrativeViolation;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.Platform.BLL.Common;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.BLL.GISGMP
{
    /// <summary>Проверки идентификаторов начислений.</summary>
    public static class IdentifierVerifier
    {
        /// <summary>
        /// Нужно ли перед выдачей УИН спросить ГИС ГМП, нет ли у неё начисления по тому же
        /// постановлению: да (IsValidationInProcess) для начисления по операции, в которой есть
        /// постановление; иначе проверка пройдена. Начисление с УИН не проверяется.
        /// </summary>
        public static ValidateResult IsUniquenessOfBillSupplierBillIDVerificationNecessary(GISGMPCharge charge, UserRights userRights, UnitOfWork unitOfWork)
        {
            if (charge == null)
            {
                return ValidateResult.Invalid("Начисление не задано.");
            }
            if (!string.IsNullOrEmpty(charge.BillSupplierBillID) || !charge.Operation_Id.HasValue)
            {
                return ValidateResult.Valid();
            }
            var hasDecision = new AdministrationViolationDecisionDAO(unitOfWork).GetByOperation(charge.Operation_Id.Value).Count > 0;
            return new ValidateResult { IsValidate = true, IsValidationInProcess = hasDecision };
        }
    }
}
