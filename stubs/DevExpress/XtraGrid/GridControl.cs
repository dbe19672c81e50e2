// Stand-in for the DevExpress WinForms controls (the grid control, DevExpress.XtraGrid), built on System.Windows.Forms.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// A control showing its MainView over DataSource (a BindingSource, an IListSource, a list or
    /// any IEnumerable, read item by item). RefreshDataSource reads the rows again. Double clicks,
    /// clicks and keys on the view's rows are raised as this control's own DoubleClick, Click and
    /// KeyDown as well as the view's.
    /// </summary>
    public class GridControl : Control, ISupportInitialize
    {
        /// <summary>The handle of no row.</summary>
        public const int InvalidRowHandle = int.MinValue;

        private object dataSource;
        private BaseView mainView;
        private int initCount;

        public GridControl()
        {
            ViewCollection = new ViewRepositoryCollection(this);
            RepositoryItems = new RepositoryItemCollection();
            Size = new Size(400, 200);
        }

        /// <summary>The rows' source; setting it shows its rows.</summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                if (ReferenceEquals(dataSource, value))
                    return;
                dataSource = value;
                if (mainView != null)
                    mainView.OnDataSourceChanged();
            }
        }

        /// <summary>The view this control shows.</summary>
        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                if (mainView == value)
                    return;
                if (mainView != null)
                    Controls.Remove(mainView.ViewControl);
                mainView = value;
                if (value == null)
                    return;
                if (!ViewCollection.Contains(value))
                    ViewCollection.Add(value);
                value.SetGridControl(this);
                var control = value.ViewControl;
                control.Dock = DockStyle.Fill;
                Controls.Add(control);
                value.OnDataSourceChanged();
            }
        }

        /// <summary>The views of the control (the designer lists its MainView here).</summary>
        public ViewRepositoryCollection ViewCollection { get; private set; }

        /// <summary>The editors the columns of the views may use.</summary>
        public RepositoryItemCollection RepositoryItems { get; private set; }

        /// <summary>The bar manager giving the menus (kept).</summary>
        public object MenuManager { get; set; }

        public bool IsLoading
        {
            get { return initCount > 0; }
        }

        public void BeginInit()
        {
            initCount++;
        }

        public void EndInit()
        {
            if (initCount > 0)
                initCount--;
            if (initCount == 0 && mainView != null)
                mainView.OnDataSourceChanged();
        }

        /// <summary>Reads the rows of DataSource again and shows them.</summary>
        public virtual void RefreshDataSource()
        {
            if (mainView != null)
                mainView.RefreshData();
        }

        internal void RaiseDoubleClick(EventArgs e)
        {
            OnDoubleClick(e);
        }

        internal void RaiseClick(EventArgs e)
        {
            OnClick(e);
        }

        internal void RaiseKeyDown(KeyEventArgs e)
        {
            OnKeyDown(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (mainView != null && mainView.ViewControl.CanFocus)
                mainView.ViewControl.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (var view in ViewCollection)
                    view.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>The views of a GridControl.</summary>
    public class ViewRepositoryCollection : Collection<BaseView>
    {
        private readonly GridControl owner;

        internal ViewRepositoryCollection(GridControl owner)
        {
            this.owner = owner;
        }

        public void AddRange(BaseView[] views)
        {
            if (views == null)
                return;
            foreach (var view in views)
            {
                if (!Contains(view))
                    Add(view);
            }
        }

        protected override void InsertItem(int index, BaseView item)
        {
            base.InsertItem(index, item);
            if (item.GridControl != owner)
                item.SetGridControl(owner);
            if (owner.MainView == null)
                owner.MainView = item;
        }
    }
}
