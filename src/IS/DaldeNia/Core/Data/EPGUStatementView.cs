using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.Core.Data
{
    /// <summary>Заявление ЕПГУ (заполняет модуль ЕПГУ).</summary>
    public class EPGUStatementView : DomainObject
    {
        public string PguId { get; set; }

        /// <summary>Статус заявления: 3 - исполнено, 4 - отказано, 8 - ожидание оплаты, 9 - оплачено.</summary>
        public int Status { get; set; }

        /// <summary>Заявитель - физическое лицо (null, если модуль ЕПГУ его не указал).</summary>
        public bool? IsPhysical { get; set; }

        /// <summary>Код услуги ЕПГУ, по которой подано заявление.</summary>
        public string ServiceCode { get; set; }

        /// <summary>Полное имя (наименование) заявителя.</summary>
        public string FullName { get; set; }
    }
}
