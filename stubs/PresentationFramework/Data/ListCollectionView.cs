// Stand-in for WPF's System.Windows.Data.ListCollectionView (PresentationFramework), which Mono
// does not ship: a collection view over a list.
using System.Collections;

namespace System.Windows.Data
{
    /// <summary>Представление списка: текущий элемент, фильтр и сортировка.</summary>
    public class ListCollectionView : CollectionView
    {
        public ListCollectionView(IList list)
            : base(list)
        {
        }

        /// <summary>The list the view was made over.</summary>
        protected IList InternalList
        {
            get { return (IList)SourceCollection; }
        }
    }
}
