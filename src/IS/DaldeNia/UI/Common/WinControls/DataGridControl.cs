/*
 * Keeps a DevExpress grid and a RangeListCollectionView on the same record in both directions: a
 * focused-row change moves the collection's current item, and a current-item change moves the grid
 * focus. Each side first checks whether the other already agrees, which stops the two handlers
 * from calling each other endlessly. Setting ViewModel also reloads the grid on
 * CollectionRefreshed and routes double clicks to the model.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using IS.DaldeNia.UI.Common.ViewModels;

namespace IS.DaldeNia.UI.Common.WinControls
{
    /// <summary>
    /// Таблица строк модели представления списка (DataCollection): текущая строка таблицы - текущая
    /// запись списка; двойной щелчок по строке - DataGridDoubleClick модели (или RowDoubleClick).
    /// </summary>
    public class DataGridControl : GridControl
    {
        private IAbstractDataViewModel _viewModel;
        private RangeListCollectionView _dataCollection;

        public DataGridControl()
        {
            DoubleClick += OnRowDoubleClick;
        }

        /// <summary>Двойной щелчок по строке; если обработчиков нет, вызывается DataGridDoubleClick модели.</summary>
        public event EventHandler RowDoubleClick;

        /// <summary>Строки таблицы; по умолчанию - строки модели представления.</summary>
        public RangeListCollectionView DataCollection
        {
            get { return _dataCollection; }
            set
            {
                // Detaches from the previous collection, so it no longer moves this grid's focus.
                if (_dataCollection != null)
                    _dataCollection.CurrentChanged -= OnCurrentChanged;
                _dataCollection = value;
                if (_dataCollection == null)
                    return;
                _dataCollection.CurrentChanged += OnCurrentChanged;
                var view = MainView as ColumnView;
                if (view != null)
                {
                    // The handler is removed before it is added, so repeated assignments leave
                    // only one; the hook is made only if MainView is a ColumnView at this moment.
                    view.FocusedRowChanged -= OnFocusedRowChanged;
                    view.FocusedRowChanged += OnFocusedRowChanged;
                }
                DataSource = _dataCollection;
                // Focuses the collection's current item right away, since no change event has
                // fired for it yet.
                OnCurrentChanged(this, EventArgs.Empty);
            }
        }

        public IAbstractDataViewModel ViewModel
        {
            get { return _viewModel; }
            set
            {
                if (_viewModel != null)
                    _viewModel.CollectionRefreshed -= RefreshDataSource;
                _viewModel = value;
                if (_viewModel == null)
                    return;
                _viewModel.CollectionRefreshed += RefreshDataSource;
                // A collection set earlier is kept; only an empty slot takes the model's.
                if (DataCollection == null)
                    DataCollection = _viewModel.DataCollection;
            }
        }

        /// <summary>Строки, которые видны в таблице (после отбора).</summary>
        public List<object> VisibleRows
        {
            get
            {
                var rows = new List<object>();
                var view = MainView as ColumnView;
                // Walks visible positions 0 to RowCount-1 and maps each one to a row handle, so
                // rows come in on-screen order.
                for (var i = 0; view != null && i < view.RowCount; i++)
                    rows.Add(view.GetRow(view.GetVisibleRowHandle(i)));
                return rows;
            }
        }

        private void OnFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            var row = ((ColumnView)MainView).GetFocusedRow();
            // A null focused row is ignored, and MoveCurrentTo is skipped when the collection
            // already points at that row.
            if (row != null && _dataCollection != null && !Equals(_dataCollection.CurrentItem, row))
                _dataCollection.MoveCurrentTo(row);
        }

        private void OnCurrentChanged(object sender, EventArgs e)
        {
            var view = MainView as ColumnView;
            // With no current item, the grid focus is left where it is.
            if (view == null || _dataCollection.CurrentItem == null)
                return;
            var handle = view.GetRowHandle(_dataCollection.CurrentItem);
            // A record the grid cannot find, or one that is already focused, causes no focus
            // change.
            if (handle != InvalidRowHandle && handle != view.FocusedRowHandle)
                view.FocusedRowHandle = handle;
        }

        private void OnRowDoubleClick(object sender, EventArgs e)
        {
            // Subscribed handlers replace the model's DataGridDoubleClick rather than running
            // alongside it.
            if (RowDoubleClick != null)
                RowDoubleClick(this, e);
            else if (_viewModel != null)
                _viewModel.DataGridDoubleClick();
        }

        /// <summary>Перечитывает строки и показывает текущую запись.</summary>
        public override void RefreshDataSource()
        {
            // After the reload, the focus is set again from the collection's current item.
            base.RefreshDataSource();
            if (_dataCollection != null)
                OnCurrentChanged(this, EventArgs.Empty);
        }
    }

    /// <summary>Вид таблицы DataGridControl.</summary>
    public class DataGridView : GridView
    {
    }

    /// <summary>Вид таблицы DataGridControl с группами столбцов.</summary>
    public class DataBandedGridView : BandedGridView
    {
    }
}
