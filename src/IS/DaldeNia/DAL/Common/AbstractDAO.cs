using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.DAL.Common
{
    /// <summary>Доступ к таблице сущности T через единицу работы.</summary>
    public class AbstractDAO<T> where T : DomainObject, new()
    {
        protected readonly UnitOfWork UnitOfWork;

        public AbstractDAO(UnitOfWork unitOfWork)
        {
            UnitOfWork = unitOfWork;
        }

        public T GetById(long id)
        {
            return UnitOfWork.Query<T>("SELECT * FROM " + typeof(T).Name + " WHERE Id = @id", new { id }).FirstOrDefault();
        }

        public List<T> GetAll()
        {
            return UnitOfWork.Query<T>("SELECT * FROM " + typeof(T).Name + " ORDER BY Id", null);
        }

        /// <summary>Удаляет запись (из таблицы сущности; DAO представления переопределяет).</summary>
        public virtual void Delete(T item)
        {
            UnitOfWork.Execute("DELETE FROM " + typeof(T).Name + " WHERE Id = @Id", new { item.Id });
        }

        /// <summary>Удаляет запись (как Delete) и фиксирует единицу работы.</summary>
        public void DeleteAndCommit(T item)
        {
            Delete(item);
            UnitOfWork.Detach(item);
            UnitOfWork.SaveChanges();
        }
    }
}
