using System;
using System.Windows.Input;

namespace IS.DaldeNia.UI.Common.ViewModels
{
    /// <summary>Модель представления формы редактирования без типа записи: команды ОК и Отмена.</summary>
    public interface IAbstractEditViewModel
    {
        /// <summary>Сохранить и закрыть.</summary>
        ICommand OkCommand { get; }

        /// <summary>Закрыть без сохранения.</summary>
        ICommand CancelCommand { get; }

        /// <summary>Запись открыта только для просмотра.</summary>
        bool IsReadOnly { get; }

        /// <summary>Работа с формой отменена (Отмена).</summary>
        event EventHandler ExecutionCancelled;
    }

    /// <summary>Модель представления формы редактирования записи T.</summary>
    public interface IAbstractEditViewModel<T> : IAbstractEditViewModel
    {
        T Model { get; }

        /// <summary>Запись сохранена, форму можно закрыть; передаётся сохранённая запись.</summary>
        event AfterExecuteAction<T> ExecutionFinished;
    }
}
