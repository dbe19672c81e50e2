using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Enums;

namespace IS.DaldeNia.Core.Data
{
    /// <summary>Владелец (физическое или юридическое лицо); таблицу заполняет модуль владельцев.</summary>
    public class Person : DomainObject
    {
        /// <summary>Полное имя или наименование.</summary>
        public string Fullname { get; set; }

        /// <summary>Номер лица в реестре владельцев; по нему ищутся платежи лица.</summary>
        public long? Number { get; set; }

        public string Inn { get; set; }

        public string Address { get; set; }

        /// <summary>Группа лица: 1 - физическое, 2 - юридическое, 3 - индивидуальный предприниматель.</summary>
        public long? PersonGroup_Id { get; set; }

        /// <summary>Код страны (гражданства или регистрации).</summary>
        public int? CountryCode { get; set; }

        /// <summary>Адрес для выгрузки в ЕЦИС.</summary>
        public string EcisAddress
        {
            get { return Address; }
        }

        /// <summary>Вид лица по группе; предприниматель отдельно от физического лица, если separateEntrepreneur.</summary>
        public PersonType GetPersonType(bool separateEntrepreneur)
        {
            switch (PersonGroup_Id)
            {
                case 1:
                    return PersonType.Physical;
                case 2:
                    return PersonType.Juridical;
                case 3:
                    return separateEntrepreneur ? PersonType.IndividualEntrepreneur : PersonType.Physical;
                default:
                    return PersonType.None;
            }
        }
    }
}
