using System;
using IS.DaldeNia.Core.Data.Domain.GISGMP;

namespace IS.DaldeNia.Core.Data
{
    /// <summary>Отправленная версия начисления: копия строки начисления, принятой ГИС ГМП.</summary>
    public class GISGMPSentCharge : GISGMPCharge
    {
        /// <summary>Начисление, версия которого отправлена.</summary>
        public long? GISGMPCharge_Id { get; set; }

        /// <summary>Когда ГИС ГМП приняла отправку.</summary>
        public DateTime? SuccessfulSendDate { get; set; }

        /// <summary>Инспектор, отправивший версию.</summary>
        public long? SendInspector_Id { get; set; }
    }

    /// <summary>Отправленная версия начисления для истории (представление GISGMPSentChargeView).</summary>
    public class GISGMPSentChargeView : GISGMPChargeView
    {
        public long? GISGMPCharge_Id { get; set; }

        public DateTime? SuccessfulSendDate { get; set; }

        public long? SendInspector_Id { get; set; }

        /// <summary>Инспектор, отправивший версию.</summary>
        public string InspectorName { get; set; }
    }

    /// <summary>Отправленная версия возврата: копия строки возврата, принятой ГИС ГМП.</summary>
    public class GISGMPSentRefund : GISGMPRefund
    {
        /// <summary>Возврат, версия которого отправлена.</summary>
        public long? GISGMPRefund_Id { get; set; }

        /// <summary>Когда ГИС ГМП приняла отправку.</summary>
        public DateTime? SuccessfulSendDate { get; set; }

        /// <summary>Инспектор, отправивший версию.</summary>
        public long? SendInspector_Id { get; set; }
    }

    /// <summary>Отправленная версия возврата для истории (представление GISGMPSentRefundView).</summary>
    public class GISGMPSentRefundView : GISGMPRefundView
    {
        public long? GISGMPRefund_Id { get; set; }

        public DateTime? SuccessfulSendDate { get; set; }

        public long? SendInspector_Id { get; set; }
    }

    /// <summary>
    /// Идентификаторы лица в ГИС ГМП: физического - по ИНН (FL1), документу (FL2) и СНИЛС (FL3),
    /// юридического - по ИНН и КПП (UL); поля *201 - в виде версии 2.1.
    /// </summary>
    public class GISGMPPersonView
    {
        public long Id { get; set; }

        public string Name { get; set; }

        public bool IsPhysical { get; set; }

        public string GisgmpIdentityFL1 { get; set; }

        public string GisgmpIdentityFL2 { get; set; }

        public string GisgmpIdentityFL3 { get; set; }

        public string GisgmpIdentityUL { get; set; }

        public string GisgmpIdentityFL1201 { get; set; }

        public string GisgmpIdentityFL2201 { get; set; }

        public string GisgmpIdentityFL3201 { get; set; }

        public string GisgmpIdentityUL201 { get; set; }
    }
}
