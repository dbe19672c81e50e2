// Stand-in for GIS GMP as reached through SMEV3: what it holds (charges, payments, refunds,
// service catalog, quittances made by hand) in one XML file, and the answer to each kind of
// request worked out from it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace GisGmpService
{
    /// <summary>
    /// Keeps charges, payments, refunds, catalog services and hand-made Match records as child
    /// elements of one XML root. The root is loaded from the file when it exists, and the file is
    /// rewritten whole after each import or annulment that succeeds. Handle runs every request
    /// under one lock and dispatches on its Kind attribute. Any RequestException becomes an Error
    /// response. Which payments are matched with a charge is not stored as a status: it is worked
    /// out on each query from the payment's own SupplierBillID together with the Match records, and
    /// the quittance status and residue follow from that.
    /// </summary>
    internal sealed class Store
    {
        public const string DateFormat = "yyyy-MM-dd'T'HH:mm:ss";

        private readonly string path;
        private readonly XElement root;
        private readonly object sync = new object();
        private readonly Random random = new Random();

        public Store(string path)
        {
            this.path = path;
            root = File.Exists(path) ? XElement.Load(path) : new XElement("GisGmp");
            foreach (string name in new[] { "Charges", "Payments", "Refunds", "Services", "Quittances" })
            {
                if (root.Element(name) == null)
                {
                    root.Add(new XElement(name));
                }
            }
        }

        private XElement Charges { get { return root.Element("Charges"); } }
        private XElement Payments { get { return root.Element("Payments"); } }
        private XElement Refunds { get { return root.Element("Refunds"); } }
        private XElement Services { get { return root.Element("Services"); } }

        // Quittances made by hand: one Match per charge and payment (PaymentId) or per charge
        // matched without a payment (WithoutPayment="true"); a cancelled one is Annulled="true".
        // An annulled Match of a payment that carries the charge's own UIN keeps that payment
        // from being matched with the charge by its UIN again.
        private XElement Quittances { get { return root.Element("Quittances"); } }

        public XElement Handle(XElement request)
        {
            lock (sync)
            {
                try
                {
                    string kind = (string)request.Attribute("Kind");
                    switch (kind)
                    {
                        case "ServiceVersion": return Ok(new XAttribute("Version", "2.0"));
                        case "ImportCharge": return ImportCharge(request);
                        case "FindChargeByResolution": return FindChargeByResolution(request);
                        case "ImportPayment": return ImportPayment(request);
                        case "ExportPayments": return ExportPayments(request);
                        case "ExportCharges":
                            return Ok(Match(Charges, request, "SupplierBillID", "PayerIdentifier")
                                .Select(c => WithQuittance(c, (string)c.Attribute("SupplierBillID"))));
                        case "ExportQuittances": return ExportQuittances(request);
                        case "ImportQuittance": return ImportQuittance(request);
                        case "ImportQuittanceWithoutPayment": return ImportQuittanceWithoutPayment(request);
                        case "AnnulQuittance": return AnnulQuittance(request);
                        case "ImportRefund": return ImportRefund(request);
                        case "ExportRefunds": return Ok(Match(Refunds, request, "RefundId", "PaymentId").Select(r => new XElement(r)));
                        case "ImportCatalog": return ImportCatalog(request);
                        case "ExportCatalog": return Ok(Services.Elements().Select(s => new XElement(s)));
                        default: throw new RequestException("Неизвестный вид запроса: " + kind);
                    }
                }
                catch (RequestException ex)
                {
                    return Error(ex.Message);
                }
            }
        }

        public static XElement Error(string message)
        {
            return new XElement("Response", new XAttribute("Status", "Error"), new XAttribute("Message", message));
        }

        private static XElement Ok(params object[] content)
        {
            return new XElement("Response", new XAttribute("Status", "OK"), content);
        }

        private XElement ImportCharge(XElement request)
        {
            XElement charge = Child(request, "Charge");
            string uin = Required(charge, "SupplierBillID");
            XElement held = Find(Charges, "SupplierBillID", uin);
            string status;
            switch ((string)charge.Attribute("ChangeStatus") ?? "1")
            {
                case "1":
                    Amount(charge, "TotalAmount");
                    held?.Remove();
                    Charges.Add(new XElement(charge));
                    status = "Принято";
                    break;
                case "2":
                case "4":
                    // A change (2) carries the whole charge and replaces the held one; an annulled
                    // charge takes no change until it is restored (4), which is a change as well.
                    NeedHeld(held);
                    bool annulled = (string)held.Attribute("Annulled") == "true";
                    if ((string)charge.Attribute("ChangeStatus") == "2" && annulled)
                    {
                        throw new RequestException("Начисление аннулировано: " + uin);
                    }
                    if ((string)charge.Attribute("ChangeStatus") == "4" && !annulled)
                    {
                        throw new RequestException("Начисление не аннулировано: " + uin);
                    }
                    if (charge.Attribute("TotalAmount") != null)
                    {
                        Amount(charge, "TotalAmount");
                    }
                    held.ReplaceAttributes(charge.Attributes());
                    status = annulled ? "Деаннулировано" : "Изменено";
                    break;
                case "3":
                    NeedHeld(held);
                    held.SetAttributeValue("ChangeStatus", "3");
                    held.SetAttributeValue("Annulled", "true");
                    status = "Аннулировано";
                    break;
                default:
                    throw new RequestException("Неверный ChangeStatus");
            }
            Save();
            return Ok(new XAttribute("SupplierBillID", uin), new XAttribute("ChargeStatus", status));
        }

        // The UIN of a held, not annulled charge for the resolution (serie and number, and the
        // payee's INN when given); no SupplierBillID when there is none.
        private XElement FindChargeByResolution(XElement request)
        {
            string serie = Required(request, "ResolutionSerie");
            string number = Required(request, "ResolutionNumber");
            string inn = (string)request.Attribute("PayeeINN");
            XElement charge = Charges.Elements().FirstOrDefault(c => (string)c.Attribute("ResolutionSerie") == serie
                && (string)c.Attribute("ResolutionNumber") == number && (string)c.Attribute("Annulled") != "true"
                && (string.IsNullOrEmpty(inn) || (string)c.Attribute("PayeeINN") == inn));
            return charge == null ? Ok() : Ok(new XAttribute("SupplierBillID", (string)charge.Attribute("SupplierBillID")));
        }

        private XElement ImportPayment(XElement request)
        {
            var payment = new XElement(Child(request, "Payment"));
            Amount(payment, "Amount");
            string id = (string)payment.Attribute("PaymentId");
            if (string.IsNullOrEmpty(id))
            {
                do
                {
                    id = "1" + string.Concat(Enumerable.Range(0, 24).Select(i => random.Next(10).ToString()));
                }
                while (Find(Payments, "PaymentId", id) != null);
                payment.SetAttributeValue("PaymentId", id);
            }
            else if (Find(Payments, "PaymentId", id) != null)
            {
                throw new RequestException("Платеж с таким УИП уже загружен: " + id);
            }
            if (string.IsNullOrEmpty((string)payment.Attribute("PaymentDate")))
            {
                payment.SetAttributeValue("PaymentDate", Now());
            }
            Date(payment, "PaymentDate");
            payment.SetAttributeValue("ReceivedDate", Now());
            Payments.Add(payment);
            Save();
            return Ok(new XAttribute("PaymentId", id));
        }

        // Payments by UIP, payer (or payers: Payer elements with an Identifier) or period; by a
        // charge's UIN, the payments matched with that charge (by the UIN or by hand) and then the
        // charge's own quittance, when it is held.
        private XElement ExportPayments(XElement request)
        {
            DateTime? from = Date(request, "From");
            DateTime? to = Date(request, "To");
            string uin = (string)request.Attribute("SupplierBillID");
            IEnumerable<XElement> payments = Match(Payments, request, "PaymentId", "PayerIdentifier");
            var payers = new HashSet<string>(request.Elements("Payer").Select(e => (string)e.Attribute("Identifier")));
            if (payers.Count > 0)
            {
                payments = payments.Where(p => payers.Contains((string)p.Attribute("PayerIdentifier")));
            }
            if (!string.IsNullOrEmpty(uin))
            {
                var matched = new HashSet<XElement>(Matched(uin));
                payments = payments.Where(matched.Contains);
            }
            var content = new List<XElement>(payments
                .Where(p => InWindow(p, from, to))
                .OrderBy(p => Date(p, "PaymentDate"))
                .Select(p => WithQuittance(p, ChargeOf(p) ?? (string)p.Attribute("SupplierBillID"))));
            XElement charge = string.IsNullOrEmpty(uin) ? null : Find(Charges, "SupplierBillID", uin);
            if (charge != null)
            {
                content.Add(Quittance(charge));
            }
            return Ok(content);
        }

        // Quittances of a charge (by UIN), of the charges of some payers (Payer elements with an
        // Identifier) or of the charges paid in a period.
        private XElement ExportQuittances(XElement request)
        {
            var payers = new HashSet<string>(request.Elements("Payer").Select(e => (string)e.Attribute("Identifier"))
                .Where(x => !string.IsNullOrEmpty(x)));
            if (payers.Count > 0)
            {
                return Ok(Charges.Elements().Where(c => payers.Contains((string)c.Attribute("PayerIdentifier"))).Select(Quittance));
            }
            string uin = (string)request.Attribute("SupplierBillID");
            if (!string.IsNullOrEmpty(uin))
            {
                XElement charge = Find(Charges, "SupplierBillID", uin);
                NeedHeld(charge);
                return Ok(Quittance(charge));
            }
            DateTime? from = Date(request, "From");
            DateTime? to = Date(request, "To");
            if (from == null && to == null)
            {
                throw new RequestException("Не задан УИН или период");
            }
            var uins = new HashSet<string>(Payments.Elements().Where(p => InWindow(p, from, to))
                .Select(p => ChargeOf(p) ?? (string)p.Attribute("SupplierBillID")));
            return Ok(Charges.Elements().Where(c => uins.Contains((string)c.Attribute("SupplierBillID"))).Select(Quittance));
        }

        // A charge matched by hand with payments (Payment elements with a PaymentId); a payment
        // whose own UIN is another's may be matched, unless that other charge holds it already.
        private XElement ImportQuittance(XElement request)
        {
            string uin = Required(request, "SupplierBillID");
            XElement charge = HeldInForce(uin);
            List<string> ids = request.Elements("Payment").Select(e => Required(e, "PaymentId")).Distinct().ToList();
            if (ids.Count == 0)
            {
                throw new RequestException("Нет элементов Payment");
            }
            if (Matches(uin).Any(m => (string)m.Attribute("WithoutPayment") == "true"))
            {
                throw new RequestException("Начисление сквитировано без платежа: " + uin);
            }
            if (Paid(uin) > 0 && Residue(charge) <= 0)
            {
                throw new RequestException("Начисление уже сквитировано: " + uin);
            }
            List<XElement> matched = Matched(uin);
            foreach (string id in ids)
            {
                XElement payment = Find(Payments, "PaymentId", id);
                if (payment == null)
                {
                    throw new RequestException("Платеж не найден: " + id);
                }
                if (matched.Contains(payment))
                {
                    throw new RequestException("Платеж " + id + " уже сквитирован с начислением " + uin);
                }
                string other = ChargeOf(payment);
                if (other != null && Find(Charges, "SupplierBillID", other) != null)
                {
                    throw new RequestException("Платеж " + id + " сквитирован с начислением " + other + ". Сначала отмените то квитирование");
                }
            }
            foreach (string id in ids)
            {
                Quittances.Add(new XElement("Match", new XAttribute("SupplierBillID", uin), new XAttribute("PaymentId", id),
                    new XAttribute("Date", Now())));
            }
            Save();
            return Ok(Quittance(charge));
        }

        // A charge with no payments matched by hand without one: nothing is left to pay.
        private XElement ImportQuittanceWithoutPayment(XElement request)
        {
            string uin = Required(request, "SupplierBillID");
            XElement charge = HeldInForce(uin);
            if ((string)Quittance(charge).Attribute("Status") != "Не сквитировано")
            {
                throw new RequestException("Начисление уже сквитировано: " + uin);
            }
            Quittances.Add(new XElement("Match", new XAttribute("SupplierBillID", uin), new XAttribute("WithoutPayment", "true"),
                new XAttribute("Date", Now())));
            Save();
            return Ok(Quittance(charge));
        }

        // Cancels the quittance of a charge with the given payments (Payment elements), or the
        // whole of it (every payment, or the match without a payment) when none is given.
        private XElement AnnulQuittance(XElement request)
        {
            string uin = Required(request, "SupplierBillID");
            XElement charge = Find(Charges, "SupplierBillID", uin);
            NeedHeld(charge);
            List<XElement> matched = Matched(uin);
            List<string> ids = request.Elements("Payment").Select(e => Required(e, "PaymentId")).Distinct().ToList();
            List<XElement> byHand = Matches(uin).ToList();
            if (ids.Count == 0)
            {
                if (matched.Count == 0 && byHand.Count == 0)
                {
                    throw new RequestException("Начисление не сквитировано: " + uin);
                }
                ids = matched.Select(p => (string)p.Attribute("PaymentId")).ToList();
                foreach (XElement match in byHand.Where(m => m.Attribute("PaymentId") == null))
                {
                    Annul(match);
                }
            }
            foreach (string id in ids)
            {
                if (!matched.Any(p => (string)p.Attribute("PaymentId") == id))
                {
                    throw new RequestException("Платеж " + id + " не сквитирован с начислением " + uin);
                }
            }
            foreach (string id in ids)
            {
                XElement match = byHand.FirstOrDefault(m => (string)m.Attribute("PaymentId") == id);
                if (match == null)
                {
                    // Matched by its UIN: the annulled record keeps it from being matched again.
                    match = new XElement("Match", new XAttribute("SupplierBillID", uin), new XAttribute("PaymentId", id));
                    Quittances.Add(match);
                }
                Annul(match);
            }
            Save();
            return Ok(Quittance(charge));
        }

        private static void Annul(XElement match)
        {
            match.SetAttributeValue("Annulled", "true");
            match.SetAttributeValue("AnnulDate", Now());
        }

        // A held charge that is not annulled.
        private XElement HeldInForce(string uin)
        {
            XElement charge = Find(Charges, "SupplierBillID", uin);
            NeedHeld(charge);
            if ((string)charge.Attribute("Annulled") == "true")
            {
                throw new RequestException("Начисление аннулировано: " + uin);
            }
            return charge;
        }

        // Quittances made by hand for the charge that are in force.
        private IEnumerable<XElement> Matches(string uin)
        {
            return Quittances.Elements("Match").Where(m => (string)m.Attribute("SupplierBillID") == uin && (string)m.Attribute("Annulled") != "true");
        }

        // Payments matched with the charge: by hand, and by its UIN unless that match was
        // cancelled or the payment is matched by hand with another charge.
        private List<XElement> Matched(string uin)
        {
            var byHand = new HashSet<string>(Matches(uin).Select(m => (string)m.Attribute("PaymentId")).Where(x => x != null));
            var recorded = new HashSet<string>(Quittances.Elements("Match").Where(m => (string)m.Attribute("SupplierBillID") == uin
                || (string)m.Attribute("Annulled") != "true").Select(m => (string)m.Attribute("PaymentId")).Where(x => x != null));
            return Payments.Elements().Where(p => byHand.Contains((string)p.Attribute("PaymentId"))
                || ((string)p.Attribute("SupplierBillID") == uin && !recorded.Contains((string)p.Attribute("PaymentId")))).ToList();
        }

        // UIN of the charge the payment is matched with: by hand, else its own UIN unless that
        // match was cancelled; null when it is matched with none.
        private string ChargeOf(XElement payment)
        {
            string id = (string)payment.Attribute("PaymentId");
            XElement match = Quittances.Elements("Match").FirstOrDefault(m => (string)m.Attribute("PaymentId") == id && (string)m.Attribute("Annulled") != "true");
            if (match != null)
            {
                return (string)match.Attribute("SupplierBillID");
            }
            string uin = (string)payment.Attribute("SupplierBillID");
            bool cancelled = Quittances.Elements("Match").Any(m => (string)m.Attribute("PaymentId") == id && (string)m.Attribute("SupplierBillID") == uin);
            return cancelled || string.IsNullOrEmpty(uin) ? null : uin;
        }

        private long Paid(string uin)
        {
            return Matched(uin).Sum(p => Amount(p, "Amount"));
        }

        // What is left to pay: the charge's amount less the matched payments; nothing after a
        // quittance without a payment.
        private long Residue(XElement charge)
        {
            string uin = (string)charge.Attribute("SupplierBillID");
            return Matches(uin).Any(m => (string)m.Attribute("WithoutPayment") == "true") ? 0 : Amount(charge, "TotalAmount") - Paid(uin);
        }

        private XElement ImportRefund(XElement request)
        {
            var refund = new XElement(Child(request, "Refund"));
            string id = Required(refund, "RefundId");
            string paymentId = Required(refund, "PaymentId");
            long amount = Amount(refund, "Amount");
            XElement payment = Find(Payments, "PaymentId", paymentId);
            if (payment == null)
            {
                throw new RequestException("Платеж не найден: " + paymentId);
            }
            // A refund sent again under its RefundId is a change (ChangeStatus 2, 4) or an
            // annulment (3) of the held one; annulled refunds return nothing.
            XElement held = Find(Refunds, "RefundId", id);
            string status = (string)refund.Attribute("ChangeStatus") == "3" ? "Аннулировано" : held == null ? "Принято" : "Изменено";
            long refunded = Refunds.Elements().Where(r => r != held && (string)r.Attribute("PaymentId") == paymentId
                && (string)r.Attribute("Status") != "Аннулировано").Sum(r => Amount(r, "Amount"));
            if (status != "Аннулировано" && refunded + amount > Amount(payment, "Amount"))
            {
                throw new RequestException("Сумма возврата превышает сумму платежа");
            }
            held?.Remove();
            refund.SetAttributeValue("Status", status);
            Refunds.Add(refund);
            Save();
            return Ok(new XAttribute("RefundId", id), new XAttribute("RefundStatus", status));
        }

        private XElement ImportCatalog(XElement request)
        {
            List<XElement> services = request.Elements("Service").ToList();
            if (services.Count == 0)
            {
                throw new RequestException("Нет элементов Service");
            }
            foreach (XElement service in services)
            {
                string code = Required(service, "Code");
                Find(Services, "Code", code)?.Remove();
                if ((string)service.Attribute("Delete") != "true")
                {
                    Services.Add(new XElement(service));
                }
            }
            Save();
            return Ok(new XAttribute("Count", services.Count));
        }

        // Quittance of a held charge from the payments matched with it (by its UIN or by hand):
        // paid in full by hand is "forced", a match without a payment leaves nothing to pay.
        private XElement Quittance(XElement charge)
        {
            string uin = (string)charge.Attribute("SupplierBillID");
            List<XElement> paid = Matched(uin);
            long sum = paid.Sum(p => Amount(p, "Amount"));
            long residue = Residue(charge);
            bool withoutPayment = Matches(uin).Any(m => (string)m.Attribute("WithoutPayment") == "true");
            bool byHand = Matches(uin).Any(m => m.Attribute("PaymentId") != null);
            string status = (string)charge.Attribute("Annulled") == "true" ? "Аннулировано"
                : withoutPayment ? "Сквитировано с отсутствующим в системе платежом"
                : sum == 0 ? "Не сквитировано"
                : residue > 0 ? "Предварительно сквитировано"
                : byHand ? "Принудительно сквитировано по инициативе АН/ГАН с платежом"
                : "Сквитировано";
            return new XElement("Quittance", new XAttribute("SupplierBillID", uin), new XAttribute("Status", status),
                new XAttribute("Residue", residue), new XAttribute("PaymentIds", string.Join(",", paid.Select(p => (string)p.Attribute("PaymentId")))));
        }

        private XElement WithQuittance(XElement element, string uin)
        {
            XElement charge = string.IsNullOrEmpty(uin) ? null : Find(Charges, "SupplierBillID", uin);
            XElement quittance = charge != null ? Quittance(charge)
                : new XElement("Quittance", new XAttribute("Status", "Не сквитировано"), new XAttribute("SupplierBillID", uin ?? ""), new XAttribute("Residue", 0));
            var copy = new XElement(element);
            copy.Add(quittance);
            return copy;
        }

        // Held elements whose attributes equal every named filter attribute the request gives.
        private static IEnumerable<XElement> Match(XElement collection, XElement request, params string[] keys)
        {
            IEnumerable<XElement> result = collection.Elements();
            foreach (string key in keys)
            {
                string value = (string)request.Attribute(key);
                if (!string.IsNullOrEmpty(value))
                {
                    result = result.Where(e => (string)e.Attribute(key) == value);
                }
            }
            return result.ToList();
        }

        // First held element whose attribute key equals value.
        private static XElement Find(XElement collection, string key, string value)
        {
            return collection.Elements().FirstOrDefault(e => (string)e.Attribute(key) == value);
        }

        private static bool InWindow(XElement payment, DateTime? from, DateTime? to)
        {
            DateTime? date = Date(payment, "PaymentDate");
            return (from == null || date >= from) && (to == null || date < to);
        }

        private static XElement Child(XElement request, string name)
        {
            return request.Element(name) ?? throw new RequestException("Нет элемента " + name);
        }

        private static string Required(XElement element, string name)
        {
            string value = (string)element.Attribute(name);
            if (string.IsNullOrEmpty(value))
            {
                throw new RequestException("Не задан " + name);
            }
            return value;
        }

        private static void NeedHeld(XElement charge)
        {
            if (charge == null)
            {
                throw new RequestException("Начисление не найдено");
            }
        }

        private static long Amount(XElement element, string name)
        {
            long value;
            if (!long.TryParse(Required(element, name), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
            {
                throw new RequestException("Неверная сумма " + name);
            }
            return value;
        }

        // Null when the attribute is absent or empty.
        private static DateTime? Date(XElement element, string name)
        {
            string text = (string)element.Attribute(name);
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            DateTime value;
            if (!DateTime.TryParseExact(text, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out value)
                && !DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out value))
            {
                throw new RequestException("Неверная дата " + name);
            }
            return value;
        }

        private static string Now()
        {
            return DateTime.Now.ToString(DateFormat, CultureInfo.InvariantCulture);
        }

        private void Save()
        {
            root.Save(path);
        }

        private sealed class RequestException : Exception
        {
            public RequestException(string message) : base(message)
            {
            }
        }
    }
}
