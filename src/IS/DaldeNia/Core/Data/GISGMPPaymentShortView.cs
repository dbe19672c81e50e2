namespace IS.DaldeNia.Core.Data
{
    /// <summary>Платёж ГИС ГМП в списке платежей владельца: с отметкой о созданном по нему платёжном документе.</summary>
    public class GISGMPPaymentShortView : GISGMPPaymentView
    {
        /// <summary>По платежу создан платёжный документ (платёж в Эксперте).</summary>
        public bool HasKnownPayment { get; set; }
    }
}
