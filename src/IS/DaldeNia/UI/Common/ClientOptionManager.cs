using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;

namespace IS.DaldeNia.UI.Common
{
    /// <summary>Настройки рабочего места (appSettings файла конфигурации).</summary>
    public static class ClientOptionManager
    {
        /// <summary>Значения, изменённые в программе; Save записывает их в файл конфигурации.</summary>
        private static readonly Dictionary<string, string> _changed = new Dictionary<string, string>();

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

        /// <summary>Ждать ответа СМЭВ3 на отправленное начисление (окно ожидания).</summary>
        public static bool WaitSmev3Answer
        {
            get { return GetBool("WaitSmev3Answer"); }
        }

        /// <summary>Чем печатать: "1" - MS Office (по умолчанию), "2" - Open Office.</summary>
        public static string TemplatesType
        {
            get { return Get("TemplatesType") ?? "1"; }
        }

        /// <summary>Папка шаблонов печати (по умолчанию Templates рядом с программой).</summary>
        public static string TemplatesFolder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Get("TemplatesFolder") ?? "Templates"); }
        }

        /// <summary>Папка, куда сохраняются напечатанные документы и отчёты (по умолчанию Документы рядом с программой).</summary>
        public static string PrintFolder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Get("PrintFolder") ?? "Документы"); }
        }

        /// <summary>Печатать сокращённую квитанцию.</summary>
        public static bool PrintSmallKvit
        {
            get { return GetBool("PrintSmallKvit"); }
        }

        /// <summary>Убирать лишние запятые в адресе на квитанции.</summary>
        public static bool RemoveCommas
        {
            get { return GetBool("RemoveCommas"); }
        }

        /// <summary>Убирать пустые позиции (лишние запятые) в адресе QR-кода.</summary>
        public static bool RemoveEmptyPositionInQRCODEAddress
        {
            get { return GetBool("RemoveEmptyPositionInQRCODEAddress"); }
            set { _changed["RemoveEmptyPositionInQRCODEAddress"] = value.ToString(); }
        }

        /// <summary>В QR-коде краткий адрес плательщика.</summary>
        public static bool IsQrCodeShortAddress
        {
            get { return GetBool("IsQrCodeShortAddress"); }
        }

        /// <summary>В QR-коде сумма в копейках без преобразования.</summary>
        public static bool IsQrCodeFullSum
        {
            get { return GetBool("IsQrCodeFullSum"); }
        }

        /// <summary>Маленький QR-код.</summary>
        public static bool IsSmallQRCode
        {
            get { return GetBool("IsSmallQRCode"); }
        }

        /// <summary>ФИО плательщика целиком в поле lastName QR-кода.</summary>
        public static bool PrintFIOInLastNameQRCode
        {
            get { return GetBool("PrintFIOInLastNameQRCode"); }
        }

        /// <summary>Номер паспорта плательщика в QR-коде (payerIdNum).</summary>
        public static bool PrintPayerIdNumQRCode
        {
            get { return GetBool("PrintPayerIdNumQRCode"); }
        }

        /// <summary>Наибольшая длина назначения платежа в QR-коде; 0 - без ограничения.</summary>
        public static int MaxLengthPurposeQRCode
        {
            get
            {
                int value;
                return int.TryParse(Get("MaxLengthPurposeQRCode"), out value) ? value : 0;
            }
        }

        /// <summary>Заголовок QR-кода (кодировка); по умолчанию ST00012.</summary>
        public static string QRCodeEncoding
        {
            get { return Get("QRCodeEncoding"); }
        }

        /// <summary>Записывает изменённые настройки в файл конфигурации программы.</summary>
        public static void Save()
        {
            var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            foreach (var pair in _changed)
            {
                config.AppSettings.Settings.Remove(pair.Key);
                config.AppSettings.Settings.Add(pair.Key, pair.Value);
            }
            config.Save(ConfigurationSaveMode.Modified);
        }

        private static string Get(string key)
        {
            string value;
            return _changed.TryGetValue(key, out value) ? value : ConfigurationManager.AppSettings[key];
        }

        private static bool GetBool(string key)
        {
            bool value;
            return bool.TryParse(Get(key), out value) && value;
        }
    }
}
