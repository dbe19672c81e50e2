using System.Collections.Generic;
using System.Linq;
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

        /// <summary>Действующие услуги по наименованию.</summary>
        public List<GISGMPServiceCatalog> GetAllIsActive()
        {
            return UnitOfWork.Query<GISGMPServiceCatalog>("SELECT * FROM GISGMPServiceCatalog WHERE IsActive = 1 ORDER BY Name, Id", null);
        }

        /// <summary>Услуга по коду (действующая, если их несколько); null, если кода нет в каталоге.</summary>
        public GISGMPServiceCatalog GetByCode(string code)
        {
            return UnitOfWork.Query<GISGMPServiceCatalog>("SELECT * FROM GISGMPServiceCatalog WHERE Code = @code ORDER BY IsActive DESC, Id DESC",
                new { code }).FirstOrDefault();
        }

        /// <summary>Убирает ещё не сохранённую услугу из единицы работы.</summary>
        public void DeleteFromLocal(GISGMPServiceCatalog item)
        {
            UnitOfWork.Detach(item);
        }
    }
}
