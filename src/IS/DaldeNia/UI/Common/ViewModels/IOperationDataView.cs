namespace IS.DaldeNia.UI.Common.ViewModels
{
    /// <summary>Представление списка операций со строками T (модуль платежей).</summary>
    public interface IOperationDataView<T>
    {
    }
}
