/*
 * Reads violation decisions through the caller's unit of work; GetByOperation lists the decisions
 * of one operation, latest resolution date first.
 */
using System.Collections.Generic;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;

namespace IS.DaldeNia.DAL.AdministrativeViolation
{
    /// <summary>Постановления по правонарушениям (таблицу ведёт модуль правонарушений).</summary>
    public class AdministrationViolationDecisionDAO : AbstractDAO<AdministrationViolationDecision>
    {
        public AdministrationViolationDecisionDAO(UnitOfWork unitOfWork) : base(unitOfWork)
        {
        }

        /// <summary>Постановления операции, последнее первым.</summary>
        public List<AdministrationViolationDecision> GetByOperation(long operationId)
        {
            // Id DESC orders decisions with the same ResolutionDate, newest row first; an
            // operation without decisions gives an empty list.
            return UnitOfWork.Query<AdministrationViolationDecision>(
                "SELECT * FROM AdministrationViolationDecision WHERE Operation_Id = @operationId ORDER BY ResolutionDate DESC, Id DESC",
                new { operationId });
        }
    }
}
