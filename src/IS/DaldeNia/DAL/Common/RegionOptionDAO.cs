/*
 * Reads region parameters; Get is GetById, giving the row with that Id or null.
 */
using IS.DaldeNia.Core.Data;

namespace IS.DaldeNia.DAL.Common
{
    public class RegionOptionDAO : AbstractDAO<RegionOption>
    {
        public RegionOptionDAO(UnitOfWork unitOfWork) : base(unitOfWork)
        {
        }

        public RegionOption Get(long id)
        {
            return GetById(id);
        }
    }
}
