namespace IS.DaldeNia.Platform.Core.Data
{
    /// <summary>Инспекция.</summary>
    public class Inspectorate : DomainObject
    {
        /// <summary>Код инспекции.</summary>
        public int? Code { get; set; }

        public string Name { get; set; }

        /// <summary>Главная инспекция региона: ей доступны записи всех инспекций.</summary>
        public bool IsMain { get; set; }

        /// <summary>Полное наименование для печати.</summary>
        public string LongPrintName { get; set; }

        public string INN { get; set; }

        public string KPP { get; set; }

        public string OGRN { get; set; }
    }
}
