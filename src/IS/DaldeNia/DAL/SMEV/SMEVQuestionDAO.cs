using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;

namespace IS.DaldeNia.DAL.SMEV
{
    public class SMEVQuestionDAO : AbstractDAO<SMEVQuestion>
    {
        public SMEVQuestionDAO(UnitOfWork unitOfWork) : base(unitOfWork)
        {
        }
    }
}
