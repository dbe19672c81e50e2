using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;

namespace IS.DaldeNia.DAL.GISGMP
{
    public class GISGMPChargeDAO : AbstractDAO<GISGMPCharge>
    {
        /// <summary>
        /// Свойства, которые уходят в ГИС ГМП: изменение любого из них у отправленного начисления
        /// надо отправить снова.
        /// </summary>
        private static readonly string[] SentProperties =
        {
            "Person_Id", "BillBillDate", "BillValidUntil", "BillBillFor", "BillTotalAmount", "KBK", "OKATO", "SrvCode",
            "UnifiedPayerIdentifier", "PayerName", "BillSupplierOrgInfoINN", "BillSupplierOrgInfoKPP", "BillSupplierOrgInfoName",
            "BillSupplierOrgInfoOGRN", "BillSupplierOrgInfoAccountBankBIK", "BillSupplierOrgInfoAccountBankName",
            "BillSupplierOrgInfoAccountAccount", "BillSupplierOrgInfoCorrespondentAccountBank", "TreasureBranch",
            "BudgetIndexStatus", "BudgetIndexPurpose", "BudgetIndexTaxPeriod", "BudgetIndexTaxDocNumber", "BudgetIndexTaxDocDate",
            "BudgetIndexPaymentType", "MultiplierSize", "DiscountSize", "DiscountDate",
            "PaymentTypePaymentIdentificationDataTypeSystemIdentifier", "ChangeStatus"
        };

        public GISGMPChargeDAO(UnitOfWork unitOfWork) : base(unitOfWork)
        {
        }

        /// <summary>Новое начисление; добавляется в базу при сохранении.</summary>
        public GISGMPCharge Create()
        {
            return UnitOfWork.Attach(new GISGMPCharge());
        }

        /// <summary>Начисление с УИН billId; null, если его нет.</summary>
        public GISGMPCharge GetByBillSupplierBillID(string billId)
        {
            return UnitOfWork.Query<GISGMPCharge>("SELECT * FROM GISGMPCharge WHERE BillSupplierBillID = @billId ORDER BY Id DESC LIMIT 1",
                new { billId }).FirstOrDefault();
        }

        /// <summary>
        /// Статус изменённого начисления перед сохранением. Если в нём не изменилось ничего из
        /// того, что уходит в ГИС ГМП, всё остаётся как есть. Иначе начисление отмечается
        /// неотправленным, чтобы его отправили снова: ни разу не принятое ГИС ГМП остаётся новым
        /// (1), аннулирование (3) и деаннулирование (4) сохраняются, остальное - изменение (2).
        /// </summary>
        /// <param name="charge">Начисление.</param>
        /// <param name="version">Версия ГИС ГМП, по которой начисление будет отправлено.</param>
        /// <param name="oldChangeStatus">Статус начисления при открытии.</param>
        public void ChangeStatusBeforeSaving(GISGMPCharge charge, string version, string oldChangeStatus)
        {
            charge.BillVersion = version;
            if (!IsChangedSinceStored(charge))
            {
                return;
            }
            var status = charge.ChangeStatus;
            if ((status == "3" || status == "4") && (status != oldChangeStatus || !charge.IsSended))
            {
                // A new annulment or restoration, or one not yet accepted: it is sent as it is.
                charge.IsSended = false;
                return;
            }
            if (!charge.IsSended && (oldChangeStatus ?? "1") == "1" && (status ?? "1") == "1")
            {
                // GIS GMP has never held the charge, so it is still sent as a new one.
                charge.ChangeStatus = "1";
                return;
            }
            charge.ChangeStatus = "2";
            charge.IsSended = false;
        }

        /// <summary>Отличается ли что-то из уходящего в ГИС ГМП от сохранённой строки (новое - всегда).</summary>
        private static bool IsChangedSinceStored(GISGMPCharge charge)
        {
            if (charge.Id == 0)
            {
                return true;
            }
            GISGMPCharge stored;
            using (var unitOfWork = new UnitOfWork())
            {
                stored = unitOfWork.Query<GISGMPCharge>("SELECT * FROM GISGMPCharge WHERE Id = @Id", new { charge.Id }).FirstOrDefault();
            }
            if (stored == null)
            {
                return true;
            }
            var type = typeof(GISGMPCharge);
            return SentProperties.Select(type.GetProperty).Any(x => !Equals(x.GetValue(charge, null), x.GetValue(stored, null)));
        }

        /// <summary>Переводит заявление ЕПГУ в статус 8 (ожидание оплаты).</summary>
        public static void SetStatusWaitForPayment(string pguId, string comment)
        {
            using (var unitOfWork = new UnitOfWork())
            {
                unitOfWork.Execute("UPDATE EPGUStatement SET Status = 8 WHERE PguId = @pguId", new { pguId });
                unitOfWork.SaveChanges();
            }
        }

        private GISGMPPersonIdentifiers _identifiers;

        /// <summary>
        /// Привязывает начисление к лицу person (null - отвязывает) и фиксирует; строка списка
        /// получает лицо. В ГИС ГМП ничего не отправляется: это связь в базе.
        /// </summary>
        public void BindChargeToPerson(GISGMPChargeView chargeView, PersonView person)
        {
            long? personId = person == null ? (long?)null : person.Id;
            UnitOfWork.Execute("UPDATE GISGMPCharge SET Person_Id = @personId WHERE Id = @Id", new { personId, chargeView.Id });
            UnitOfWork.SaveChanges();
            chargeView.Person_Id = personId;
            if (person != null)
            {
                chargeView.PersonName = person.Name;
                chargeView.PersonNumber = person.Number;
            }
        }

        /// <summary>
        /// Привязывает начисление к лицу, у которого есть идентификатор плательщика начисления
        /// (по данным владельцев), и фиксирует. false, если такого лица нет или начисление уже
        /// привязано к нему.
        /// </summary>
        public bool RebindChargeToPerson(GISGMPChargeView chargeView)
        {
            if (_identifiers == null)
            {
                _identifiers = new GISGMPPersonIdentifiers(UnitOfWork);
            }
            var personId = _identifiers.FindPerson(chargeView.UnifiedPayerIdentifier);
            if (!personId.HasValue || personId == chargeView.Person_Id)
            {
                return false;
            }
            UnitOfWork.Execute("UPDATE GISGMPCharge SET Person_Id = @personId WHERE Id = @Id", new { personId, chargeView.Id });
            UnitOfWork.SaveChanges();
            chargeView.Person_Id = personId;
            return true;
        }
    }
}
