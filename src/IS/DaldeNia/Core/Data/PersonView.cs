using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.Core.Data
{
    /// <summary>Владелец для списков и документов: имя, адрес, ИНН/КПП и СНИЛС.</summary>
    public class PersonView : PersonViewPlatform
    {
        public string Name { get; set; }

        /// <summary>Номер лица в реестре владельцев.</summary>
        public long? Number { get; set; }

        public string Address { get; set; }

        public string ShortAddress { get; set; }

        public string Inn { get; set; }

        public string Kpp { get; set; }

        public string Snils { get; set; }

        /// <summary>Группа лица: 1 - физическое, 2 - юридическое, 3 - индивидуальный предприниматель.</summary>
        public long? PersonGroup_Id { get; set; }

        /// <summary>Отмечено в списке выбора.</summary>
        public bool IsChecked { get; set; }
    }
}
