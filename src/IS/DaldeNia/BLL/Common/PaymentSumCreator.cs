using System.Globalization;

namespace IS.DaldeNia.BLL.Common
{
    /// <summary>Сумма платежа для документов на оплату.</summary>
    public static class PaymentSumCreator
    {
        /// <summary>Сумма в копейках ("150050") как рубли с копейками ("1500.50").</summary>
        public static string CreateSum(string kopecks)
        {
            return (long.Parse(kopecks, CultureInfo.InvariantCulture) / 100m).ToString("0.00", CultureInfo.InvariantCulture);
        }
    }
}
