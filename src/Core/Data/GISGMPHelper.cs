using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.Core.Data;

namespace IS.Core.Data
{
    public static class GISGMPHelper
    {
        /// <summary>Коды видов ДУЛ программы и соответствующие им коды документов ГИС ГМП.</summary>
        public static readonly Dictionary<int, string> GisGmpDocumentCodeByIdentityDocCode = new Dictionary<int, string>
        {
            { 21, "01" }, { 3, "02" }, { 10, "03" }, { 12, "06" }, { 7, "07" }, { 28, "22" }
        };

        /// <summary>
        /// Код документа ГИС ГМП (числом) для кода вида ДУЛ программы; null, если вид документа
        /// в ГИС ГМП не используется. Тот же код, что в идентификаторе плательщика.
        /// </summary>
        public static int? GetGisGmpDocCodeByIdentityCode(int identityDocCode)
        {
            string gisGmpCode;
            if (!GisGmpDocumentCodeByIdentityDocCode.TryGetValue(identityDocCode, out gisGmpCode))
            {
                return null;
            }
            return int.Parse(gisGmpCode, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Относится ли версия ГИС ГМП к отмеченным группам: 2.0 - СМЭВ3, ответ получается в том же
        /// обращении; 2.1 - СМЭВ3, ответы приходят позже; 1.16 - СМЭВ2.
        /// </summary>
        public static bool CheckVersionGisGmpFromVersionSmev(string version, bool isSmev3 = true, bool isSmev3Async = false, bool isSmev2 = false)
        {
            return (isSmev3 && version == "2.0") || (isSmev3Async && version == "2.1") || (isSmev2 && version == "1.16");
        }

        /// <summary>
        /// Новая схема изменения начислений и возвратов (версии ГИС ГМП 2.0 и 2.1): изменение и
        /// аннулирование отправляются как изменённое начисление, а каждая отправка хранится в истории.
        /// </summary>
        public static bool VersionCheckingForNewChangeScheme(string version)
        {
            return version == "2.0" || version == "2.1";
        }

        /// <summary>
        /// Можно ли изменять и удалять запись инспекции rowInspectorateId: записи своей инспекции -
        /// да, записи без инспекции - да, записи других инспекций - только главной инспекции.
        /// </summary>
        public static bool CheckCanRights(long? rowInspectorateId, long currentInspectorateId, bool isMain)
        {
            return isMain || !rowInspectorateId.HasValue || rowInspectorateId.Value == currentInspectorateId;
        }

        /// <summary>
        /// Идентификатор физического лица по документу: 1, код документа ГИС ГМП, номер (20 знаков),
        /// код страны. null, если вид документа не используется в ГИС ГМП или номер пуст.
        /// </summary>
        /// <param name="number">Номер документа.</param>
        /// <param name="identityDocCode">Код вида документа программы.</param>
        /// <param name="countryCode">Код страны (643 - Россия).</param>
        /// <param name="version">Версия ГИС ГМП (во всех версиях программы вид один).</param>
        public static string GetPhysicalIdentifierDocument(string number, int identityDocCode, int countryCode, string version)
        {
            string gisGmpCode;
            if (!GisGmpDocumentCodeByIdentityDocCode.TryGetValue(identityDocCode, out gisGmpCode))
            {
                return null;
            }
            return GetPhysicalIdentifier(gisGmpCode, number, countryCode);
        }

        /// <summary>
        /// Идентификаторы лица как плательщика: физического - ИНН (12 цифр) и по документу
        /// (identityDocumentType, если он дан, иначе вид документа лица) или водительскому
        /// удостоверению; юридического - по ИНН и КПП.
        /// </summary>
        public static List<string> GetPersonIdentity(Person person, IdentityDocumentType identityDocumentType, int countryCode, string version)
        {
            var result = new List<string>();
            var physical = person as PhysicalPerson;
            if (physical != null)
            {
                var inn = (person.Inn ?? "").Trim();
                if (inn.Length == 12)
                    result.Add(inn);
                var documentType = identityDocumentType ?? physical.IdentityDocumentType;
                var document = GetPhysicalIdentifierDocumentOrDriverLicense(physical.IdentityDocumentNumber, documentType != null ? documentType.Code : null,
                    physical.DriverLicense, countryCode, version);
                if (document != null)
                    result.Add(document);
            }
            else if (person is JuridicalPerson)
            {
                var identifier = GetJuridicalIdentifier(person.Inn, ((JuridicalPerson)person).Kpp, version);
                if (identifier != null)
                    result.Add(identifier);
            }
            return result;
        }

        /// <summary>
        /// Идентификатор физического лица по документу (код вида identityDocCode), а без него - по
        /// водительскому удостоверению; null, если нет ни того, ни другого.
        /// </summary>
        public static string GetPhysicalIdentifierDocumentOrDriverLicense(string number, int? identityDocCode, string driverLicense, int countryCode, string version)
        {
            string identifier = null;
            if (identityDocCode.HasValue && !string.IsNullOrWhiteSpace(number))
                identifier = GetPhysicalIdentifierDocument(number, identityDocCode.Value, countryCode, version);
            if (identifier == null && !string.IsNullOrWhiteSpace(driverLicense))
                identifier = GetPhysicalIdentifierDriverLicense(driverLicense, countryCode, version);
            return identifier;
        }

        /// <summary>Идентификатор физического лица по водительскому удостоверению (код документа 22).</summary>
        public static string GetPhysicalIdentifierDriverLicense(string number, int countryCode, string version)
        {
            return GetPhysicalIdentifier("22", number, countryCode);
        }

        /// <summary>
        /// Идентификатор юридического лица: 2, ИНН (10 цифр), КПП (9 знаков). null, если ИНН или
        /// КПП не такой длины.
        /// </summary>
        public static string GetJuridicalIdentifier(string inn, string kpp, string version)
        {
            inn = (inn ?? "").Trim();
            kpp = (kpp ?? "").Trim();
            if (inn.Length != 10 || kpp.Length != 9)
            {
                return null;
            }
            return "2" + inn + kpp;
        }

        private static string GetPhysicalIdentifier(string gisGmpCode, string number, int countryCode)
        {
            // Only letters and digits of the number count, as the payment load does.
            var text = new string((number ?? "").Where(char.IsLetterOrDigit).ToArray());
            if (text.Length == 0 || text.Length > 20)
            {
                return null;
            }
            return "1" + gisGmpCode + text.PadLeft(20, '0') + countryCode.ToString("000");
        }
    }
}
