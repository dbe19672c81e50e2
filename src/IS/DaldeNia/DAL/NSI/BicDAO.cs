/*
 * Reads bank names from the Bic reference table through the shared unit of work, with one
 * parameterized query per lookup.
 */
using System.Linq;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.DAL.NSI
{
    public class BicDAO : AbstractDAO<Bic>
    {
        public BicDAO(UnitOfWork unitOfWork) : base(unitOfWork)
        {
        }

        /// <summary>Наименование банка по БИК; null, если БИК нет в справочнике.</summary>
        public string GetBankByCode(string code)
        {
            // If several rows share a code, the first row returned wins; the query has no ORDER
            // BY, so that order is whatever the database gives.
            return UnitOfWork.Query<Bic>("SELECT * FROM Bic WHERE Code = @code", new { code }).Select(x => x.Name).FirstOrDefault();
        }
    }
}
