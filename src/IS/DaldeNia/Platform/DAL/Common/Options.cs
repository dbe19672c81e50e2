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
