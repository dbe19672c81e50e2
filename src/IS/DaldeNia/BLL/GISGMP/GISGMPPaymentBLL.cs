/*
 * Loads payments from GIS GMP in three ways: by payment id (УИП), by identity document, or by
 * charge UIN. The first two go through Load. It sends an ExportPayments request built by SMEVAgent
 * and has GISGMPPaymentDAO store the answer under the import journal entry. It then writes the
 * returned note onto that entry. Loading by charge either stores the answer now on the shared unit
 * of work or, when the answer comes later, registers a callback that stores it. Both paths pass
 * the returned charges to MarkEpguPaid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IS.Core.Data;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.DAL.GISGMP;
using IS.DaldeNia.DAL.SMEV;
using IS.DaldeNia.Platform.BLL;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.BLL.GISGMP
{
    /// <summary>Загрузка платежей из ГИС ГМП в ручном режиме с записью итога в журнал импорта.</summary>
    public class GISGMPPaymentBLL
    {
        /// <summary>
        /// Shared with the caller, and used for immediate loads and import journal updates. The
        /// deferred callback never touches it.
        /// </summary>
        private readonly UnitOfWork _unitOfWork;

        public GISGMPPaymentBLL(UserRights userRights, UnitOfWork unitOfWork, RegionOptionDAO regionOptionDAO)
        {
            _unitOfWork = unitOfWork;
        }

        /// <summary>Загружает платёж по УИП.</summary>
        public ResultSave LoadGISGMPPaymentByPayment(long importDataId, string paymentId)
        {
            // A blank УИП gets a message and no request is sent; otherwise the value is trimmed
            // before it is used as the filter.
            if (string.IsNullOrWhiteSpace(paymentId))
                return new ResultSave { Message = "Не указан УИП." };
            return Load(importDataId, "ГИС ГМП Платежи(УИП)", "PaymentId", paymentId.Trim());
        }

        /// <summary>Загружает платежи плательщика по документу, удостоверяющему личность.</summary>
        public ResultSave LoadGISGMPPaymentByIdentityDocument(long importDataId, string documentNumber, string documentTypeCode)
        {
            string gisGmpCode;
            // Only letters and digits are kept, so "45 06 123456" becomes "4506123456". Input with
            // none of them stops at the next check.
            var number = new string((documentNumber ?? "").Where(char.IsLetterOrDigit).ToArray());
            if (number.Length == 0)
                return new ResultSave { Message = "Не указан номер документа." };
            // documentTypeCode must parse as an int, or int.Parse throws. With code 21 (mapped to
            // "01") and number "4506123456", the payer identifier is "1", "01", ten zeros, the
            // number, then "643". The country code is fixed to 643 here.
            if (!GISGMPHelper.GisGmpDocumentCodeByIdentityDocCode.TryGetValue(int.Parse(documentTypeCode), out gisGmpCode))
                return new ResultSave { Message = "Вид документа не используется в ГИС ГМП." };
            // Идентификатор физического лица: 1, код документа, номер (20 знаков), код страны.
            return Load(importDataId, "ГИС ГМП Платежи(ДУЛ)", "PayerIdentifier", "1" + gisGmpCode + number.PadLeft(20, '0') + "643");
        }

        /// <summary>
        /// Загружает из ГИС ГМП платежи, сквитированные с начислением с УИН billSupplierBillId (по
        /// его УИН или вручную), и (loadQuittances) его квитирование; без loadPayments - только
        /// квитирование. Начисление по заявлению ЕПГУ, не дошедшему до конечного статуса
        /// (isEndStatus false), отмечает оплату заявления, когда оно сквитировано. По версии 2.1
        /// ответ записывается позже, и списки пусты.
        /// </summary>
        /// <param name="beginDate">Начало периода платежей (null - без него).</param>
        /// <param name="endDate">Конец периода платежей (null - без него).</param>
        public void LoadGISGMPPaymentByCharge(DateTime? beginDate, DateTime? endDate, string billSupplierBillId, bool isEndStatus,
            out List<GISGMPQuittance> quittances, out List<GISGMPPayment> payments, out int countNewPayments,
            bool? loadPayments, bool? loadQuittances, string comment = null)
        {
            // A missing UIN throws instead of returning a message, unlike the other load methods.
            if (string.IsNullOrWhiteSpace(billSupplierBillId))
                throw new ApplicationException("У начисления нет УИН.");
            // Only loadPayments == false asks for quittances alone (ExportQuittances); null or
            // true asks for payments. Null dates leave a period end unbounded.
            var request = SMEVAgent.Request(loadPayments == false ? "ExportQuittances" : "ExportPayments",
                SMEVAgent.Attribute("SupplierBillID", billSupplierBillId), SMEVAgent.Attribute("From", beginDate), SMEVAgent.Attribute("To", endDate));
            // On the deferred path, nothing is stored during this call.
            if (SMEVAgent.IsAnswerLater())
            {
                // The callback opens and disposes its own unit of work instead of using the
                // instance one. Its returned note goes back to SendLater, and the UIN is passed as
                // the last argument.
                new SMEVAgent().SendLater(Kind, request, answer =>
                {
                    using (var unitOfWork = new UnitOfWork())
                    {
                        var laterDAO = new GISGMPPaymentDAO(unitOfWork);
                        List<GISGMPCharge> laterCharges;
                        List<GISGMPQuittance> laterQuittances;
                        List<GISGMPPayment> laterPayments;
                        int laterNew;
                        // A null loadQuittances counts as true, so quittances are stored unless
                        // they are explicitly turned off.
                        var note = laterDAO.Store(answer, null, loadQuittances != false,
                            out laterCharges, out laterQuittances, out laterPayments, out laterNew);
                        MarkEpguPaid(laterDAO, laterCharges, comment, isEndStatus);
                        return note;
                    }
                }, billSupplierBillId);
                // Callers receive empty lists and zero new payments on this path. The real results
                // are stored by the callback.
                quittances = new List<GISGMPQuittance>();
                payments = new List<GISGMPPayment>();
                countNewPayments = 0;
                return;
            }
            var dao = new GISGMPPaymentDAO(_unitOfWork);
            List<GISGMPCharge> charges;
            // No import journal entry is linked here (null id), unlike Load.
            dao.LoadFromGisGmp(Kind, request, null, loadQuittances != false, out charges, out quittances, out payments, out countNewPayments);
            MarkEpguPaid(dao, charges, comment, isEndStatus);
        }

        /// <summary>Вид запроса платежей по начислению.</summary>
        private const string Kind = "ГИС ГМП Платежи(УИН)";

        /// <summary>
        /// Runs the EPGU payment check once for each returned charge, passing the same comment and
        /// end-status flag. An empty list does nothing.
        /// </summary>
        private static void MarkEpguPaid(GISGMPPaymentDAO dao, List<GISGMPCharge> charges, string comment, bool isEndStatus)
        {
            foreach (var charge in charges)
            {
                dao.CheckLoadPaymentByPeriodForEPGU(charge, comment, isEndStatus);
            }
        }

        /// <summary>
        /// Quittances are always loaded here (true). The answer is tied to importDataId.
        /// </summary>
        private ResultSave Load(long importDataId, string kind, string filter, string value)
        {
            List<GISGMPCharge> charges;
            List<GISGMPQuittance> quittances;
            List<GISGMPPayment> payments;
            int countNew;
            var note = new GISGMPPaymentDAO(_unitOfWork).LoadFromGisGmp(kind, SMEVAgent.Request("ExportPayments", SMEVAgent.Attribute(filter, value)),
                importDataId, true, out charges, out quittances, out payments, out countNew);
            var importData = new AbstractDAO<ImportData>(_unitOfWork).GetById(importDataId);
            importData.Note = note;
            // The result always reports a save with the import entry id, whatever the stored note
            // says.
            _unitOfWork.SaveChanges();
            return new ResultSave { IsSaved = true, ItemId = importDataId };
        }
    }
}
