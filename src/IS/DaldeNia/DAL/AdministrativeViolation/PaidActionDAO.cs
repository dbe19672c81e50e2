using System.Collections.Generic;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.DAL.AdministrativeViolation
{
    /// <summary>Платные действия операций (таблицу ведёт модуль операций).</summary>
    public class PaidActionDAO : AbstractDAO<PaidAction>
    {
        public PaidActionDAO(UnitOfWork unitOfWork) : base(unitOfWork)
        {
        }

        /// <summary>Платные действия операции operationId (штрафа - по Id штрафа), по порядку.</summary>
        public List<PaidAction> Get(long operationId)
        {
            return UnitOfWork.Query<PaidAction>("SELECT * FROM PaidAction WHERE Operation_Id = @operationId ORDER BY Id", new { operationId });
        }
    }
}
