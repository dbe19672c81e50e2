/*
 * Holds two fixed lookup tables for refund requests: budget levels coded 1 to 5 and cash types
 * coded 1 to 3, each entry pairing a numeric code with its Russian display name. GISGMPRefundView
 * turns a stored code string into a name by matching it against the invariant-culture text of
 * these codes. A code not listed here is shown as the raw stored string.
 */
using System.Collections.Generic;

namespace IS.DaldeNia.Core.Data.Consts
{
    /// <summary>Справочники заявки на возврат: уровни бюджета и виды средств.</summary>
    public static class GISSGMPRefundHelper
    {
        /// <summary>Уровень бюджета.</summary>
        public class BudgetLevel
        {
            public int Code { get; set; }

            public string Name { get; set; }
        }

        /// <summary>Вид средств для осуществления возврата.</summary>
        public class CashType
        {
            public int Code { get; set; }

            public string Name { get; set; }
        }

        /// <summary>
        /// Codes are distinct within each list, and lookups take the first match, so an added entry
        /// reusing a code would never be found.
        /// </summary>
        public static readonly List<BudgetLevel> listBudgetLevel = new List<BudgetLevel>
        {
            new BudgetLevel { Code = 1, Name = "Федеральный бюджет" },
            new BudgetLevel { Code = 2, Name = "Бюджет субъекта Российской Федерации" },
            new BudgetLevel { Code = 3, Name = "Местный бюджет" },
            new BudgetLevel { Code = 4, Name = "Бюджет государственного внебюджетного фонда Российской Федерации" },
            new BudgetLevel { Code = 5, Name = "Бюджет территориального государственного внебюджетного фонда" }
        };

        public static readonly List<CashType> listCashType = new List<CashType>
        {
            new CashType { Code = 1, Name = "Средства бюджета" },
            new CashType { Code = 2, Name = "Средства для финансирования мероприятий по ОМС" },
            new CashType { Code = 3, Name = "Средства во временном распоряжении" }
        };
    }
}
