namespace IS.DaldeNia.DAL.SMEV
{
    /// <summary>Итог запроса-проверки в ГИС ГМП: прошёл ли он, текст ошибки и найденное значение.</summary>
    public class ValidateResultSmevAgent
    {
        public bool IsValidate { get; set; }

        public string ErrorMessage { get; set; }

        /// <summary>Найденное значение (УИН начисления) или пусто.</summary>
        public string Data { get; set; }
    }
}
