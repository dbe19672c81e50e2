namespace IS.DaldeNia.Core.Data.Domain.EPGU
{
    /// <summary>Заявитель по заявлению ЕПГУ (заполняет модуль ЕПГУ).</summary>
    public class EPGUStatementPerson
    {
        public int? PersonType { get; set; }

        public bool IsPhysical { get; set; }

        public string FullName { get; set; }

        public string FullAddress { get; set; }

        public string Inn { get; set; }

        public string Kpp { get; set; }

        /// <summary>Код вида ДУЛ.</summary>
        public int? IdentityDocumentType { get; set; }

        public string IdentityDocumentNumber { get; set; }

        /// <summary>Код страны гражданства.</summary>
        public int? Citizenship { get; set; }
    }
}
