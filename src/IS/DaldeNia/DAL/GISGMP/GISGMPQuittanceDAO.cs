using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Consts;
using IS.DaldeNia.Core.Data.Domain.GISGMP;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.DAL.SMEV;

namespace IS.DaldeNia.DAL.GISGMP
{
    /// <summary>
    /// Квитанции ГИС ГМП: строка на каждый платёж, с которым сквитировано начисление (см.
    /// Schema.sql), запросы квитирования вручную и запись того, что о квитировании ответила ГИС ГМП.
    /// </summary>
    public class GISGMPQuittanceDAO : AbstractDAO<GISGMPQuittance>
    {
        /// <summary>Сколько фоновый запрос (версия 2.1) ждёт, пока вызывающий отметит платежи ждущими ответа.</summary>
        private const int WaitingMarkTimeout = 5000;

        public GISGMPQuittanceDAO(UnitOfWork unitOfWork) : base(unitOfWork)
        {
        }

        /// <summary>
        /// Версия 2.0: просит ГИС ГМП сквитировать начисление с платежами и в том же обращении
        /// записывает её ответ: квитанции (статус, остаток, УИП платежей), статус квитирования и
        /// остаток начисления; платежи связываются с начислением. Переданные начисление и платежи
        /// получают те же значения. Отказ ГИС ГМП - ApplicationException с её текстом.
        /// </summary>
        /// <returns>Действующие квитанции начисления.</returns>
        public List<GISGMPQuittance> SendQuittance(GISGMPChargeView charge, List<GISGMPPayment> payments)
        {
            var request = QuittanceRequest(charge, payments);
            List<GISGMPQuittance> stored = null;
            new SMEVAgent().Send(SMEVAgent.QuittanceKind, request, answer =>
            {
                stored = StoreQuittanceAnswer(charge.Id, payments.Select(x => x.Id).ToList(), answer);
                var quittance = answer.Element("Quittance");
                charge.QuittanceStatus = GISGMPQuittanceStatusConsts.GetCode((string)quittance.Attribute("Status"));
                charge.QuittanceStatusText = charge.QuittanceStatusTextNew = GISGMPQuittanceStatusConsts.GetText(charge.QuittanceStatus);
                charge.DutyResidueSum = (long?)quittance.Attribute("Residue") / 100m;
                var linked = PaymentIds(quittance);
                foreach (var payment in payments.Where(x => linked.Contains(x.PaymentTypePaymentIdentificationDataTypeSystemIdentifier)))
                {
                    payment.GISGMPCharge_Id = charge.Id;
                    payment.Person_Id = charge.Person_Id ?? payment.Person_Id;
                    payment.IsWaitingForSmevAnswer = false;
                }
                return Summary(charge.BillSupplierBillID, quittance);
            }, charge.BillSupplierBillID);
            return stored;
        }

        /// <summary>
        /// Версия 2.1: запрос квитирования сохраняется (smevMessageId - его Id, его ждёт
        /// WaitForSmevAnswerProgressForm) и отправляется в фоне; ответ ГИС ГМП записывается, как в
        /// SendQuittance, но в базу, а не в переданные объекты. Ответ применяется после того, как
        /// вызывающий отметит платежи ждущими ответа (IsWaitingForSmevAnswer), но не позже чем через
        /// 5 секунд; запись ответа и отказ снимают отметку.
        /// </summary>
        public void SendQuittanceSmev3(GISGMPChargeView charge, List<GISGMPPayment> payments, out long? smevMessageId)
        {
            var request = QuittanceRequest(charge, payments);
            long chargeId = charge.Id;
            string uin = charge.BillSupplierBillID;
            var paymentIds = payments.Select(x => x.Id).ToList();
            smevMessageId = new SMEVAgent().SendLater(SMEVAgent.QuittanceKind, request,
                answer =>
                {
                    StoreQuittanceAnswer(chargeId, paymentIds, answer);
                    return Summary(uin, answer.Element("Quittance"));
                },
                uin,
                () => WaitForWaitingMark(paymentIds),
                error => ClearWaitingMark(paymentIds));
        }

        /// <summary>Действующие квитанции начисления с УИН supplierBillId, с платежом или "Сквитировано без платежа".</summary>
        public List<GISGMPQuittance> GetPaymentIdentifireByCharge(string supplierBillId)
        {
            return UnitOfWork.Query<GISGMPQuittance>("SELECT * FROM GISGMPQuittance WHERE SupplierBillID = @supplierBillId AND Annulment IS NULL"
                + " AND COALESCE(PaymentIdentificationDataPaymentIdentificationDataTypeSystemIdentifier, '') <> '' ORDER BY Id",
                new { supplierBillId });
        }

        /// <summary>
        /// Квитанция начисления, которую отмечают запрошенной к отмене: первая действующая, иначе
        /// первая уже запрошенная к отмене. Если нет ни той, ни другой, - новая квитанция, не
        /// связанная с базой (её изменения не записываются).
        /// </summary>
        public GISGMPQuittance GetQuittanceForAnnulment(string supplierBillId)
        {
            return UnitOfWork.Query<GISGMPQuittance>("SELECT * FROM GISGMPQuittance WHERE SupplierBillID = @supplierBillId"
                + " AND COALESCE(Annulment, 0) = 0 AND COALESCE(PaymentIdentificationDataPaymentIdentificationDataTypeSystemIdentifier, '') <> ''"
                + " ORDER BY Annulment IS NOT NULL, Id LIMIT 1", new { supplierBillId }).FirstOrDefault()
                ?? new GISGMPQuittance { SupplierBillID = supplierBillId };
        }

        /// <summary>
        /// Запрашивает у ГИС ГМП квитанции начислений плательщиков с идентификаторами
        /// payerIdentifiers и записывает их (для начислений, что есть в базе). Платежи из квитанций
        /// без лица связываются с лицом начисления, а у начисления без лица - с personId. По версии
        /// 2.1 ответ записывается позже, и результат пуст.
        /// </summary>
        /// <returns>Действующие квитанции, которые записаны.</returns>
        public List<GISGMPQuittance> LoadQuittanceByPayerIdentifier(List<string> payerIdentifiers, long personId)
        {
            var result = new List<GISGMPQuittance>();
            var identifiers = (payerIdentifiers ?? new List<string>()).Where(x => !string.IsNullOrWhiteSpace(x)).Distinct().ToList();
            if (identifiers.Count == 0)
                return result;
            var request = SMEVAgent.Request("ExportQuittances", identifiers.Select(x => new XElement("Payer", new XAttribute("Identifier", x))));
            Func<XElement, string> apply = answer =>
            {
                using (var unitOfWork = new UnitOfWork())
                {
                    var dao = new GISGMPQuittanceDAO(unitOfWork);
                    var chargeDAO = new GISGMPChargeDAO(unitOfWork);
                    foreach (var element in answer.Elements("Quittance"))
                    {
                        var charge = chargeDAO.GetByBillSupplierBillID((string)element.Attribute("SupplierBillID"));
                        if (charge == null)
                            continue;
                        foreach (var row in dao.StoreAnswer(charge, element, personId))
                        {
                            if (!result.Any(x => x.Id == row.Id))
                                result.Add(row);
                        }
                    }
                    unitOfWork.SaveChanges();
                }
                return string.Format("Загружено {0} квитанций по плательщику", result.Count);
            };
            var agent = new SMEVAgent();
            if (SMEVAgent.IsAnswerLater())
            {
                agent.SendLater(SMEVAgent.QuittanceByPayerKind, request, apply);
                return new List<GISGMPQuittance>();
            }
            agent.Send(SMEVAgent.QuittanceByPayerKind, request, apply);
            return result;
        }

        /// <summary>
        /// Квитанции, загруженные с beginDate по endDate (по весь день endDate, если у неё нет
        /// времени), начислений инспекции inspectorateId (всех, если не задана); новые первыми.
        /// </summary>
        public List<GISGMPQuittanceView> GetAllView(DateTime beginDate, DateTime endDate, long? inspectorateId)
        {
            var to = endDate.TimeOfDay == TimeSpan.Zero ? endDate.Date.AddDays(1) : endDate;
            return UnitOfWork.Query<GISGMPQuittanceView>("SELECT * FROM GISGMPQuittanceView WHERE CreationDate >= @from AND CreationDate < @to"
                + " AND (@inspectorateId IS NULL OR Inspectorate_Id = @inspectorateId) ORDER BY CreationDate DESC, Id DESC",
                new { from = beginDate, to, inspectorateId });
        }

        /// <summary>
        /// Записывает ответ ГИС ГМП о квитировании начисления (элемент Quittance: Status, Residue
        /// в копейках, PaymentIds через запятую). Платежи из ответа получают действующие квитанции
        /// и связываются с начислением (и с его лицом или personId, если у платежа лица нет);
        /// квитанции платежей, которых в ответе больше нет, отменены (Annulment = true), а платёж,
        /// сквитированный вручную, снова связывается с начислением своего УИН. У начисления без
        /// квитанций и платежей остаётся одна квитанция без УИП. Все квитанции начисления
        /// получают статус и остаток, начисление - код статуса и остаток в рублях. Записывается
        /// при SaveChanges.
        /// </summary>
        /// <returns>Действующие квитанции начисления.</returns>
        public List<GISGMPQuittance> StoreAnswer(GISGMPCharge charge, XElement quittance, long? personId = null)
        {
            string status = (string)quittance.Attribute("Status");
            long? residue = (long?)quittance.Attribute("Residue");
            var ids = PaymentIds(quittance);
            if (ids.Count == 0 && status == GISGMPQuittanceStatusConsts.QuittancedWithoutPayment)
                ids.Add(GISGMPQuittanceStatusConsts.WithoutPaymentIdentifier);

            var rows = UnitOfWork.Query<GISGMPQuittance>("SELECT * FROM GISGMPQuittance WHERE GISGMPCharge_Id = @Id ORDER BY Id", new { charge.Id });
            var inForce = new List<GISGMPQuittance>();
            foreach (var id in ids)
            {
                var row = rows.FirstOrDefault(x => x.PaymentIdentificationDataPaymentIdentificationDataTypeSystemIdentifier == id)
                    ?? rows.FirstOrDefault(x => string.IsNullOrEmpty(x.PaymentIdentificationDataPaymentIdentificationDataTypeSystemIdentifier));
                if (row == null)
                {
                    row = UnitOfWork.Add(new GISGMPQuittance { GISGMPCharge_Id = charge.Id, SupplierBillID = charge.BillSupplierBillID });
                    rows.Add(row);
                }
                row.PaymentIdentificationDataPaymentIdentificationDataTypeSystemIdentifier = id;
                row.Annulment = null;
                inForce.Add(row);
            }
            if (ids.Count == 0)
            {
                var blank = rows.FirstOrDefault(x => string.IsNullOrEmpty(x.PaymentIdentificationDataPaymentIdentificationDataTypeSystemIdentifier));
                if (blank == null && rows.Count == 0)
                {
                    blank = UnitOfWork.Add(new GISGMPQuittance { GISGMPCharge_Id = charge.Id, SupplierBillID = charge.BillSupplierBillID });
                    rows.Add(blank);
                }
                if (blank != null)
                    inForce.Add(blank);
            }
            var now = DateTime.Now;
            foreach (var row in rows)
            {
                var id = row.PaymentIdentificationDataPaymentIdentificationDataTypeSystemIdentifier;
                if (!inForce.Contains(row) && !string.IsNullOrEmpty(id) && row.Annulment != true)
                {
                    row.Annulment = true;
                    Unlink(id, charge);
                }
                row.SupplierBillID = charge.BillSupplierBillID;
                row.Status = status;
                row.Residue = residue;
                row.LoadDate = now;
            }
            foreach (var id in ids.Where(x => x != GISGMPQuittanceStatusConsts.WithoutPaymentIdentifier))
            {
                foreach (var payment in PaymentsByUip(id))
                {
                    payment.GISGMPCharge_Id = charge.Id;
                    payment.Person_Id = charge.Person_Id ?? payment.Person_Id ?? personId;
                    payment.IsWaitingForSmevAnswer = false;
                }
            }
            charge.QuittanceStatus = GISGMPQuittanceStatusConsts.GetCode(status);
            charge.DutyResidueSum = residue / 100m;
            return inForce;
        }

        /// <summary>
        /// Записывает ответ ГИС ГМП на отмену квитирования: статус и остаток начисления, а
        /// отменённые квитанции (платежей paymentIds, или все, если их нет) отмечаются запрошенными
        /// к отмене (Annulment = false). Отменёнными (true) их делает следующий ответ о
        /// квитировании начисления (StoreAnswer). Записывается при SaveChanges.
        /// </summary>
        public void StoreAnnulment(GISGMPCharge charge, XElement quittance, ICollection<string> paymentIds)
        {
            var stillMatched = PaymentIds(quittance);
            foreach (var row in UnitOfWork.Query<GISGMPQuittance>("SELECT * FROM GISGMPQuittance WHERE GISGMPCharge_Id = @Id AND Annulment IS NULL"
                + " AND COALESCE(PaymentIdentificationDataPaymentIdentificationDataTypeSystemIdentifier, '') <> ''", new { charge.Id }))
            {
                var id = row.PaymentIdentificationDataPaymentIdentificationDataTypeSystemIdentifier;
                if (!stillMatched.Contains(id) && (paymentIds.Count == 0 || paymentIds.Contains(id)
                    || id == GISGMPQuittanceStatusConsts.WithoutPaymentIdentifier))
                {
                    row.Annulment = false;
                }
            }
            charge.QuittanceStatus = GISGMPQuittanceStatusConsts.GetCode((string)quittance.Attribute("Status"));
            charge.DutyResidueSum = (long?)quittance.Attribute("Residue") / 100m;
        }

        /// <summary>Краткий итог ответа о квитировании: статус и остаток начисления.</summary>
        public static string Summary(string supplierBillId, XElement quittance)
        {
            return string.Format(CultureInfo.InvariantCulture, "Начисление {0}: {1}, остаток {2:0.00} руб.", supplierBillId,
                (string)quittance.Attribute("Status"), ((long?)quittance.Attribute("Residue") ?? 0) / 100m);
        }

        /// <summary>УИП платежей, с которыми сквитировано начисление, из ответа ГИС ГМП.</summary>
        public static List<string> PaymentIds(XElement quittance)
        {
            return ((string)quittance.Attribute("PaymentIds") ?? "").Split(',').Select(x => x.Trim())
                .Where(x => x.Length > 0).Distinct().ToList();
        }

        /// <summary>Запрос ImportQuittance: УИН начисления и УИП платежей; без них - ApplicationException.</summary>
        private static XElement QuittanceRequest(GISGMPChargeView charge, List<GISGMPPayment> payments)
        {
            if (charge == null)
                throw new ApplicationException("Не выбрано начисление.");
            if (string.IsNullOrWhiteSpace(charge.BillSupplierBillID) || !charge.IsSended)
                throw new ApplicationException("Начисление не отправлено в ГИС ГМП.");
            if (payments == null || payments.Count == 0)
                throw new ApplicationException("Не выбраны платежи.");
            var withoutId = payments.FirstOrDefault(x => string.IsNullOrWhiteSpace(x.PaymentTypePaymentIdentificationDataTypeSystemIdentifier));
            if (withoutId != null)
                throw new ApplicationException("У платежа №" + withoutId.Id + " нет УИП.");
            return SMEVAgent.Request("ImportQuittance", SMEVAgent.Attribute("SupplierBillID", charge.BillSupplierBillID),
                payments.Select(x => x.PaymentTypePaymentIdentificationDataTypeSystemIdentifier).Distinct()
                    .Select(x => new XElement("Payment", new XAttribute("PaymentId", x))));
        }

        /// <summary>Записывает ответ на запрос квитирования в своей единице работы; с платежей снимается отметка ожидания.</summary>
        private static List<GISGMPQuittance> StoreQuittanceAnswer(long chargeId, List<long> paymentIds, XElement answer)
        {
            using (var unitOfWork = new UnitOfWork())
            {
                var charge = new GISGMPChargeDAO(unitOfWork).GetById(chargeId);
                if (charge == null)
                    throw new ApplicationException("Начисление №" + chargeId + " не найдено.");
                var rows = new GISGMPQuittanceDAO(unitOfWork).StoreAnswer(charge, answer.Element("Quittance"));
                var param = new Dictionary<string, object>();
                unitOfWork.Execute("UPDATE GISGMPPayment SET IsWaitingForSmevAnswer = 0 WHERE Id IN " + SqlIn.List("id", paymentIds, param), param);
                unitOfWork.SaveChanges();
                return rows;
            }
        }

        /// <summary>Ждёт (до 5 секунд), пока все платежи будут отмечены ждущими ответа.</summary>
        private static void WaitForWaitingMark(List<long> paymentIds)
        {
            var param = new Dictionary<string, object>();
            var sql = "SELECT COUNT(*) FROM GISGMPPayment WHERE IsWaitingForSmevAnswer = 1 AND Id IN " + SqlIn.List("id", paymentIds, param);
            var count = paymentIds.Distinct().Count();
            for (int waited = 0; waited < WaitingMarkTimeout; waited += 100)
            {
                using (var unitOfWork = new UnitOfWork())
                {
                    if (Convert.ToInt32(unitOfWork.Scalar(sql, param)) >= count)
                        return;
                }
                Thread.Sleep(100);
            }
        }

        private static void ClearWaitingMark(List<long> paymentIds)
        {
            using (var unitOfWork = new UnitOfWork())
            {
                var param = new Dictionary<string, object>();
                unitOfWork.Execute("UPDATE GISGMPPayment SET IsWaitingForSmevAnswer = 0 WHERE Id IN " + SqlIn.List("id", paymentIds, param), param);
                unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Платёж, квитирование которого с начислением отменено: если он связан с этим начислением
        /// не по своему УИН, он снова связывается с начислением своего УИН (или ни с каким).
        /// </summary>
        private void Unlink(string paymentId, GISGMPCharge charge)
        {
            foreach (var payment in PaymentsByUip(paymentId).Where(x => x.GISGMPCharge_Id == charge.Id
                && x.PaymentTypeSupplierBillID != charge.BillSupplierBillID))
            {
                var own = string.IsNullOrEmpty(payment.PaymentTypeSupplierBillID) ? null
                    : new GISGMPChargeDAO(UnitOfWork).GetByBillSupplierBillID(payment.PaymentTypeSupplierBillID);
                payment.GISGMPCharge_Id = own == null ? (long?)null : own.Id;
            }
        }

        private List<GISGMPPayment> PaymentsByUip(string paymentId)
        {
            return UnitOfWork.Query<GISGMPPayment>("SELECT * FROM GISGMPPayment WHERE PaymentTypePaymentIdentificationDataTypeSystemIdentifier = @paymentId",
                new { paymentId });
        }
    }
}
