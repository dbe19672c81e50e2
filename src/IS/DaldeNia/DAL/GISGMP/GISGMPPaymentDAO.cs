using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.DAL.SMEV;

namespace IS.DaldeNia.DAL.GISGMP
{
    public class GISGMPPaymentDAO : AbstractDAO<GISGMPPayment>
    {
        private static readonly string[] QuittanceStatuses = { "Сквитировано", "Предварительно сквитировано", "Не сквитировано" };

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

        /// <summary>
        /// Отправляет запрос платежей и сохраняет ответ: новые платежи, их связь с начислениями
        /// по УИН и (если loadQuittances) квитанции со статусом и остатком начисления.
        /// </summary>
        public string LoadFromGisGmp(string kind, XElement request, long? importDataId, bool loadQuittances, out List<GISGMPCharge> charges,
            out List<GISGMPQuittance> quittances, out List<GISGMPPayment> payments, out int countNewPayments)
        {
            var loadedCharges = new List<GISGMPCharge>();
            var loadedQuittances = new List<GISGMPQuittance>();
            var loadedPayments = new List<GISGMPPayment>();
            int countNew = 0;
            var question = new SMEVAgent().Send(kind, request, answer =>
            {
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
                    var charge = ChargeByUin(payment.PaymentTypeSupplierBillID);
                    if (charge != null)
                    {
                        payment.GISGMPCharge_Id = charge.Id;
                        payment.Person_Id = charge.Person_Id;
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
                        var quittance = UnitOfWork.Query<GISGMPQuittance>("SELECT * FROM GISGMPQuittance WHERE GISGMPCharge_Id = @Id", new { charge.Id }).FirstOrDefault()
                            ?? UnitOfWork.Add(new GISGMPQuittance { GISGMPCharge_Id = charge.Id, SupplierBillID = charge.BillSupplierBillID });
                        quittance.Status = (string)element.Attribute("Status");
                        quittance.Residue = (long?)element.Attribute("Residue");
                        quittance.PaymentIdentificationDataPaymentIdentificationDataTypeSystemIdentifier = (string)element.Attribute("PaymentIds");
                        quittance.Annulment = quittance.Status == "Аннулировано";
                        quittance.LoadDate = DateTime.Now;
                        charge.QuittanceStatus = (byte?)(Array.IndexOf(QuittanceStatuses, quittance.Status) + 1);
                        charge.DutyResidueSum = quittance.Residue / 100m;
                        if (!loadedQuittances.Contains(quittance))
                            loadedQuittances.Add(quittance);
                    }
                }
                UnitOfWork.SaveChanges();
                return string.Format("Загружено {0} платежей и {1} квитанций. Новых платежей: {2}",
                    loadedPayments.Count, loadedQuittances.Count, countNew);
            });
            charges = loadedCharges;
            quittances = loadedQuittances;
            payments = loadedPayments;
            countNewPayments = countNew;
            return question.ShortResultText;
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
