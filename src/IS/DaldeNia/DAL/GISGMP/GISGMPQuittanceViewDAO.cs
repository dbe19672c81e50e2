using IS.DaldeNia.Core.Data.Domain.GISGMP;
using IS.DaldeNia.DAL.Common;

namespace IS.DaldeNia.DAL.GISGMP
{
    public class GISGMPQuittanceViewDAO : AbstractDAO<GISGMPQuittanceView>
    {
        public GISGMPQuittanceViewDAO(UnitOfWork unitOfWork) : base(unitOfWork)
        {
        }
    }
}
