using System;
using System.Configuration;
using System.Globalization;
using System.Net;
using System.Text;
using System.Xml.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.DAL.GISGMP;
using IS.DaldeNia.Platform.Common;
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

        /// <summary>
        /// Отправляет начисление; true, когда ГИС ГМП его обработала. Начисление отмечается
        /// отправленным, его статус записывается.
        /// </summary>
        public bool AddCharge(GISGMPCharge charge, Action<int, string> output, out string errorMessage, string comment)
        {
            errorMessage = null;
            output(10, "Отправка начисления");
            try
            {
                Send("ГИС ГМП Начисление", Request("ImportCharge", new XElement("Charge",
                    Attribute("SupplierBillID", charge.BillSupplierBillID),
                    Attribute("TotalAmount", charge.BillTotalAmount),
                    Attribute("BillDate", charge.BillBillDate),
                    Attribute("Purpose", charge.BillBillFor),
                    Attribute("KBK", charge.KBK),
                    Attribute("OKTMO", charge.OKATO),
                    Attribute("PayerIdentifier", charge.UnifiedPayerIdentifier),
                    Attribute("PayerName", charge.PayerName),
                    Attribute("PayeeINN", charge.BillSupplierOrgInfoINN),
                    Attribute("PayeeKPP", charge.BillSupplierOrgInfoKPP),
                    Attribute("PayeeName", charge.BillSupplierOrgInfoName),
                    Attribute("ChangeStatus", charge.ChangeStatus ?? "1"))),
                    answer =>
                    {
                        using (var unitOfWork = new UnitOfWork())
                        {
                            var stored = new GISGMPChargeDAO(unitOfWork).GetById(charge.Id);
                            foreach (var item in new[] { charge, stored })
                            {
                                item.IsSended = true;
                                item.ChangeStatusText = (string)answer.Attribute("ChargeStatus");
                                item.PackageDate = DateTime.Now;
                            }
                            unitOfWork.SaveChanges();
                        }
                        return "Начисление " + charge.BillSupplierBillID + ": " + charge.ChangeStatusText;
                    });
            }
            catch (ApplicationException ex)
            {
                errorMessage = ex.Message;
                output(100, "Ошибка отправки");
                throw;
            }
            output(100, "Начисление обработано");
            return true;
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
                    }
                    return "Возврат " + refund.RefundId + ": " + refund.RefundStatusText;
                });
        }

        /// <summary>
        /// Сохраняет запрос, отправляет его и применяет ответ: apply записывает его в базу
        /// (и фиксирует) и возвращает краткий итог. Ошибка сервиса - ApplicationException.
        /// </summary>
        public SMEVQuestion Send(string kind, XElement request, Func<XElement, string> apply)
        {
            using (var unitOfWork = new UnitOfWork())
            {
                var question = unitOfWork.Add(new SMEVQuestion
                {
                    Kind = kind,
                    Inspector_Id = Current.Inspector_Id,
                    QuestionDate = DateTime.Now,
                    QuestionText = request.ToString()
                });
                unitOfWork.SaveChanges();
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
                    question.ShortResultText = kind + ": ошибка. " + question.ResultText;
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
