using System;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.Core.Data
{
    /// <summary>Начисление ГИС ГМП.</summary>
    public class GISGMPCharge : DomainObject
    {
        public long? Person_Id { get; set; }

        public long? Operation_Id { get; set; }

        public long Inspector_Id { get; set; }

        public long Inspectorate_Id { get; set; }

        /// <summary>УИН.</summary>
        public string BillSupplierBillID { get; set; }

        public DateTime? BillBillDate { get; set; }

        /// <summary>Назначение платежа.</summary>
        public string BillBillFor { get; set; }

        /// <summary>Сумма в копейках.</summary>
        public long? BillTotalAmount { get; set; }

        /// <summary>Сумма в рублях.</summary>
        public decimal Money
        {
            get { return (BillTotalAmount ?? 0) / 100m; }
            set { BillTotalAmount = (long)(value * 100); }
        }

        public string BillVersion { get; set; }

        public string BillSupplierOrgInfoINN { get; set; }

        public string BillSupplierOrgInfoKPP { get; set; }

        public string BillSupplierOrgInfoName { get; set; }

        public string KBK { get; set; }

        public string OKATO { get; set; }

        public string UnifiedPayerIdentifier { get; set; }

        public string PayerName { get; set; }

        /// <summary>Идентификатор заявления ЕПГУ.</summary>
        public string PguId { get; set; }

        /// <summary>Статус изменения: 1 - новое, 2 - изменение, 3 - аннулирование.</summary>
        public string ChangeStatus { get; set; }

        public string ChangeStatusText { get; set; }

        public bool IsSended { get; set; }

        public DateTime? PackageDate { get; set; }

        /// <summary>Статус квитирования: 1 - сквитировано, 2 - предварительно сквитировано, 3 - не сквитировано.</summary>
        public byte? QuittanceStatus { get; set; }

        /// <summary>Остаток к оплате, руб.</summary>
        public decimal? DutyResidueSum { get; set; }

        /// <summary>Плательщик (задаёт вызывающий).</summary>
        public Person Person { get; set; }

        /// <summary>Инспекция начисления (задаёт вызывающий).</summary>
        public Inspectorate Inspectorate { get; set; }

        /// <summary>Правонарушение, по которому выставлено начисление (задаёт вызывающий).</summary>
        public AdministrativeViolation Violation { get; set; }
    }
}
