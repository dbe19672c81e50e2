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

        /// <summary>Номер лица в реестре владельцев.</summary>
        public long? PersonNumber { get; set; }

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

        /// <summary>Начисление, с которым связан платёж (по УИН или квитированием).</summary>
        public long? GISGMPCharge_Id { get; set; }

        /// <summary>Идентификатор заявки.</summary>
        public string PaymentTypeApplicationID { get; set; }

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

        public string PaymentTypePaymentIdentificationDataTypeBankName { get; set; }

        public string PaymentTypePaymentIdentificationDataTypeBankBIK { get; set; }

        public string PaymentTypePaymentIdentificationDataTypeBankSWIFT { get; set; }

        /// <summary>Вид документа плательщика по его идентификатору (для физических лиц).</summary>
        public string IdentityDocumentName { get; set; }

        /// <summary>Есть ли начисление по платежу (с его УИН или сквитированное с ним).</summary>
        public bool IsExistingChargeByThisPayment { get; set; }

        /// <summary>Статус квитирования начисления, с которым сквитирован платёж; пусто - платёж не сквитирован.</summary>
        public string QuittanceStatusText { get; set; }

        /// <summary>Статус квитирования платежа (тот же, что QuittanceStatusText; его показывают списки).</summary>
        public string QuittanceStatusTextNew { get; set; }

        /// <summary>Последнее квитирование платежа отменено (true) или отмена запрошена (false); null - не отменялось.</summary>
        public bool? QuittanceAnnulment { get; set; }

        /// <summary>Отмечен в списке (не хранится).</summary>
        public bool IsChecked { get; set; }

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
