using System.Collections.Generic;
using System.Linq;

namespace IS.DaldeNia.DAL.Common
{
    /// <summary>Списки значений для условия IN, переданные параметрами.</summary>
    public static class SqlIn
    {
        /// <summary>
        /// "(@name0, @name1, ...)" для значений, добавленных в param; "(NULL)", если значений нет
        /// (такое условие IN не выполняется ни для одной строки).
        /// </summary>
        public static string List<T>(string name, IEnumerable<T> values, Dictionary<string, object> param)
        {
            var names = new List<string>();
            foreach (var value in values.Distinct())
            {
                var key = name + names.Count;
                param[key] = value;
                names.Add("@" + key);
            }
            return names.Count == 0 ? "(NULL)" : "(" + string.Join(", ", names) + ")";
        }
    }
}
