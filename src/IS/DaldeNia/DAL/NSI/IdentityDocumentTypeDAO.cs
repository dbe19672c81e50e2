/*
 * IdentityDocumentType records use the base AbstractDAO; PhysicalPersonDAO loads a person's
 * document type through its GetById.
 */
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;

namespace IS.DaldeNia.DAL.NSI
{
    public class IdentityDocumentTypeDAO : AbstractDAO<IdentityDocumentType>
    {
        public IdentityDocumentTypeDAO(UnitOfWork unitOfWork) : base(unitOfWork)
        {
        }
    }
}
