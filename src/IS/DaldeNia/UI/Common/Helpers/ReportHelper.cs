using System;
using System.Linq;

namespace IS.DaldeNia.UI.Common.Helpers
{
    /// <summary>Подготовка значений для печатных форм.</summary>
    public static class ReportHelper
    {
        /// <summary>Адрес без пустых позиций ("г. Москва, , ул. Ленина," - "г. Москва, ул. Ленина"), если remove.</summary>
        public static string RemoveCommas(string address, bool remove)
        {
            if (!remove || address == null)
            {
                return address;
            }
            return string.Join(", ", address.Split(',').Select(x => x.Trim()).Where(x => x.Length > 0));
        }
    }
}
