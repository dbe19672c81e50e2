namespace IS.DaldeNia.Core.Data.Consts
{
    /// <summary>Коды видов автозаполнения.</summary>
    public static class AutoCompleteTypeConsts
    {
        /// <summary>Вид документа-основания возврата.</summary>
        public const string RefundBasisDocKind = "RefundBasisDocKind";
    }
}
