namespace IS.DaldeNia.Platform.Core.Data.Enum
{
    /// <summary>Режим открытия формы редактирования.</summary>
    public enum ExecuteType
    {
        View,
        Create,
        Update,
        Add,
        Edit
    }
}
