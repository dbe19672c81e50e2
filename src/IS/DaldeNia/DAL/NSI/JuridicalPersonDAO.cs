/*
 * Reads a juridical person by joining its Person row to its JuridicalPerson row on the shared Id.
 * The inner join returns no row, so the result is null, when the person has no JuridicalPerson
 * row.
 */
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;

namespace IS.DaldeNia.DAL.NSI
{
    public class JuridicalPersonDAO
    {
        private readonly UnitOfWork _unitOfWork;

        public JuridicalPersonDAO(UnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        /// <summary>Юридическое лицо; null, если лицо не юридическое.</summary>
        public JuridicalPerson GetById(long id)
        {
            return _unitOfWork.Query<JuridicalPerson>("SELECT p.*, jp.* FROM Person p JOIN JuridicalPerson jp ON jp.Id = p.Id WHERE p.Id = @id",
                new { id }).FirstOrDefault();
        }
    }
}
