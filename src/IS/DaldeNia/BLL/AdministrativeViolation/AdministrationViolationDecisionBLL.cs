/*
 * Checks that an operation's administrative decision has what a GIS GMP charge query needs. Both
 * methods read through a DAO built on the unit of work given to the constructor. The check relies
 * on GetByOperation returning the newest decision first, so it looks only at the first element.
 */
using System.Collections.Generic;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.AdministrativeViolation;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.Platform.BLL.Common;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.BLL.AdministrativeViolation
{
    /// <summary>Постановления по правонарушениям.</summary>
    public class AdministrationViolationDecisionBLL
    {
        /// <summary>
        /// Every DAO this class creates works on this unit of work, which belongs to the caller.
        /// </summary>
        private readonly UnitOfWork _unitOfWork;

        public AdministrationViolationDecisionBLL(UserRights userRights, UnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        /// <summary>Постановления операции, последнее первым.</summary>
        public List<AdministrationViolationDecision> GetByOperation(long operationId)
        {
            return new AdministrationViolationDecisionDAO(_unitOfWork).GetByOperation(operationId);
        }

        /// <summary>
        /// Можно ли спросить ГИС ГМП о начислении по постановлению операции: у её последнего
        /// постановления должны быть серия и номер.
        /// </summary>
        public ValidateResult IsValidateForGISGPM(long operationId)
        {
            // An operation with no decision fails at once with its own message, before any field
            // is checked.
            var decisions = GetByOperation(operationId);
            if (decisions.Count == 0)
            {
                return ValidateResult.Invalid("По операции не вынесено постановление.");
            }
            // Only the newest decision counts. If it lacks a series or a number, the check fails
            // even when an older decision has both. A series or number made only of spaces counts
            // as empty.
            var decision = decisions[0];
            if (string.IsNullOrWhiteSpace(decision.ResolutionSerie) || string.IsNullOrWhiteSpace(decision.ResolutionNumber))
            {
                return ValidateResult.Invalid("У постановления по операции не заполнены серия или номер.");
            }
            return ValidateResult.Valid();
        }
    }
}
