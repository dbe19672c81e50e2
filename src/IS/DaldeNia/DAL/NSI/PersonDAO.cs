/*
 * Resolves a person id to its most specific type. It tries the physical lookup first, then the
 * juridical one, and falls back to the plain Person row. All three lookups use the caller's unit
 * of work.
 */
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;

namespace IS.DaldeNia.DAL.NSI
{
    public class PersonDAO
    {
        private readonly UnitOfWork _unitOfWork;

        public PersonDAO(UnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        /// <summary>Владелец как PhysicalPerson или JuridicalPerson (по тому, чья строка у него есть).</summary>
        public Person GetById(long id)
        {
            return (Person)new PhysicalPersonDAO(_unitOfWork).GetById(id)
                ?? (Person)new JuridicalPersonDAO(_unitOfWork).GetById(id)
                ?? _unitOfWork.Query<Person>("SELECT * FROM Person WHERE Id = @id", new { id }).FirstOrDefault();
        }
    }
}
