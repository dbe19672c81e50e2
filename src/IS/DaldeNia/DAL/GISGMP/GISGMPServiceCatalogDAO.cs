using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;

namespace IS.DaldeNia.DAL.GISGMP
{
    public class GISGMPServiceCatalogDAO : AbstractDAO<GISGMPServiceCatalog>
    {
        public GISGMPServiceCatalogDAO(UnitOfWork unitOfWork) : base(unitOfWork)
        {
        }

        /// <summary>Новая услуга; добавляется в базу при сохранении.</summary>
        public GISGMPServiceCatalog Create()
        {
            return UnitOfWork.Attach(new GISGMPServiceCatalog());
        }

        /// <summary>Убирает ещё не сохранённую услугу из единицы работы.</summary>
        public void DeleteFromLocal(GISGMPServiceCatalog item)
        {
            UnitOfWork.Detach(item);
        }
    }
}
