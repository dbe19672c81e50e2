/*
 * Drives a person's GIS GMP window through its view models and bar commands, checking results
 * against a GisGmp fixture. The fixture is shared by every test in the class and holds the
 * database (Sql, Scalar), recorded message texts (Messages), the scripted answer to questions
 * (Answer), and the GIS GMP side that payments are made at (Pay) and exports are read from (Held).
 * Each test seeds rows, then opens the window through OnPanel, which goes through the main menu
 * and the person picker. It runs commands by caption and asserts once the window is closed. Forms
 * opened by a command are handled by WhenShown callbacks registered just before that command.
 * Tests keep apart by using distinct UINs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Domain.GISGMP;
using IS.DaldeNia.UI.Common;
using IS.DaldeNia.UI.Common.ViewModels;
using IS.DaldeNia.UI.Common.ViewModels.Controls;
using IS.DaldeNia.UI.Common.WinControls;
using IS.DaldeNia.UI.GISGMP.ViewModels;
using IS.DaldeNia.UI.GISGMP.WinControls;
using IS.DaldeNia.UI.GISGMP.WinForms;
using Xunit;
using static GISGMP.Tests.Ui;

namespace GISGMP.Tests
{
    /// <summary>A person's GIS GMP panel, opened from the main menu for a picked person.</summary>
    public class PersonPanelTests : IClassFixture<GisGmp>
    {
        /// <summary>
        /// The one fixture instance that xUnit shares across all tests of this class, so its
        /// database rows and message list outlive a single test.
        /// </summary>
        private readonly GisGmp _gisGmp;

        public PersonPanelTests(GisGmp gisGmp)
        {
            // Messages and Answer are reset for each test because the fixture is shared: a message
            // left by an earlier test would break assertions that index Messages. A No or Yes left
            // over would answer the next test's questions.
            _gisGmp = gisGmp;
            _gisGmp.Messages.Clear();
            _gisGmp.Answer = System.Windows.MessageBoxResult.OK;
        }

        /// <summary>The panel's four view models, as the window wires them.</summary>
        private class Panel
        {
            /// <summary>
            /// The MDI child opened from the menu. The four view models below are read from its
            /// grids by name when OnPanel builds this object, so they are the instances the window
            /// itself uses.
            /// </summary>
            public Form Window;
            public GISGMPChargeDataViewModelControl Charges;
            public GISGMPPaymentDataViewModelControl Payments;
            public GISGMPQuittanceDataViewModel Quittances;
            public GISGMPRefundDataViewModelControl Refunds;
        }

        /// <summary>Picks the person in "Платежи ГИС ГМП лица…" of the main menu and acts on the window opened.</summary>
        private static void OnPanel(string personName, Action<Panel> action)
        {
            // The main form is registered with MdiManager before it is shown, so the person window
            // opened from the menu becomes its MDI child, which MdiChildren.Single() then finds.
            var main = new MainForm();
            MdiManager.MainForm = main;
            try
            {
                main.Show();
                // The picker handler has to be registered before the menu click opens the picker.
                // It types the name into the filter and presses select, so the window is opened
                // for that person.
                WhenShown<IS.DaldeNia.UI.NSI.WinForms.SelectedPersonDataWinForm>(picker =>
                {
                    Type(Find<TextEdit>(picker, "teNameFilter"), personName);
                    Find<SimpleButton>(picker, "btnSelect").PerformClick();
                });
                ((ToolStripMenuItem)main.MainMenuStrip.Items[0]).DropDownItems[1].PerformClick();
                // Single() throws unless exactly one MDI child is open, so a leftover or missing
                // window fails the test here.
                var window = main.MdiChildren.Single();
                action(new Panel
                {
                    Window = window,
                    Charges = (GISGMPChargeDataViewModelControl)Find<DataGridControl>(window, "gcGISGMP").ViewModel,
                    Payments = (GISGMPPaymentDataViewModelControl)Find<DataGridControl>(window, "gcData").ViewModel,
                    Quittances = (GISGMPQuittanceDataViewModel)Find<DataGridControl>(window, "gcQuitance").ViewModel,
                    Refunds = (GISGMPRefundDataViewModelControl)Find<DataGridControl>(window, "gcRefund").ViewModel
                });
            }
            finally
            {
                // Runs in finally, so a failed assertion inside the action still closes the main
                // window and clears MdiManager for the next test.
                main.Close();
                MdiManager.MainForm = null;
            }
        }

        /// <summary>The command of a bar (or of a group on it) with the caption given.</summary>
        private static MyCommand Command(IEnumerable<BarModel> bars, string caption)
        {
            // Commands of every bar are flattened into one sequence before the caption lookup, so
            // a caller needn't know which bar holds the command.
            return RegisterTests.Command(bars.SelectMany(x => x.Commands), caption);
        }

        /// <summary>
        /// Rows are read from the data collection's source collection rather than from the grid,
        /// and returned as a list that later changes to the view model don't alter.
        /// </summary>
        private static List<T> Rows<T>(IAbstractDataViewModel<T> viewModel)
        {
            return viewModel.DataCollection.SourceCollection.Cast<T>().ToList();
        }

        /// <summary>
        /// Single throws when no row or more than one row matches. MoveCurrentTo makes the match
        /// the current item, which is the row the panel's commands then act on.
        /// </summary>
        private static void Select<T>(IAbstractDataViewModel<T> viewModel, Func<T, bool> row)
        {
            viewModel.DataCollection.MoveCurrentTo(Rows(viewModel).Single(row));
        }

        /// <summary>A charge of Смирнова for today, stored and not yet sent.</summary>
        private void StoreCharge(string uin)
        {
            // Amounts are kept in hundredths: 150000 is a charge of 1500, which is why a later
            // test expects 1500 in KnownPayment. ChangeStatus '1' and BillVersion '2.0' mark it as
            // a fresh charge of the current version, unlike the '1.16' row made elsewhere.
            _gisGmp.Sql("INSERT INTO GISGMPCharge (Person_Id, Inspectorate_Id, BillSupplierBillID, BillBillDate, BillBillFor, BillTotalAmount, KBK, OKATO,"
                + " UnifiedPayerIdentifier, ChangeStatus, BillVersion) VALUES (2, 1, @uin, @today, 'Регистрация машины', 150000, '18610807000000000110', '45000000',"
                + " '10100000000004603112233643', '1', '2.0')", new { uin, today = DateTime.Today });
        }

        /// <summary>A payment of Смирнова of 900 paid at GIS GMP for the UIN given, stored bound to her; its УИП.</summary>
        private string StorePayment(string uin)
        {
            // The payment is first made at GIS GMP, and the returned УИП is stored with Person_Id
            // 2 but no GISGMPCharge_Id. Tests that need it matched set that column themselves. The
            // amount 90000 is 900 in hundredths.
            var uip = _gisGmp.Pay("--uin " + uin + " --amount 90000 --payer 10100000000004603112233643");
            _gisGmp.Sql("INSERT INTO GISGMPPayment (Person_Id, PaymentTypePaymentIdentificationDataTypeSystemIdentifier, PaymentTypeSupplierBillID,"
                + " PaymentTypeAmount, PaymentTypePaymentDate, PaymentTypeNarrative, PaymentTypePayerIdentifier, KBK, OKATO)"
                + " VALUES (2, @uip, @uin, 90000, @today, 'Госпошлина', '10100000000004603112233643', '18610807000000000110', '45000000')",
                new { uip, uin, today = DateTime.Today });
            return uip;
        }

        /// <summary>
        /// The second charge belongs to Person_Id 1, so its absence from the grid shows the panel
        /// lists only the picked person's charges. Payment and refund rows are checked against
        /// Person_Id 2 in the same way.
        /// </summary>
        [Fact]
        public void ThePanelOpensFromTheMainMenuForThePickedPersonWithHisChargesPaymentsAndRefunds()
        {
            StoreCharge("77000100000000001101");
            _gisGmp.Sql("INSERT INTO GISGMPCharge (Person_Id, Inspectorate_Id, BillSupplierBillID, BillBillDate, ChangeStatus)"
                + " VALUES (1, 1, '77000100000000001102', @today, '1')", new { today = DateTime.Today });
            var uip = StorePayment("77000100000000001101");
            _gisGmp.Sql("INSERT INTO GISGMPRefund (Person_Id, Inspector_Id, Inspectorate_Id, RefundId, RefundDocDate, ChangeStatus, RefundApplicationAmount)"
                + " VALUES (2, 1, 1, '0770001202612130000001101', @today, '1', 10000)", new { today = DateTime.Today });

            OnPanel("Смирнова", panel =>
            {
                // The window caption is built from the person's full name, though only the surname
                // was typed into the picker.
                Assert.Equal("Платежи ГИС ГМП: Смирнова Анна Сергеевна", panel.Window.Text);
                Assert.Contains("77000100000000001101", Rows(panel.Charges).Select(x => x.BillSupplierBillID));
                Assert.DoesNotContain("77000100000000001102", Rows(panel.Charges).Select(x => x.BillSupplierBillID));
                Assert.Contains(uip, Rows(panel.Payments).Select(x => x.PaymentTypePaymentIdentificationDataTypeSystemIdentifier));
                Assert.Contains("0770001202612130000001101", Rows(panel.Refunds).Select(x => x.RefundId));
            });
        }

        /// <summary>
        /// Each card's money, KBK and KBK option count is recorded and the card is cancelled, so no
        /// charge is stored. For example, the fine entry is "5000 18611601000000000140 1": a
        /// different KBK with one option. For the "other operation" entry, "0  3" has no KBK
        /// chosen, which leaves the two spaces.
        /// </summary>
        [Fact]
        public void ChargesAreAddedFilledByTheKindOfOperation()
        {
            var filled = new List<string>();
            OnPanel("Смирнова", panel =>
            {
                foreach (var caption in new[] { "Добавить начисление по регистрации", "Добавить начисление по выдаче УТМ", "Добавить начисление по ТО",
                    "Добавить начисление по оплате штрафа", "Добавить начисление по снятию с учета", "Добавить начисление по другой операции" })
                {
                    // Registered anew for each caption, because each command opens its own card
                    // and the callback must be waiting before Execute.
                    WhenShown<GISGMPChargeEditWinForm>(card =>
                    {
                        filled.Add(Find<TextEdit>(card, "edMoney").Text + " " + Find<LookUpEdit>(card, "edKBK").EditValue
                            + " " + ((System.Collections.IList)Find<LookUpEdit>(card, "edKBK").Properties.DataSource).Count);
                        Find<EditFormButtonsControl>(card, "editFormButtonsControl").btnCancel.PerformClick();
                    });
                    Command(panel.Charges.Bars, caption).Execute(null);
                }
            });

            Assert.Equal(new[] { "2000 18610807000000000110 3", "2000 18610807000000000110 3", "300 18610807000000000110 3",
                "5000 18611601000000000140 1", "0 18610807000000000110 3", "0  3" }, filled);
        }

        /// <summary>
        /// The card is confirmed with its defaults. If validation keeps it open, Cancel closes it
        /// so the test doesn't hang. The stored row is then found by its amount 200000, which is
        /// the 2000 filled in for the УТМ operation.
        /// </summary>
        [Fact]
        public void AChargeAddedInThePanelIsStoredUnderTheCurrentInspectorate()
        {
            OnPanel("Смирнова", panel =>
            {
                WhenShown<GISGMPChargeEditWinForm>(card =>
                {
                    var buttons = Find<EditFormButtonsControl>(card, "editFormButtonsControl");
                    buttons.btnOk.PerformClick();
                    if (card.Visible)
                        buttons.btnCancel.PerformClick();
                });
                Command(panel.Charges.Bars, "Добавить начисление по выдаче УТМ").Execute(null);
            });

            Assert.Empty(_gisGmp.Messages);
            // ORDER BY Id DESC LIMIT 1 takes the newest such row, since the shared database may
            // already hold charges with the same amount.
            Assert.Equal(1L, _gisGmp.Scalar("SELECT Inspectorate_Id FROM GISGMPCharge WHERE Person_Id = 2 AND BillTotalAmount = 200000 ORDER BY Id DESC LIMIT 1"));
        }

        [Fact]
        public void ASentChargeIsAnnulledFromThePanelAndItsHistoryShowsBothSends()
        {
            StoreCharge("77000100000000001103");
            // Copied out of the callback so the assertion can run after the window has closed.
            int historyRows = 0;

            OnPanel("Смирнова", panel =>
            {
                // The charge is selected again before each command, so the next command acts on it
                // even if the previous one reloaded the rows.
                Select(panel.Charges, x => x.BillSupplierBillID == "77000100000000001103");
                Command(panel.Charges.Bars, "Отправить начисление").Execute(null);
                Select(panel.Charges, x => x.BillSupplierBillID == "77000100000000001103");
                Command(panel.Charges.Bars, "Аннулировать").Execute(null);
                Select(panel.Charges, x => x.BillSupplierBillID == "77000100000000001103");
                Command(panel.Charges.Bars, "История начислений ГИС ГМП").Execute(null);
                var history = Application.OpenForms.OfType<GISGMPSentChargeHistoryDataWinForm>().Single();
                // VisibleRows is counted while the history form is open, then the form is closed
                // so no extra window stays behind. Two rows are expected: the first send and the
                // annulling send.
                historyRows = Find<DataGridControl>(history, "gcData").VisibleRows.Count;
                history.Close();
            });

            Assert.Equal("3", _gisGmp.Scalar("SELECT ChangeStatus FROM GISGMPCharge WHERE BillSupplierBillID = '77000100000000001103'"));
            // Held returns what the GIS GMP side received for this UIN. ChangeStatus="3" there
            // shows the annulment was exported, not only stored locally.
            Assert.Contains("ChangeStatus=\"3\"", _gisGmp.Held("ExportCharges", "SupplierBillID", "77000100000000001103"));
            Assert.Equal(2, historyRows);
        }

        [Fact]
        public void ChargesAreTickedAllVisibleUnpaidOrNone()
        {
            StoreCharge("77000100000000001104");
            StoreCharge("77000100000000001105");
            StorePayment("77000100000000001105");
            // Binding the payment to charge 1105 makes that charge the paid one, which leaves 1104
            // as the only unpaid charge of the two.
            _gisGmp.Sql("UPDATE GISGMPPayment SET GISGMPCharge_Id = (SELECT Id FROM GISGMPCharge WHERE BillSupplierBillID = '77000100000000001105')"
                + " WHERE PaymentTypeSupplierBillID = '77000100000000001105'");
            var ticked = new List<string>();

            OnPanel("Смирнова", panel =>
            {
                // Only the two UINs of this test are looked at, because the shared database may
                // hold other charges of the same person. Substring(17) keeps the last three digits
                // of the 20-digit UIN, e.g. "77000100000000001104" gives "104".
                Func<string> tickedNow = () => string.Join(",", Rows(panel.Charges)
                    .Where(x => x.IsChecked && (x.BillSupplierBillID == "77000100000000001104" || x.BillSupplierBillID == "77000100000000001105"))
                    .Select(x => x.BillSupplierBillID.Substring(17)).OrderBy(x => x));
                foreach (var caption in new[] { "Отметить все начисления", "Снять отметки со всех начислений", "Отметить неоплаченные начисления",
                    "Снять отметки со всех начислений", "Отметить видимые начисления" })
                {
                    // The grid's column filter is set only before the last command, so "visible"
                    // means the single row 1105. Earlier commands see both charges.
                    if (caption == "Отметить видимые начисления")
                        ((DevExpress.XtraGrid.Views.Grid.GridView)Find<DataGridControl>(panel.Window, "gcGISGMP").MainView).Columns["BillSupplierBillID"].FilterInfo =
                            new DevExpress.XtraGrid.Columns.ColumnFilterInfo(DevExpress.Data.Filtering.CriteriaOperator.Parse("[BillSupplierBillID] = ?", "77000100000000001105"));
                    Command(panel.Charges.Bars, caption).Execute(null);
                    ticked.Add(tickedNow());
                }
            });

            // The five states in order are: all ticked, none, only the unpaid 104, none again,
            // then only the filtered 105.
            Assert.Equal(new[] { "104,105", "", "104", "", "105" }, ticked);
        }

        [Fact]
        public void ASentChargeIsMatchedWithAPaymentOfItsPersonFromThePanel()
        {
            StoreCharge("77000100000000001106");
            // The payment is made for a different UIN, so the charge's quittance can only find it
            // through the same payer. The quittance form therefore lists it among the person's
            // payments.
            var uip = StorePayment("18810000000000001106");

            OnPanel("Смирнова", panel =>
            {
                Select(panel.Charges, x => x.BillSupplierBillID == "77000100000000001106");
                Command(panel.Charges.Bars, "Отправить начисление").Execute(null);
                Select(panel.Charges, x => x.BillSupplierBillID == "77000100000000001106");
                WhenShown<GISGMPQuittanceEditWinForm>(quittance =>
                {
                    // Only the row with this test's УИП is ticked. Every other visible payment is
                    // unticked explicitly, so exactly one payment is quittanced.
                    foreach (GISGMPPaymentView row in Find<DataGridControl>(quittance, "gcData").VisibleRows)
                        row.IsChecked = row.PaymentTypePaymentIdentificationDataTypeSystemIdentifier == uip;
                    Find<EditFormButtonsControl>(quittance, "editFormButtonsControl1").btnOk.PerformClick();
                });
                Command(panel.Charges.Bars, "Квитировать").Execute(null);
            });

            Assert.Equal(1L, _gisGmp.Scalar("SELECT COUNT(*) FROM GISGMPQuittance q JOIN GISGMPCharge c ON c.Id = q.GISGMPCharge_Id"
                + " WHERE c.BillSupplierBillID = '77000100000000001106' AND q.PaymentIdentificationDataPaymentIdentificationDataTypeSystemIdentifier = @uip", new { uip }));
        }

        [Fact]
        public void APaidChargeGetsItsPaymentsLoadedAndAPaymentDocumentMade()
        {
            StoreCharge("77000100000000001107");
            StoreCharge("77000100000000001119");
            // Starts null, so an assertion fails if the action never got as far as reading the
            // messages.
            string[] refused = null;

            OnPanel("Смирнова", panel =>
            {
                Select(panel.Charges, x => x.BillSupplierBillID == "77000100000000001107");
                Command(panel.Charges.Bars, "Отправить начисление").Execute(null);
                Select(panel.Charges, x => x.BillSupplierBillID == "77000100000000001107");
                // Asked before any payment exists, so this attempt is refused. Its one message is
                // copied out before the later steps add more.
                Command(panel.Charges.Bars, "Создать платеж по начислению").Execute(null);
                refused = _gisGmp.Messages.ToArray();
                // The payment of the full 1500 is made at GIS GMP only now. The loads and the
                // payment document that follow rely on it.
                _gisGmp.Pay("--uin 77000100000000001107 --amount 150000");
                Command(panel.Charges.Bars, "Загрузить платежи и квитанции по выбранному начислению").Execute(null);
                Command(panel.Charges.Bars, "Создать платеж по начислению").Execute(null);
                // The charge row is ticked before the second load, and the last message is
                // expected to report one loaded payment.
                Rows(panel.Charges).Single(x => x.BillSupplierBillID == "77000100000000001107").IsChecked = true;
                Command(panel.Charges.Bars, "Загрузить платежи и квитанции по выбранному начислению").Execute(null);
            });

            Assert.Single(refused);
            Assert.StartsWith("Платежи ГИС ГМП: Загружено 1 платежей и", _gisGmp.Messages.Last());
            Assert.Contains(_gisGmp.Messages, x => x.Contains("по начислению №77000100000000001107."));
            Assert.Equal(1L, _gisGmp.Scalar("SELECT COUNT(*) FROM GISGMPPayment p JOIN GISGMPCharge c ON c.Id = p.GISGMPCharge_Id"
                + " WHERE c.BillSupplierBillID = '77000100000000001107' AND p.PaymentTypeAmount = 150000"));
            // MoneySum 1500 is the 150000 of the payment in hundredths, made into a payment
            // document under the charge's KBK.
            Assert.Equal(1500m, Convert.ToDecimal(_gisGmp.Scalar("SELECT MoneySum FROM KnownPayment WHERE Person_Id = 2 AND KBK = '18610807000000000110'")));
        }

        [Fact]
        public void AQuittanceWithoutPaymentIsSentAndTheChargeIsSentAgainOnlyWhenTheUserSaysYes()
        {
            StoreCharge("77000100000000001108");
            // Counts the sends of this charge kept in GISGMPSentCharge. Comparing it after each
            // answer shows whether a send happened.
            Func<long> sends = () => (long)_gisGmp.Scalar("SELECT COUNT(*) FROM GISGMPSentCharge WHERE BillSupplierBillID = '77000100000000001108'");
            // -1 can't be a count, so it fails the assertion if the value is never taken.
            long afterNo = -1;
            string[] status = null;

            OnPanel("Смирнова", panel =>
            {
                Select(panel.Charges, x => x.BillSupplierBillID == "77000100000000001108");
                Command(panel.Charges.Bars, "Отправить начисление").Execute(null);
                Select(panel.Charges, x => x.BillSupplierBillID == "77000100000000001108");
                // With No as the answer, the resend is declined and the count stays at 1, the
                // first send.
                _gisGmp.Answer = System.Windows.MessageBoxResult.No;
                Command(panel.Charges.Bars, "Переотправить начисление").Execute(null);
                afterNo = sends();
                _gisGmp.Answer = System.Windows.MessageBoxResult.Yes;
                Command(panel.Charges.Bars, "Переотправить начисление").Execute(null);
                Command(panel.Charges.Bars, "Принудительное квитирование без платежей").Execute(null);
                // Reset to OK before the direct status request so the Yes can't answer anything
                // more.
                _gisGmp.Answer = System.Windows.MessageBoxResult.OK;
                using (var unitOfWork = new IS.DaldeNia.DAL.Common.UnitOfWork())
                {
                    // The quittance status is requested outside the panel, straight through
                    // SMEVAgent with a fresh unit of work. The test checks the second element,
                    // "0.00".
                    status = new IS.DaldeNia.DAL.SMEV.SMEVAgent().RequestChargeQuittanceStatus(new IS.DaldeNia.DAL.GISGMP.GISGMPChargeDAO(unitOfWork)
                        .GetByBillSupplierBillID("77000100000000001108")).ToArray();
                }
            });

            Assert.Equal(1L, afterNo);
            Assert.Equal(2L, sends());
            Assert.Equal("0.00", status[1]);
        }

        [Fact]
        public void AChargeOfAnotherInspectorateOrAnOldVersionIsNotEditedAndOneOfOursIsDeletedWhenTheUserSaysYes()
        {
            StoreCharge("77000100000000001109");
            StoreCharge("77000100000000001110");
            // Charge 1109 is moved to inspectorate 2, and 1110 is given an old BillVersion. This
            // sets up one refusal for another inspectorate and one for an old version.
            _gisGmp.Sql("UPDATE GISGMPCharge SET Inspectorate_Id = 2 WHERE BillSupplierBillID = '77000100000000001109'");
            _gisGmp.Sql("UPDATE GISGMPCharge SET BillVersion = '1.16' WHERE BillSupplierBillID = '77000100000000001110'");

            OnPanel("Смирнова", panel =>
            {
                // The inspectorate signed in is, for a while, not the main one.
                _gisGmp.Sql("UPDATE Inspectorate SET IsMain = 0 WHERE Id = 1");
                // Fill(1) follows each change of IsMain. The finally block puts IsMain back to 1
                // even if a command throws, because the following tests use the same database.
                IS.DaldeNia.Platform.DAL.Common.Current.Fill(1);
                try
                {
                    Select(panel.Charges, x => x.BillSupplierBillID == "77000100000000001109");
                    // Both edit and delete of the other inspectorate's charge are expected to be
                    // refused, which gives the two identical messages.
                    panel.Charges.EditCommand.Execute(null);
                    panel.Charges.DeleteCommand.Execute(null);
                }
                finally
                {
                    _gisGmp.Sql("UPDATE Inspectorate SET IsMain = 1 WHERE Id = 1");
                    IS.DaldeNia.Platform.DAL.Common.Current.Fill(1);
                }
                Select(panel.Charges, x => x.BillSupplierBillID == "77000100000000001110");
                // Editing 1110 is refused for its old version, but deleting it is allowed: the
                // question is answered Yes and the row goes.
                panel.Charges.EditCommand.Execute(null);
                _gisGmp.Answer = System.Windows.MessageBoxResult.Yes;
                panel.Charges.DeleteCommand.Execute(null);
                _gisGmp.Answer = System.Windows.MessageBoxResult.OK;
            });

            Assert.Equal(new[] { "Редактирование и удаление записей других инспекций запрещено.", "Редактирование и удаление записей других инспекций запрещено.",
                "Нельзя редактировать начисления созданные в старой версии ГИС ГМП.", "Удалить выбранную запись?" },
                _gisGmp.Messages.Select(x => x.Substring(x.IndexOf(": ") + 2)));
            // group_concat over both UINs returns only 1109, showing 1110 was deleted and 1109 was
            // kept.
            Assert.Equal("77000100000000001109", _gisGmp.Scalar("SELECT group_concat(BillSupplierBillID) FROM GISGMPCharge WHERE BillSupplierBillID IN ('77000100000000001109', '77000100000000001110')"));
        }
        /// <summary>Sends the charge to GIS GMP as the panel does and pays it there.</summary>
        private void SendAndPay(string uin, long amount)
        {
            StoreCharge(uin);
            using (var unitOfWork = new IS.DaldeNia.DAL.Common.UnitOfWork())
            {
                // The charge is sent through SMEVAgent directly, outside any window, then paid at
                // GIS GMP with the given amount in hundredths.
                new IS.DaldeNia.DAL.SMEV.SMEVAgent().AddCharge(new IS.DaldeNia.DAL.GISGMP.GISGMPChargeDAO(unitOfWork).GetByBillSupplierBillID(uin), null);
            }
            _gisGmp.Pay("--uin " + uin + " --amount " + amount + " --payer 10100000000004603112233643");
        }

        [Fact]
        public void TheQuittanceOfAPaidChargeIsCancelledForGisGmp21AndItsStatusLoadedInRegion50()
        {
            // 1111 is paid in full (150000 against a 1500 charge). 1112 is paid 50000, that is 500
            // of 1500, which leaves the 1000 residue checked at the end.
            SendAndPay("77000100000000001111", 150000);
            SendAndPay("77000100000000001112", 50000);
            StoreCharge("77000100000000001120");
            using (var unitOfWork = new IS.DaldeNia.DAL.Common.UnitOfWork())
            {
                var agent = new IS.DaldeNia.DAL.SMEV.SMEVAgent();
                var charges = new IS.DaldeNia.DAL.GISGMP.GISGMPChargeDAO(unitOfWork);
                // 1120 is sent but never paid. The UPDATE below then marks it matched without any
                // stored quittance.
                agent.AddCharge(charges.GetByBillSupplierBillID("77000100000000001120"), null);
                agent.RequestChargeQuittanceStatus(charges.GetByBillSupplierBillID("77000100000000001111"));
            }
            // Its status says matched, while no quittance of it is stored.
            _gisGmp.Sql("UPDATE GISGMPCharge SET QuittanceStatus = 1 WHERE BillSupplierBillID = '77000100000000001120'");
            // Counts the cancellation questions that have got their answer. The loop below waits
            // on it.
            Func<object> answered = () => _gisGmp.Scalar("SELECT COUNT(*) FROM SMEVQuestion WHERE Kind = 'ГИС ГМП Отмена квитирования' AND IsGotResult = 1");

            // WithRegion runs the SQL before the action and the second statement after it, so
            // option 221 is '2.1' only while these cancellations run.
            _gisGmp.WithRegion("UPDATE RegionOption SET ValueData = '2.1' WHERE Id = 221", "UPDATE RegionOption SET ValueData = '2.0' WHERE Id = 221", () =>
            {
                OnPanel("Смирнова", panel =>
                {
                    _gisGmp.Answer = System.Windows.MessageBoxResult.Yes;
                    foreach (var uin in new[] { "77000100000000001111", "77000100000000001120" })
                    {
                        Select(panel.Charges, x => x.BillSupplierBillID == uin);
                        Command(panel.Charges.Bars, "Отмена квитирования").Execute(null);
                    }
                    _gisGmp.Answer = System.Windows.MessageBoxResult.OK;
                });
                // Waits up to 100 × 100 ms, about ten seconds, for both cancellation answers to
                // arrive before the option is set back.
                for (int i = 0; i < 100 && (long)answered() < 2; i++)
                    System.Threading.Thread.Sleep(100);
            });
            decimal? residue = null;
            // The Region code is 50 only while the status of 1112 is loaded, then 77 again.
            _gisGmp.WithRegion("UPDATE Region SET Code = 50", "UPDATE Region SET Code = 77", () => OnPanel("Смирнова", panel =>
            {
                Select(panel.Charges, x => x.BillSupplierBillID == "77000100000000001112");
                Command(panel.Charges.Bars, "Загрузить статус квитирования").Execute(null);
                // The residue is read from the reloaded row: 1500 charged − 500 paid = 1000.
                residue = Rows(panel.Charges).Single(x => x.BillSupplierBillID == "77000100000000001112").DutyResidueSum;
            }));

            Assert.Contains("Не сквитировано", _gisGmp.Held("ExportQuittances", "SupplierBillID", "77000100000000001111"));
            // For 1120, which has no payment, the user is asked whether to send the cancellation
            // without a payment. The Yes set earlier answers it.
            Assert.Contains(_gisGmp.Messages, x => x.EndsWith("Отправить запрос отмены квитирования без платежа?"));
            Assert.Contains("Не сквитировано", _gisGmp.Held("ExportQuittances", "SupplierBillID", "77000100000000001120"));
            Assert.Equal(1000m, residue);
        }

        [Fact]
        public void PaymentsOfThePersonAreLoadedFromGisGmpByHisPayerIdentifiers()
        {
            // The payment is for a UIN with no stored charge and no stored payment row, so it can
            // only reach the grid through the load by payer identifier.
            var uip = _gisGmp.Pay("--uin 18810000000000001113 --amount 70000 --payer 10100000000004603112233643");
            List<string> listed = null;

            OnPanel("Смирнова", panel =>
            {
                Command(panel.Payments.Bars, "Загрузить платежи из ГИС ГМП").Execute(null);
                listed = Rows(panel.Payments).Select(x => x.PaymentTypePaymentIdentificationDataTypeSystemIdentifier).ToList();
            });

            Assert.Contains(uip, listed);
            // A message reporting the SMEV3 answer is expected among the recorded ones.
            Assert.Contains(_gisGmp.Messages, x => x.StartsWith("Получен ответ от СМЭВ3: "));
        }

        [Fact]
        public void AChargeIsCreatedForAPaymentOnceAndAPaymentDocumentIsMadeFromIt()
        {
            var uip = StorePayment("18810000000000001114");
            var id = (long)_gisGmp.Scalar("SELECT Id FROM GISGMPPayment WHERE PaymentTypePaymentIdentificationDataTypeSystemIdentifier = @uip", new { uip });
            string money = null;
            bool? existing = null;

            OnPanel("Смирнова", panel =>
            {
                Select(panel.Payments, x => x.Id == id);
                WhenShown<GISGMPChargeEditWinForm>(card =>
                {
                    // The card offered for the payment has 900 as its money, the payment's 90000
                    // in hundredths. It is cancelled, so nothing is stored yet.
                    money = Find<TextEdit>(card, "edMoney").Text;
                    Find<EditFormButtonsControl>(card, "editFormButtonsControl").btnCancel.PerformClick();
                });
                Command(panel.Payments.Bars, "Создать начисление по платежу").Execute(null);
                // A charge that refers to the payment's УИП is inserted directly. After the
                // refresh, the payment row reports IsExistingChargeByThisPayment.
                _gisGmp.Sql("INSERT INTO GISGMPCharge (Person_Id, Inspectorate_Id, BillBillDate, ChangeStatus, PaymentTypePaymentIdentificationDataTypeSystemIdentifier)"
                    + " VALUES (2, 1, @today, '1', @uip)", new { today = DateTime.Today, uip });
                panel.Payments.RefreshCommand.Execute(null);
                Select(panel.Payments, x => x.Id == id);
                existing = panel.Payments.SelectedItem.IsExistingChargeByThisPayment;
                // The second attempt is refused with a warning. It is Messages[0] because the
                // cancelled first card left no message.
                Command(panel.Payments.Bars, "Создать начисление по платежу").Execute(null);
                Command(panel.Payments.Bars, "Создать платеж по платежу из ГИС ГМП").Execute(null);
            });

            Assert.Equal("900", money);
            Assert.True(existing);
            Assert.Equal("Внимание: По данному платежу уже создано начисление!", _gisGmp.Messages[0]);
            // Exactly one payment document row is expected for this payment and person.
            Assert.Equal(1L, _gisGmp.Scalar("SELECT COUNT(*) FROM KnownPayment WHERE GISGMPPayment_Id = @id AND Person_Id = 2", new { id }));
        }

        [Fact]
        public void APaymentIsViewedEditedAndDeletedFromThePanel()
        {
            var uip = StorePayment("18810000000000001115");
            var id = (long)_gisGmp.Scalar("SELECT Id FROM GISGMPPayment WHERE PaymentTypePaymentIdentificationDataTypeSystemIdentifier = @uip", new { uip });
            var readOnly = new List<bool>();

            OnPanel("Смирнова", panel =>
            {
                // Show and Edit open the same card. A disabled OK button marks it read-only, so
                // the expected flags are true for Show and false for Edit.
                foreach (var command in new[] { panel.Payments.ShowCommand, panel.Payments.EditCommand })
                {
                    Select(panel.Payments, x => x.Id == id);
                    WhenShown<GISGMPPaymentEditWinForm>(card =>
                    {
                        readOnly.Add(!Find<EditFormButtonsControl>(card, "editFormButtonsControl").btnOk.Enabled);
                        card.Close();
                    });
                    command.Execute(null);
                }
                Select(panel.Payments, x => x.Id == id);
                // Delete asks first, and Yes is set just for that question.
                _gisGmp.Answer = System.Windows.MessageBoxResult.Yes;
                panel.Payments.DeleteCommand.Execute(null);
                _gisGmp.Answer = System.Windows.MessageBoxResult.OK;
            });

            Assert.Equal(new[] { true, false }, readOnly);
            Assert.Equal(0L, _gisGmp.Scalar("SELECT COUNT(*) FROM GISGMPPayment WHERE Id = @id", new { id }));
        }

        [Fact]
        public void APaymentIsMatchedWithAChargeOnlyWhenBoundToThePerson()
        {
            StoreCharge("77000100000000001116");
            var uip = StorePayment("18810000000000001116");
            var id = (long)_gisGmp.Scalar("SELECT Id FROM GISGMPPayment WHERE PaymentTypePaymentIdentificationDataTypeSystemIdentifier = @uip", new { uip });
            var charge = (long)_gisGmp.Scalar("SELECT Id FROM GISGMPCharge WHERE BillSupplierBillID = '77000100000000001116'");
            string[] refused = null;

            OnPanel("Смирнова", panel =>
            {
                Select(panel.Charges, x => x.Id == charge);
                Command(panel.Charges.Bars, "Отправить начисление").Execute(null);
                // The payment is unbound from the person and the list refreshed, so the quittance
                // and refund commands below are refused. Their two messages are copied out before
                // it is bound again.
                _gisGmp.Sql("UPDATE GISGMPPayment SET Person_Id = NULL WHERE Id = @id", new { id });
                panel.Payments.RefreshCommand.Execute(null);
                Select(panel.Payments, x => x.Id == id);
                Command(panel.Payments.Bars, "Квитировать").Execute(null);
                Command(panel.Payments.Bars, "Создать возврат").Execute(null);
                refused = _gisGmp.Messages.ToArray();
                _gisGmp.Sql("UPDATE GISGMPPayment SET Person_Id = 2 WHERE Id = @id", new { id });
                panel.Payments.RefreshCommand.Execute(null);
                Select(panel.Payments, x => x.Id == id);
                WhenShown<GISGMPQuittancePaymentEditWinForm>(form =>
                {
                    // The "only not quittanced" box is cleared before the charge is sought among
                    // the listed charges.
                    Find<CheckEdit>(form, "chkOnlyNotQuittance").Checked = false;
                    var grid = Find<DataGridControl>(form, "gcCharge");
                    ((DevExpress.XtraGrid.Views.Grid.GridView)grid.MainView).FocusedRowHandle = grid.VisibleRows.FindIndex(x => ((GISGMPChargeView)x).Id == charge);
                    var buttons = Find<EditFormButtonsControl>(form, "editFormButtonsControl");
                    buttons.btnOk.PerformClick();
                    if (form.Visible)
                        buttons.btnCancel.PerformClick();
                });
                Command(panel.Payments.Bars, "Квитировать").Execute(null);
            });

            Assert.Equal(new[] { "Платежи ГИС ГМП: Платеж не привязан к лицу!", "Платежи ГИС ГМП: Перед возвратом необходимо привязать платеж к лицу!" }, refused);
            // After rebinding, the payment's GISGMPCharge_Id points to the sent charge.
            Assert.Equal(charge, _gisGmp.Scalar("SELECT GISGMPCharge_Id FROM GISGMPPayment WHERE Id = @id", new { id }));
        }

        [Fact]
        public void AWholePaymentIsRefundedOnceAndTheRefundIsEditedViewedAndDeleted()
        {
            var uip = StorePayment("18810000000000001117");
            var id = (long)_gisGmp.Scalar("SELECT Id FROM GISGMPPayment WHERE PaymentTypePaymentIdentificationDataTypeSystemIdentifier = @uip", new { uip });
            object viewed = null;
            string[] refused = null;
            List<string> history = null, after = null;

            OnPanel("Смирнова", panel =>
            {
                Select(panel.Payments, x => x.Id == id);
                WhenShown<GISGMPRefundEditWinForm>(form =>
                {
                    // Budget level, cash type and the send tick are set as a user would before OK.
                    // Focus moves to OK before the click.
                    Type(Find<LookUpEdit>(form, "cbBudgetLevel"), 1);
                    Type(Find<LookUpEdit>(form, "dtRefundApplicationСashType"), 1);
                    Type(Find<CheckEdit>(form, "cbSend"), true);
                    var buttons = Find<EditFormButtonsControl>(form, "edButton");
                    buttons.btnOk.Focus();
                    buttons.btnOk.PerformClick();
                    if (form.Visible)
                        buttons.btnCancel.PerformClick();
                });
                Command(panel.Payments.Bars, "Создать возврат").Execute(null);
                // Messages are cleared before the second attempt, so refused holds only the
                // refusal of a second refund for the same payment.
                _gisGmp.Messages.Clear();
                Command(panel.Payments.Bars, "Создать возврат").Execute(null);
                refused = _gisGmp.Messages.ToArray();
                panel.Refunds.RefreshCommand.Execute(null);
                Select(panel.Refunds, x => x.RefundApplicationPaymentIdentificationDataTypeSystemIdentifier == uip);
                WhenShown<GISGMPRefundEditWinForm>(form =>
                {
                    // The refund is edited down to 500 and sent again. Held then shows
                    // Amount="50000", the 500 in hundredths.
                    Type(Find<TextEdit>(form, "teMoney"), 500m);
                    Type(Find<CheckEdit>(form, "cbSend"), true);
                    var buttons = Find<EditFormButtonsControl>(form, "edButton");
                    buttons.btnOk.Focus();
                    buttons.btnOk.PerformClick();
                    if (form.Visible)
                        buttons.btnCancel.PerformClick();
                });
                Command(panel.Refunds.Bars, "Редактирование возврата").Execute(null);
                Select(panel.Refunds, x => x.RefundApplicationPaymentIdentificationDataTypeSystemIdentifier == uip);
                WhenShown<GISGMPRefundEditWinForm>(form =>
                {
                    viewed = Find<TextEdit>(form, "teMoney").EditValue;
                    form.Close();
                });
                Command(panel.Refunds.Bars, "Просмотр").Execute(null);
                Command(panel.Refunds.Bars, "История возвратов ГИС ГМП").Execute(null);
                var historyForm = Application.OpenForms.OfType<GISGMPSentRefundHistoryDataWinForm>().Single();
                // History amounts are read from the history form's visible rows as strings, then
                // the form is closed.
                history = Find<DataGridControl>(historyForm, "gcData").VisibleRows.Cast<GISGMPRefundView>().Select(x => x.RefundApplicationAmountMoney.ToString()).ToList();
                historyForm.Close();
                Select(panel.Refunds, x => x.RefundApplicationPaymentIdentificationDataTypeSystemIdentifier == uip);
                Command(panel.Refunds.Bars, "Удалить возврат").Execute(null);
                after = Rows(panel.Refunds).Select(x => x.RefundApplicationPaymentIdentificationDataTypeSystemIdentifier).ToList();
            });

            Assert.Equal(new[] { "Платежи ГИС ГМП: Платеж уже имеет возврат!" }, refused);
            Assert.Contains("Amount=\"50000\"", _gisGmp.Held("ExportRefunds", "PaymentId", uip));
            Assert.Equal(500m, Convert.ToDecimal(viewed));
            // The amounts are parsed and formatted without decimals, then sorted, so 900 from the
            // first send and 500 from the edited send compare regardless of scale.
            Assert.Equal(new[] { "500", "900" }, history.Select(x => decimal.Parse(x).ToString("0")).OrderBy(x => x));
            Assert.DoesNotContain(uip, after);
        }

        [Fact]
        public void TheQuittancesOfThePersonAreLoadedByHisPayerIdentifiersAndShown()
        {
            // The charge of 1000 is paid in full, and a second payment of 500 is then made for the
            // same UIN. The quittance row of that second payment is the one selected below.
            SendAndPay("77000100000000001118", 100000);
            var uip = _gisGmp.Pay("--uin 77000100000000001118 --amount 50000 --payer 10100000000004603112233643");
            string status = null;
            var cells = new List<string>();

            OnPanel("Смирнова", panel =>
            {
                Command(panel.Quittances.Bars, "Загрузить квитирования").Execute(null);
                Select(panel.Quittances, x => x.SupplierBillID == "77000100000000001118"
                    && x.PaymentIdentificationDataPaymentIdentificationDataTypeSystemIdentifier == uip);
                // Cells are read as the grid displays them, through the row handle of the selected
                // quittance.
                var grid = (DevExpress.XtraGrid.Views.Base.ColumnView)Find<DataGridControl>(panel.Window, "gcQuitance").MainView;
                var handle = grid.GetRowHandle(panel.Quittances.SelectedItem);
                foreach (var field in new[] { "QuittanceStatusText", "BalanceText", "CreationDate", "PayerIdentifier",
                    "PaymentIdentificationDataPaymentIdentificationDataTypeSystemIdentifier" })
                    cells.Add(grid.GetRowCellDisplayText(handle, grid.Columns[field]));
                WhenShown<GISGMPQuittanceShowEditWinForm>(show =>
                {
                    status = Find<TextEdit>(show, "teQuittanceStatusText").Text;
                    show.Close();
                });
                panel.Quittances.ShowCommand.Execute(null);
            });

            Assert.Equal("Сквитировано", status);
            // The balance is compared with 0 formatted as "#,#0.00" in the current culture. The
            // creation date cell is cut to the length of today's short date, since only that
            // prefix is compared.
            Assert.Equal(new[] { "Сквитировано", 0m.ToString("#,#0.00"), DateTime.Today.ToShortDateString(), "10100000000004603112233643", uip },
                new[] { cells[0], cells[1], cells[2].Substring(0, DateTime.Today.ToShortDateString().Length), cells[3], cells[4] });
        }
    }
}
