using System.Collections;
using System.Linq;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.UI.Common.ViewModels
{
    /// <summary>Обновление списков моделей представления.</summary>
    public static class CollectionHelper
    {
        /// <summary>
        /// Заменяет содержимое списка на items; текущей остаётся запись с тем же Id, что у current
        /// (если current не задан, что у прежней текущей записи).
        /// Если такой нет, при moveToFirst текущей становится первая запись.
        /// </summary>
        public static void Refresh(this RangeListCollectionView collection, IEnumerable items, object current = null, bool moveToFirst = false)
        {
            var kept = (current ?? collection.CurrentItem) as DomainObject;
            collection.Reset(items);
            var found = kept == null ? null : collection.SourceCollection.OfType<DomainObject>().FirstOrDefault(x => x.Id == kept.Id);
            if (found != null)
            {
                collection.MoveCurrentTo(found);
            }
            else if (moveToFirst)
            {
                collection.MoveCurrentToFirst();
            }
        }

        /// <summary>Заменяет в списке запись с тем же Id (или добавляет новую) и делает её текущей.</summary>
        public static void RefreshItem(this RangeListCollectionView collection, DomainObject item)
        {
            var list = (IList)collection.SourceCollection;
            var old = list.OfType<DomainObject>().FirstOrDefault(x => x.Id == item.Id);
            if (old != null)
            {
                list[list.IndexOf(old)] = item;
            }
            else
            {
                list.Add(item);
            }
            collection.Refresh();
            collection.MoveCurrentTo(item);
        }
    }
}
