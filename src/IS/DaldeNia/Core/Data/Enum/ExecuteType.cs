namespace IS.DaldeNia.Core.Data.Enum
{
    /// <summary>Режимы открытия формы редактирования под именем, которое видят файлы этого пространства имён.</summary>
    public static class ExecuteType
    {
        public const IS.DaldeNia.Platform.Core.Data.Enum.ExecuteType View = IS.DaldeNia.Platform.Core.Data.Enum.ExecuteType.View;
    }
}
