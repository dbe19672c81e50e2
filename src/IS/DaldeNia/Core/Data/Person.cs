using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.Core.Data
{
    /// <summary>Владелец (физическое или юридическое лицо); таблицу заполняет модуль владельцев.</summary>
    public class Person : DomainObject
    {
        /// <summary>Полное имя или наименование.</summary>
        public string Fullname { get; set; }

        public string Inn { get; set; }
    }
}
