/*
 * Carries one row of a refund list as settable columns, plus three read-only text properties that
 * are recomputed on every read. BudgetLevelText and CashTypeText map a stored code string to its
 * name through GISSGMPRefundHelper, and PaymentTypeAmountText turns the payment amount from
 * kopecks into formatted rubles. None of the computed properties has a setter, so the stored codes
 * and amounts stay the only source and the texts cannot drift from them.
 */
using System;
using System.Globalization;
using System.Linq;
using IS.DaldeNia.Core.Data.Consts;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.Core.Data.Domain.GISGMP
{
    /// <summary>
    /// Возврат ГИС ГМП для списков (представление GISGMPRefundView): столбцы возврата с
    /// инспекцией, инспектором, лицом и суммой платежа.
    /// </summary>
    public class GISGMPRefundView : DomainObject
    {
        public long? Person_Id { get; set; }

        public string PersonName { get; set; }

        public long? Inspector_Id { get; set; }

        public string InspectorName { get; set; }

        public string InspectorFullName { get; set; }

        public long? Inspectorate_Id { get; set; }

        /// <summary>Пакет и ошибка отправки; возврат их не хранит, отказ ГИС ГМП показывает его форма.</summary>
        public string PackageId { get; set; }

        public string ErrorText { get; set; }

        public int? InspectorateCode { get; set; }

        public string InspectorateName { get; set; }

        /// <summary>УИВ.</summary>
        public string RefundId { get; set; }

        public DateTime? RefundDocDate { get; set; }

        public string Version { get; set; }

        public string ChangeStatus { get; set; }

        public bool IsSended { get; set; }

        public string RefundStatusText { get; set; }

        public string BudgetLevel { get; set; }

        /// <summary>Наименование уровня бюджета.</summary>
        public string BudgetLevelText
        {
            get
            {
                // Compares against the code written in invariant culture, so "2" finds the
                // regional budget; the match is exact text, so "02" or " 2" finds nothing.
                var level = GISSGMPRefundHelper.listBudgetLevel.FirstOrDefault(x => x.Code.ToString(CultureInfo.InvariantCulture) == BudgetLevel);
                // An unknown level falls back to the stored string itself, so a null BudgetLevel
                // yields null rather than an exception.
                return level == null ? BudgetLevel : level.Name;
            }
        }

        public string KBK { get; set; }

        public string OKATO { get; set; }

        public string RefundApplicationAppNum { get; set; }

        public DateTime? RefundApplicationAppDate { get; set; }

        /// <summary>УИП платежа, по которому возврат.</summary>
        public string RefundApplicationPaymentIdentificationDataTypeSystemIdentifier { get; set; }

        public string RefundApplicationСashType { get; set; }

        /// <summary>Наименование вида средств.</summary>
        public string CashTypeText
        {
            get
            {
                // The same lookup as BudgetLevelText, run against the cash-type list: "3" yields
                // the temporarily held funds name, and any other text is returned unchanged.
                var type = GISSGMPRefundHelper.listCashType.FirstOrDefault(x => x.Code.ToString(CultureInfo.InvariantCulture) == RefundApplicationСashType);
                return type == null ? RefundApplicationСashType : type.Name;
            }
        }

        public string RefundApplicationPurpose { get; set; }

        /// <summary>Сумма возврата в копейках.</summary>
        public long? RefundApplicationAmount { get; set; }

        /// <summary>Сумма возврата в рублях.</summary>
        public decimal RefundApplicationAmountMoney { get; set; }

        /// <summary>Сумма платежа в копейках; null, если платежа нет в базе.</summary>
        public long? PaymentTypeAmount { get; set; }

        /// <summary>Сумма платежа в рублях текстом.</summary>
        public string PaymentTypeAmountText
        {
            // Divides by 100m so the decimal stays exact, then formats with two decimals and ru-RU
            // separators: 123456 kopecks gives "1 234,56". A missing payment yields null, not
            // "0,00".
            get { return PaymentTypeAmount.HasValue ? (PaymentTypeAmount.Value / 100m).ToString("N2", CultureInfo.GetCultureInfo("ru-RU")) : null; }
        }

        public string RefundBasisDocKind { get; set; }

        public string RefundBasisDocNumber { get; set; }

        public DateTime? RefundBasisDocDate { get; set; }

        public string RefundPayeePayerName { get; set; }

        public string RefundPayeePayerIdentifier { get; set; }

        public string RefundPayeePayerBankBik { get; set; }

        public string RefundPayeePayerBankName { get; set; }

        public string RefundPayeePayerBankAccountNumber { get; set; }

        public string RefundPayeePayerBankCorrespondentBankAccount { get; set; }

        public string RefundPayeePayerBankPayeeAccount { get; set; }

        public string RefundPayeePayerKBK { get; set; }

        public string RefundPayeePayerOKTMO { get; set; }

        public string RefundPayerName { get; set; }

        public string RefundPayerINN { get; set; }

        public string RefundPayerKPP { get; set; }

        public string RefundPayerOGRN { get; set; }

        public string RefundPayerUBP { get; set; }

        /// <summary>Отмечен в списке.</summary>
        public bool IsChecked { get; set; }
    }
}
