using System.Collections;

namespace IS.DaldeNia.UI.Common.ViewModels
{
    /// <summary>Обновление списков моделей представления.</summary>
    public static class CollectionHelper
    {
        /// <summary>Заменяет содержимое списка на items.</summary>
        public static void Refresh(RangeListCollectionView collection, IEnumerable items)
        {
            collection.Reset(items);
        }
    }
}
