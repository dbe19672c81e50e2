using System;

namespace IS.DaldeNia.Platform.Core.Data
{
    /// <summary>
    /// Платёжный документ модуля платежей: платёж лица по КБК и ОКТМО, сделанный по начислению
    /// или по платежу ГИС ГМП.
    /// </summary>
    public class KnownPayment : DomainObject
    {
        private long? _okatoId;

        public long? Person_Id { get; set; }

        public long? Inspectorate_Id { get; set; }

        public long? Inspector_Id { get; set; }

        /// <summary>Группа платежей: 1 - штраф, 2 - плата за услуги, 3 - госпошлина.</summary>
        public long? PaymentGroup_Id { get; set; }

        /// <summary>Вид платёжного документа: 1 - квитанция, 2 - платёжное поручение.</summary>
        public long? PaymentDocumentType_Id { get; set; }

        /// <summary>Платное действие, за которое внесён платёж.</summary>
        public long? PaidActionType_Id { get; set; }

        /// <summary>Платёж ГИС ГМП, из которого сделан документ.</summary>
        public long? GISGMPPayment_Id { get; set; }

        /// <summary>Начисление ГИС ГМП, по которому сделан документ.</summary>
        public long? GISGMPCharge_Id { get; set; }

        public long? Operation_Id { get; set; }

        public string Number { get; set; }

        public string KBK { get; set; }

        /// <summary>Код ОКТМО платежа.</summary>
        public OKATO OKATO { get; set; }

        /// <summary>Id кода ОКТМО (столбец); у заданного OKATO - его Id.</summary>
        public long? OKATO_Id
        {
            get { return OKATO != null ? OKATO.Id : _okatoId; }
            set { _okatoId = value; }
        }

        /// <summary>Сумма в рублях.</summary>
        public decimal? MoneySum { get; set; }

        /// <summary>Назначение платежа.</summary>
        public string Purpose { get; set; }

        public DateTime? PresentationDate { get; set; }

        public DateTime? PaymentDate { get; set; }

        public string PayerName { get; set; }
    }
}
