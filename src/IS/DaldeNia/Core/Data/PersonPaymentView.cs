using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.Core.Data
{
    /// <summary>Платёж лица в списке операций модуля платежей.</summary>
    public class PersonPaymentView : DomainObject
    {
    }
}
