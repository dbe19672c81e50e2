using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.DAL.NSI;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.Platform.BLL
{
    /// <summary>Владельцы (физические и юридические лица).</summary>
    public class PersonBLL
    {
        private readonly UnitOfWork _unitOfWork;

        public PersonBLL(UserRights userRights, UnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        /// <summary>Лицо как PhysicalPerson или JuridicalPerson; null, если его нет.</summary>
        public Person GetById(long id)
        {
            return new PersonDAO(_unitOfWork).GetById(id);
        }
    }
}
