/*
 * Reads a physical person by joining the Person and PhysicalPerson rows on the shared Id. When a
 * document type id is set, it also loads that type into IdentityDocumentType through the same unit
 * of work.
 */
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;

namespace IS.DaldeNia.DAL.NSI
{
    public class PhysicalPersonDAO
    {
        private readonly UnitOfWork _unitOfWork;

        public PhysicalPersonDAO(UnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        /// <summary>Физическое лицо с его документом; null, если лицо не физическое.</summary>
        public PhysicalPerson GetById(long id)
        {
            var person = _unitOfWork.Query<PhysicalPerson>("SELECT p.*, pp.* FROM Person p JOIN PhysicalPerson pp ON pp.Id = p.Id WHERE p.Id = @id",
                new { id }).FirstOrDefault();
            // When the document type id is empty, IdentityDocumentType stays unset and no second
            // query runs.
            if (person != null && person.IdentityDocumentType_Id.HasValue)
            {
                person.IdentityDocumentType = new IdentityDocumentTypeDAO(_unitOfWork).GetById(person.IdentityDocumentType_Id.Value);
            }
            return person;
        }
    }
}
