namespace IS.DaldeNia.Core.Data
{
    /// <summary>Состояние запроса о квитировании начисления (GISGMPChargeView.StatusProcessingQuittance).</summary>
    public enum StatusProcessingQuittanceEnum
    {
        /// <summary>Запросов в работе нет.</summary>
        None = 0,

        /// <summary>Запрошена отмена квитирования; ГИС ГМП её ещё не подтвердила.</summary>
        Order = 1,

        /// <summary>Запрос о квитировании отправлен, ответа ГИС ГМП ещё нет.</summary>
        InProcessing = 2
    }
}
