using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Consts;

namespace IS.DaldeNia.BLL.GISGMP
{
    /// <summary>
    /// Можно ли квитировать начисление вручную. Каждая проверка возвращает причину отказа или
    /// пустую строку, если квитировать можно.
    /// </summary>
    public static class GISGMPCheckupPossibilityOfQuittance
    {
        /// <summary>
        /// Квитирование начисления с платежами, которые выберет пользователь. Кроме общих условий
        /// (CheckPossibilityOfQuittanceByPayment), отказ, если начисление создано по платежу (у
        /// него есть УИП), и этот платёж загружен: его квитируют с начислением из самого платежа.
        /// </summary>
        /// <param name="charge">Начисление.</param>
        /// <param name="paymentWithSameUipExists">Загружен ли платёж с УИП начисления.</param>
        public static string CheckPossibilityOfQuittanceByCharge(GISGMPChargeView charge, bool paymentWithSameUipExists)
        {
            var result = CheckPossibilityOfQuittanceByPayment(charge);
            if (result.Length > 0)
                return result;
            if (paymentWithSameUipExists && !string.IsNullOrWhiteSpace(charge.PaymentTypePaymentIdentificationDataTypeSystemIdentifier))
            {
                return string.Format("Начисление создано по платежу с УИП {0}, и этот платеж загружен. Квитируйте платеж с начислением "
                    + "из списка платежей (принудительное квитирование платежа с начислением).",
                    charge.PaymentTypePaymentIdentificationDataTypeSystemIdentifier);
            }
            return string.Empty;
        }

        /// <summary>
        /// Квитирование начисления с платежом. Отказ, если начисления нет, оно не отправлено в
        /// ГИС ГМП (или ещё не обработано ею), аннулировано, по нему ждёт ответа другой запрос о
        /// квитировании или оно уже сквитировано полностью (с платежами, без платежа или
        /// принудительно) и это квитирование не отменено. Частично оплаченное начисление
        /// ("Предварительно сквитировано") квитировать можно.
        /// </summary>
        public static string CheckPossibilityOfQuittanceByPayment(GISGMPChargeView charge)
        {
            if (charge == null)
                return "Не выбрано начисление.";
            if (string.IsNullOrWhiteSpace(charge.BillSupplierBillID) || !charge.IsSended)
                return "Начисление не отправлено в ГИС ГМП.";
            if (!string.IsNullOrEmpty(charge.PackageId))
                return "Начисление ещё не обработано ГИС ГМП. Дождитесь ответа.";
            if (charge.ChangeStatus == "3")
                return "Начисление аннулировано.";
            if (charge.StatusProcessingQuittance == (int)StatusProcessingQuittanceEnum.InProcessing)
                return "Запрос о квитировании начисления ещё не обработан ГИС ГМП. Дождитесь ответа.";
            var status = GISGMPQuittanceStatusConsts.GetText(charge.QuittanceStatus) ?? charge.QuittanceStatusText;
            if (GISGMPQuittanceStatusConsts.IsClosed(status) && charge.Annulment != true)
            {
                return charge.StatusProcessingQuittance == (int)StatusProcessingQuittanceEnum.Order
                    ? "Запрошена отмена квитирования начисления, ГИС ГМП её ещё не подтвердила."
                    : string.Format("Начисление уже сквитировано ({0}).", status);
            }
            return string.Empty;
        }
    }
}
