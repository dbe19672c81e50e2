/*
 * One import journal entry: its type, the inspector who ran it, when it was created, and a result
 * note.
 */
using System;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.Core.Data
{
    /// <summary>Запись журнала импорта.</summary>
    public class ImportData : DomainObject
    {
        public string Type { get; set; }

        public long? Inspector_Id { get; set; }

        public DateTime? CreateDate { get; set; }

        /// <summary>Итог импорта.</summary>
        public string Note { get; set; }
    }
}
