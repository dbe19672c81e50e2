using System;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.Core.Data
{
    /// <summary>Штраф по правонарушению (Id - операция штрафа) с лицом и отметкой о начислении ГИС ГМП.</summary>
    public class AdministrativeViolationView : DomainObject
    {
        public long? Person_Id { get; set; }

        public string PersonName { get; set; }

        public DateTime? OperationDate { get; set; }

        /// <summary>Сумма штрафа в рублях.</summary>
        public decimal? FineSum { get; set; }

        /// <summary>С операцией штрафа уже связано начисление ГИС ГМП.</summary>
        public bool IsExistGISGMPCharge { get; set; }
    }
}
