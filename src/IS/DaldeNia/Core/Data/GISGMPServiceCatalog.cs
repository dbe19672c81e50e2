/*
 * Holds one service of the ГИС ГМП service catalog: its code, name, budget codes, currency and
 * category, and the payee with bank details, as plain properties without logic.
 */
using System;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.Core.Data
{
    /// <summary>Услуга каталога ГИС ГМП.</summary>
    public class GISGMPServiceCatalog : DomainObject
    {
        public string Code { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string Kbk { get; set; }

        public string Okato { get; set; }

        public string CurrencyCode { get; set; }

        public string ServiceCategoryCode { get; set; }

        public string ServiceCategoryName { get; set; }

        /// <summary>
        /// Non-nullable flags and codes default to false and 0 on a new object, which lies outside
        /// the documented values of PayeeAccountKind and PaymentKind.
        /// </summary>
        public bool IsActive { get; set; }

        public string PayeeName { get; set; }

        public string PayeeNamePaymentParameter { get; set; }

        public string PayeeInn { get; set; }

        public string PayeeKpp { get; set; }

        public string PayeeOgrn { get; set; }

        public string PayeeOktmo { get; set; }

        public string PayeeAccount { get; set; }

        /// <summary>Вид счёта: 1 - расчётный, 2 - текущий.</summary>
        public byte PayeeAccountKind { get; set; }

        public string PayeeBankBik { get; set; }

        public string PayeeBankName { get; set; }

        public string PayeeBankSwift { get; set; }

        public string PayeeCorrespondentBankAccount { get; set; }

        /// <summary>Вид платежа (1-3).</summary>
        public byte PaymentKind { get; set; }

        public string PaymentPurpose { get; set; }

        /// <summary>
        /// Not nullable, so an unset revision date reads as DateTime.MinValue.
        /// </summary>
        public DateTime RevisionDate { get; set; }
    }
}
