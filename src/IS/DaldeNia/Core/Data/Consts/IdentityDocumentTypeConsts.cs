namespace IS.DaldeNia.Core.Data.Consts
{
    /// <summary>Идентификаторы видов ДУЛ.</summary>
    public static class IdentityDocumentTypeConsts
    {
        /// <summary>Паспорт гражданина РФ.</summary>
        public const long PassportRF = 1;
    }
}
