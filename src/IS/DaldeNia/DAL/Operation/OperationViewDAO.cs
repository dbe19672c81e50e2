using System;
using System.Collections.Generic;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.DAL.Operation
{
    /// <summary>Операции с машинами для реестра начислений (представление OperationView).</summary>
    public class OperationViewDAO : AbstractDAO<OperationView>
    {
        public OperationViewDAO(UnitOfWork unitOfWork) : base(unitOfWork)
        {
        }

        /// <summary>
        /// Операции инспекции inspectorate (всех, если она не задана) с датой с start по end (дни
        /// включительно; незаданная граница не ограничивает), только штрафы - если onlyFines;
        /// новые первыми.
        /// </summary>
        public List<OperationView> GetForGISGMP(Inspectorate inspectorate, DateTime? start, DateTime? end, bool onlyFines)
        {
            return UnitOfWork.Query<OperationView>("SELECT * FROM OperationView"
                + " WHERE (@inspectorateId IS NULL OR Inspectorate_Id = @inspectorateId)"
                + " AND (@from IS NULL OR OperationDate >= @from) AND (@to IS NULL OR OperationDate < @to)"
                + " AND (@onlyFines = 0 OR IsFine = 1)"
                + " ORDER BY OperationDate DESC, Id DESC",
                new
                {
                    inspectorateId = inspectorate == null ? (long?)null : inspectorate.Id,
                    from = start.HasValue ? start.Value.Date : (DateTime?)null,
                    to = end.HasValue ? end.Value.Date.AddDays(1) : (DateTime?)null,
                    onlyFines
                });
        }

        /// <summary>Операции лица personId, новые первыми.</summary>
        public List<OperationView> GetByPersonId(long personId)
        {
            return UnitOfWork.Query<OperationView>("SELECT * FROM OperationView WHERE Person_Id = @personId ORDER BY OperationDate DESC, Id DESC",
                new { personId });
        }
    }
}
