using IS.DaldeNia.Platform.Core.Data.Enum;

namespace IS.DaldeNia.UI.Common.ViewModels
{
    /// <summary>Форма редактирования записи, открываемая в заданном режиме.</summary>
    public interface IExecutableForm<T>
    {
        /// <summary>
        /// Открывает форму для записи item; после сохранения вызывает afterExecuteAction с сохранённой
        /// записью. properties - дополнительные данные для модели представления.
        /// </summary>
        void Execute(ExecuteType executeType, T item, AfterExecuteAction<T> afterExecuteAction = null, params object[] properties);
    }
}
