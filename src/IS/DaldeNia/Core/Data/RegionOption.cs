/*
 * A named region parameter whose value is kept as text in ValueData.
 */
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.Core.Data
{
    /// <summary>Параметр региона.</summary>
    public class RegionOption : DomainObject
    {
        public string Name { get; set; }

        public string ValueData { get; set; }
    }
}
