using System.Collections.Generic;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.Platform.DAL.Common
{
    /// <summary>Инспекции (GetAll - все, по Id).</summary>
    public class InspectorateDAO : AbstractDAO<Inspectorate>
    {
        public InspectorateDAO(UnitOfWork unitOfWork) : base(unitOfWork)
        {
        }

        /// <summary>Инспекции, кроме инспекции с кодом 0 ("все инспекции"), по Id.</summary>
        public List<Inspectorate> GetAllWithoutZeroInspectorate()
        {
            return UnitOfWork.Query<Inspectorate>("SELECT * FROM Inspectorate WHERE COALESCE(Code, 0) <> 0 ORDER BY Id", null);
        }
    }
}
