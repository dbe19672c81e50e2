using System.Collections.Generic;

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
        /// Относится ли версия ГИС ГМП к отмеченным группам: 2.0 - СМЭВ3, ответ получается в том же
        /// обращении; 2.1 - СМЭВ3, ответы приходят позже; 1.16 - СМЭВ2.
        /// </summary>
        public static bool CheckVersionGisGmpFromVersionSmev(string version, bool isSmev3 = true, bool isSmev3Async = false, bool isSmev2 = false)
        {
            return (isSmev3 && version == "2.0") || (isSmev3Async && version == "2.1") || (isSmev2 && version == "1.16");
        }
    }
}
