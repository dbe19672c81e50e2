using System;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.Core.Data
{
    /// <summary>
    /// Операция с машиной для реестра начислений (представление OperationView): лицо, вид,
    /// инспекция, платное действие вида (КБК, группа, сумма) и отметка о начислении ГИС ГМП.
    /// </summary>
    public class OperationView : DomainObject
    {
        public long? Person_Id { get; set; }

        public string PersonName { get; set; }

        /// <summary>Номер лица в реестре владельцев.</summary>
        public long? PersonNumber { get; set; }

        public long? OperationType_Id { get; set; }

        public string OperationTypeName { get; set; }

        public long? Inspectorate_Id { get; set; }

        public int? InspectorateCode { get; set; }

        public string InspectorateName { get; set; }

        public long? Inspector_Id { get; set; }

        public string InspectorName { get; set; }

        public DateTime? OperationDate { get; set; }

        public string Number { get; set; }

        public string Note { get; set; }

        /// <summary>Платное действие вида операции (первое по Id); null, если его нет.</summary>
        public long? PaidActionType_Id { get; set; }

        public string PaidActionTypeName { get; set; }

        public string KBK { get; set; }

        public long? PaymentGroup_Id { get; set; }

        /// <summary>Сумма платного действия в рублях.</summary>
        public decimal? Sum { get; set; }

        /// <summary>Платёж по операции - штраф.</summary>
        public bool IsFine { get; set; }

        /// <summary>По операции создано начисление ГИС ГМП.</summary>
        public bool HasGISGMPCharge { get; set; }

        /// <summary>Отмечена в списке.</summary>
        public bool IsChecked { get; set; }
    }
}
