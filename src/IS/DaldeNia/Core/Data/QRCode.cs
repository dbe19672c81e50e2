using System;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.Core.Data
{
    /// <summary>Напечатанный QR-код документа на оплату.</summary>
    public class QRCode : DomainObject
    {
        /// <summary>Платёжное поручение (иначе квитанция).</summary>
        public bool IsPP { get; set; }

        public DateTime CreateDate { get; set; }

        public long Inspector_Id { get; set; }

        /// <summary>Закодированный текст (ГОСТ Р 56042).</summary>
        public string Code { get; set; }
    }

    /// <summary>Категория услуги для QR-кода по КБК.</summary>
    public class QRCodeCategory : DomainObject
    {
        public string KBK { get; set; }

        /// <summary>Наименование операции для банка.</summary>
        public string OperationNameBySB { get; set; }

        public string Category { get; set; }
    }
}
