using System;

namespace IS.DaldeNia.Platform.Common
{
    public static class DateHelper
    {
        /// <summary>Самая ранняя дата данных программы: с неё начинается период без начальной даты.</summary>
        public static readonly DateTime TaltatorBeginDate = new DateTime(2000, 1, 1);

        /// <summary>Начало дня date (00:00).</summary>
        public static DateTime StartOfDay(DateTime date)
        {
            return date.Date;
        }
    }
}
