using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using IS.Core.Data;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.AdministrativeViolation;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.DAL.GISGMP;
using IS.DaldeNia.Platform.Common;
using IS.DaldeNia.Platform.Common.Delegates;
using IS.DaldeNia.Platform.Core.Data.Param;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.DAL.SMEV
{
    /// <summary>
    /// Клиент ГИС ГМП через СМЭВ3. Каждый запрос сохраняется как SMEVQuestion вместе с ответом;
    /// запрос - XML &lt;Request Kind="..."&gt;, ответ - &lt;Response Status="OK|Error"&gt;.
    /// </summary>
    public class SMEVAgent
    {
        /// <summary>Адрес службы ГИС ГМП; по умолчанию из настройки GisGmpServiceUrl.</summary>
        public static string ServiceUrl = ConfigurationManager.AppSettings["GisGmpServiceUrl"];

        /// <summary>Запрашивает версию сервиса; при ошибке question.ResultText содержит её текст.</summary>
        public bool CheckServiceVersion(ref SMEVQuestion question)
        {
            try
            {
                question = Send("ГИС ГМП Версия сервиса", Request("ServiceVersion"),
                    answer => "Версия сервиса ГИС ГМП: " + (string)answer.Attribute("Version"));
                return true;
            }
            catch (ApplicationException ex)
            {
                question.ResultText = ex.Message;
                return false;
            }
        }

        /// <summary>Вид запроса, которым отправляется начисление.</summary>
        public const string ChargeKind = "ГИС ГМП Начисление";

        /// <summary>
        /// Отправляет начисление. По версии ГИС ГМП 2.0 ответ приходит в том же обращении: тогда
        /// начисление отмечается отправленным, его статус записывается, и результат - true. По
        /// версии 2.1 ответ приходит позже (его ждёт запрос SMEVQuestion с GisGmpId = УИН), а
        /// результат - false. Отказ ГИС ГМП - ApplicationException с её текстом.
        /// </summary>
        public bool AddCharge(GISGMPCharge charge, Action<int, string> output, out string errorMessage, string comment)
        {
            return AddCharge(charge, null, output, out errorMessage);
        }

        /// <summary>
        /// Отправляет начисление, как AddCharge с ходом отправки; когда ГИС ГМП его обработала
        /// и у начисления есть заявление ЕПГУ, вызывает setStatus с его PguId (если он задан).
        /// </summary>
        public bool AddCharge(GISGMPCharge charge, CreateEpguStatus8WithSend setStatus)
        {
            string errorMessage;
            return AddCharge(charge, setStatus, (progress, caption) => { }, out errorMessage);
        }

        private bool AddCharge(GISGMPCharge charge, CreateEpguStatus8WithSend setStatus, Action<int, string> output, out string errorMessage)
        {
            errorMessage = null;
            output(10, "Отправка начисления");
            var request = ChargeRequest(charge);
            if (GISGMPHelper.CheckVersionGisGmpFromVersionSmev(GisGmpVersion(), false, true, false))
            {
                SendChargeLater(charge, request, setStatus);
                output(100, "Начисление отправлено, ответ придёт позже");
                return false;
            }
            try
            {
                Send(ChargeKind, request, answer =>
                {
                    GISGMPCharge stored;
                    using (var unitOfWork = new UnitOfWork())
                    {
                        stored = unitOfWork.Query<GISGMPCharge>("SELECT * FROM GISGMPCharge WHERE Id = @Id", new { charge.Id }).FirstOrDefault();
                        foreach (var item in new[] { charge, stored }.Where(x => x != null))
                        {
                            Accepted(item, (string)answer.Attribute("ChargeStatus"));
                        }
                        unitOfWork.SaveChanges();
                    }
                    if (stored != null)
                    {
                        // The version GIS GMP accepted joins the charge's send history.
                        GISGMPSentChargeViewDAO.Store(charge.Id, Current.Inspector_Id);
                    }
                    return "Начисление " + charge.BillSupplierBillID + ": " + charge.ChangeStatusText;
                }, charge.BillSupplierBillID);
            }
            catch (ApplicationException ex)
            {
                errorMessage = ex.Message;
                Refused(charge.Id, ex.Message);
                charge.ErrorText = ex.Message;
                output(100, "Ошибка отправки");
                throw;
            }
            output(100, "Начисление обработано");
            if (setStatus != null && !string.IsNullOrWhiteSpace(charge.PguId))
            {
                setStatus(charge.PguId, null);
            }
            return true;
        }

        /// <summary>
        /// Версия 2.1: запрос сохраняется без ответа, начисление - "в обработке" с пакетом (Id
        /// запроса), а ответ ГИС ГМП принимается в фоне и записывается в запрос и начисление.
        /// </summary>
        private void SendChargeLater(GISGMPCharge charge, XElement request, CreateEpguStatus8WithSend setStatus)
        {
            long chargeId = charge.Id;
            string billId = charge.BillSupplierBillID;
            string pguId = charge.PguId;
            long questionId = Ask(ChargeKind, request, billId);
            long inspectorId = Current.Inspector_Id;
            using (var unitOfWork = new UnitOfWork())
            {
                unitOfWork.Execute("UPDATE GISGMPCharge SET PackageId = @packageId, PackageDate = @now, ChangeStatusText = 'в обработке',"
                    + " ErrorText = NULL WHERE Id = @chargeId", new { packageId = questionId.ToString(CultureInfo.InvariantCulture), now = DateTime.Now, chargeId });
                unitOfWork.SaveChanges();
            }
            var thread = new Thread(() =>
            {
                try
                {
                    string status = null;
                    Answer(questionId, request, answer =>
                    {
                        status = (string)answer.Attribute("ChargeStatus");
                        using (var unitOfWork = new UnitOfWork())
                        {
                            var stored = unitOfWork.Query<GISGMPCharge>("SELECT * FROM GISGMPCharge WHERE Id = @chargeId", new { chargeId }).FirstOrDefault();
                            if (stored != null)
                            {
                                Accepted(stored, status);
                            }
                            unitOfWork.SaveChanges();
                        }
                        GISGMPSentChargeViewDAO.Store(chargeId, inspectorId);
                        return "Начисление " + billId + ": " + status;
                    });
                    if (setStatus != null && !string.IsNullOrWhiteSpace(pguId))
                    {
                        setStatus(pguId, null);
                    }
                }
                catch (Exception ex)
                {
                    // The refusal is kept on the question and on the charge; nobody waits for it here.
                    try
                    {
                        Refused(chargeId, ex.GetFullMessage());
                    }
                    catch (Exception)
                    {
                    }
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>Начисление принято ГИС ГМП с её статусом status.</summary>
        private static void Accepted(GISGMPCharge charge, string status)
        {
            charge.IsSended = true;
            charge.ChangeStatusText = status;
            charge.PackageDate = DateTime.Now;
            charge.PackageId = null;
            charge.ErrorText = null;
        }

        /// <summary>Записывает отказ ГИС ГМП в начисление; пакет снимается.</summary>
        private static void Refused(long chargeId, string message)
        {
            using (var unitOfWork = new UnitOfWork())
            {
                unitOfWork.Execute("UPDATE GISGMPCharge SET ErrorText = @message, PackageId = NULL WHERE Id = @chargeId", new { message, chargeId });
                unitOfWork.SaveChanges();
            }
        }

        /// <summary>Запрос ImportCharge: начисление со статусом изменения и, если оно по постановлению, его серией и номером.</summary>
        private static XElement ChargeRequest(GISGMPCharge charge)
        {
            AdministrationViolationDecision decision = null;
            if (charge.Operation_Id.HasValue)
            {
                using (var unitOfWork = new UnitOfWork())
                {
                    decision = new AdministrationViolationDecisionDAO(unitOfWork).GetByOperation(charge.Operation_Id.Value).FirstOrDefault();
                }
            }
            return Request("ImportCharge", new XElement("Charge",
                Attribute("SupplierBillID", charge.BillSupplierBillID),
                Attribute("TotalAmount", charge.BillTotalAmount),
                Attribute("BillDate", charge.BillBillDate),
                Attribute("ValidUntil", charge.BillValidUntil),
                Attribute("Purpose", charge.BillBillFor),
                Attribute("KBK", charge.KBK),
                Attribute("OKTMO", charge.OKATO),
                Attribute("ServiceCode", charge.SrvCode),
                Attribute("PayerIdentifier", charge.UnifiedPayerIdentifier),
                Attribute("PayerName", charge.PayerName),
                Attribute("PayeeINN", charge.BillSupplierOrgInfoINN),
                Attribute("PayeeKPP", charge.BillSupplierOrgInfoKPP),
                Attribute("PayeeOGRN", charge.BillSupplierOrgInfoOGRN),
                Attribute("PayeeName", charge.BillSupplierOrgInfoName),
                Attribute("PayeeBankBIK", charge.BillSupplierOrgInfoAccountBankBIK),
                Attribute("PayeeBankName", charge.BillSupplierOrgInfoAccountBankName),
                Attribute("PayeeAccount", charge.BillSupplierOrgInfoAccountAccount),
                Attribute("PayeeCorrespondentAccount", charge.BillSupplierOrgInfoCorrespondentAccountBank),
                Attribute("TreasureBranch", charge.TreasureBranch),
                Attribute("BudgetStatus", charge.BudgetIndexStatus),
                Attribute("BudgetPurpose", charge.BudgetIndexPurpose),
                Attribute("BudgetTaxPeriod", charge.BudgetIndexTaxPeriod),
                Attribute("BudgetTaxDocNumber", charge.BudgetIndexTaxDocNumber),
                Attribute("BudgetTaxDocDate", charge.BudgetIndexTaxDocDate),
                Attribute("BudgetPaymentType", charge.BudgetIndexPaymentType),
                Attribute("DiscountSize", charge.DiscountSize),
                Attribute("DiscountDate", charge.DiscountDate),
                Attribute("MultiplierSize", charge.MultiplierSize),
                Attribute("PaymentId", charge.PaymentTypePaymentIdentificationDataTypeSystemIdentifier),
                Attribute("ResolutionSerie", decision == null || decision.ResolutionSerie == null ? null : decision.ResolutionSerie.PadLeft(4, '0')),
                Attribute("ResolutionNumber", decision == null ? null : decision.ResolutionNumber),
                Attribute("Version", charge.BillVersion),
                Attribute("ChangeStatus", charge.ChangeStatus ?? "1")));
        }

        /// <summary>Вид запроса квитирования начисления с платежами вручную.</summary>
        public const string QuittanceKind = "ГИС ГМП Квитирование";

        /// <summary>Вид запроса квитирования начисления без платежа.</summary>
        public const string QuittanceWithoutPaymentKind = "ГИС ГМП Квитирование без платежа";

        /// <summary>Вид запроса отмены квитирования.</summary>
        public const string AnnulmentQuittanceKind = "ГИС ГМП Отмена квитирования";

        /// <summary>Вид запроса статуса квитирования начисления.</summary>
        public const string QuittanceStatusKind = "ГИС ГМП Статус квитирования";

        /// <summary>Вид запроса квитанций по плательщику.</summary>
        public const string QuittanceByPayerKind = "ГИС ГМП Квитирования(Плательщик)";

        /// <summary>
        /// Квитирует начисление с УИН billId без платежа (ГИС ГМП ставит статус "Сквитировано с
        /// отсутствующим в системе платежом" и нулевой остаток) и записывает ответ в квитанции и
        /// начисление. По версии 2.1 ответ приходит позже. Отказ (версия 2.0) -
        /// ApplicationException с текстом ГИС ГМП.
        /// </summary>
        /// <returns>Id запроса SMEVQuestion.</returns>
        public long SendQuittanceWithoutPayments(string billId)
        {
            if (string.IsNullOrWhiteSpace(billId))
                throw new ApplicationException("Не указан УИН начисления.");
            var request = Request("ImportQuittanceWithoutPayment", Attribute("SupplierBillID", billId));
            Func<XElement, string> apply = answer =>
            {
                StoreQuittance(billId, answer.Element("Quittance"));
                return GISGMPQuittanceDAO.Summary(billId, answer.Element("Quittance"));
            };
            return IsAnswerLater()
                ? SendLater(QuittanceWithoutPaymentKind, request, apply, billId)
                : Send(QuittanceWithoutPaymentKind, request, apply, billId).Id;
        }

        /// <summary>
        /// Просит ГИС ГМП отменить квитирование начисления с УИН billId с платежами paymentIds
        /// (пустые и "Сквитировано без платежа" не передаются; без платежей отменяется всё
        /// квитирование начисления). По ответу у начисления записываются статус и остаток, а
        /// отменённые квитанции отмечаются запрошенными к отмене (GISGMPQuittanceDAO.StoreAnnulment).
        /// По версии 2.1 ответ приходит позже. Отказ (версия 2.0) - ApplicationException.
        /// </summary>
        /// <returns>Id запроса SMEVQuestion.</returns>
        public long SendAnnulmentQuittance(string billId, string[] paymentIds)
        {
            if (string.IsNullOrWhiteSpace(billId))
                throw new ApplicationException("Не указан УИН начисления.");
            var ids = (paymentIds ?? new string[0]).Where(x => !string.IsNullOrWhiteSpace(x)
                && x != IS.DaldeNia.Core.Data.Consts.GISGMPQuittanceStatusConsts.WithoutPaymentIdentifier).Distinct().ToList();
            var request = Request("AnnulQuittance", Attribute("SupplierBillID", billId),
                ids.Select(x => new XElement("Payment", new XAttribute("PaymentId", x))));
            Func<XElement, string> apply = answer =>
            {
                var quittance = answer.Element("Quittance");
                using (var unitOfWork = new UnitOfWork())
                {
                    var charge = new GISGMPChargeDAO(unitOfWork).GetByBillSupplierBillID(billId);
                    if (charge != null)
                    {
                        new GISGMPQuittanceDAO(unitOfWork).StoreAnnulment(charge, quittance, ids);
                    }
                    unitOfWork.SaveChanges();
                }
                return "Квитирование отменено. " + GISGMPQuittanceDAO.Summary(billId, quittance);
            };
            return IsAnswerLater()
                ? SendLater(AnnulmentQuittanceKind, request, apply, billId)
                : Send(AnnulmentQuittanceKind, request, apply, billId).Id;
        }

        /// <summary>
        /// Запрашивает у ГИС ГМП квитирование начисления и записывает ответ в квитанции и
        /// начисление (в базе и в charge). Ответ всегда в том же обращении.
        /// </summary>
        /// <returns>[0] - код статуса квитирования (GISGMPQuittanceStatusConsts, 0 - аннулировано),
        /// [1] - остаток к оплате в рублях с точкой.</returns>
        public List<string> RequestChargeQuittanceStatus(GISGMPCharge charge)
        {
            if (charge == null || string.IsNullOrWhiteSpace(charge.BillSupplierBillID))
                throw new ApplicationException("У начисления нет УИН.");
            var billId = charge.BillSupplierBillID;
            var result = new List<string>();
            Send(QuittanceStatusKind, Request("ExportQuittances", Attribute("SupplierBillID", billId)), answer =>
            {
                var quittance = answer.Element("Quittance");
                if (quittance == null)
                    throw new ApplicationException("ГИС ГМП не прислала квитирование начисления " + billId);
                var stored = StoreQuittance(billId, quittance);
                charge.QuittanceStatus = stored.QuittanceStatus;
                charge.DutyResidueSum = stored.DutyResidueSum;
                result.Add((stored.QuittanceStatus ?? 0).ToString(CultureInfo.InvariantCulture));
                result.Add((stored.DutyResidueSum ?? 0m).ToString("0.00", CultureInfo.InvariantCulture));
                return GISGMPQuittanceDAO.Summary(billId, quittance);
            }, billId);
            return result;
        }

        /// <summary>Записывает квитирование начисления с УИН billId из ответа ГИС ГМП; начисление с новым статусом.</summary>
        private static GISGMPCharge StoreQuittance(string billId, XElement quittance)
        {
            using (var unitOfWork = new UnitOfWork())
            {
                var charge = new GISGMPChargeDAO(unitOfWork).GetByBillSupplierBillID(billId);
                if (charge == null)
                    throw new ApplicationException("Начисление с УИН " + billId + " не найдено.");
                new GISGMPQuittanceDAO(unitOfWork).StoreAnswer(charge, quittance);
                unitOfWork.SaveChanges();
                return charge;
            }
        }

        /// <summary>Ответы ГИС ГМП приходят позже (версия 2.1, параметр региона 221).</summary>
        public static bool IsAnswerLater()
        {
            return GISGMPHelper.CheckVersionGisGmpFromVersionSmev(GisGmpVersion(), false, true, false);
        }

        /// <summary>
        /// Сохраняет запрос (ещё без ответа) и отправляет его в фоне: сначала выполняется
        /// beforeAnswer, затем ответ применяется, как в Send, и записывается в запрос; ошибка
        /// записывается в запрос и передаётся failed. Результат - Id запроса (его ждёт
        /// WaitForSmevAnswerProgressForm).
        /// </summary>
        public long SendLater(string kind, XElement request, Func<XElement, string> apply, string gisGmpId = null,
            Action beforeAnswer = null, Action<Exception> failed = null)
        {
            long questionId = Ask(kind, request, gisGmpId);
            var thread = new Thread(() =>
            {
                try
                {
                    if (beforeAnswer != null)
                    {
                        try
                        {
                            beforeAnswer();
                        }
                        catch (Exception)
                        {
                            // Waiting is a courtesy to the caller; the request is sent anyway.
                        }
                    }
                    Answer(questionId, request, apply);
                }
                catch (Exception ex)
                {
                    // The error is kept on the question; nobody waits for the thread.
                    try
                    {
                        if (failed != null)
                            failed(ex);
                    }
                    catch (Exception)
                    {
                    }
                }
            });
            thread.IsBackground = true;
            thread.Start();
            return questionId;
        }

        /// <summary>Версия ГИС ГМП региона (параметр региона 221).</summary>
        private static string GisGmpVersion()
        {
            using (var unitOfWork = new UnitOfWork())
            {
                var option = new RegionOptionDAO(unitOfWork).Get(221);
                return option == null ? null : option.ValueData;
            }
        }

        /// <summary>
        /// УИН начисления: код участника (код региона, 2 цифры, и инспекции, 4 цифры), Id
        /// начисления (13 цифр) и контрольный разряд - 20 знаков.
        /// </summary>
        public string GetChargeBillId(long chargeId)
        {
            var digits = Current.RegionCode.ToString("00", CultureInfo.InvariantCulture)
                + Current.Inspectorate_Id.ToString("0000", CultureInfo.InvariantCulture)
                + chargeId.ToString("0000000000000", CultureInfo.InvariantCulture);
            if (digits.Length != 19 || chargeId <= 0)
            {
                throw new ApplicationException("Код региона, инспекции или номер начисления не помещается в УИН: " + digits);
            }
            return digits + CheckDigit(digits);
        }

        /// <summary>
        /// Контрольный разряд УИН: сумма цифр с весами 1..10 (по кругу) по модулю 11; если
        /// получилось 10, то с весами от 3; если снова 10, то 0.
        /// </summary>
        public static int CheckDigit(string digits)
        {
            int result = WeightedRemainder(digits, 1);
            if (result == 10)
            {
                result = WeightedRemainder(digits, 3);
                if (result == 10)
                {
                    result = 0;
                }
            }
            return result;
        }

        private static int WeightedRemainder(string digits, int firstWeight)
        {
            int sum = 0;
            for (int i = 0; i < digits.Length; i++)
            {
                sum += (digits[i] - '0') * ((firstWeight - 1 + i) % 10 + 1);
            }
            return sum % 11;
        }

        /// <summary>
        /// Спрашивает ГИС ГМП, есть ли у неё (не аннулированное) начисление по постановлению из
        /// param. Data - УИН такого начисления или пусто; ошибка запроса - IsValidate false.
        /// </summary>
        public ValidateResultSmevAgent IsChargeBillIdUnique(ParamSmevAgent param)
        {
            var result = new ValidateResultSmevAgent();
            try
            {
                string billId = null;
                Send("ГИС ГМП Начисление по постановлению", Request("FindChargeByResolution",
                    Attribute("ResolutionSerie", param.ResolutionSerie),
                    Attribute("ResolutionNumber", param.ResolutionNumber),
                    Attribute("PayeeINN", param.Inspectorate == null ? null : param.Inspectorate.INN)),
                    answer =>
                    {
                        billId = (string)answer.Attribute("SupplierBillID");
                        return string.IsNullOrEmpty(billId)
                            ? "Начислений по постановлению " + param.ResolutionSerie + " " + param.ResolutionNumber + " нет"
                            : "Начисление по постановлению " + param.ResolutionSerie + " " + param.ResolutionNumber + ": " + billId;
                    });
                result.IsValidate = true;
                result.Data = billId ?? string.Empty;
            }
            catch (ApplicationException ex)
            {
                result.IsValidate = false;
                result.ErrorMessage = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Уникальный идентификатор возврата: 0, код участника (код региона и инспекции, 6 цифр),
        /// дата возврата (ггггММдд) и Id возврата (10 цифр) - 25 знаков.
        /// </summary>
        public string GetRefundId(long id, DateTime date)
        {
            return "0" + Current.RegionCode.ToString("00") + Current.Inspectorate_Id.ToString("0000")
                + date.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + id.ToString("0000000000");
        }

        /// <summary>
        /// Отправляет возврат. Когда ГИС ГМП его приняла, возврат отмечается отправленным и
        /// получает её статус; отказ - ApplicationException с её текстом.
        /// </summary>
        public void AddRefund(GISGMPRefund refund)
        {
            Send("ГИС ГМП Возврат", Request("ImportRefund", new XElement("Refund",
                Attribute("RefundId", refund.RefundId),
                Attribute("PaymentId", refund.RefundApplicationPaymentIdentificationDataTypeSystemIdentifier),
                Attribute("Amount", refund.RefundApplicationAmount),
                Attribute("RefundDate", refund.RefundDocDate),
                Attribute("ChangeStatus", refund.ChangeStatus ?? "1"),
                Attribute("BudgetLevel", refund.BudgetLevel),
                Attribute("KBK", refund.KBK),
                Attribute("OKTMO", refund.OKATO),
                Attribute("AppNum", refund.RefundApplicationAppNum),
                Attribute("AppDate", refund.RefundApplicationAppDate),
                Attribute("CashType", refund.RefundApplicationСashType),
                Attribute("Purpose", refund.RefundApplicationPurpose),
                Attribute("BasisDocKind", refund.RefundBasisDocKind),
                Attribute("BasisDocNumber", refund.RefundBasisDocNumber),
                Attribute("BasisDocDate", refund.RefundBasisDocDate),
                Attribute("PayeeIdentifier", refund.RefundPayeePayerIdentifier),
                Attribute("PayeeName", refund.RefundPayeePayerName),
                Attribute("PayeeBankBIK", refund.RefundPayeePayerBankBik),
                Attribute("PayeeBankName", refund.RefundPayeePayerBankName),
                Attribute("PayeeBankAccount", refund.RefundPayeePayerBankAccountNumber),
                Attribute("PayeeCorrespondentAccount", refund.RefundPayeePayerBankCorrespondentBankAccount),
                Attribute("PayeePersonalAccount", refund.RefundPayeePayerBankPayeeAccount),
                Attribute("PayeeKBK", refund.RefundPayeePayerKBK),
                Attribute("PayeeOKTMO", refund.RefundPayeePayerOKTMO),
                Attribute("PayerName", refund.RefundPayerName),
                Attribute("PayerINN", refund.RefundPayerINN),
                Attribute("PayerKPP", refund.RefundPayerKPP),
                Attribute("PayerOGRN", refund.RefundPayerOGRN),
                Attribute("PayerUBP", refund.RefundPayerUBP))),
                answer =>
                {
                    bool isStored;
                    using (var unitOfWork = new UnitOfWork())
                    {
                        var stored = new GISGMPRefundDAO(unitOfWork).GetById(refund.Id);
                        foreach (var item in new[] { refund, stored })
                        {
                            if (item != null)
                            {
                                item.IsSended = true;
                                item.RefundStatusText = (string)answer.Attribute("RefundStatus");
                            }
                        }
                        unitOfWork.SaveChanges();
                        isStored = stored != null;
                    }
                    if (isStored)
                    {
                        // The version GIS GMP accepted joins the refund's send history.
                        GISGMPSentRefundViewDAO.Store(refund.Id, Current.Inspector_Id);
                    }
                    return "Возврат " + refund.RefundId + ": " + refund.RefundStatusText;
                });
        }

        /// <summary>Вид запроса каталога услуг из ГИС ГМП.</summary>
        public const string ServiceCatalogRequestKind = "ГИС ГМП Каталог услуг(Запрос)";

        /// <summary>Вид отправки каталога услуг в ГИС ГМП.</summary>
        public const string ServiceCatalogKind = "ГИС ГМП Каталог услуг";

        /// <summary>Вид запроса начислений по идентификатору плательщика.</summary>
        public const string ChargesByPayerKind = "ГИС ГМП Начисления(Плательщик)";

        /// <summary>
        /// Загружает каталог услуг из ГИС ГМП (ExportCatalog): услуги с известным кодом
        /// обновляются, новые добавляются; фиксирует. Результат - число загруженных услуг.
        /// </summary>
        public int RequestGISGMPServiceCatalog(int regionCode)
        {
            int count = 0;
            Send(ServiceCatalogRequestKind, Request("ExportCatalog", Attribute("RegionCode", regionCode)), answer =>
            {
                using (var unitOfWork = new UnitOfWork())
                {
                    var dao = new GISGMPServiceCatalogDAO(unitOfWork);
                    foreach (var element in answer.Elements("Service"))
                    {
                        var code = (string)element.Attribute("Code");
                        if (string.IsNullOrEmpty(code))
                            continue;
                        var service = dao.GetByCode(code) ?? dao.Create();
                        foreach (var property in ServiceProperties())
                        {
                            var attribute = element.Attribute(property.Name);
                            if (attribute != null)
                                property.SetValue(service, Parse(attribute.Value, property.PropertyType), null);
                        }
                        count++;
                    }
                    unitOfWork.SaveChanges();
                }
                return "Загружено услуг каталога: " + count;
            });
            return count;
        }

        /// <summary>
        /// Отправляет услуги каталога в ГИС ГМП (ImportCatalog): каждая услуга заменяет у неё
        /// услугу с тем же кодом. false, если отправлять нечего; отказ - ApplicationException.
        /// </summary>
        public bool AddServiceCatalog(List<GISGMPServiceCatalog> services)
        {
            var list = (services ?? new List<GISGMPServiceCatalog>()).Where(x => x != null && !string.IsNullOrWhiteSpace(x.Code)).ToList();
            if (list.Count == 0)
                return false;
            Send(ServiceCatalogKind, Request("ImportCatalog", list.Select(x =>
                new XElement("Service", ServiceProperties().Select(p => Attribute(p.Name, p.GetValue(x, null)))))),
                answer => "Отправлено услуг каталога: " + ((string)answer.Attribute("Count") ?? list.Count.ToString(CultureInfo.InvariantCulture)));
            return true;
        }

        /// <summary>
        /// Запрашивает в ГИС ГМП начисления плательщиков с идентификаторами payerIds (ExportCharges)
        /// и сохраняет те, которых нет в базе (отправленными, с квитированием из ответа и лицом по
        /// идентификатору плательщика). Результат - число новых начислений.
        /// </summary>
        public int RequestCharges(List<string> payerIds)
        {
            int count = 0;
            foreach (var payerId in (payerIds ?? new List<string>()).Where(x => !string.IsNullOrWhiteSpace(x)).Select(x => x.Trim()).Distinct())
            {
                Send(ChargesByPayerKind, Request("ExportCharges", Attribute("PayerIdentifier", payerId)), answer =>
                {
                    int created = 0;
                    using (var unitOfWork = new UnitOfWork())
                    {
                        var chargeDAO = new GISGMPChargeDAO(unitOfWork);
                        var identifiers = new GISGMPPersonIdentifiers(unitOfWork);
                        foreach (var element in answer.Elements("Charge"))
                        {
                            var uin = (string)element.Attribute("SupplierBillID");
                            if (string.IsNullOrEmpty(uin))
                                continue;
                            var charge = chargeDAO.GetByBillSupplierBillID(uin);
                            if (charge == null)
                            {
                                charge = new GISGMPCharge();
                                foreach (var pair in ChargeAttributes)
                                {
                                    var attribute = element.Attribute(pair.Key);
                                    var property = typeof(GISGMPCharge).GetProperty(pair.Value);
                                    if (attribute != null && property != null)
                                        property.SetValue(charge, Parse(attribute.Value, property.PropertyType), null);
                                }
                                if ((string)element.Attribute("Annulled") == "true")
                                    charge.ChangeStatus = "3";
                                charge.ChangeStatus = charge.ChangeStatus ?? "1";
                                charge.IsSended = true;
                                charge.ChangeStatusText = "Загружено из ГИС ГМП";
                                charge.PackageDate = DateTime.Now;
                                charge.Inspector_Id = Current.Inspector_Id;
                                charge.Inspectorate_Id = Current.Inspectorate_Id;
                                charge.Person_Id = identifiers.FindPerson(charge.UnifiedPayerIdentifier);
                                unitOfWork.Add(charge);
                                created++;
                            }
                            foreach (var quittance in element.Elements("Quittance"))
                            {
                                new GISGMPQuittanceDAO(unitOfWork).StoreAnswer(charge, quittance);
                            }
                        }
                        unitOfWork.SaveChanges();
                    }
                    count += created;
                    return "Начисления плательщика " + payerId + ": новых " + created;
                });
            }
            return count;
        }

        /// <summary>Атрибуты начисления в запросе ImportCharge и ответе ExportCharges и свойства GISGMPCharge.</summary>
        private static readonly Dictionary<string, string> ChargeAttributes = new Dictionary<string, string>
        {
            { "SupplierBillID", "BillSupplierBillID" }, { "TotalAmount", "BillTotalAmount" }, { "BillDate", "BillBillDate" },
            { "ValidUntil", "BillValidUntil" }, { "Purpose", "BillBillFor" }, { "KBK", "KBK" }, { "OKTMO", "OKATO" },
            { "ServiceCode", "SrvCode" }, { "PayerIdentifier", "UnifiedPayerIdentifier" }, { "PayerName", "PayerName" },
            { "PayeeINN", "BillSupplierOrgInfoINN" }, { "PayeeKPP", "BillSupplierOrgInfoKPP" }, { "PayeeOGRN", "BillSupplierOrgInfoOGRN" },
            { "PayeeName", "BillSupplierOrgInfoName" }, { "PayeeBankBIK", "BillSupplierOrgInfoAccountBankBIK" },
            { "PayeeBankName", "BillSupplierOrgInfoAccountBankName" }, { "PayeeAccount", "BillSupplierOrgInfoAccountAccount" },
            { "PayeeCorrespondentAccount", "BillSupplierOrgInfoCorrespondentAccountBank" }, { "TreasureBranch", "TreasureBranch" },
            { "BudgetStatus", "BudgetIndexStatus" }, { "BudgetPurpose", "BudgetIndexPurpose" }, { "BudgetTaxPeriod", "BudgetIndexTaxPeriod" },
            { "BudgetTaxDocNumber", "BudgetIndexTaxDocNumber" }, { "BudgetTaxDocDate", "BudgetIndexTaxDocDate" },
            { "BudgetPaymentType", "BudgetIndexPaymentType" }, { "DiscountSize", "DiscountSize" }, { "DiscountDate", "DiscountDate" },
            { "MultiplierSize", "MultiplierSize" }, { "PaymentId", "PaymentTypePaymentIdentificationDataTypeSystemIdentifier" },
            { "Version", "BillVersion" }, { "ChangeStatus", "ChangeStatus" }
        };

        /// <summary>Свойства услуги каталога, которые передаются в ГИС ГМП (все, кроме Id).</summary>
        private static IEnumerable<System.Reflection.PropertyInfo> ServiceProperties()
        {
            return typeof(GISGMPServiceCatalog).GetProperties().Where(x => x.Name != "Id" && x.CanRead && x.CanWrite);
        }

        /// <summary>Значение атрибута ответа как значение свойства типа type.</summary>
        private static object Parse(string value, Type type)
        {
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (string.IsNullOrEmpty(value))
                return target == type && type.IsValueType ? Activator.CreateInstance(type) : (target == typeof(string) ? value : null);
            if (target == typeof(string))
                return value;
            if (target == typeof(bool))
                return value == "1" || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
            if (target == typeof(DateTime))
                return DateTime.Parse(value, CultureInfo.InvariantCulture);
            return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Сохраняет запрос, отправляет его и применяет ответ: apply записывает его в базу
        /// (и фиксирует) и возвращает краткий итог. Ошибка сервиса - ApplicationException.
        /// gisGmpId - идентификатор в ГИС ГМП, о котором запрос (УИН начисления).
        /// </summary>
        public SMEVQuestion Send(string kind, XElement request, Func<XElement, string> apply, string gisGmpId = null)
        {
            return Answer(Ask(kind, request, gisGmpId), request, apply);
        }

        /// <summary>Сохраняет запрос (ещё без ответа); его Id.</summary>
        private static long Ask(string kind, XElement request, string gisGmpId)
        {
            using (var unitOfWork = new UnitOfWork())
            {
                var question = unitOfWork.Add(new SMEVQuestion
                {
                    Kind = kind,
                    Inspector_Id = Current.Inspector_Id,
                    QuestionDate = DateTime.Now,
                    QuestionText = request.ToString(),
                    GisGmpId = gisGmpId
                });
                unitOfWork.SaveChanges();
                return question.Id;
            }
        }

        /// <summary>Отправляет сохранённый запрос и записывает в него ответ (см. Send).</summary>
        private static SMEVQuestion Answer(long questionId, XElement request, Func<XElement, string> apply)
        {
            using (var unitOfWork = new UnitOfWork())
            {
                var question = new SMEVQuestionDAO(unitOfWork).GetById(questionId);
                try
                {
                    var client = new WebClient { Encoding = Encoding.UTF8 };
                    client.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8";
                    var answer = XElement.Parse(client.UploadString(ServiceUrl, request.ToString()));
                    question.ResultText = answer.ToString();
                    if ((string)answer.Attribute("Status") != "OK")
                        throw new ApplicationException((string)answer.Attribute("Message"));
                    question.ShortResultText = apply(answer);
                }
                catch (Exception ex)
                {
                    question.ResultText = ex.GetFullMessage();
                    question.ShortResultText = question.Kind + ": ошибка. " + question.ResultText;
                    throw new ApplicationException(question.ResultText, ex);
                }
                finally
                {
                    question.IsGotResult = true;
                    question.ResultDate = DateTime.Now;
                    unitOfWork.SaveChanges();
                }
                return question;
            }
        }

        public static XElement Request(string kind, params object[] content)
        {
            return new XElement("Request", new XAttribute("Kind", kind), content);
        }

        /// <summary>Атрибут запроса; пустое значение не передаётся.</summary>
        public static XAttribute Attribute(string name, object value)
        {
            if (value == null || value as string == "")
                return null;
            return new XAttribute(name, value is DateTime
                ? ((DateTime)value).ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture)
                : Convert.ToString(value, CultureInfo.InvariantCulture));
        }
    }
}
