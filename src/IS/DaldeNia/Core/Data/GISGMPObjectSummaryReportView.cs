namespace IS.DaldeNia.Core.Data
{
    /// <summary>Строка сводного отчёта: сумма начислений или платежей отдела по КБК.</summary>
    public class GISGMPObjectSummaryReportView
    {
        public int? InspectorateCode { get; set; }

        public string InspectorateName { get; set; }

        public string KBK { get; set; }

        public string KBKNote { get; set; }

        public decimal ObjectSum { get; set; }
    }
}
