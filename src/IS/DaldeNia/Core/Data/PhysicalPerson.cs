namespace IS.DaldeNia.Core.Data
{
    /// <summary>Физическое лицо: строка PhysicalPerson с тем же Id, что и у строки Person.</summary>
    public class PhysicalPerson : Person
    {
        public long? IdentityDocumentType_Id { get; set; }

        /// <summary>Вид документа, удостоверяющего личность (читается по IdentityDocumentType_Id).</summary>
        public IdentityDocumentType IdentityDocumentType { get; set; }

        public string IdentityDocumentNumber { get; set; }

        /// <summary>Номер водительского удостоверения.</summary>
        public string DriverLicense { get; set; }

        /// <summary>Вид физического лица (PhysicalPersonTypeConsts): 1 - гражданин, 2 - индивидуальный предприниматель.</summary>
        public long? PhysicalPersonType_Id { get; set; }

        /// <summary>Страна гражданства (Country).</summary>
        public long? Citizenship_Id { get; set; }
    }
}
