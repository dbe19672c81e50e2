namespace IS.DaldeNia.Platform.Core.Data.Enums
{
    /// <summary>Вид лица в выгрузках: 0 - не указан.</summary>
    public enum PersonType
    {
        None = 0,
        Physical = 1,
        Juridical = 2,
        IndividualEntrepreneur = 3
    }
}
