// Stand-in for the DevExpress WinForms controls (DevExpress.Data summary kinds), built on System.Windows.Forms.
namespace DevExpress.Data
{
    /// <summary>What a grid summary computes over the shown rows.</summary>
    public enum SummaryItemType
    {
        Sum,
        Min,
        Max,
        Count,
        Average,
        Custom,
        None
    }
}
