namespace IS.DaldeNia.Platform.Core.Data
{
    /// <summary>Группа платежей (штраф, плата за услуги, госпошлина).</summary>
    public class PaymentGroup : DomainObject
    {
        public string Name { get; set; }
    }

    /// <summary>Вид платного действия с его КБК.</summary>
    public class PaidActionType : DomainObject
    {
        public string Name { get; set; }

        /// <summary>Наименование платежа для QR-кода.</summary>
        public string NameQR { get; set; }

        public string KBK { get; set; }

        public long? PaymentGroup_Id { get; set; }

        /// <summary>Вид операции, за которую взимается платёж.</summary>
        public long? OperationType_Id { get; set; }

        /// <summary>Действие (PlatformActionTypeConsts), если вид платежа за него.</summary>
        public long? ActionType_Id { get; set; }

        /// <summary>Сумма платежа за действие в рублях; null, если она не постоянная.</summary>
        public decimal? Price { get; set; }
    }
}
