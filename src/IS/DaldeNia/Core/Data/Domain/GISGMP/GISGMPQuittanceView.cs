using System;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.Core.Data.Domain.GISGMP
{
    /// <summary>Квитанция ГИС ГМП вместе с данными её начисления.</summary>
    public class GISGMPQuittanceView : DomainObject
    {
        public string SupplierBillID { get; set; }

        public string BillBillFor { get; set; }

        public string PayerName { get; set; }

        /// <summary>Сумма начисления, руб.</summary>
        public decimal? Money { get; set; }

        /// <summary>Статус квитирования.</summary>
        public string QuittanceStatusText { get; set; }

        /// <summary>Остаток к оплате, руб.</summary>
        public decimal? BalanceText { get; set; }

        /// <summary>УИП сквитированного платежа.</summary>
        public string PaymentIdentificationDataPaymentIdentificationDataTypeSystemIdentifier { get; set; }

        /// <summary>Дата квитирования (загрузки квитанции).</summary>
        public DateTime? CreationDate { get; set; }

        /// <summary>Квитанция отменена (true) или её отмена запрошена (false); null - действует.</summary>
        public bool? Annulment { get; set; }

        public long? GISGMPCharge_Id { get; set; }

        /// <summary>Инспекция начисления.</summary>
        public long? Inspectorate_Id { get; set; }

        /// <summary>Идентификатор заявки платежа.</summary>
        public string ApplicationID { get; set; }

        public string PayeeINN { get; set; }

        public string PayeeKPP { get; set; }

        public string KBK { get; set; }

        public string OKATO { get; set; }

        /// <summary>Идентификатор плательщика платежа (или начисления, если платежа нет).</summary>
        public string PayerIdentifier { get; set; }

        public string PaymentIdentificationDataPaymentIdentificationDataTypeBankName { get; set; }

        public string PaymentIdentificationDataPaymentIdentificationDataTypeBankBIK { get; set; }

        public string PaymentIdentificationDataPaymentIdentificationDataTypeBankSWIFT { get; set; }

        /// <summary>Сумма возвратов платежа, руб.</summary>
        public decimal? RefundAmount { get; set; }
    }
}
