using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.DAL.NSI
{
    /// <summary>Инспекции (GetAll - все, по Id).</summary>
    public class InspectorateDAO : AbstractDAO<Inspectorate>
    {
        public InspectorateDAO(UnitOfWork unitOfWork) : base(unitOfWork)
        {
        }
    }
}
