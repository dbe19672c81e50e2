using IS.DaldeNia.DAL.Common;

namespace IS.DaldeNia.Platform.DAL.Common
{
    /// <summary>Параметры инспекции вошедшего пользователя.</summary>
    public static class Options
    {
        /// <summary>Параметр с наименованием получателя платежей.</summary>
        private const long RecipientOptionId = 63;

        /// <summary>Наименование получателя платежей; null, если параметр не задан.</summary>
        public static string Recipient
        {
            get { return Get(RecipientOptionId); }
        }

        /// <summary>Банковский счёт получателя.</summary>
        public static string BankAccount
        {
            get { return Get(8); }
        }

        /// <summary>Банк получателя.</summary>
        public static string Bank
        {
            get { return Get(30); }
        }

        /// <summary>БИК банка получателя.</summary>
        public static string BIK
        {
            get { return Get(4); }
        }

        /// <summary>Казначейский счёт получателя (счёт банка получателя).</summary>
        public static string RecipientAccount
        {
            get { return Get(17); }
        }

        /// <summary>ИНН получателя.</summary>
        public static string INN
        {
            get { return Get(13); }
        }

        /// <summary>КПП получателя.</summary>
        public static string KPP
        {
            get { return Get(3); }
        }

        /// <summary>Цвет строк начислений и платежей, отправленных в ГИС ГМП.</summary>
        public static System.Drawing.Color HasGISGMPCharge
        {
            get { return System.Drawing.Color.LightGreen; }
        }

        /// <summary>Цвет строк, не отправленных в ГИС ГМП.</summary>
        public static System.Drawing.Color HasNotGISGMPCharge
        {
            get { return System.Drawing.Color.White; }
        }

        private static string Get(long optionId)
        {
            using (var unitOfWork = new UnitOfWork())
            {
                var option = new OptionDAO(unitOfWork).Get(Current.Inspectorate_Id, optionId);
                return option == null ? null : option.ValueData;
            }
        }
    }
}
