using System.Configuration;

namespace IS.DaldeNia.UI.Common
{
    /// <summary>Настройки рабочего места (appSettings файла конфигурации).</summary>
    public static class ClientOptionManager
    {
        /// <summary>Отправлять возврат в ГИС ГМП при сохранении (по умолчанию нет).</summary>
        public static bool SendGisGmp
        {
            get { return GetBool("SendGisGmp"); }
        }

        /// <summary>Запоминать значения автозаполнения для каждого инспектора отдельно (по умолчанию нет).</summary>
        public static bool UseAutoCompleteInspector
        {
            get { return GetBool("UseAutoCompleteInspector"); }
        }

        private static bool GetBool(string key)
        {
            bool value;
            return bool.TryParse(ConfigurationManager.AppSettings[key], out value) && value;
        }
    }
}
