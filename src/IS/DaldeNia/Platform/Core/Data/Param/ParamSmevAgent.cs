using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.Platform.Core.Data.Param
{
    /// <summary>Параметры запроса в ГИС ГМП о начислении по постановлению (SMEVAgent.IsChargeBillIdUnique).</summary>
    public class ParamSmevAgent
    {
        /// <summary>Начисление, для которого проверяется УИН.</summary>
        public long Id { get; set; }

        public int RegionCode { get; set; }

        /// <summary>Операция с постановлением.</summary>
        public long Operation_Id { get; set; }

        /// <summary>Серия постановления (4 знака).</summary>
        public string ResolutionSerie { get; set; }

        public string ResolutionNumber { get; set; }

        public UserRights UserRights { get; set; }

        public Inspector Inspector { get; set; }

        public Inspectorate Inspectorate { get; set; }
    }
}
