namespace IS.DaldeNia.Platform.Core.Data
{
    /// <summary>Платное действие операции (ведёт модуль операций) с КБК его вида.</summary>
    public class PaidAction : DomainObject
    {
        public string KBK { get; set; }
    }
}
