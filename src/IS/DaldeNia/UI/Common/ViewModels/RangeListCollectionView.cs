/*
 * Replaces the view's contents in bulk: Clear, AddRange and Reset edit InternalList directly, then
 * refresh the view once and raise ListCollectionChanged.
 */
using System;
using System.Collections;
using System.Windows.Data;

namespace IS.DaldeNia.UI.Common.ViewModels
{
    /// <summary>
    /// Представление списка, содержимое которого заменяется целиком (Clear, AddRange); о замене
    /// сообщает ListCollectionChanged.
    /// </summary>
    public class RangeListCollectionView : ListCollectionView
    {
        public RangeListCollectionView(IList list)
            : base(list)
        {
        }

        /// <summary>Содержимое списка заменено.</summary>
        public event Action ListCollectionChanged;

        /// <summary>Очищает исходный список.</summary>
        public void Clear()
        {
            InternalList.Clear();
            RefreshAndNotify();
        }

        /// <summary>Добавляет элементы в исходный список.</summary>
        public void AddRange(IEnumerable items)
        {
            // A null items still refreshes and notifies, so Reset(null) leaves the list empty and
            // reports it.
            if (items != null)
            {
                foreach (var item in items)
                {
                    InternalList.Add(item);
                }
            }
            RefreshAndNotify();
        }

        /// <summary>Заменяет содержимое исходного списка.</summary>
        public void Reset(IEnumerable items)
        {
            // Clearing without RefreshAndNotify lets a Reset refresh and notify once, through
            // AddRange, not twice.
            InternalList.Clear();
            AddRange(items);
        }

        protected void OnListCollectionChanged()
        {
            // Copied to a local so the null check and the call use the same handler.
            var handler = ListCollectionChanged;
            if (handler != null)
            {
                handler();
            }
        }

        private void RefreshAndNotify()
        {
            Refresh();
            // Raised after Refresh, so handlers already see the new contents.
            OnListCollectionChanged();
        }
    }
}
