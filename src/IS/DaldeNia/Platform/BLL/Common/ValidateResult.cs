namespace IS.DaldeNia.Platform.BLL.Common
{
    /// <summary>Итог проверки: прошла ли она, сообщение об отказе, найденное значение и нужна ли следующая проверка.</summary>
    public class ValidateResult
    {
        public bool IsValidate { get; set; }

        public string Message { get; set; }

        /// <summary>Значение, полученное проверкой.</summary>
        public string Data { get; set; }

        /// <summary>Проверка не закончена: её надо продолжить (например, запросом в ГИС ГМП).</summary>
        public bool IsValidationInProcess { get; set; }

        public static ValidateResult Valid()
        {
            return new ValidateResult { IsValidate = true };
        }

        public static ValidateResult Invalid(string message)
        {
            return new ValidateResult { IsValidate = false, Message = message };
        }
    }
}
