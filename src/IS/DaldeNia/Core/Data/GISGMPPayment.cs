using System;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.Core.Data
{
    /// <summary>Платёж, загруженный из ГИС ГМП.</summary>
    public class GISGMPPayment : DomainObject
    {
        public long? Person_Id { get; set; }

        public long? GISGMPCharge_Id { get; set; }

        public long? ImportData_Id { get; set; }

        /// <summary>УИП.</summary>
        public string PaymentTypePaymentIdentificationDataTypeSystemIdentifier { get; set; }

        /// <summary>УИН оплаченного начисления.</summary>
        public string PaymentTypeSupplierBillID { get; set; }

        /// <summary>Сумма в копейках.</summary>
        public long? PaymentTypeAmount { get; set; }

        public DateTime? PaymentTypePaymentDate { get; set; }

        public string PaymentTypeNarrative { get; set; }

        public string PaymentTypePayerIdentifier { get; set; }

        public string PayerName { get; set; }

        public string PayeeINN { get; set; }

        public string PayeeKPP { get; set; }

        public string KBK { get; set; }

        public string OKATO { get; set; }

        public DateTime? LoadDate { get; set; }

        public bool IsWaitingForSmevAnswer { get; set; }
    }
}
