using System;
using System.Collections.Generic;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;

namespace IS.DaldeNia.DAL.GISGMP
{
    /// <summary>Начисления для списков и проверок (представление GISGMPChargeView).</summary>
    public class GISGMPChargeViewDAO : AbstractDAO<GISGMPChargeView>
    {
        /// <summary>На сколько месяцев от даты начисления ищется такое же начисление.</summary>
        private const int SameDataMonths = 3;

        public GISGMPChargeViewDAO(UnitOfWork unitOfWork) : base(unitOfWork)
        {
        }

        /// <summary>
        /// Есть ли другое, не аннулированное начисление того же плательщика с теми же КБК, ОКТМО,
        /// суммой и услугой (useCatalog) или назначением платежа, датированное не далее трёх
        /// месяцев от billDate.
        /// </summary>
        /// <param name="kbk">КБК.</param>
        /// <param name="okato">ОКТМО.</param>
        /// <param name="amount">Сумма в копейках.</param>
        /// <param name="srvCodeOrBillFor">Код услуги (useCatalog) или назначение платежа.</param>
        /// <param name="billDate">Дата начисления.</param>
        /// <param name="personId">Плательщик; null - начисления без плательщика.</param>
        /// <param name="id">Само проверяемое начисление (не учитывается).</param>
        /// <param name="useCatalog">Сравнивать услугу, а не назначение платежа.</param>
        public bool IsExistingChargeWithSameData(string kbk, string okato, long? amount, string srvCodeOrBillFor, DateTime? billDate,
            long? personId, long id, bool useCatalog)
        {
            var date = billDate ?? DateTime.Today;
            var count = Convert.ToInt64(UnitOfWork.Scalar("SELECT COUNT(*) FROM GISGMPChargeView WHERE Id <> @id"
                + " AND KBK = @kbk AND OKATO = @okato AND BillTotalAmount = @amount"
                + (useCatalog ? " AND SrvCode = @text" : " AND BillBillFor = @text")
                + " AND (Person_Id = @personId OR (@personId IS NULL AND Person_Id IS NULL))"
                + " AND BillBillDate >= @from AND BillBillDate < @to AND COALESCE(ChangeStatus, '') <> '3'",
                new
                {
                    id, kbk, okato, amount, text = srvCodeOrBillFor, personId,
                    from = date.Date.AddMonths(-SameDataMonths), to = date.Date.AddMonths(SameDataMonths).AddDays(1)
                }));
            return count > 0;
        }

        /// <summary>Начисления по заявлению ЕПГУ; пусто, если pguId не задан.</summary>
        public IList<GISGMPChargeView> GetByPguId(string pguId)
        {
            return UnitOfWork.Query<GISGMPChargeView>("SELECT * FROM GISGMPChargeView WHERE PguId = @pguId ORDER BY Id", new { pguId });
        }

        /// <summary>Другие начисления по заявлению ЕПГУ - кроме начисления с УИН billId.</summary>
        public IList<GISGMPChargeView> GetByPguId(string pguId, string billId)
        {
            return UnitOfWork.Query<GISGMPChargeView>("SELECT * FROM GISGMPChargeView WHERE PguId = @pguId"
                + " AND COALESCE(BillSupplierBillID, '') <> @billId ORDER BY Id", new { pguId, billId = billId ?? "" });
        }

        /// <summary>Начисления плательщика (все, если personId не задан), новые первыми.</summary>
        public List<GISGMPChargeView> GetAllByPersonId(long? personId)
        {
            return UnitOfWork.Query<GISGMPChargeView>("SELECT * FROM GISGMPChargeView WHERE @personId IS NULL OR Person_Id = @personId"
                + " ORDER BY BillBillDate DESC, Id DESC", new { personId });
        }

        /// <summary>
        /// Начисления лица personId с датой начисления с from по to (дни включительно); notSended и
        /// notPayed - как в GetAll. Новые первыми.
        /// </summary>
        public List<GISGMPChargeView> GetByPersonId(DateTime from, DateTime to, long? personId, bool notSended, bool notPayed)
        {
            return UnitOfWork.Query<GISGMPChargeView>("SELECT * FROM GISGMPChargeView"
                + " WHERE Person_Id = @personId AND BillBillDate >= @from AND BillBillDate < @to"
                + " AND (@notSended = 0 OR IsSended = 0)"
                + " AND (@notPayed = 0 OR COALESCE(QuittanceStatus, 3) NOT IN (1, 4, 5))"
                + " ORDER BY BillBillDate DESC, Id DESC",
                new { from = from.Date, to = to.Date.AddDays(1), personId, notSended, notPayed });
        }

        /// <summary>
        /// Начисления реестра: с датой начисления с from по to (дни включительно) инспекции
        /// inspectorateId (всех, если она не задана); notSended - только не отправленные в ГИС ГМП,
        /// notPayed - только не оплаченные (не сквитированные полностью). Если задан номер
        /// chargeNumber, ищутся начисления, в УИН которых он есть, за любые даты. Новые первыми.
        /// </summary>
        public List<GISGMPChargeView> GetAll(DateTime from, DateTime to, long? inspectorateId, bool notSended, bool notPayed, string chargeNumber)
        {
            var number = string.IsNullOrWhiteSpace(chargeNumber) ? null : chargeNumber.Trim();
            return UnitOfWork.Query<GISGMPChargeView>("SELECT * FROM GISGMPChargeView"
                + " WHERE (@number IS NOT NULL OR (BillBillDate >= @from AND BillBillDate < @to))"
                + " AND (@number IS NULL OR instr(COALESCE(BillSupplierBillID, ''), @number) > 0)"
                + " AND (@inspectorateId IS NULL OR Inspectorate_Id = @inspectorateId)"
                + " AND (@notSended = 0 OR IsSended = 0)"
                + " AND (@notPayed = 0 OR COALESCE(QuittanceStatus, 3) NOT IN (1, 4, 5))"
                + " ORDER BY BillBillDate DESC, Id DESC",
                new { from = from.Date, to = to.Date.AddDays(1), inspectorateId, notSended, notPayed, number });
        }

        /// <summary>
        /// Удаляет начисление (строку GISGMPCharge) с его квитанциями и историей отправок; платежи
        /// начисления остаются, но от него отвязываются. В ГИС ГМП ничего не отправляется:
        /// принятое ею начисление аннулируют, а не удаляют.
        /// </summary>
        public override void Delete(GISGMPChargeView item)
        {
            UnitOfWork.Execute("UPDATE GISGMPPayment SET GISGMPCharge_Id = NULL WHERE GISGMPCharge_Id = @Id", new { item.Id });
            UnitOfWork.Execute("DELETE FROM GISGMPQuittance WHERE GISGMPCharge_Id = @Id", new { item.Id });
            UnitOfWork.Execute("DELETE FROM GISGMPSentCharge WHERE GISGMPCharge_Id = @Id", new { item.Id });
            UnitOfWork.Execute("DELETE FROM GISGMPCharge WHERE Id = @Id", new { item.Id });
        }

        /// <summary>Начисления лица с номером personNumber в реестре владельцев, новые первыми.</summary>
        public List<GISGMPChargeView> GetByPersonNumber(long? personNumber)
        {
            return UnitOfWork.Query<GISGMPChargeView>("SELECT * FROM GISGMPChargeView WHERE PersonNumber = @personNumber"
                + " ORDER BY BillBillDate DESC, Id DESC", new { personNumber });
        }
    }
}
