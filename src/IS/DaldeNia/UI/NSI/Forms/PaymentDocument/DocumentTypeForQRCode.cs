namespace IS.DaldeNia.UI.NSI.Forms.PaymentDocument
{
    /// <summary>Документ плательщика, данные которого входят в QR-код.</summary>
    public class DocumentTypeForQRCode
    {
        public string DocumentTypeName { get; set; }
    }
}
