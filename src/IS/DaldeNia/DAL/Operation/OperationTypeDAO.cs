using IS.DaldeNia.DAL.Common;

namespace IS.DaldeNia.DAL.Operation
{
    /// <summary>
    /// Виды операций под именем модуля операций; тот же DAO, что
    /// IS.DaldeNia.Platform.DAL.Common.OperationTypeDAO.
    /// </summary>
    public class OperationTypeDAO : IS.DaldeNia.Platform.DAL.Common.OperationTypeDAO
    {
        public OperationTypeDAO(UnitOfWork unitOfWork) : base(unitOfWork)
        {
        }
    }
}
