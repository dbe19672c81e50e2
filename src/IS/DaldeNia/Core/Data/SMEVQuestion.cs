using System;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.Core.Data
{
    /// <summary>Запрос в СМЭВ и ответ на него.</summary>
    public class SMEVQuestion : DomainObject
    {
        /// <summary>Вид запроса, например "ГИС ГМП Платежи(Период)".</summary>
        public string Kind { get; set; }

        public long? Inspector_Id { get; set; }

        public DateTime QuestionDate { get; set; }

        public string QuestionText { get; set; }

        public bool IsGotResult { get; set; }

        public DateTime? ResultDate { get; set; }

        public string ResultText { get; set; }

        public string ShortResultText { get; set; }

        /// <summary>Идентификатор в ГИС ГМП, о котором запрос (УИН отправленного начисления).</summary>
        public string GisGmpId { get; set; }
    }
}
