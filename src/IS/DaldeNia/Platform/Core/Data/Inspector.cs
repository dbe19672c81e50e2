/*
 * Holds one stored inspector row: the inspector's name and the inspectorate it belongs to.
 */
namespace IS.DaldeNia.Platform.Core.Data
{
    /// <summary>Инспектор (пользователь программы).</summary>
    public class Inspector : DomainObject
    {
        public long? Inspectorate_Id { get; set; }

        public string Name { get; set; }
    }
}
