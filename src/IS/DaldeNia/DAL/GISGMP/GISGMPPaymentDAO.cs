using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Consts;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.DAL.Payment;
using IS.DaldeNia.DAL.SMEV;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.DAL.GISGMP
{
    public class GISGMPPaymentDAO : AbstractDAO<GISGMPPayment>
    {
        private GISGMPPersonIdentifiers _identifiers;

        public GISGMPPaymentDAO(UnitOfWork unitOfWork) : base(unitOfWork)
        {
        }

        /// <summary>
        /// Запрашивает в ГИС ГМП платежи (и/или квитанции) за период, сохраняет новые и связывает
        /// их с начислениями по УИН. Возвращает затронутые начисления, загруженные квитанции и
        /// платежи и число новых платежей.
        /// </summary>
        public void LoadGISGMPPayment(DateTime? beginDate, DateTime? endDate, long inspectorId, out List<GISGMPCharge> charges,
            out List<GISGMPQuittance> quittances, out List<GISGMPPayment> payments, out int countNewPayments,
            bool isLoadingPayments, bool isLoadingQuittances)
        {
            var request = SMEVAgent.Request(isLoadingPayments ? "ExportPayments" : "ExportQuittances",
                SMEVAgent.Attribute("From", beginDate), SMEVAgent.Attribute("To", endDate));
            LoadFromGisGmp("ГИС ГМП Платежи(Период)", request, null, isLoadingQuittances,
                out charges, out quittances, out payments, out countNewPayments);
        }

        /// <summary>Вид запроса платежей владельца.</summary>
        public const string PersonKind = "ГИС ГМП Платежи(Владелец)";

        /// <summary>
        /// Запрашивает в ГИС ГМП платежи лица personId (по его идентификаторам плательщика) с датой
        /// с beginDate по endDate (дни включительно) и сохраняет их, как LoadFromGisGmp; платежи
        /// без лица привязываются к нему. По версии 2.1 ответ записывается позже. Результат - Id
        /// запроса SMEVQuestion.
        /// </summary>
        public long LoadGISGMPPaymentByPerson(DateTime? beginDate, DateTime? endDate, long personId)
        {
            var identifiers = GISGMPPersonIdentifiers.All(GetPersonIdentifier(personId)).ToList();
            if (identifiers.Count == 0)
                throw new ApplicationException("У владельца нет идентификаторов плательщика ГИС ГМП.");
            var request = SMEVAgent.Request("ExportPayments", SMEVAgent.Attribute("From", beginDate),
                SMEVAgent.Attribute("To", endDate.HasValue ? endDate.Value.Date.AddDays(1) : endDate),
                identifiers.Select(x => new XElement("Payer", new XAttribute("Identifier", x))));
            Func<XElement, string> apply = answer =>
            {
                using (var unitOfWork = new UnitOfWork())
                {
                    List<GISGMPCharge> charges;
                    List<GISGMPQuittance> quittances;
                    List<GISGMPPayment> payments;
                    int countNew;
                    var note = new GISGMPPaymentDAO(unitOfWork).Store(answer, null, true, out charges, out quittances, out payments, out countNew);
                    foreach (var payment in payments.Where(x => x.Person_Id == null))
                        payment.Person_Id = personId;
                    unitOfWork.SaveChanges();
                    return note;
                }
            };
            return SMEVAgent.IsAnswerLater()
                ? new SMEVAgent().SendLater(PersonKind, request, apply)
                : new SMEVAgent().Send(PersonKind, request, apply).Id;
        }

        /// <summary>
        /// Отправляет запрос платежей и сохраняет ответ: новые платежи, их связь с начислениями
        /// по УИН и (если loadQuittances) квитанции со статусом и остатком начисления.
        /// </summary>
        public string LoadFromGisGmp(string kind, XElement request, long? importDataId, bool loadQuittances, out List<GISGMPCharge> charges,
            out List<GISGMPQuittance> quittances, out List<GISGMPPayment> payments, out int countNewPayments)
        {
            List<GISGMPCharge> loadedCharges = null;
            List<GISGMPQuittance> loadedQuittances = null;
            List<GISGMPPayment> loadedPayments = null;
            int countNew = 0;
            var question = new SMEVAgent().Send(kind, request,
                answer => Store(answer, importDataId, loadQuittances, out loadedCharges, out loadedQuittances, out loadedPayments, out countNew));
            charges = loadedCharges;
            quittances = loadedQuittances;
            payments = loadedPayments;
            countNewPayments = countNew;
            return question.ShortResultText;
        }

        /// <summary>
        /// Сохраняет ответ ГИС ГМП с платежами (Payment, у каждого - Quittance начисления, с которым
        /// он сквитирован) и квитанциями: новые платежи, их связь с начислениями и (если
        /// loadQuittances) квитанции со статусом и остатком начислений; фиксирует. Возвращает итог.
        /// </summary>
        public string Store(XElement answer, long? importDataId, bool loadQuittances, out List<GISGMPCharge> charges,
            out List<GISGMPQuittance> quittances, out List<GISGMPPayment> payments, out int countNewPayments)
        {
            var loadedCharges = new List<GISGMPCharge>();
            var loadedQuittances = new List<GISGMPQuittance>();
            var loadedPayments = new List<GISGMPPayment>();
            int countNew = 0;
            foreach (var element in answer.Elements("Payment"))
            {
                var payment = UnitOfWork.Query<GISGMPPayment>("SELECT * FROM GISGMPPayment WHERE PaymentTypePaymentIdentificationDataTypeSystemIdentifier = @uip",
                    new { uip = (string)element.Attribute("PaymentId") }).FirstOrDefault();
                if (payment == null)
                {
                    payment = UnitOfWork.Add(new GISGMPPayment
                    {
                        PaymentTypePaymentIdentificationDataTypeSystemIdentifier = (string)element.Attribute("PaymentId"),
                        PaymentTypeSupplierBillID = (string)element.Attribute("SupplierBillID"),
                        PaymentTypeAmount = (long?)element.Attribute("Amount"),
                        PaymentTypePaymentDate = Date(element.Attribute("PaymentDate")),
                        PaymentTypeNarrative = (string)element.Attribute("Purpose"),
                        PaymentTypePayerIdentifier = (string)element.Attribute("PayerIdentifier"),
                        PayerName = (string)element.Attribute("PayerName"),
                        PayeeINN = (string)element.Attribute("PayeeINN"),
                        PayeeKPP = (string)element.Attribute("PayeeKPP"),
                        KBK = (string)element.Attribute("KBK"),
                        OKATO = (string)element.Attribute("OKTMO"),
                        ImportData_Id = importDataId,
                        LoadDate = DateTime.Now
                    });
                    countNew++;
                }
                // The payment belongs to the charge its quittance is about: the one it was
                // matched with by hand, else the charge of its own UIN.
                var matchedUin = (string)element.Elements("Quittance").Select(x => x.Attribute("SupplierBillID")).FirstOrDefault();
                var charge = ChargeByUin(string.IsNullOrEmpty(matchedUin) ? payment.PaymentTypeSupplierBillID : matchedUin);
                if (charge != null)
                {
                    payment.GISGMPCharge_Id = charge.Id;
                    payment.Person_Id = charge.Person_Id ?? payment.Person_Id;
                    AddCharge(loadedCharges, charge);
                }
                loadedPayments.Add(payment);
            }
            if (loadQuittances)
            {
                foreach (var element in answer.Descendants("Quittance"))
                {
                    var charge = ChargeByUin((string)element.Attribute("SupplierBillID"));
                    if (charge == null)
                        continue;
                    charge = AddCharge(loadedCharges, charge);
                    foreach (var quittance in new GISGMPQuittanceDAO(UnitOfWork).StoreAnswer(charge, element))
                    {
                        if (!loadedQuittances.Any(x => x.Id == quittance.Id))
                            loadedQuittances.Add(quittance);
                    }
                }
            }
            UnitOfWork.SaveChanges();
            charges = loadedCharges;
            quittances = loadedQuittances;
            payments = loadedPayments;
            countNewPayments = countNew;
            return string.Format("Загружено {0} платежей и {1} квитанций. Новых платежей: {2}",
                loadedPayments.Count, loadedQuittances.Count, countNew);
        }

        /// <summary>
        /// Для начисления по заявлению ЕПГУ, которое ещё не в конечном статусе, отмечает оплату
        /// заявления (статус 9), когда начисление сквитировано.
        /// </summary>
        public void CheckLoadPaymentByPeriodForEPGU(GISGMPCharge charge, string comment, bool isEndStatus)
        {
            if (!isEndStatus && !string.IsNullOrEmpty(charge.PguId) && charge.QuittanceStatus == 1)
            {
                UnitOfWork.Execute("UPDATE EPGUStatement SET Status = 9 WHERE PguId = @PguId", new { charge.PguId });
                UnitOfWork.SaveChanges();
            }
        }

        /// <summary>Платежи списка (по Id, в его порядке); записи, которых нет в базе, пропускаются.</summary>
        public List<GISGMPPayment> GetByListView(List<GISGMPPaymentView> views)
        {
            var ids = (views ?? new List<GISGMPPaymentView>()).Select(x => x.Id).Distinct().ToList();
            var param = new Dictionary<string, object>();
            var payments = UnitOfWork.Query<GISGMPPayment>("SELECT * FROM GISGMPPayment WHERE Id IN " + SqlIn.List("id", ids, param), param);
            return ids.Select(id => payments.FirstOrDefault(x => x.Id == id)).Where(x => x != null).ToList();
        }

        /// <summary>
        /// Запрашивает в ГИС ГМП статус (квитирование и остаток) начисления с УИН billId и
        /// записывает его; результат - число загруженных статусов.
        /// </summary>
        public int LoadGISGMPChargeStatus(string billId)
        {
            var charge = new GISGMPChargeDAO(UnitOfWork).GetByBillSupplierBillID(billId);
            return charge == null ? 0 : new SMEVAgent().RequestChargeQuittanceStatus(charge).Count > 0 ? 1 : 0;
        }

        /// <summary>
        /// Платежи лица с номером personNumber: привязанные к нему и внесённые с идентификатором
        /// плательщика из его начислений; onlyNotQuittance - только не сквитированные.
        /// </summary>
        public List<GISGMPPaymentView> GetAllByPersonNumberView(long personNumber, bool onlyNotQuittance)
        {
            return QueryView(OfPersonNumber, onlyNotQuittance, new Dictionary<string, object> { { "personNumber", personNumber } });
        }

        /// <summary>Условие на платежи лица с номером @personNumber (см. GetAllByPersonNumberView).</summary>
        private const string OfPersonNumber = "(Person_Id IN (SELECT Id FROM Person WHERE Number = @personNumber)"
            + " OR PaymentTypePayerIdentifier IN (SELECT c.UnifiedPayerIdentifier FROM GISGMPCharge c JOIN Person p ON p.Id = c.Person_Id"
            + " WHERE p.Number = @personNumber AND COALESCE(c.UnifiedPayerIdentifier, '') <> ''))";

        /// <summary>
        /// Условие на платежи с датой платежа с @from по @to инспекции @inspectorateId (всех, если
        /// она не задана): по её кодам ОКТМО или по её начислениям.
        /// </summary>
        private const string OfPeriodAndInspectorate = "PaymentTypePaymentDate >= @from AND PaymentTypePaymentDate < @to"
            + " AND (@inspectorateId IS NULL OR OKATO IN (SELECT o.Code FROM OKATO o WHERE o.Inspectorate_Id = @inspectorateId)"
            + " OR GISGMPCharge_Id IN (SELECT c.Id FROM GISGMPCharge c WHERE c.Inspectorate_Id = @inspectorateId))";

        /// <summary>
        /// Платежи владельца с номером personNumber (как в GetAllByPersonNumberView) с датой платежа
        /// с start по end (дни включительно) инспекции inspectorateId (всех, если не задана), с
        /// отметкой о платёжном документе; новые первыми.
        /// </summary>
        public IList<GISGMPPaymentShortView> GetAllViewOnPerson(DateTime start, DateTime end, long? inspectorateId, long? personNumber)
        {
            return UnitOfWork.Query<GISGMPPaymentShortView>("SELECT v.*, EXISTS (SELECT 1 FROM KnownPayment k WHERE k.GISGMPPayment_Id = v.Id)"
                + " AS HasKnownPayment FROM GISGMPPaymentView v WHERE " + OfPeriodAndInspectorate + " AND " + OfPersonNumber
                + " ORDER BY PaymentTypePaymentDate DESC, Id DESC",
                new { from = start.Date, to = end.Date.AddDays(1), inspectorateId, personNumber });
        }

        /// <summary>
        /// Платежи для подбора лицу с номером personNumber: его и ни к кому не привязанные, с датой
        /// платежа с start по end (дни включительно) инспекции inspectorateId (всех, если не
        /// задана); новые первыми.
        /// </summary>
        public IList<GISGMPPaymentView> GetAllViewOnPersonOrNullReference(DateTime start, DateTime end, long? inspectorateId, long? personNumber)
        {
            return UnitOfWork.Query<GISGMPPaymentView>("SELECT * FROM GISGMPPaymentView WHERE " + OfPeriodAndInspectorate
                + " AND (Person_Id IS NULL OR " + OfPersonNumber + ") ORDER BY PaymentTypePaymentDate DESC, Id DESC",
                new { from = start.Date, to = end.Date.AddDays(1), inspectorateId, personNumber });
        }

        /// <summary>Платежи плательщика с идентификатором payerIdentifier; пусто, если он не задан.</summary>
        public List<GISGMPPaymentView> GetAllViewByPayerIdentifier(string payerIdentifier, bool onlyNotQuittance)
        {
            if (string.IsNullOrWhiteSpace(payerIdentifier))
                return new List<GISGMPPaymentView>();
            return QueryView("PaymentTypePayerIdentifier = @payerIdentifier", onlyNotQuittance,
                new Dictionary<string, object> { { "payerIdentifier", payerIdentifier.Trim() } });
        }

        /// <summary>Все платежи; onlyNotQuittance - только не сквитированные.</summary>
        public List<GISGMPPaymentView> GetAllPaymentView(bool onlyNotQuittance)
        {
            return QueryView("1 = 1", onlyNotQuittance, new Dictionary<string, object>());
        }

        /// <summary>Есть ли платёж с УИП uip; false, если УИП не задан.</summary>
        public bool IsExistingPaymentWithSameUniquePaymentIdentifire(string uip)
        {
            if (string.IsNullOrWhiteSpace(uip))
                return false;
            return Convert.ToInt64(UnitOfWork.Scalar("SELECT COUNT(*) FROM GISGMPPayment WHERE PaymentTypePaymentIdentificationDataTypeSystemIdentifier = @uip",
                new { uip = uip.Trim() })) > 0;
        }

        /// <summary>Платёж для списков по Id; null, если его нет.</summary>
        public GISGMPPaymentView GetViewById(long id)
        {
            return UnitOfWork.Query<GISGMPPaymentView>("SELECT * FROM GISGMPPaymentView WHERE Id = @id", new { id }).FirstOrDefault();
        }

        /// <summary>
        /// Платежи с датой платежа с start по end (дни включительно). Если задана инспекция
        /// inspectorateId - только платежи по её кодам ОКТМО okato или по её начислениям.
        /// </summary>
        public List<GISGMPPaymentView> GetAllView(DateTime start, DateTime end, long? inspectorateId, List<OKATO> okato)
        {
            var param = new Dictionary<string, object> { { "from", start.Date }, { "to", end.Date.AddDays(1) }, { "inspectorateId", inspectorateId } };
            var codes = SqlIn.List("okato", (okato ?? new List<OKATO>()).Where(x => x != null && !string.IsNullOrEmpty(x.Code)).Select(x => x.Code), param);
            return QueryView("PaymentTypePaymentDate >= @from AND PaymentTypePaymentDate < @to"
                + " AND (@inspectorateId IS NULL OR OKATO IN " + codes
                + " OR GISGMPCharge_Id IN (SELECT c.Id FROM GISGMPCharge c WHERE c.Inspectorate_Id = @inspectorateId))", false, param);
        }

        /// <summary>Привязывает платёж к лицу personId (null - отвязывает) и фиксирует; строка списка получает лицо.</summary>
        public void RebindPaymentBySetPersonId(GISGMPPaymentView paymentView, long? personId)
        {
            UnitOfWork.Execute("UPDATE GISGMPPayment SET Person_Id = @personId WHERE Id = @Id", new { personId, paymentView.Id });
            UnitOfWork.SaveChanges();
            paymentView.Person_Id = personId;
            if (personId == null)
            {
                paymentView.PersonName = null;
                paymentView.PersonNumber = null;
            }
        }

        /// <summary>
        /// Привязывает платёж к лицу: к плательщику начисления, с которым он связан, иначе к лицу с
        /// идентификатором плательщика платежа (по данным владельцев); фиксирует. false, если лицо
        /// не найдено или платёж уже привязан к нему.
        /// </summary>
        public bool RebindPayment(GISGMPPaymentView paymentView)
        {
            var personId = (long?)UnitOfWork.Scalar("SELECT c.Person_Id FROM GISGMPPayment p JOIN GISGMPCharge c"
                + " ON c.Id = p.GISGMPCharge_Id OR (p.GISGMPCharge_Id IS NULL AND c.BillSupplierBillID = p.PaymentTypeSupplierBillID)"
                + " WHERE p.Id = @Id AND c.Person_Id IS NOT NULL ORDER BY c.Id LIMIT 1", new { paymentView.Id });
            if (!personId.HasValue)
            {
                if (_identifiers == null)
                {
                    _identifiers = new GISGMPPersonIdentifiers(UnitOfWork);
                }
                personId = _identifiers.FindPerson(paymentView.PaymentTypePayerIdentifier);
            }
            if (!personId.HasValue || personId == paymentView.Person_Id)
            {
                return false;
            }
            RebindPaymentBySetPersonId(paymentView, personId);
            return true;
        }

        /// <summary>Идентификаторы плательщика ГИС ГМП лица personId; null, если лица нет.</summary>
        public GISGMPPersonView GetPersonIdentifier(long personId)
        {
            return new GISGMPPersonIdentifiers(UnitOfWork).Get(personId);
        }

        /// <summary>
        /// Создаёт по платежу ГИС ГМП платёжный документ (KnownPayment) лица personId: сумма, КБК,
        /// ОКТМО, назначение и дата - из платежа, группа и платное действие - по КБК; платёж
        /// привязывается к лицу. Фиксирует. id - Id нового документа. Результат - текст для
        /// пользователя (и об отказе: документ по платежу уже есть, платежа нет).
        /// </summary>
        public string CreatePaymentDocumentByGisGmpPayment(GISGMPPayment payment, bool isPhysical, long personId, long personNumber,
            ref long id, string comment = null)
        {
            if (payment == null)
            {
                return "Платёж ГИС ГМП не найден.";
            }
            var knownPaymentDAO = new KnownPaymentDAO(UnitOfWork);
            var existing = knownPaymentDAO.GetByGisGmpPaymentId(payment.Id).FirstOrDefault();
            if (existing != null)
            {
                id = existing.Id;
                return string.Format("По платежу {0} уже создан платёжный документ № {1}.",
                    payment.PaymentTypePaymentIdentificationDataTypeSystemIdentifier, existing.Number);
            }
            var paidAction = UnitOfWork.Query<PaidActionType>("SELECT * FROM PaidActionType WHERE KBK = @KBK ORDER BY Id LIMIT 1",
                new { payment.KBK }).FirstOrDefault();
            var group = new PaymentGroupDAO(UnitOfWork).GetGroupOnKBK(payment.KBK);
            var document = knownPaymentDAO.Create();
            document.Person_Id = personId;
            document.Inspectorate_Id = Current.Inspectorate_Id;
            document.Inspector_Id = Current.Inspector_Id;
            document.GISGMPPayment_Id = payment.Id;
            document.GISGMPCharge_Id = payment.GISGMPCharge_Id;
            document.KBK = payment.KBK;
            document.OKATO = new OkatoDAO(UnitOfWork).GetAll().FirstOrDefault(x => x.Code == payment.OKATO);
            document.MoneySum = (payment.PaymentTypeAmount ?? 0) / 100m;
            document.PaymentGroup_Id = group != null ? group.Id : (paidAction != null ? paidAction.PaymentGroup_Id : null);
            document.PaidActionType_Id = paidAction == null ? (long?)null : paidAction.Id;
            document.PaymentDocumentType_Id = 2;
            document.Number = DomainObject.GetNumber(Current.RegionCode, Current.InspectorateCode, Current.WorkplaceCode, 1)
                .ToString(CultureInfo.InvariantCulture);
            document.Purpose = string.IsNullOrEmpty(comment) ? payment.PaymentTypeNarrative : comment;
            document.PresentationDate = DateTime.Now;
            document.PaymentDate = payment.PaymentTypePaymentDate ?? DateTime.Now;
            document.PayerName = payment.PayerName;
            if (payment.Person_Id != personId)
            {
                UnitOfWork.Execute("UPDATE GISGMPPayment SET Person_Id = @personId WHERE Id = @Id", new { personId, payment.Id });
                payment.Person_Id = personId;
            }
            UnitOfWork.SaveChanges();
            id = document.Id;
            return string.Format(CultureInfo.GetCultureInfo("ru-RU"), "Создан платёжный документ № {0} на сумму {1:N2} руб. (лицо № {2}).",
                document.Number, document.MoneySum, personNumber);
        }

        /// <summary>
        /// Платёжные документы лица personId по платежам списка (каждый - как
        /// CreatePaymentDocumentByGisGmpPayment); результат - их тексты, по строке на платёж.
        /// </summary>
        public string CreatePaymentDocumentsByGisGmpPaymentList(List<GISGMPPayment> payments, bool isPhysical, long personId, long personNumber)
        {
            long id = 0;
            return string.Join(Environment.NewLine, payments.Select(x => CreatePaymentDocumentByGisGmpPayment(x, isPhysical, personId, personNumber, ref id)));
        }

        /// <summary>Удаляет платёж вместе с его квитанциями (по УИП) и фиксирует.</summary>
        public override void Delete(GISGMPPayment item)
        {
            var uip = (string)UnitOfWork.Scalar("SELECT PaymentTypePaymentIdentificationDataTypeSystemIdentifier FROM GISGMPPayment WHERE Id = @Id",
                new { item.Id });
            if (!string.IsNullOrEmpty(uip))
            {
                UnitOfWork.Execute("DELETE FROM GISGMPQuittance WHERE PaymentIdentificationDataPaymentIdentificationDataTypeSystemIdentifier = @uip"
                    + " AND NOT EXISTS (SELECT 1 FROM GISGMPPayment p WHERE p.Id <> @Id"
                    + " AND p.PaymentTypePaymentIdentificationDataTypeSystemIdentifier = @uip)", new { uip, item.Id });
            }
            base.Delete(item);
        }

        /// <summary>
        /// Платежи по условию, новые первыми. Сквитированный платёж - с действующей квитанцией (или
        /// с запрошенной, но не подтверждённой отменой) не аннулированного начисления.
        /// </summary>
        private List<GISGMPPaymentView> QueryView(string condition, bool onlyNotQuittance, Dictionary<string, object> param)
        {
            param["onlyNotQuittance"] = onlyNotQuittance;
            param["annulled"] = GISGMPQuittanceStatusConsts.Annulled;
            return UnitOfWork.Query<GISGMPPaymentView>("SELECT * FROM GISGMPPaymentView v WHERE " + condition
                + " AND (@onlyNotQuittance = 0 OR NOT EXISTS (SELECT 1 FROM GISGMPQuittance q"
                + " WHERE q.PaymentIdentificationDataPaymentIdentificationDataTypeSystemIdentifier = v.PaymentTypePaymentIdentificationDataTypeSystemIdentifier"
                + " AND COALESCE(q.Annulment, 0) = 0 AND COALESCE(q.Status, '') <> @annulled))"
                + " ORDER BY PaymentTypePaymentDate DESC, Id DESC", param);
        }

        private GISGMPCharge ChargeByUin(string uin)
        {
            return UnitOfWork.Query<GISGMPCharge>("SELECT * FROM GISGMPCharge WHERE BillSupplierBillID = @uin", new { uin }).FirstOrDefault();
        }

        /// <summary>Одно начисление на УИН в списке: уже загруженное остаётся тем же объектом.</summary>
        private static GISGMPCharge AddCharge(List<GISGMPCharge> charges, GISGMPCharge charge)
        {
            var loaded = charges.FirstOrDefault(x => x.Id == charge.Id);
            if (loaded != null)
                return loaded;
            charges.Add(charge);
            return charge;
        }

        private static DateTime? Date(XAttribute attribute)
        {
            return attribute == null ? (DateTime?)null : DateTime.Parse(attribute.Value, CultureInfo.InvariantCulture);
        }
    }
}
