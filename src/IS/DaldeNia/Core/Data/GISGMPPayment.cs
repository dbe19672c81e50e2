/*
 * Holds one payment loaded from ГИС ГМП as plain settable properties with no logic of their own:
 * payment identifiers and amount, payer and payee details, budget codes, and links by id to a
 * person, a charge and an import record.
 */
using System;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.Core.Data
{
    /// <summary>Платёж, загруженный из ГИС ГМП.</summary>
    public class GISGMPPayment : DomainObject
    {
        /// <summary>
        /// The person the payment belongs to, by id; nullable like the other two links below.
        /// </summary>
        public long? Person_Id { get; set; }

        /// <summary>
        /// Id of the linked charge, nullable so a payment can be stored before or without any
        /// charge.
        /// </summary>
        public long? GISGMPCharge_Id { get; set; }

        /// <summary>
        /// Id of the ImportData journal entry that loaded this payment.
        /// </summary>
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

        /// <summary>
        /// A bool, so a newly created payment starts as false until set.
        /// </summary>
        public bool IsWaitingForSmevAnswer { get; set; }

        /// <summary>Идентификатор заявки.</summary>
        public string PaymentTypeApplicationID { get; set; }

        /// <summary>
        /// Bank of the payment as name, BIK and SWIFT, each a free string with no format check in
        /// this class.
        /// </summary>
        public string PaymentTypePaymentIdentificationDataTypeBankName { get; set; }

        public string PaymentTypePaymentIdentificationDataTypeBankBIK { get; set; }

        public string PaymentTypePaymentIdentificationDataTypeBankSWIFT { get; set; }

        /// <summary>Лицевой счёт плательщика.</summary>
        public string PaymentTypePayerPA { get; set; }

        public string PaymentTypePayeeBankAccBIK { get; set; }

        public string PaymentTypePayeeBankAccAccountNumber { get; set; }

        /// <summary>Идентификатор получателя услуги.</summary>
        public string RecipientServicesIdentifierField { get; set; }

        /// <summary>Статус изменения данных платежа.</summary>
        public string ChangeStatus { get; set; }

        /// <summary>Версия форматов ГИС ГМП.</summary>
        public string Version { get; set; }
    }
}
