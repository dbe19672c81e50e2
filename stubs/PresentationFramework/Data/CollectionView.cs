// Stand-in for WPF's System.Windows.Data.CollectionView (PresentationFramework), which Mono does
// not ship: a view over a collection with a current item, a filter and sorting. No grouping.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace System.Windows.Data
{
    /// <summary>Представление коллекции: текущий элемент, фильтр и сортировка.</summary>
    public class CollectionView : ICollectionView, INotifyPropertyChanged
    {
        private readonly IEnumerable _source;
        private readonly SortDescriptionCollection _sortDescriptions = new SortDescriptionCollection();
        private List<object> _items = new List<object>();
        private Predicate<object> _filter;
        private object _currentItem;
        private int _currentPosition = -1;
        private int _deferLevel;

        public CollectionView(IEnumerable collection)
        {
            if (collection == null)
                throw new ArgumentNullException("collection");
            _source = collection;
            Culture = CultureInfo.CurrentCulture;

            var notifying = collection as INotifyCollectionChanged;
            if (notifying != null)
                notifying.CollectionChanged += (sender, e) => Refresh();
            ((INotifyCollectionChanged)_sortDescriptions).CollectionChanged += (sender, e) => Refresh();

            Fill();
            // As in WPF, a new view starts on its first item.
            if (_items.Count > 0)
                SetCurrent(_items[0], 0);
        }

        public event EventHandler CurrentChanged;

        public event CurrentChangingEventHandler CurrentChanging;

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>The collection the view was made over (the same instance).</summary>
        public IEnumerable SourceCollection
        {
            get { return _source; }
        }

        /// <summary>Number of items in the view, after the filter.</summary>
        public virtual int Count
        {
            get { return _items.Count; }
        }

        public bool IsEmpty
        {
            get { return _items.Count == 0; }
        }

        public CultureInfo Culture { get; set; }

        public object CurrentItem
        {
            get { return _currentItem; }
        }

        public int CurrentPosition
        {
            get { return _currentPosition; }
        }

        public bool IsCurrentAfterLast
        {
            get { return _currentPosition >= _items.Count; }
        }

        public bool IsCurrentBeforeFirst
        {
            get { return _currentPosition < 0; }
        }

        public virtual bool CanFilter
        {
            get { return true; }
        }

        public virtual bool CanSort
        {
            // This stub reports sorting as supported and Fill orders the items by
            // SortDescriptions. WPF's CollectionView base class returns false here and leaves
            // sorting to ListCollectionView.
            get { return true; }
        }

        public virtual bool CanGroup
        {
            get { return false; }
        }

        /// <summary>Items for which the filter returns false are left out of the view.</summary>
        public virtual Predicate<object> Filter
        {
            get { return _filter; }
            set
            {
                _filter = value;
                Refresh();
            }
        }

        public SortDescriptionCollection SortDescriptions
        {
            get { return _sortDescriptions; }
        }

        /// <summary>Grouping is not supported; always null.</summary>
        public virtual ObservableCollection<GroupDescription> GroupDescriptions
        {
            get { return null; }
        }

        /// <summary>Grouping is not supported; always null.</summary>
        public virtual ReadOnlyObservableCollection<object> Groups
        {
            get { return null; }
        }

        /// <summary>The item at a position of the view.</summary>
        public object GetItemAt(int index)
        {
            return _items[index];
        }

        public int IndexOf(object item)
        {
            return _items.IndexOf(item);
        }

        public bool Contains(object item)
        {
            return _items.Contains(item);
        }

        public bool PassesFilter(object item)
        {
            return _filter == null || _filter(item);
        }

        /// <summary>Rebuilds the view from the source; the current item stays current if it is still there.</summary>
        public virtual void Refresh()
        {
            if (_deferLevel > 0)
                return;

            var current = _currentItem;
            Fill();
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            OnPropertyChanged("Count");
            OnPropertyChanged("IsEmpty");

            var position = current == null ? -1 : _items.IndexOf(current);
            if (position < 0 && _items.Count > 0)
                position = 0;
            var item = position < 0 ? null : _items[position];
            if (!ReferenceEquals(item, _currentItem) || position != _currentPosition)
            {
                // The old current item may be gone, so the change cannot be refused here.
                OnCurrentChanging(new CurrentChangingEventArgs(false));
                SetCurrent(item, position);
                OnCurrentChanged();
            }
        }

        /// <summary>Refresh is put off until the returned object is disposed.</summary>
        public IDisposable DeferRefresh()
        {
            _deferLevel++;
            return new DeferHelper(this);
        }

        public bool MoveCurrentTo(object item)
        {
            if (item != null && Equals(item, _currentItem))
                return true;
            var position = item == null ? -1 : _items.IndexOf(item);
            return MoveCurrentToPosition(position);
        }

        public bool MoveCurrentToFirst()
        {
            return MoveCurrentToPosition(0);
        }

        public bool MoveCurrentToLast()
        {
            return MoveCurrentToPosition(_items.Count - 1);
        }

        public bool MoveCurrentToNext()
        {
            return _currentPosition < _items.Count && MoveCurrentToPosition(_currentPosition + 1);
        }

        public bool MoveCurrentToPrevious()
        {
            return _currentPosition >= 0 && MoveCurrentToPosition(_currentPosition - 1);
        }

        /// <summary>Position -1 is before the first item, Count is after the last.</summary>
        public bool MoveCurrentToPosition(int position)
        {
            if (position < -1 || position > _items.Count)
                throw new ArgumentOutOfRangeException("position");

            if (position != _currentPosition)
            {
                var changing = new CurrentChangingEventArgs();
                OnCurrentChanging(changing);
                if (changing.Cancel)
                    return false;
                SetCurrent(position >= 0 && position < _items.Count ? _items[position] : null, position);
                OnCurrentChanged();
            }
            return _currentItem != null;
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        protected virtual void OnCurrentChanging(CurrentChangingEventArgs e)
        {
            var handler = CurrentChanging;
            if (handler != null)
                handler(this, e);
        }

        protected virtual void OnCurrentChanged()
        {
            var handler = CurrentChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
            OnPropertyChanged("CurrentItem");
            OnPropertyChanged("CurrentPosition");
        }

        protected virtual void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            var handler = CollectionChanged;
            if (handler != null)
                handler(this, e);
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        private void SetCurrent(object item, int position)
        {
            _currentItem = item;
            _currentPosition = position;
        }

        /// <summary>Takes the source items that pass the filter, in the sort order.</summary>
        private void Fill()
        {
            IEnumerable<object> items = _source.Cast<object>().Where(PassesFilter);
            if (_sortDescriptions.Count > 0)
            {
                // OrderBy is stable: equal items keep the source order.
                items = items.OrderBy(x => x, Comparer<object>.Create(Compare));
            }
            _items = items.ToList();
        }

        private int Compare(object x, object y)
        {
            foreach (var sort in _sortDescriptions)
            {
                var a = GetValue(x, sort.PropertyName);
                var b = GetValue(y, sort.PropertyName);
                int result;
                if (a is string && b is string)
                    result = string.Compare((string)a, (string)b, Culture, CompareOptions.None);
                else
                    result = Comparer.Default.Compare(a, b);
                if (result != 0)
                    return sort.Direction == ListSortDirection.Descending ? -result : result;
            }
            return 0;
        }

        private static object GetValue(object item, string propertyName)
        {
            if (item == null || string.IsNullOrEmpty(propertyName))
                return item;
            var property = TypeDescriptor.GetProperties(item)[propertyName];
            return property == null ? null : property.GetValue(item);
        }

        private class DeferHelper : IDisposable
        {
            private CollectionView _view;

            public DeferHelper(CollectionView view)
            {
                _view = view;
            }

            public void Dispose()
            {
                if (_view != null)
                {
                    _view._deferLevel--;
                    _view.Refresh();
                    _view = null;
                }
            }
        }
    }
}
