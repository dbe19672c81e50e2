/*
 * Drives the refund edit form for a payment that exists both at the GisGmp fixture and in the
 * database. StorePayment pays at the fixture and inserts the matching GISGMPPayment row directly.
 * Refund fills the form from its Shown handler and returns what the save callback received. The
 * amount is typed in roubles and checked in kopecks, both in the stored refund and in what the
 * fixture holds as sent. A refund over what is left of the payment must be refused before anything
 * is stored or sent.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.DAL.GISGMP;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.UI.Common.WinControls;
using IS.DaldeNia.UI.GISGMP.WinForms;
using Xunit;
using static GISGMP.Tests.Ui;

namespace GISGMP.Tests
{
    /// <summary>A refund of a stored payment, through the real refund form and the stand-in.</summary>
    public class RefundTests : IClassFixture<GisGmp>
    {
        private readonly GisGmp _gisGmp;

        public RefundTests(GisGmp gisGmp)
        {
            _gisGmp = gisGmp;
            // Each test starts with no messages left by the test before it in the shared fixture.
            _gisGmp.Messages.Clear();
        }

        /// <summary>
        /// A payment of the passport holder Петров paid at the stand-in and stored as the payment load
        /// stores it; returned as the payments panel passes it to the refund form.
        /// </summary>
        private GISGMPPaymentView StorePayment(string uin, long amount)
        {
            // INSERT OR IGNORE lets every test call this against the shared database without
            // failing on the already stored person 101.
            _gisGmp.Sql("INSERT OR IGNORE INTO Person (Id, Fullname) VALUES (101, 'Петров Пётр Петрович')");
            _gisGmp.Sql("INSERT OR IGNORE INTO PhysicalPerson (Id, IdentityDocumentType_Id, IdentityDocumentNumber) VALUES (101, 1, '4510 123456')");
            // Paid without a payer; the returned УИП is the value the row below is stored under
            // and looked up by.
            var uip = _gisGmp.Pay("--uin " + uin + " --amount " + amount);
            // Inserted directly with person 101 as the payer, which is where the refund later
            // takes its payee name from.
            _gisGmp.Sql("INSERT INTO GISGMPPayment (Person_Id, PaymentTypePaymentIdentificationDataTypeSystemIdentifier, PaymentTypeSupplierBillID,"
                + " PaymentTypeAmount, PaymentTypeNarrative, KBK, OKATO) VALUES (101, @uip, @uin, @amount, 'Госпошлина', '18610807000000000110', '45000000')",
                new { uip, uin, amount });
            return PaymentView(uip);
        }

        private static GISGMPPaymentView PaymentView(string uip)
        {
            using (var unitOfWork = new UnitOfWork())
            {
                return new GISGMPPaymentViewDAO(unitOfWork).GetBySystemIdentifier(uip);
            }
        }

        /// <summary>Opens a new refund of the payment, fills it with the amount given and presses OK.</summary>
        private GISGMPRefund Refund(GISGMPPaymentView payment, decimal money, Action<GISGMPRefundEditWinForm> opened = null)
        {
            var form = new GISGMPRefundEditWinForm();
            GISGMPRefund saved = null;
            form.Shown += (sender, e) =>
            {
                // Runs before any field is typed, so it sees the values the form opened with.
                if (opened != null)
                    opened(form);
                // Budget level and cash type are both set to the item with value 1.
                Type(Find<LookUpEdit>(form, "cbBudgetLevel"), 1);
                Type(Find<LookUpEdit>(form, "dtRefundApplicationСashType"), 1);
                Type(Find<TextEdit>(form, "teMoney"), money);
                // Ticked so that saving also sends the refund to GIS GMP.
                Type(Find<CheckEdit>(form, "cbSend"), true);
                var buttons = Find<EditFormButtonsControl>(form, "edButton");
                // Focus moves to OK first, so the editor last typed in hands its value to the form
                // before the click.
                buttons.btnOk.Focus();
                buttons.btnOk.PerformClick();
                // A refused OK leaves the form open; Cancel closes it, and saved stays null.
                if (form.Visible)
                    buttons.btnCancel.PerformClick();
            };
            // saved is set only when the form saves a refund.
            form.Execute(ExecuteType.Add, null, item => saved = item, payment);
            return saved;
        }

        [Fact]
        public void ARefundOfAStoredPaymentIsSavedAndHeldByGisGmp()
        {
            var payment = StorePayment("18810000000000000901", 100000);

            // 300 roubles are typed; they are stored and sent as 30000 kopecks.
            var saved = Refund(payment, 300m);

            Assert.NotNull(saved);
            // Line breaks are normalised so the check does not depend on the platform's newline.
            Assert.Equal(new[] { "Отправка возврата: Возврат отправлен на сервис ГИС ГМП, но пока не обработан.\nОжидайте подтверждение." },
                _gisGmp.Messages.Select(x => x.Replace(Environment.NewLine, "\n")).ToArray());
            // What the fixture holds for the refunds export of this payment's УИП.
            var held = _gisGmp.Held("ExportRefunds", "PaymentId", payment.PaymentTypePaymentIdentificationDataTypeSystemIdentifier);
            Assert.Contains("RefundId=\"" + saved.RefundId + "\"", held);
            Assert.Contains("Amount=\"30000\"", held);
            Assert.Contains("PayeeIdentifier=\"10100000000004510123456643\"", held);
            using (var unitOfWork = new UnitOfWork())
            {
                var refund = new GISGMPRefundDAO(unitOfWork).GetById(saved.Id);
                // The refund Id made on save is 25 characters long.
                Assert.Equal(25, refund.RefundId.Length);
                Assert.True(refund.IsSended);
                Assert.Equal("Принято", refund.RefundStatusText);
                Assert.Equal("1", refund.ChangeStatus);
                Assert.Equal(30000L, refund.RefundApplicationAmount);
                Assert.Equal("Петров Пётр Петрович", refund.RefundPayeePayerName);
                Assert.Equal("Инспекция Гостехнадзора", refund.RefundPayerName);
                Assert.Equal("7701000001", refund.RefundPayerINN);
                Assert.Equal("18610807000000000110", refund.KBK);
                }
            // Read again from the database, the payment view shows the 300 now refunded.
            Assert.Equal(300m, PaymentView(payment.PaymentTypePaymentIdentificationDataTypeSystemIdentifier).RefundMoney);
        }

        [Fact]
        public void ARefundLargerThanWhatIsLeftOfThePaymentIsRefused()
        {
            var payment = StorePayment("18810000000000000902", 100000);
            var uip = payment.PaymentTypePaymentIdentificationDataTypeSystemIdentifier;
            // An earlier refund of 70000 of the 100000 paid leaves 30000 to refund.
            _gisGmp.Sql("INSERT INTO GISGMPRefund (RefundApplicationPaymentIdentificationDataTypeSystemIdentifier, RefundApplicationAmount, ChangeStatus)"
                + " VALUES (@uip, 70000, '1')", new { uip });
            // Read again so the view carries the earlier refund.
            payment = PaymentView(uip);
            object offered = null;

            // Captures the amount the form offers before 400 is typed over it.
            var saved = Refund(payment, 400m, form => offered = Find<TextEdit>(form, "teMoney").EditValue);

            Assert.Null(saved);
            // 100000 paid less 70000 refunded leaves 30000 kopecks, offered as 300.
            Assert.Equal(300m, offered);
            Assert.Equal(new[] { "Возврат: Сумма возврата не может превышать сумму платежа!" }, _gisGmp.Messages.ToArray());
            // Only the earlier refund row exists; the refused one was not saved.
            Assert.Equal(1L, _gisGmp.Scalar("SELECT COUNT(*) FROM GISGMPRefund WHERE RefundApplicationPaymentIdentificationDataTypeSystemIdentifier = @uip", new { uip }));
            // No refund was sent for this payment.
            Assert.DoesNotContain("<Refund ", _gisGmp.Held("ExportRefunds", "PaymentId", uip));
        }
    }
}
