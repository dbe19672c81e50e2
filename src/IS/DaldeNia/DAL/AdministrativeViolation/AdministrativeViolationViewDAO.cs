/*
 * Binds AdministrativeViolationView rows to a unit of work for the inherited reads by Id and of
 * all rows ordered by Id.
 */
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;

namespace IS.DaldeNia.DAL.AdministrativeViolation
{
    /// <summary>Штрафы по правонарушениям (представление AdministrativeViolationView).</summary>
    public class AdministrativeViolationViewDAO : AbstractDAO<AdministrativeViolationView>
    {
        public AdministrativeViolationViewDAO(UnitOfWork unitOfWork) : base(unitOfWork)
        {
        }
    }
}
