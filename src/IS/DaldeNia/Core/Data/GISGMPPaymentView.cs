using System;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.Core.Data
{
    /// <summary>Платёж ГИС ГМП с плательщиком и суммой возвратов по нему (представление GISGMPPaymentView).</summary>
    public class GISGMPPaymentView : DomainObject
    {
        public long? Person_Id { get; set; }

        /// <summary>Плательщик: лицо, к которому привязан платёж, или имя из платежа.</summary>
        public string PersonName { get; set; }

        /// <summary>УИП.</summary>
        public string PaymentTypePaymentIdentificationDataTypeSystemIdentifier { get; set; }

        /// <summary>УИН оплаченного начисления.</summary>
        public string PaymentTypeSupplierBillID { get; set; }

        /// <summary>Сумма платежа в копейках.</summary>
        public long? PaymentTypeAmount { get; set; }

        public DateTime? PaymentTypePaymentDate { get; set; }

        /// <summary>Назначение платежа.</summary>
        public string PaymentTypeNarrative { get; set; }

        /// <summary>Назначение платежа (то же, что PaymentTypeNarrative).</summary>
        public string PaymentTypeBudgetIndexPurpose { get; set; }

        public string PaymentTypePayerIdentifier { get; set; }

        public string PayeeINN { get; set; }

        public string PayeeKPP { get; set; }

        public string KBK { get; set; }

        public string OKATO { get; set; }

        /// <summary>Сумма неаннулированных возвратов по платежу в копейках.</summary>
        public long? RefundAmount { get; set; }

        /// <summary>Сумма платежа в рублях.</summary>
        public decimal Money
        {
            get { return (PaymentTypeAmount ?? 0) / 100m; }
        }

        /// <summary>Сумма возвратов в рублях (по RefundAmount).</summary>
        public decimal RefundMoney
        {
            get { return (RefundAmount ?? 0) / 100m; }
        }
    }
}
