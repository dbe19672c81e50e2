using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.Core.Data
{
    /// <summary>Вид документа, удостоверяющего личность.</summary>
    public class IdentityDocumentType : DomainObject
    {
        public IdentityDocumentType()
        {
        }

        /// <summary>Вид документа, которого нет в справочнике (например, СНИЛС в поиске платежей).</summary>
        public IdentityDocumentType(string name, int code, string shortName, string mask)
        {
            Name = name;
            Code = code;
            ShortName = shortName;
            Mask = mask;
        }

        public string Name { get; set; }

        public int? Code { get; set; }

        /// <summary>Регулярное выражение для номера документа.</summary>
        public string Mask { get; set; }

        /// <summary>Краткое наименование (не хранится).</summary>
        public string ShortName { get; set; }
    }
}
