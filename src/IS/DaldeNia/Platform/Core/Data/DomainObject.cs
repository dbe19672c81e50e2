namespace IS.DaldeNia.Platform.Core.Data
{
    /// <summary>Base of the stored entities: a row of the table named as the class, keyed by Id.</summary>
    public class DomainObject
    {
        public long Id { get; set; }
    }
}
