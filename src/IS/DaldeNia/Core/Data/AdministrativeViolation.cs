using System;

namespace IS.DaldeNia.Core.Data
{
    /// <summary>Административное правонарушение, по которому выставлено начисление (ведёт модуль правонарушений).</summary>
    public class AdministrativeViolation
    {
        public DateTime? OperationDate { get; set; }

        public AdministrationViolationDecision AdministrationViolationDecision { get; set; }
    }

    /// <summary>Постановление по правонарушению.</summary>
    public class AdministrationViolationDecision
    {
        /// <summary>Серия и номер постановления.</summary>
        public string ResolutionSerieNumber { get; set; }

        /// <summary>Срок исполнения.</summary>
        public DateTime? MaxPerfomanceDate { get; set; }
    }
}
