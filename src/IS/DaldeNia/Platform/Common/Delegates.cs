namespace IS.DaldeNia.Platform.Common.Delegates
{
    /// <summary>Переводит заявление ЕПГУ в статус 8 (ожидание оплаты) после отправки начисления.</summary>
    public delegate void CreateEpguStatus8WithSend(string pguId, string comment);
}
