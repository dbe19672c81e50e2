namespace IS.DaldeNia.UI.Common.ViewModels
{
    /// <summary>Действие после успешного завершения формы с сохранённой записью.</summary>
    public delegate void AfterExecuteAction<T>(T item);
}
