namespace IS.DaldeNia.Platform.Core.Data.Enum
{
    /// <summary>Режим открытия формы редактирования.</summary>
    public enum ExecuteType
    {
        View,
        /// <summary>Просмотр, как View.</summary>
        Show,
        Create,
        Update,
        Add,
        Edit,
        Insert,
        /// <summary>Новая запись - копия выбранной.</summary>
        Copy,
        /// <summary>Новая запись по шаблону.</summary>
        CreateByTemplate,
        /// <summary>Просмотр записи, неотделимой от другой (изменение через неё).</summary>
        Inseparable
    }
}
