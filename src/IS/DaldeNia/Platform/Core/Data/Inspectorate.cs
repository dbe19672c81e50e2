namespace IS.DaldeNia.Platform.Core.Data
{
    /// <summary>Инспекция.</summary>
    public class Inspectorate : DomainObject
    {
        public string Name { get; set; }

        /// <summary>Полное наименование для печати.</summary>
        public string LongPrintName { get; set; }

        public string INN { get; set; }

        public string KPP { get; set; }

        public string OGRN { get; set; }
    }
}
