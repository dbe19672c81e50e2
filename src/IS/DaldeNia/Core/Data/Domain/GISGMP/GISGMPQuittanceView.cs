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

        public string Status { get; set; }

        /// <summary>Остаток к оплате, руб.</summary>
        public decimal? ResidueSum { get; set; }

        /// <summary>УИП сквитированных платежей.</summary>
        public string PaymentIdentifiers { get; set; }

        public DateTime? LoadDate { get; set; }

        /// <summary>Квитанция отменена (true) или её отмена запрошена (false); null - действует.</summary>
        public bool? Annulment { get; set; }

        public long? GISGMPCharge_Id { get; set; }

        /// <summary>Инспекция начисления.</summary>
        public long? Inspectorate_Id { get; set; }
    }
}
