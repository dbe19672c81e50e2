namespace IS.DaldeNia.UI.Common.ViewModels
{
    /// <summary>
    /// Представление формы редактирования. Форма закрывается сама по событиям своей модели
    /// (IAbstractEditViewModel.ExecutionFinished и ExecutionCancelled).
    /// </summary>
    public interface IEditView : IView
    {
    }
}
