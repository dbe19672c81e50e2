namespace IS.DaldeNia.Core.Data.Enum
{
    /// <summary>Режимы открытия формы списка под именем, которое видят файлы этого пространства имён.</summary>
    public static class DataFormExecuteType
    {
        public const IS.DaldeNia.Platform.Core.Data.Enum.DataFormExecuteType View = IS.DaldeNia.Platform.Core.Data.Enum.DataFormExecuteType.View;
    }
}
