namespace IS.DaldeNia.Platform.Core.Data
{
    /// <summary>Код бюджетной классификации.</summary>
    public class KBK : DomainObject
    {
        public string Code { get; set; }

        public string Note { get; set; }

        public long? PaymentGroup_Id { get; set; }

        /// <summary>КБК, выбираемый по умолчанию среди КБК своей группы.</summary>
        public bool IsDefault { get; set; }

        /// <summary>Группа платежей КБК (заполняет KbkDAO).</summary>
        public PaymentGroup PaymentGroup { get; set; }
    }

    /// <summary>Код ОКТМО (ОКАТО) инспекции.</summary>
    public class OKATO : DomainObject
    {
        public long? Inspectorate_Id { get; set; }

        public string Code { get; set; }

        public string Note { get; set; }

        public bool IsDefault { get; set; }

        /// <summary>Код действует.</summary>
        public bool IsActive { get; set; }

        public string CodeNote
        {
            get { return Code + " " + Note; }
        }
    }

    /// <summary>Параметр инспекции.</summary>
    public class Option : DomainObject
    {
        public long Inspectorate_Id { get; set; }

        public long Option_Id { get; set; }

        public string ValueData { get; set; }
    }

    /// <summary>Страна (ОКСМ).</summary>
    public class Country : DomainObject
    {
        public string Name { get; set; }

        /// <summary>Цифровой код ОКСМ (643 - Россия).</summary>
        public int? CountryCode { get; set; }
    }

    /// <summary>Вид операции (сделки) с машиной.</summary>
    public class OperationType : DomainObject
    {
        public string Name { get; set; }
    }
}
