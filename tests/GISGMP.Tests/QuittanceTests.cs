/*
 * Checks matching a charge with payments by hand in the quittance forms. Each test saves a charge
 * and sends it to GIS GMP through SMEVAgent. It then pays at the GisGmp fixture under a different
 * UIN, so nothing matches on its own, and loads that payment into the database. A form is driven
 * from its Shown handler, which ticks rows and presses OK, and presses Cancel when OK leaves the
 * form open. Results are read from the fixture's collected messages, the GISGMPQuittance and
 * GISGMPPayment tables, and the quittance status SMEVAgent requests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.DAL.GISGMP;
using IS.DaldeNia.DAL.SMEV;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.UI.Common.WinControls;
using IS.DaldeNia.UI.GISGMP.ViewModels;
using IS.DaldeNia.UI.GISGMP.WinForms;
using Xunit;
using static GISGMP.Tests.Ui;

namespace GISGMP.Tests
{
    /// <summary>Matching charges and payments by hand, through the quittance forms and the stand-in.</summary>
    public class QuittanceTests : IClassFixture<GisGmp>
    {
        /// <summary>
        /// Payer identifier shared by the charge and the payment, so the payment can be offered
        /// against the charge even though their UINs differ.
        /// </summary>
        private const string Payer = "1010000000000451234567" + "8643";
        private readonly GisGmp _gisGmp;

        public QuittanceTests(GisGmp gisGmp)
        {
            _gisGmp = gisGmp;
            // xUnit builds a new instance of this class for each test while the fixture is shared,
            // so messages left by an earlier test are dropped here.
            _gisGmp.Messages.Clear();
        }

        /// <summary>A charge of Иванов sent to GIS GMP, and a payment of his paid under another UIN and loaded.</summary>
        private GISGMPCharge SentChargeAndOtherPayment(string uin, string otherUin, long amount)
        {
            GISGMPCharge charge;
            using (var unitOfWork = new UnitOfWork())
            {
                // Saved before it is sent, so the charge has the Id that ChargeView and the SQL
                // checks look it up by.
                charge = unitOfWork.Add(new GISGMPCharge
                {
                    Person_Id = 1, Inspectorate_Id = 1, BillSupplierBillID = uin, BillTotalAmount = amount, BillBillDate = DateTime.Today,
                    BillBillFor = "Госпошлина", KBK = "18610807000000000110", OKATO = "45000000", UnifiedPayerIdentifier = Payer, ChangeStatus = "1"
                });
                unitOfWork.SaveChanges();
            }
            // Sends the saved charge; the tests' final status checks ask GIS GMP about it, so it
            // has to be known there.
            new SMEVAgent().AddCharge(charge, null);
            // Paid under otherUin with the same amount and payer, so the payment agrees with the
            // charge in everything but the UIN.
            _gisGmp.Pay("--uin " + otherUin + " --amount " + amount + " --payer " + Payer);
            using (var unitOfWork = new UnitOfWork())
            {
                List<GISGMPCharge> charges;
                List<GISGMPQuittance> quittances;
                List<GISGMPPayment> payments;
                int count;
                // Loads payments dated from yesterday to tomorrow, which covers the payment just
                // made; the out lists are dropped, since only the rows the load stores are needed.
                new GISGMPPaymentDAO(unitOfWork).LoadGISGMPPayment(DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1), 1, out charges, out quittances, out payments, out count, true, false);
            }
            return charge;
        }

        private static GISGMPChargeView ChargeView(long id)
        {
            using (var unitOfWork = new UnitOfWork())
            {
                return new GISGMPChargeViewDAO(unitOfWork).GetById(id);
            }
        }

        private static GISGMPPaymentView PaymentView(string uin)
        {
            using (var unitOfWork = new UnitOfWork())
            {
                // Single fails the test unless exactly one stored payment carries that UIN.
                return new GISGMPPaymentViewDAO(unitOfWork).GetAll().Single(x => x.PaymentTypeSupplierBillID == uin);
            }
        }

        /// <summary>Opens the quittance of the charge, ticks the payments paid under the UINs given and presses OK.</summary>
        private static List<GISGMPPaymentView> Quittance(GISGMPCharge charge, params string[] tick)
        {
            var form = new GISGMPQuittanceEditWinForm();
            var done = new List<GISGMPPaymentView>();
            // The ticking and OK run in Shown, once the form is on screen with its grid.
            form.Shown += (sender, e) =>
            {
                foreach (GISGMPPaymentView row in Find<DataGridControl>(form, "gcData").VisibleRows)
                    row.IsChecked = tick.Contains(row.PaymentTypeSupplierBillID);
                var buttons = Find<EditFormButtonsControl>(form, "editFormButtonsControl1");
                buttons.btnOk.PerformClick();
                // A refused OK leaves the form open; Cancel then closes it so the test can go on.
                if (form.Visible)
                    buttons.btnCancel.PerformClick();
            };
            // Opens as an insert for the charge's view; each payment the form reports back through
            // the callback is added to done.
            form.Execute(ExecuteType.Insert, null, null, ChargeView(charge.Id), null, (Action<GISGMPPaymentView>)done.Add);
            return done;
        }

        [Fact]
        public void AChargeIsMatchedByHandWithATickedPaymentOfAnotherUin()
        {
            var charge = SentChargeAndOtherPayment("18810000000000000801", "18810000000000000899", 120000);

            var done = Quittance(charge, "18810000000000000899");

            // No message at all means OK was accepted without any warning.
            Assert.Empty(_gisGmp.Messages);
            Assert.Equal(new[] { "18810000000000000899" }, done.Select(x => x.PaymentTypeSupplierBillID).ToArray());
            Assert.Equal(1L, _gisGmp.Scalar("SELECT COUNT(*) FROM GISGMPQuittance WHERE GISGMPCharge_Id = @Id", new { charge.Id }));
            // The status comes back as a pair; with the 120000 charge covered by the ticked
            // payment of 120000, the second value is a residue of 0.00.
            Assert.Equal(new[] { "5", "0.00" }, new SMEVAgent().RequestChargeQuittanceStatus(charge).ToArray());
        }

        [Fact]
        public void AQuittanceWithNoPaymentTickedIsRefused()
        {
            var charge = SentChargeAndOtherPayment("18810000000000000802", "18810000000000000898", 50000);

            // No UIN is given, so every row is unticked before OK.
            var done = Quittance(charge);

            Assert.Empty(done);
            Assert.Equal(new[] { "Квитирование: Не выбраны платежи" }, _gisGmp.Messages.ToArray());
            // The refused OK stores no quittance row for the charge.
            Assert.Equal(0L, _gisGmp.Scalar("SELECT COUNT(*) FROM GISGMPQuittance WHERE GISGMPCharge_Id = @Id", new { charge.Id }));
        }

        [Fact]
        public void APaymentIsForcedOntoAChargePickedInTheDialog()
        {
            var charge = SentChargeAndOtherPayment("18810000000000000803", "18810000000000000897", 70000);
            // Binds the payment to person 1, the person both charges belong to.
            _gisGmp.Sql("UPDATE GISGMPPayment SET Person_Id = 1 WHERE PaymentTypeSupplierBillID = '18810000000000000897'");
            // A second charge of the same payer, not yet sent, gives the dialog one charge to send
            // and another to pick.
            _gisGmp.Sql("INSERT INTO GISGMPCharge (Person_Id, Inspectorate_Id, BillSupplierBillID, BillBillDate, BillTotalAmount, UnifiedPayerIdentifier, ChangeStatus)"
                + " VALUES (1, 1, '18810000000000000806', @today, 10000, @Payer, '1')", new { today = DateTime.Today, Payer });
            var payment = PaymentView("18810000000000000897");
            var form = new GISGMPQuittancePaymentEditWinForm();
            var sentShown = false;
            form.Shown += (sender, e) =>
            {
                // Unticked so the grid is not narrowed by this filter and both charges are listed.
                Find<CheckEdit>(form, "chkOnlyNotQuittance").Checked = false;
                var grid = Find<DataGridControl>(form, "gcCharge");
                // Finds a row index by UIN on the grid's current rows each time it is called,
                // rather than keeping one index across the send.
                Func<string, int> row = uin => grid.VisibleRows.FindIndex(x => ((GISGMPChargeView)x).BillSupplierBillID == uin);
                ((GridView)grid.MainView).FocusedRowHandle = row("18810000000000000806");
                // Sends the focused charge through the command bar of the grid's own view model.
                RegisterTests.Command(((GISGMPChargeQuittancePaymentDataViewModel)grid.ViewModel).Bars.SelectMany(x => x.Commands), "Отправить начисление").Execute(null);
                // Read back from the grid after the send, to show that the dialog reflects the
                // sent state of that row.
                sentShown = ((GISGMPChargeView)grid.VisibleRows[row("18810000000000000806")]).IsSended;
                ((GridView)grid.MainView).FocusedRowHandle = grid.VisibleRows.FindIndex(x => ((GISGMPChargeView)x).Id == charge.Id);
                var buttons = Find<EditFormButtonsControl>(form, "editFormButtonsControl");
                buttons.btnOk.PerformClick();
                if (form.Visible)
                    buttons.btnCancel.PerformClick();
            };

            form.Execute(ExecuteType.Create, null, null, payment, 1L);

            Assert.True(sentShown);
            Assert.Empty(_gisGmp.Messages);
            // The payment now points to the charge picked, although it was paid under another UIN.
            Assert.Equal(charge.Id, _gisGmp.Scalar("SELECT GISGMPCharge_Id FROM GISGMPPayment WHERE Id = @Id", new { payment.Id }));
            // The 70000 payment covers the 70000 charge, so the residue is 0.00.
            Assert.Equal(new[] { "5", "0.00" }, new SMEVAgent().RequestChargeQuittanceStatus(charge).ToArray());
        }

        [Fact]
        public void AQuittanceWithoutPaymentIsSentAndThenCancelled()
        {
            var charge = SentChargeAndOtherPayment("18810000000000000804", "18810000000000000896", 30000);
            var agent = new SMEVAgent();

            // Matched with no payment, so the residue reads 0.00 right after.
            agent.SendQuittanceWithoutPayments(charge.BillSupplierBillID);
            var matched = agent.RequestChargeQuittanceStatus(charge).ToArray();
            // The annulment is sent with an empty list of payments.
            agent.SendAnnulmentQuittance(charge.BillSupplierBillID, new string[0]);

            Assert.Equal("0.00", matched[1]);
            // After annulment the full 30000 is owed again, reported as 300.00.
            Assert.Equal(new[] { "3", "300.00" }, agent.RequestChargeQuittanceStatus(charge).ToArray());
        }
    }
}
