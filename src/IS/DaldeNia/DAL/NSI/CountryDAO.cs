/*
 * Country records get only the base AbstractDAO operations, with nothing added.
 */
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.DAL.NSI
{
    public class CountryDAO : AbstractDAO<Country>
    {
        public CountryDAO(UnitOfWork unitOfWork) : base(unitOfWork)
        {
        }
    }
}
