using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.Core.Data
{
    /// <summary>Значение, ранее введённое в поле с автозаполнением.</summary>
    public class AutoComplete : DomainObject
    {
        public long? Inspector_Id { get; set; }

        public string TypeCode { get; set; }

        public string Value { get; set; }
    }
}
