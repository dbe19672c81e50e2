using System;
using System.Collections.ObjectModel;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.UI.Common.ViewModels.Controls;

namespace IS.DaldeNia.UI.Common.ViewModels
{
    /// <summary>Форма списка записей T, открываемая в заданном режиме.</summary>
    public interface IExecutableDataForm<T>
    {
        /// <summary>
        /// Открывает форму; при выборе вызывает afterExecuteAction с выбранной записью (с каждой,
        /// для SelectedList). properties - дополнительные данные для модели представления.
        /// </summary>
        void Execute(DataFormExecuteType executeType = DataFormExecuteType.Select, AfterExecuteAction<T> afterExecuteAction = null, params object[] properties);
    }

    /// <summary>Представление списка записей T: сообщения и форма редактирования записи.</summary>
    public interface IDataView<T> : IView
    {
        IExecutableForm<T> EditForm { get; }
    }

    /// <summary>Модель представления списка, как её видят таблица и панель команд.</summary>
    public interface IAbstractDataViewModel : IDisposable
    {
        /// <summary>Строки списка; текущая строка - выбранная запись.</summary>
        RangeListCollectionView DataCollection { get; }

        /// <summary>Панели команд.</summary>
        ObservableCollection<BarModel> Bars { get; }

        /// <summary>Строит панели команд, если они ещё не построены.</summary>
        void InitToolBar();

        /// <summary>Двойной щелчок по строке таблицы.</summary>
        void DataGridDoubleClick();

        /// <summary>Панели команд построены заново.</summary>
        event Action ToolbarCreated;

        /// <summary>Список перечитан.</summary>
        event Action CollectionRefreshed;

        /// <summary>Данные изменились: владелец списка должен обновиться.</summary>
        event Action RefreshParent;
    }

    /// <summary>Модель представления списка записей T.</summary>
    public interface IAbstractDataViewModel<T> : IAbstractDataViewModel
    {
        T SelectedItem { get; }
    }
}
