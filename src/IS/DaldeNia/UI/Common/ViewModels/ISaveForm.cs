namespace IS.DaldeNia.UI.Common.ViewModels
{
    /// <summary>Форма, сохраняющая изменения (модуль платежей).</summary>
    public interface ISaveForm
    {
    }
}
