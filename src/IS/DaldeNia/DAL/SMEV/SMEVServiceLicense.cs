using System.Collections.Generic;

namespace IS.DaldeNia.DAL.SMEV
{
    /// <summary>Лицензии регионов на сервисы СМЭВ.</summary>
    public static class SMEVServiceLicense
    {
        /// <summary>Регионы, которым разрешена работа с порталом госуслуг.</summary>
        public static class AllowUseSMEV
        {
            /// <summary>Регион не применяет скидку за оплату через портал.</summary>
            public enum IsDonotUseDiscount
            {
                Yes,
                No
            }

            /// <summary>
            /// Лицензии по коду региона. Список пуст: лицензии не выдаются, и всё, что они
            /// разрешают (скидки за оплату через портал), выключено.
            /// </summary>
            public static readonly Dictionary<int, AllowPortal> ListAllowPortal = new Dictionary<int, AllowPortal>();
        }

        /// <summary>Лицензия региона на работу с порталом.</summary>
        public class AllowPortal
        {
            public AllowUseSMEV.IsDonotUseDiscount IsDonotUseDiscount { get; set; }
        }
    }
}
