using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.UI.Common.ViewModels.Controls;

namespace IS.DaldeNia.UI.Common.ViewModels
{
    /// <summary>
    /// Общая часть моделей представления списка со строками TRow: строки, выбранная запись, панели
    /// команд и уведомления формы. Панели строит CreateToolBar - наследник или форма (InitToolBar),
    /// не конструктор.
    /// </summary>
    public abstract class DataViewModelBase<TRow> : AbstractViewModel, IAbstractDataViewModel<TRow>
        where TRow : DomainObject, new()
    {
        protected DataViewModelBase()
        {
            DataCollection = new RangeListCollectionView(new List<TRow>());
            Bars = new ObservableCollection<BarModel>();
            ShowCommand = new MyCommand(Show) { Caption = "Просмотр" };
            RefreshCommand = new MyCommand(RefreshCollection) { Caption = "Обновить" };
        }

        public event Action ToolbarCreated;

        public event Action CollectionRefreshed;

        public event Action RefreshParent;

        /// <summary>Строки списка; текущая строка - выбранная запись.</summary>
        public RangeListCollectionView DataCollection { get; private set; }

        /// <summary>Выбранная запись (текущая строка).</summary>
        public virtual TRow SelectedItem
        {
            get { return DataCollection.CurrentItem as TRow; }
        }

        public ObservableCollection<BarModel> Bars { get; private set; }

        public MyCommand ShowCommand { get; private set; }

        public MyCommand RefreshCommand { get; private set; }

        /// <summary>Единица работы модели (та же, на которой работает GetDAO).</summary>
        protected UnitOfWork _context
        {
            get { return UnitOfWork; }
        }

        public void InitToolBar()
        {
            if (Bars.Count == 0)
            {
                CreateToolBar();
            }
        }

        /// <summary>Перечитывает список, сохраняя выбранную запись.</summary>
        public virtual void RefreshCollection()
        {
            RefreshCollection(SelectedItem);
        }

        /// <summary>Двойной щелчок по строке: просмотр.</summary>
        public virtual void DataGridDoubleClick()
        {
            if (SelectedItem != null)
            {
                Show();
            }
        }

        protected abstract void CreateToolBar();

        protected abstract void RefreshCollection(TRow item);

        protected abstract void Show();

        protected void OnToolbarCreated()
        {
            var handler = ToolbarCreated;
            if (handler != null)
            {
                handler();
            }
        }

        protected void OnCollectionRefreshed()
        {
            var handler = CollectionRefreshed;
            if (handler != null)
            {
                handler();
            }
        }

        protected void OnRefreshParent()
        {
            var handler = RefreshParent;
            if (handler != null)
            {
                handler();
            }
        }
    }

    /// <summary>
    /// Базовая модель представления списка записей T, читаемых через TDAO: строки, выбранная
    /// запись, панели команд и команды Добавить, Изменить, Удалить, Просмотр, Обновить. Панели
    /// строит CreateToolBar - наследник или форма (InitToolBar), не этот конструктор.
    /// </summary>
    public class AbstractDataViewModel<T, TDAO, TView> : DataViewModelBase<T>
        where T : DomainObject, new()
        where TDAO : AbstractDAO<T>
        where TView : IDataView<T>
    {
        /// <summary>Представление списка.</summary>
        protected TView _view;

        private TDAO _client;

        protected AbstractDataViewModel(TView view)
        {
            _view = view;
            AddCommand = new MyCommand(Add, UserHasRights<T>("IN")) { Caption = "Добавить" };
            // Изменить и Удалить доступны, только пока выбрана строка.
            Func<bool> selected = () => SelectedItem != null;
            EditCommand = new MyCommand(Edit, UserHasRights<T>("UP"), selected) { Caption = "Изменить" };
            DeleteCommand = new MyCommand(AskAndDelete, UserHasRights<T>("DL"), selected) { Caption = "Удалить" };
            DataCollection.CurrentChanged += (sender, e) =>
            {
                EditCommand.RaiseCanExecuteChanged();
                DeleteCommand.RaiseCanExecuteChanged();
            };
        }

        /// <summary>Список записей, относящихся к parameter (например, к лицу); его хранит наследник.</summary>
        protected AbstractDataViewModel(TView view, object parameter)
            : this(view)
        {
        }

        public MyCommand AddCommand { get; private set; }

        public MyCommand EditCommand { get; private set; }

        public MyCommand DeleteCommand { get; private set; }

        /// <summary>DAO записей на единице работы модели.</summary>
        protected TDAO Client
        {
            get { return _client ?? (_client = GetDAO<TDAO>()); }
        }

        /// <summary>Двойной щелчок по строке: изменение, если оно разрешено, иначе просмотр.</summary>
        public override void DataGridDoubleClick()
        {
            if (SelectedItem == null)
            {
                return;
            }
            if (EditCommand.CanExecute(null))
            {
                Edit();
            }
            else
            {
                Show();
            }
        }

        /// <summary>Панель по умолчанию: Добавить, Изменить, Удалить, Просмотр, Обновить.</summary>
        protected override void CreateToolBar()
        {
            Bars.Clear();
            var bar = new BarModel();
            bar.Commands.Add(AddCommand);
            bar.Commands.Add(EditCommand);
            bar.Commands.Add(DeleteCommand);
            bar.Commands.Add(ShowCommand);
            bar.Commands.Add(RefreshCommand);
            Bars.Add(bar);
            OnToolbarCreated();
        }

        /// <summary>Читает все записи; текущей остаётся item.</summary>
        protected override void RefreshCollection(T item)
        {
            CollectionHelper.Refresh(DataCollection, Client.GetAll(), item, true);
            OnCollectionRefreshed();
        }

        /// <summary>Перечитывает одну запись после сохранения в форме.</summary>
        protected virtual void RefreshCollectionById(DomainObject item)
        {
            if (item == null)
            {
                return;
            }
            var stored = GetDAO<TDAO>().GetById(item.Id);
            if (stored == null)
            {
                RefreshCollection();
            }
            else
            {
                CollectionHelper.RefreshItem(DataCollection, stored);
            }
            OnRefreshParent();
            OnCollectionRefreshed();
        }

        protected virtual void Add()
        {
            _view.EditForm.Execute(ExecuteType.Create, null, RefreshCollectionById);
        }

        protected virtual void Edit()
        {
            if (SelectedItem != null)
            {
                _view.EditForm.Execute(ExecuteType.Edit, SelectedItem, RefreshCollectionById);
            }
        }

        protected override void Show()
        {
            if (SelectedItem != null)
            {
                _view.EditForm.Execute(ExecuteType.View, SelectedItem);
            }
        }

        /// <summary>Спрашивает и удаляет выбранную запись.</summary>
        protected virtual void AskAndDelete()
        {
            if (SelectedItem == null
                || _view.ShowMessage("Удалить выбранную запись?", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
            {
                return;
            }
            Client.Delete(SelectedItem);
            _context.SaveChanges();
            RefreshCollection(null);
            OnRefreshParent();
        }
    }

    /// <summary>
    /// Модель представления списка строк TRow (представлений записей TEntity), открываемого в
    /// режиме формы списка: RefreshCollection() очищает список и заполняет его заново.
    /// </summary>
    public abstract class AbstractDataViewModel<TRow, TEntity, TDAO, TView> : DataViewModelBase<TRow>
        where TRow : DomainObject, new()
        where TDAO : AbstractDAO<TRow>
        where TView : IDataView<TEntity>
    {
        /// <summary>Представление списка.</summary>
        protected TView _view;

        /// <summary>Режим, в котором открыт список.</summary>
        protected DataFormExecuteType _executeType;

        private TDAO _client;

        protected AbstractDataViewModel(DataFormExecuteType executeType, TView view)
        {
            _executeType = executeType;
            _view = view;
        }

        /// <summary>DAO строк на единице работы модели.</summary>
        protected TDAO Client
        {
            get { return _client ?? (_client = GetDAO<TDAO>()); }
        }

        public override void RefreshCollection()
        {
            var current = SelectedItem;
            DataCollection.Clear();
            RefreshCollection(current);
            OnCollectionRefreshed();
        }

        protected override void CreateToolBar()
        {
            Bars.Clear();
            var bar = new BarModel();
            bar.Commands.Add(ShowCommand);
            bar.Commands.Add(RefreshCommand);
            Bars.Add(bar);
            OnToolbarCreated();
        }

        /// <summary>Просмотр записи строки в форме изменения представления, если она есть.</summary>
        protected override void Show()
        {
            var item = SelectedItem as object;
            if (item is TEntity && _view.EditForm != null)
            {
                _view.EditForm.Execute(ExecuteType.View, (TEntity)item);
            }
        }
    }
}
