using System;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.Core.Data
{
    /// <summary>
    /// Начисление ГИС ГМП для списков и карточки (представление GISGMPChargeView): столбцы
    /// начисления с плательщиком, инспекцией и текстами статусов.
    /// </summary>
    public class GISGMPChargeView : DomainObject
    {
        public long? Person_Id { get; set; }

        /// <summary>Плательщик: лицо, к которому привязано начисление, или имя из начисления.</summary>
        public string PersonName { get; set; }

        /// <summary>Номер лица в реестре владельцев.</summary>
        public long? PersonNumber { get; set; }

        public long? Operation_Id { get; set; }

        public long? Inspector_Id { get; set; }

        public long? Inspectorate_Id { get; set; }

        public int? InspectorateCode { get; set; }

        public string InspectorateName { get; set; }

        /// <summary>УИН.</summary>
        public string BillSupplierBillID { get; set; }

        public DateTime? BillBillDate { get; set; }

        /// <summary>Срок оплаты.</summary>
        public DateTime? BillValidUntil { get; set; }

        /// <summary>Назначение платежа.</summary>
        public string BillBillFor { get; set; }

        /// <summary>Сумма в копейках.</summary>
        public long? BillTotalAmount { get; set; }

        /// <summary>Сумма в рублях.</summary>
        public decimal Money { get; set; }

        public string BillVersion { get; set; }

        public string BillSupplierOrgInfoName { get; set; }

        public string BillSupplierOrgInfoINN { get; set; }

        public string BillSupplierOrgInfoKPP { get; set; }

        public string BillSupplierOrgInfoOGRN { get; set; }

        public string KBK { get; set; }

        /// <summary>ОКТМО.</summary>
        public string OKATO { get; set; }

        /// <summary>Код услуги каталога ГИС ГМП.</summary>
        public string SrvCode { get; set; }

        public string TreasureBranch { get; set; }

        public string UnifiedPayerIdentifier { get; set; }

        public string PayerName { get; set; }

        /// <summary>Идентификатор заявления ЕПГУ.</summary>
        public string PguId { get; set; }

        /// <summary>УИП платежа, по которому создано начисление.</summary>
        public string PaymentTypePaymentIdentificationDataTypeSystemIdentifier { get; set; }

        /// <summary>Статус изменения: 1 - новое, 2 - изменение, 3 - аннулирование, 4 - деаннулирование.</summary>
        public string ChangeStatus { get; set; }

        /// <summary>Статус из последнего ответа ГИС ГМП.</summary>
        public string ChangeStatusText { get; set; }

        public bool IsSended { get; set; }

        /// <summary>Пакет, в котором начисление ждёт ответа ГИС ГМП.</summary>
        public string PackageId { get; set; }

        public DateTime? PackageDate { get; set; }

        /// <summary>Текст отказа ГИС ГМП при последней отправке.</summary>
        public string ErrorText { get; set; }

        /// <summary>
        /// Квитирование начисления отменено: у него есть квитанции, и все они аннулированы
        /// (начисление можно квитировать снова). Аннулирование самого начисления - ChangeStatus 3.
        /// </summary>
        public bool? Annulment { get; set; }

        /// <summary>
        /// Статус квитирования (GISGMPQuittanceStatusConsts): 1 - сквитировано, 2 - предварительно
        /// сквитировано, 3 - не сквитировано, 4 - сквитировано без платежа, 5 - принудительно
        /// сквитировано с платежом.
        /// </summary>
        public byte? QuittanceStatus { get; set; }

        /// <summary>Статус оплаты: 0 - оплачено (полностью или частично), 1 - не оплачено, null - ГИС ГМП начисление не принимала.</summary>
        public int? BillStatus { get; set; }

        /// <summary>Текст статуса квитирования.</summary>
        public string QuittanceStatusText { get; set; }

        /// <summary>Текст статуса квитирования (тот же, что QuittanceStatusText; его показывают списки).</summary>
        public string QuittanceStatusTextNew { get; set; }

        /// <summary>
        /// Запрос о квитировании в работе (StatusProcessingQuittanceEnum): 1 - запрошена отмена
        /// квитирования, 2 - запрос отправлен и ждёт ответа; null - запросов в работе нет.
        /// </summary>
        public int? StatusProcessingQuittance { get; set; }

        /// <summary>Остаток к оплате, руб.</summary>
        public decimal? DutyResidueSum { get; set; }

        public int? MultiplierSize { get; set; }

        public string DiscountSize { get; set; }

        public string DiscountDate { get; set; }

        /// <summary>Отмечено в списке (не хранится).</summary>
        public bool IsChecked { get; set; }

        /// <summary>Сумма платежей, привязанных к начислению, в копейках и в рублях.</summary>
        public long UsedAmount { get; set; }

        public decimal UsedMoney
        {
            get { return UsedAmount / 100m; }
        }
    }
}
