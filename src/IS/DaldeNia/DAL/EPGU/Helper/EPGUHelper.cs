namespace IS.DaldeNia.DAL.EPGU.Helper
{
    /// <summary>Правила выставления начислений по заявлениям ЕПГУ.</summary>
    public static class EPGUHelper
    {
        /// <summary>
        /// По заявлению на услугу serviceCode можно выставить только одно начисление: так для
        /// каждой известной услуги. Без кода услуги (регион его не ведёт) ограничения нет.
        /// </summary>
        public static bool CheckCreateOneCharge(string serviceCode)
        {
            return !string.IsNullOrWhiteSpace(serviceCode);
        }
    }
}
