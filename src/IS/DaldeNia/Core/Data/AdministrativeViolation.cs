using System;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.Core.Data
{
    /// <summary>Административное правонарушение, по которому выставлено начисление (ведёт модуль правонарушений).</summary>
    public class AdministrativeViolation
    {
        public DateTime? OperationDate { get; set; }

        public AdministrationViolationDecision AdministrationViolationDecision { get; set; }
    }

    /// <summary>Постановление по правонарушению (таблица AdministrationViolationDecision ведёт модуль правонарушений).</summary>
    public class AdministrationViolationDecision : DomainObject
    {
        private string _resolutionSerieNumber;

        /// <summary>Операция, в которой вынесено постановление.</summary>
        public long? Operation_Id { get; set; }

        /// <summary>Серия постановления.</summary>
        public string ResolutionSerie { get; set; }

        /// <summary>Номер постановления.</summary>
        public string ResolutionNumber { get; set; }

        /// <summary>Дата постановления.</summary>
        public DateTime? ResolutionDate { get; set; }

        /// <summary>Серия и номер постановления; если не заданы отдельно, то из серии и номера.</summary>
        public string ResolutionSerieNumber
        {
            get
            {
                if (_resolutionSerieNumber != null)
                {
                    return _resolutionSerieNumber;
                }
                var text = ((ResolutionSerie ?? "") + " " + (ResolutionNumber ?? "")).Trim();
                return text.Length == 0 ? null : text;
            }
            set { _resolutionSerieNumber = value; }
        }

        /// <summary>Срок исполнения.</summary>
        public DateTime? MaxPerfomanceDate { get; set; }
    }
}
