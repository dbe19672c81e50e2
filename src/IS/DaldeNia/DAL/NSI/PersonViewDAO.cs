using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;

namespace IS.DaldeNia.DAL.NSI
{
    public class PersonViewDAO : AbstractDAO<PersonView>
    {
        public PersonViewDAO(UnitOfWork unitOfWork) : base(unitOfWork)
        {
        }
    }
}
