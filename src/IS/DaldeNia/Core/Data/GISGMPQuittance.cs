using System;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.Core.Data
{
    /// <summary>Квитанция ГИС ГМП: результат сопоставления начисления с платежами.</summary>
    public class GISGMPQuittance : DomainObject
    {
        public long? GISGMPCharge_Id { get; set; }

        public string SupplierBillID { get; set; }

        /// <summary>УИП платежей, с которыми сквитировано начисление.</summary>
        public string PaymentIdentificationDataPaymentIdentificationDataTypeSystemIdentifier { get; set; }

        public string Status { get; set; }

        /// <summary>Остаток к оплате в копейках.</summary>
        public long? Residue { get; set; }

        public bool? Annulment { get; set; }

        public DateTime? LoadDate { get; set; }
    }
}
