using System;

namespace IS.DaldeNia.Core.Data.Consts
{
    /// <summary>
    /// Статусы квитирования начисления ГИС ГМП: код (GISGMPCharge.QuittanceStatus) и текст, как
    /// его присылает ГИС ГМП.
    /// </summary>
    public static class GISGMPQuittanceStatusConsts
    {
        /// <summary>1 - начисление оплачено полностью.</summary>
        public const string Quittanced = "Сквитировано";

        /// <summary>2 - оплачено частично.</summary>
        public const string PreliminaryQuittanced = "Предварительно сквитировано";

        /// <summary>3 - платежей по начислению нет.</summary>
        public const string NotQuittanced = "Не сквитировано";

        /// <summary>4 - сквитировано администратором без платежа.</summary>
        public const string QuittancedWithoutPayment = "Сквитировано с отсутствующим в системе платежом";

        /// <summary>5 - сквитировано администратором с платежом, оплачено полностью.</summary>
        public const string ForcedQuittanced = "Принудительно сквитировано по инициативе АН/ГАН с платежом";

        /// <summary>Начисление аннулировано (код 0).</summary>
        public const string Annulled = "Аннулировано";

        /// <summary>Идентификатор платежа у квитанции без платежа.</summary>
        public const string WithoutPaymentIdentifier = "Сквитировано без платежа";

        private static readonly string[] Texts = { Quittanced, PreliminaryQuittanced, NotQuittanced, QuittancedWithoutPayment, ForcedQuittanced };

        /// <summary>Код статуса по тексту: 1..5; 0 - аннулировано или неизвестный текст.</summary>
        public static byte GetCode(string text)
        {
            return (byte)(Array.IndexOf(Texts, text) + 1);
        }

        /// <summary>Текст статуса по коду 1..5; null для других кодов.</summary>
        public static string GetText(byte? code)
        {
            return code >= 1 && code <= Texts.Length ? Texts[code.Value - 1] : null;
        }

        /// <summary>Начисление больше не принимает платежей: сквитировано полностью, без платежа или принудительно.</summary>
        public static bool IsClosed(string text)
        {
            return text == Quittanced || text == QuittancedWithoutPayment || text == ForcedQuittanced;
        }
    }
}
