using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraEditors;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.DAL.GISGMP;
using IS.DaldeNia.DAL.SMEV;
using IS.DaldeNia.UI.Common.WinControls;
using IS.DaldeNia.UI.GISGMP.WinForms;
using Xunit;
using static GISGMP.Tests.Ui;

namespace GISGMP.Tests
{
    /// <summary>A charge sent through the real forms, paid at the stand-in and loaded back by each load dialog.</summary>
    public class GisGmpTests : IClassFixture<GisGmp>
    {
        /// <summary>
        /// The payer identifier is "1", "01", the document number 4510123456 padded to 20 digits,
        /// and "643". The identity document test types that same number.
        /// </summary>
        private const string Payer = "10100000000004510123456643";
        private readonly GisGmp _gisGmp;

        public GisGmpTests(GisGmp gisGmp)
        {
            _gisGmp = gisGmp;
            // The fixture outlives each test instance, so its message list is emptied per test.
            _gisGmp.Messages.Clear();
        }

        /// <summary>A charge row as the charge screen stores it, sent through SendChargeProgressForm.</summary>
        private GISGMPCharge SendCharge(string uin, long amount, string pguId = null)
        {
            // Person 7 is the payer that the stored payment is later expected to point to. A null
            // pguId leaves the charge without a statement to update.
            _gisGmp.Sql("INSERT INTO GISGMPCharge (Person_Id, Inspector_Id, Inspectorate_Id, BillSupplierBillID, BillBillDate, BillBillFor, BillTotalAmount,"
                + " KBK, OKATO, UnifiedPayerIdentifier, PayerName, PguId, ChangeStatus) VALUES (7, 1, 1, @uin, '2026-12-01 10:00:00.000', 'Госпошлина', @amount,"
                + " '18610807000000000110', '45000000', @Payer, 'Петров П. П.', @pguId, '1')", new { uin, amount, Payer, pguId });
            using (var unitOfWork = new UnitOfWork())
            {
                // Single throws if the UIN is present more than once, which is another reason each
                // test needs its own UIN.
                var charge = unitOfWork.Query<GISGMPCharge>("SELECT * FROM GISGMPCharge WHERE BillSupplierBillID = @uin", new { uin }).Single();
                var form = new SendChargeProgressForm(charge, GISGMPChargeDAO.SetStatusWaitForPayment, "2.0");
                // Closing from Shown ends ShowDialog. The caller's asserts show that by then the
                // charge was sent and IsSended was set on this same object.
                form.Shown += (sender, e) => form.Close();
                form.ShowDialog();
                // The charge is returned after its UnitOfWork is disposed; callers only read its
                // fields.
                return charge;
            }
        }

        [Fact]
        public void ASentChargeIsHeldByGisGmpMarkedSentAndItsStatementWaitsForPayment()
        {
            // The statement starts at status 2 and must be at 8 once the charge carrying its PguId
            // is sent, the change SetStatusWaitForPayment is passed for.
            _gisGmp.Sql("INSERT INTO EPGUStatement (PguId, Status) VALUES ('PGU-1', 2)");

            var charge = SendCharge("18810000000000000101", 150000, "PGU-1");

            Assert.True(charge.IsSended);
            Assert.Equal(1L, _gisGmp.Scalar("SELECT IsSended FROM GISGMPCharge WHERE Id = @Id", new { charge.Id }));
            Assert.Equal("Принято", _gisGmp.Scalar("SELECT ChangeStatusText FROM GISGMPCharge WHERE Id = @Id", new { charge.Id }));
            Assert.Contains("TotalAmount=\"150000\"", _gisGmp.Held("ExportCharges", "SupplierBillID", "18810000000000000101"));
            Assert.Equal(8L, _gisGmp.Scalar("SELECT Status FROM EPGUStatement WHERE PguId = 'PGU-1'"));
            Assert.Equal("Начисление 18810000000000000101: Принято",
                _gisGmp.Scalar("SELECT ShortResultText FROM SMEVQuestion WHERE Kind = 'ГИС ГМП Начисление' ORDER BY Id DESC LIMIT 1"));
        }

        /// <summary>Shows the form, and once it is shown fills it and presses its button.</summary>
        private static DialogResult Run(Form form, Func<DialogResult> show, Action fill, string button)
        {
            form.Shown += (sender, e) =>
            {
                fill();
                // Any button name other than "btnOk" selects the OK of editFormButtonsControl;
                // callers pass that control's name.
                var ok = button == "btnOk" ? Find<SimpleButton>(form, "btnOk") : Find<EditFormButtonsControl>(form, "editFormButtonsControl").btnOk;
                // As a person does: the button takes the focus, so the edited field hands its value on.
                ok.Focus();
                ok.PerformClick();
            };
            // show runs after the handler is attached, so filling and clicking happen while the
            // dialog is open, and the dialog's result is returned.
            return show();
        }

        private DialogResult LoadPeriod(DateTime begin, DateTime end)
        {
            var form = new LoadPaymentOnPeriodForm();
            return Run(form, form.ShowDialog, () =>
            {
                Find<CurrentDateWithTimeEdit>(form, "dtBeginDate").EditValueWithTime = begin;
                Find<CurrentDateWithTimeEdit>(form, "dtEndDate").EditValueWithTime = end;
            }, "btnOk");
        }

        private long CountPayments(string uin)
        {
            // Scalar gives the count as a boxed long, hence the cast.
            return (long)_gisGmp.Scalar("SELECT COUNT(*) FROM GISGMPPayment WHERE PaymentTypeSupplierBillID = @uin", new { uin });
        }

        [Fact]
        public void APaymentLoadedForItsPeriodIsStoredOnceAndLinkedToItsCharge()
        {
            var charge = SendCharge("18810000000000000201", 150000);
            // Days back, so the window holds no payment of the other tests.
            var paid = DateTime.Now.AddDays(-3);
            var uip = _gisGmp.Pay("--uin 18810000000000000201 --amount 50000 --payer " + Payer + " --date " + paid.ToString("yyyy-MM-ddTHH:mm:ss"));

            Assert.Equal(DialogResult.Yes, LoadPeriod(paid.AddHours(-1), paid.AddHours(2)));
            // The same window is loaded a second time. The second message reports 0 new expert
            // payments and the count stays 1, so a payment that is loaded again is not stored
            // twice.
            Assert.Equal(DialogResult.Yes, LoadPeriod(paid.AddHours(-1), paid.AddHours(2)));

            Assert.Equal(new[]
            {
                "Загрузка платежей: Загружено 1 платежей и 1 квитанций за период. Создано новых платежей эксперта: 1\n",
                "Загрузка платежей: Загружено 1 платежей и 1 квитанций за период. Создано новых платежей эксперта: 0\n"
            }, _gisGmp.Messages.Select(x => x.Replace(Environment.NewLine, "\n")).ToArray());
            Assert.Equal(1L, CountPayments("18810000000000000201"));
            using (var unitOfWork = new UnitOfWork())
            {
                var payment = unitOfWork.Query<GISGMPPayment>("SELECT * FROM GISGMPPayment WHERE PaymentTypeSupplierBillID = '18810000000000000201'", null).Single();
                Assert.Equal(uip, payment.PaymentTypePaymentIdentificationDataTypeSystemIdentifier);
                Assert.Equal(charge.Id, payment.GISGMPCharge_Id);
                Assert.Equal(7L, payment.Person_Id);
                Assert.Equal(50000L, payment.PaymentTypeAmount);
                var stored = new GISGMPChargeDAO(unitOfWork).GetById(charge.Id);
                Assert.Equal((byte)2, stored.QuittanceStatus);
                // 150000 charged less 50000 paid leaves 100000, which is stored as a residue of
                // 1000, a hundredth.
                Assert.Equal(1000m, stored.DutyResidueSum);
            }
        }

        [Fact]
        public void ThePeriodFormRefusesNoRecordTypeABackwardRangeAndAFullRequestLimit()
        {
            var form = new LoadPaymentOnPeriodForm();
            form.Shown += (sender, e) =>
            {
                Find<CheckBox>(form, "cbPayments").Checked = false;
                Find<CheckBox>(form, "cbQuittances").Checked = false;
                // With neither record type checked, OK is refused and the form stays open for the
                // next check.
                Find<SimpleButton>(form, "btnOk").PerformClick();
                Find<CheckBox>(form, "cbPayments").Checked = true;
                // Tomorrow as the begin date puts it after the end, which gives the second
                // refusal.
                Find<CurrentDateWithTimeEdit>(form, "dtBeginDate").EditValueWithTime = DateTime.Now.AddDays(1);
                Find<SimpleButton>(form, "btnOk").PerformClick();
                form.Close();
            };
            form.ShowDialog();

            // Option row 221 is switched to 2.1 for this part and set back to 2.0 in finally, so
            // the tests after this one see the fixture as before.
            _gisGmp.Sql("UPDATE RegionOption SET ValueData = '2.1' WHERE Id = 221");
            // 100 unanswered period requests by the signed-in inspector use up the limit, so the
            // label shows 0 free and OK is refused.
            for (int i = 0; i < 100; i++)
                _gisGmp.Sql("INSERT INTO SMEVQuestion (Kind, Inspector_Id, IsGotResult) VALUES ('ГИС ГМП Платежи(Период)', 1, 0)");
            try
            {
                form = new LoadPaymentOnPeriodForm();
                form.Shown += (sender, e) =>
                {
                    Find<SimpleButton>(form, "btnOk").PerformClick();
                    form.Close();
                };
                form.ShowDialog();
                // The label is read after ShowDialog returns, from the closed form.
                Assert.Equal("Доступно запросов: 0", Find<LabelControl>(form, "lcFreeQuery").Text);
            }
            finally
            {
                _gisGmp.Sql("UPDATE RegionOption SET ValueData = '2.0' WHERE Id = 221");
                // The added rows carry no QuestionText, and that is what the cleanup selects them
                // by.
                _gisGmp.Sql("DELETE FROM SMEVQuestion WHERE QuestionText IS NULL");
            }

            Assert.Equal(new[]
            {
                "Загрузка платежей: Не выбран тип записей для загрузки",
                "Загрузка платежей: Дата начала должна быть меньше Даты окончания",
                "Загрузка платежей: Достигнут лимит необработанных запросов за период!"
            }, _gisGmp.Messages.ToArray());
        }

        [Fact]
        public void EachPeriodWindowThatGisGmpRefusesWithBracesInItsErrorIsReported()
        {
            // GIS GMP names an element of its schema as {namespace}name in a refusal.
            const string error = "Нарушена схема: {urn://roskazna.ru/gisgmp/xsd/services/export-payments/2.0.1}ExportPaymentsRequest";
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
            // Port 0 lets the system pick a free port. The listener is stopped after its port is
            // read, so HttpListener can take that port.
            listener.Stop();
            var service = new HttpListener();
            service.Prefixes.Add(url);
            service.Start();
            Task.Run(() =>
            {
                while (service.IsListening)
                {
                    var context = service.GetContext();
                    var request = new StreamReader(context.Request.InputStream).ReadToEnd();
                    // Requests that mention ServiceVersion get an OK with version 2.0; any other
                    // request gets a refusal carrying error, so every export window fails.
                    var answer = request.Contains("ServiceVersion") ? new XElement("Response", new XAttribute("Status", "OK"), new XAttribute("Version", "2.0"))
                        : new XElement("Response", new XAttribute("Status", "Error"), new XAttribute("Message", error));
                    var body = Encoding.UTF8.GetBytes(answer.ToString());
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            });
            var gisGmpUrl = SMEVAgent.ServiceUrl;
            SMEVAgent.ServiceUrl = url;
            try
            {
                var begin = DateTime.Now.AddDays(-5);
                // The range is three hours. The three refusals asserted below show that it is
                // requested in three windows.
                Assert.Equal(DialogResult.Yes, LoadPeriod(begin, begin.AddHours(3)));
            }
            finally
            {
                SMEVAgent.ServiceUrl = gisGmpUrl;
                service.Close();
            }

            var message = _gisGmp.Messages.Single();
            Assert.StartsWith("Загрузка платежей: Загружено 0 платежей и 0 квитанций за период.", message);
            // The braces in error must reach the report as they are, once in each window's line.
            Assert.Equal(3, message.Split('\n').Count(x => x.StartsWith("Не удалось загрузить за период") && x.Contains(error)));
        }

        [Fact]
        public void OnePaymentIsLoadedByItsUip()
        {
            SendCharge("18810000000000000301", 20000);
            // The whole 20000 charged is paid, and that is the case the quittance status asserted
            // below belongs to.
            var uip = _gisGmp.Pay("--uin 18810000000000000301 --amount 20000");
            var form = new LoadGISGMPPaymentOnPaymentForm();

            var result = Run(form, form.Execute, () => Type(Find<TextEdit>(form, "tePaymentID"), uip), "editFormButtonsControl");

            Assert.Equal(DialogResult.Yes, result);
            Assert.Equal(new[] { "Загрузка платежа по УИП: Загружено 1 платежей и 1 квитанций. Новых платежей: 1" }, _gisGmp.Messages.ToArray());
            // Loading by UIP stores exactly one payment for this UIN.
            Assert.Equal(1L, CountPayments("18810000000000000301"));
            Assert.Equal("Сквитировано", _gisGmp.Scalar("SELECT Status FROM GISGMPQuittance WHERE SupplierBillID = '18810000000000000301'"));
        }

        [Fact]
        public void PaymentsAreLoadedByThePayersIdentityDocument()
        {
            SendCharge("18810000000000000401", 30000);
            _gisGmp.Pay("--uin 18810000000000000401 --amount 30000 --payer " + Payer);
            var form = new LoadPaymentOnIdentityDocumentWinFrom();

            // The document number is typed with a space, as 4510 123456, and still has to match
            // the payer identifier that holds 4510123456.
            var result = Run(form, form.Execute, () => Type(Find<TextEdit>(form, "teIdentityDocumentNumber"), "4510 123456"), "editFormButtonsControl");

            Assert.Equal(DialogResult.Yes, result);
            Assert.Equal(1L, CountPayments("18810000000000000401"));
            // A load by identity document leaves an ImportData row whose Note starts with its
            // result.
            Assert.Equal(1L, _gisGmp.Scalar("SELECT COUNT(*) FROM ImportData WHERE Type = 'LoadGISGMPPaymentByIdentityDocument' AND Note LIKE 'Загружено%'"));
        }
    }
}
