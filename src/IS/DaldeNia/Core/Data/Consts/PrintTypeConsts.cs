namespace IS.DaldeNia.Core.Data.Consts
{
    /// <summary>Виды печатных документов: путь шаблона в папке шаблонов.</summary>
    public static class PrintTypeConsts
    {
        /// <summary>Платёжное поручение по начислению ГИС ГМП.</summary>
        public const string PrintReceiptPPGISGMP = "ГИС ГМП\\Платежное поручение.htm";

        /// <summary>Квитанция по начислению ГИС ГМП.</summary>
        public const string PrintReceiptKVGISGMP = "ГИС ГМП\\Квитанция.htm";

        /// <summary>Сокращённая квитанция по начислению ГИС ГМП.</summary>
        public const string PrintReceiptKVGISGMPSmall = "ГИС ГМП\\Квитанция малая.htm";

        /// <summary>Карточка платежа ГИС ГМП.</summary>
        public const string PrintPaymentGISGMP = "ГИС ГМП\\Платеж ГИС ГМП.htm";
    }

    /// <summary>Шаблоны отчётов: путь в папке шаблонов.</summary>
    public static class ReportTemplateConsts
    {
        public const string GisGmpPaymentQuitanceSummaryReport = "ГИС ГМП\\Сводный отчет по квитированию.xlt";

        public const string GisGmpChargesSummaryReport = "ГИС ГМП\\Сводный отчет по начислениям.xlt";

        public const string GisGmpPaymentsSummaryReport = "ГИС ГМП\\Сводный отчет по платежам.xlt";
    }
}
