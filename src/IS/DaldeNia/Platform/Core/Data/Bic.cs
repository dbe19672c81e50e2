namespace IS.DaldeNia.Platform.Core.Data
{
    /// <summary>Банк по БИК.</summary>
    public class Bic : DomainObject
    {
        /// <summary>БИК.</summary>
        public string Code { get; set; }

        /// <summary>Наименование банка.</summary>
        public string Name { get; set; }
    }
}
