/*
 * Exercises the charge register window end to end. Each test seeds rows through the fixture's SQL
 * or its payment call, then opens the register from the main menu with OnRegister. It drives
 * view-model commands found by caption with Command, and answers dialogs by setting the fixture's
 * Answer before a command and registering WhenShown handlers for the forms a command opens.
 * Results are checked afterwards in the database, in what the fixture holds as sent to GIS GMP,
 * and in the messages it collected. All tests share one fixture database, so each uses its own
 * UINs, and some remove what they added in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.UI.Common;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using IS.DaldeNia.UI.Common.ViewModels;
using IS.DaldeNia.UI.Common.WinControls;
using IS.DaldeNia.UI.GISGMP.ViewModels;
using IS.DaldeNia.UI.GISGMP.WinForms;
using Xunit;
using static GISGMP.Tests.Ui;

namespace GISGMP.Tests
{
    /// <summary>The charge register, opened from the main menu of the program.</summary>
    public class RegisterTests : IClassFixture<GisGmp>
    {
        private readonly GisGmp _gisGmp;

        public RegisterTests(GisGmp gisGmp)
        {
            _gisGmp = gisGmp;
            // A new instance is made for each test while the fixture is shared, so messages of the
            // previous test are cleared here.
            _gisGmp.Messages.Clear();
        }

        /// <summary>A charge of Иванов for today, stored and not yet sent.</summary>
        private void StoreCharge(string uin)
        {
            // Inserted directly, so the charge is stored but not sent; it is dated today, which
            // the first test expects to fall in the period the register opens with.
            _gisGmp.Sql("INSERT INTO GISGMPCharge (Person_Id, Inspectorate_Id, BillSupplierBillID, BillBillDate, BillBillFor, BillTotalAmount, KBK, OKATO,"
                + " UnifiedPayerIdentifier, ChangeStatus) VALUES (1, 1, @uin, @today, 'Регистрация машины', 150000, '18610807000000000110', '45000000',"
                + " '10100000000004512345678643', '1')", new { uin, today = DateTime.Today });
        }

        /// <summary>A payment of 900 paid at GIS GMP and loaded as the period load stores it; its УИП.</summary>
        private string PayAndLoad(string uin, string payer = "")
        {
            // Every payment is 90000 kopecks, shown as 900 in the charge card; the payer option is
            // added only when one is given.
            var uip = _gisGmp.Pay("--uin " + uin + " --amount 90000 --purpose Госпошлина --inn 7701000001" + (payer == "" ? "" : " --payer " + payer));
            using (var unitOfWork = new IS.DaldeNia.DAL.Common.UnitOfWork())
            {
                List<GISGMPCharge> charges;
                List<GISGMPQuittance> quittances;
                List<GISGMPPayment> payments;
                int count;
                // Loads payments dated from yesterday to tomorrow, so the payment just made is
                // stored in GISGMPPayment; the out lists are not needed.
                new IS.DaldeNia.DAL.GISGMP.GISGMPPaymentDAO(unitOfWork).LoadGISGMPPayment(DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1), 1,
                    out charges, out quittances, out payments, out count, true, false);
            }
            return uip;
        }

        /// <summary>Shows all inspectorates' payments and selects the one with the УИП given.</summary>
        private static void SelectPayment(GISGMPChargeDataViewModel viewModel, string uip)
        {
            // Cleared before the refresh so payments of all inspectorates are listed, not only
            // those of the current one.
            viewModel.InspectoratePayment = null;
            viewModel.RefreshPaymentCommand.Execute(null);
            // Single fails the test unless exactly one listed payment has that УИП.
            viewModel.PaymentDataCollection.MoveCurrentTo(viewModel.PaymentDataCollection.SourceCollection.Cast<GISGMPPaymentView>()
                .Single(x => x.PaymentTypePaymentIdentificationDataTypeSystemIdentifier == uip));
        }

        /// <summary>Opens the register from the main menu and acts on it.</summary>
        private static void OnRegister(Action<RegisterGISGMPChargeDataWinForm, GISGMPChargeDataViewModel> action)
        {
            var main = new MainForm();
            // Set before the menu click, so the register opens as an MDI child of this main form.
            MdiManager.MainForm = main;
            try
            {
                main.Show();
                ((ToolStripMenuItem)main.MainMenuStrip.Items[0]).DropDownItems[0].PerformClick();
                // Single fails the test if the menu item opened no register or more than one.
                var register = Application.OpenForms.OfType<RegisterGISGMPChargeDataWinForm>().Single();
                action(register, (GISGMPChargeDataViewModel)register.DataViewModel);
            }
            finally
            {
                // Closing the main form and clearing MdiManager in finally keeps a failed test
                // from leaving its windows to the next one.
                main.Close();
                MdiManager.MainForm = null;
            }
        }

        /// <summary>The command of a bar (or of a group on it) with the caption given.</summary>
        internal static MyCommand Command(IEnumerable<MyCommand> commands, string caption)
        {
            // Depth-first over the bar: a command matching the caption is returned at once,
            // otherwise a group command is searched through its own commands.
            foreach (var command in commands)
            {
                var group = command as MyGroupCommand;
                var found = command.Caption == caption ? command : group != null ? Command(group.Commands, caption) : null;
                if (found != null)
                    return found;
            }
            // Null when nothing matches; callers call Execute on the result directly, so an
            // unknown caption fails the test with a NullReferenceException.
            return null;
        }

        /// <summary>A stored charge sent to GIS GMP and paid there with the amount given (kopecks).</summary>
        private void SendAndPay(string uin, long amount)
        {
            StoreCharge(uin);
            using (var unitOfWork = new IS.DaldeNia.DAL.Common.UnitOfWork())
            {
                // Read back by UIN so the agent sends the row exactly as stored.
                new IS.DaldeNia.DAL.SMEV.SMEVAgent().AddCharge(new IS.DaldeNia.DAL.GISGMP.GISGMPChargeDAO(unitOfWork).GetByBillSupplierBillID(uin), null);
            }
            // Paid under the charge's own UIN, so GIS GMP can match it to the charge by itself.
            _gisGmp.Pay("--uin " + uin + " --amount " + amount);
        }

        private static void SelectCharge(GISGMPChargeDataViewModel viewModel, string uin)
        {
            // Single fails the test unless exactly one listed charge has that UIN.
            viewModel.DataCollection.MoveCurrentTo(viewModel.DataCollection.SourceCollection.Cast<GISGMPChargeView>().Single(x => x.BillSupplierBillID == uin));
        }

        /// <summary>Filters a grid to the row whose field has the value given and runs the tick commands; the ticked rows after each.</summary>
        private static int[] Ticks(DataGridControl grid, string field, string value, IEnumerable<MyCommand> commands, Func<int> ticked, params string[] captions)
        {
            ((GridView)grid.MainView).Columns[field].FilterInfo = new ColumnFilterInfo(CriteriaOperator.Parse("[" + field + "] = ?", value));
            // The filter leaves only the row with the value given visible. Each caption's command
            // then runs in the order given, and ticked is counted after it. ToArray is what runs
            // them, since Select alone defers the work.
            return captions.Select(caption =>
            {
                Command(commands, caption).Execute(null);
                return ticked();
            }).ToArray();
        }

        [Fact]
        public void TheRegisterOpensFromTheMainMenuWithTheChargesOfThePeriodAndRefusesAnEmptyDate()
        {
            // Stored before the register opens, so it is in the first list the register loads.
            StoreCharge("77000100000000000901");

            OnRegister((register, viewModel) =>
            {
                Assert.Same(MdiManager.MainForm, register.MdiParent);
                Assert.Contains("77000100000000000901", viewModel.DataCollection.SourceCollection.Cast<GISGMPChargeView>().Select(x => x.BillSupplierBillID));
                // An empty start date makes the refresh refuse with a message prefixed by the
                // register's caption.
                viewModel.StartDate = null;
                viewModel.RefreshCommand.Execute(null);
                Assert.Equal(new[] { register.Text + ": Не заполнена начальная дата!" }, _gisGmp.Messages.ToArray());
            });
        }

        [Fact]
        public void TheRegisterSendsTheSelectedCharge()
        {
            StoreCharge("77000100000000000902");

            OnRegister((register, viewModel) =>
            {
                // The charge is made current so the send command acts on it.
                viewModel.DataCollection.MoveCurrentTo(viewModel.DataCollection.SourceCollection.Cast<GISGMPChargeView>()
                    .Single(x => x.BillSupplierBillID == "77000100000000000902"));
                Command(viewModel.Bars.SelectMany(x => x.Commands), "Отправить начисление").Execute(null);
            });

            // The stored charge is flagged as sent, and GIS GMP holds it with its full 150000.
            Assert.Equal(1L, _gisGmp.Scalar("SELECT IsSended FROM GISGMPCharge WHERE BillSupplierBillID = '77000100000000000902'"));
            Assert.Contains("TotalAmount=\"150000\"", _gisGmp.Held("ExportCharges", "SupplierBillID", "77000100000000000902"));
        }

        [Fact]
        public void AChargeIsCreatedForAnOperationOfAPerson()
        {
            string kbk = null, money = null;

            OnRegister((register, viewModel) =>
            {
                // The operation list is refreshed first, so operation 1 can be made current.
                viewModel.RefreshOperationCommand.Execute(null);
                viewModel.OperationDataCollection.MoveCurrentTo(viewModel.OperationDataCollection.SourceCollection.Cast<OperationView>().Single(x => x.Id == 1));
                // Registered before the command, so the handler is in place when the command opens
                // the card.
                WhenShown<GISGMPChargeEditWinForm>(card =>
                {
                    // The KBK the card is filled with, checked below.
                    kbk = Find<LookUpEdit>(card, "edKBK").EditValue as string;
                    money = Find<TextEdit>(card, "edMoney").Text;
                    var buttons = Find<EditFormButtonsControl>(card, "editFormButtonsControl");
                    buttons.btnOk.PerformClick();
                    // A second press if the first one left the card open.
                    if (card.Visible)
                        buttons.btnOk.PerformClick();
                });
                Command(viewModel.BarsOperation.SelectMany(x => x.Commands), "Создать начисление по операции").Execute(null);
            });

            Assert.Equal("18610807000000000110", kbk);
            // The charge got a UIN and is bound to operation 1 and its person 1.
            Assert.Equal(1L, _gisGmp.Scalar("SELECT COUNT(*) FROM GISGMPCharge WHERE Operation_Id = 1 AND Person_Id = 1 AND BillSupplierBillID IS NOT NULL"));
        }

        [Fact]
        public void AChargeIsCreatedForALoadedPaymentWithThePersonPicked()
        {
            var uip = PayAndLoad("18810000000000000951");
            decimal? money = null;

            OnRegister((register, viewModel) =>
            {
                SelectPayment(viewModel, uip);
                // The payment is first bound to its payer, as the charge is made for a person's payment.
                _gisGmp.Answer = System.Windows.MessageBoxResult.Yes;
                WhenShown<IS.DaldeNia.UI.NSI.WinForms.SelectedPersonDataWinForm>(picker =>
                {
                    // The person picker is filtered by name and its selection accepted.
                    Type(Find<TextEdit>(picker, "teNameFilter"), "Смирнова");
                    Find<SimpleButton>(picker, "btnSelect").PerformClick();
                });
                Command(viewModel.BarsPayment.SelectMany(x => x.Commands), "Выбрать лицо для платежей").Execute(null);
                _gisGmp.Answer = System.Windows.MessageBoxResult.OK;
                WhenShown<GISGMPChargeEditWinForm>(card =>
                {
                    // The amount the card takes from the payment: 90000 kopecks, shown as 900.
                    money = Convert.ToDecimal(Find<TextEdit>(card, "edMoney").EditValue);
                    WhenShown<IS.DaldeNia.UI.NSI.WinForms.SelectedPersonDataWinForm>(picker =>
                    {
                        Type(Find<TextEdit>(picker, "teNameFilter"), "Смирнова");
                        Find<SimpleButton>(picker, "btnSelect").PerformClick();
                    });
                    // The card picks its person through the same picker, handled by the nested
                    // WhenShown.
                    Find<SimpleButton>(card, "btnSelectPerson").PerformClick();
                    // A KBK is typed in, since the card is saved with one.
                    Type(Find<LookUpEdit>(card, "edKBK"), "18610807000000000110");
                    var buttons = Find<EditFormButtonsControl>(card, "editFormButtonsControl");
                    buttons.btnOk.Focus();
                    buttons.btnOk.PerformClick();
                    // OK is pressed a second time if the first press left the card open, and
                    // Cancel closes it if both did.
                    if (card.Visible)
                        buttons.btnOk.PerformClick();
                    if (card.Visible)
                        buttons.btnCancel.PerformClick();
                });
                Command(viewModel.BarsPayment.SelectMany(x => x.Commands), "Создать начисление по платежу").Execute(null);
            });

            Assert.Equal(900m, money);
            // The new charge carries the payment's УИП, person 2, the payment's amount and a UIN
            // of its own.
            Assert.Equal(1L, _gisGmp.Scalar("SELECT COUNT(*) FROM GISGMPCharge WHERE PaymentTypePaymentIdentificationDataTypeSystemIdentifier = @uip"
                + " AND Person_Id = 2 AND BillTotalAmount = 90000 AND BillSupplierBillID IS NOT NULL", new { uip }));
        }

        [Fact]
        public void TheServiceCatalogHeldByGisGmpIsLoaded()
        {
            // The entry is stored so the agent can send it to GIS GMP.
            _gisGmp.Sql("INSERT INTO GISGMPServiceCatalog (Code, Name, Kbk, Okato, IsActive, PayeeInn, PayeeKpp, PayeeName, PayeeAccount, PayeeBankBik)"
                + " VALUES ('SRV-901', 'Регистрация машины', '18610807000000000110', '45000000', 1, '7701000001', '770101001', 'Инспекция', '40101810045250010041', '044525000')");
            using (var unitOfWork = new IS.DaldeNia.DAL.Common.UnitOfWork())
            {
                new IS.DaldeNia.DAL.SMEV.SMEVAgent().AddServiceCatalog(new IS.DaldeNia.DAL.GISGMP.GISGMPServiceCatalogDAO(unitOfWork).GetAll());
            }
            // Removed locally after sending, so it can only reappear in the list by being loaded
            // back from GIS GMP.
            _gisGmp.Sql("DELETE FROM GISGMPServiceCatalog WHERE Code = 'SRV-901'");
            List<string> loaded = null;

            OnRegister((register, viewModel) =>
            {
                // The list is read right after the load command, while the register is still open.
                Command(viewModel.BarsServiceCatalog.SelectMany(x => x.Commands), "Загрузить каталог из ГИС ГМП").Execute(null);
                loaded = viewModel.ServiceCatalogDataCollection.SourceCollection.Cast<GISGMPServiceCatalog>().Select(x => x.Code).ToList();
            });

            Assert.Contains("SRV-901", loaded);
        }

        [Fact]
        public void ASentChargeIsAnnulledFromTheRegisterAndItsHistoryShowsBothSends()
        {
            StoreCharge("77000100000000000903");
            int historyRows = 0;

            OnRegister((register, viewModel) =>
            {
                viewModel.DataCollection.MoveCurrentTo(viewModel.DataCollection.SourceCollection.Cast<GISGMPChargeView>()
                    .Single(x => x.BillSupplierBillID == "77000100000000000903"));
                // The list is taken once and used for all three commands on the same charge.
                var commands = viewModel.Bars.SelectMany(x => x.Commands).ToList();
                Command(commands, "Отправить начисление").Execute(null);
                // Annuls the charge just sent; its history then has two sends.
                Command(commands, "Аннулировать").Execute(null);
                // The history window's row count is read, and the window closed so the test can go
                // on.
                WhenShown<GISGMPSentChargeHistoryDataWinForm>(history =>
                {
                    historyRows = Find<DataGridControl>(history, "gcData").VisibleRows.Count;
                    history.Close();
                });
                Command(commands, "История начислений ГИС ГМП").Execute(null);
            });

            // Annulment leaves ChangeStatus "3" on the stored charge and in what GIS GMP holds.
            Assert.Equal("3", _gisGmp.Scalar("SELECT ChangeStatus FROM GISGMPCharge WHERE BillSupplierBillID = '77000100000000000903'"));
            Assert.Contains("ChangeStatus=\"3\"", _gisGmp.Held("ExportCharges", "SupplierBillID", "77000100000000000903"));
            Assert.Equal(2, historyRows);
        }

        [Fact]
        public void AChargeIsDeletedFromTheRegisterOnlyWhenTheUserSaysYes()
        {
            StoreCharge("77000100000000000904");
            // Counts the stored rows of this charge; the count is read after each answer.
            Func<long> stored = () => (long)_gisGmp.Scalar("SELECT COUNT(*) FROM GISGMPCharge WHERE BillSupplierBillID = '77000100000000000904'");
            long afterNo = -1;

            OnRegister((register, viewModel) =>
            {
                viewModel.DataCollection.MoveCurrentTo(viewModel.DataCollection.SourceCollection.Cast<GISGMPChargeView>()
                    .Single(x => x.BillSupplierBillID == "77000100000000000904"));
                // With No the delete is declined and the row stays.
                _gisGmp.Answer = System.Windows.MessageBoxResult.No;
                viewModel.DeleteCommand.Execute(null);
                afterNo = stored();
                _gisGmp.Answer = System.Windows.MessageBoxResult.Yes;
                // With Yes the same command deletes it; OK is then restored so later dialogs are
                // not answered Yes.
                viewModel.DeleteCommand.Execute(null);
                _gisGmp.Answer = System.Windows.MessageBoxResult.OK;
            });

            // One row after No, none after Yes.
            Assert.Equal(1L, afterNo);
            Assert.Equal(0L, stored());
        }

        [Fact]
        public void EditAndDeleteAreOffWhileNoChargeIsSelected()
        {
            StoreCharge("77000100000000000921");
            var enabled = new List<bool>();

            OnRegister((register, viewModel) =>
            {
                // The bar items as shown: the strips are built anew when an item changes.
                Action<Control> shown = null;
                // Walks the whole control tree and records Enabled of every item captioned
                // Изменить or Удалить on any tool strip found.
                shown = control =>
                {
                    var strip = control as ToolStrip;
                    if (strip != null)
                        enabled.AddRange(strip.Items.Cast<ToolStripItem>().Where(x => x.Text == "Изменить" || x.Text == "Удалить").Select(x => x.Enabled));
                    foreach (Control child in control.Controls)
                        shown(child);
                };
                // A charge number no charge has leaves the list empty, so nothing is selected.
                viewModel.ChargeNumber = "999";
                viewModel.RefreshCommand.Execute(null);
                // The first pass records the two items while no charge is selected.
                shown(register);
                // Edit and delete are run with nothing selected; the empty message list checked
                // below shows they do nothing and warn of nothing.
                viewModel.EditCommand.Execute(null);
                viewModel.DeleteCommand.Execute(null);
                // Clearing the number and refreshing lists the charges again, so one can be
                // selected.
                viewModel.ChargeNumber = null;
                viewModel.RefreshCommand.Execute(null);
                SelectCharge(viewModel, "77000100000000000921");
                // The second pass records the same two items after a charge is selected.
                shown(register);
            });

            // Two items per pass: disabled with no charge selected, then enabled.
            Assert.Equal(new[] { false, false, true, true }, enabled);
            Assert.Empty(_gisGmp.Messages);
        }

        [Fact]
        public void APaymentDocumentIsMadeFromAGisGmpPaymentAndThePaymentIsDeleted()
        {
            var uip = PayAndLoad("18810000000000000952");
            // The loaded payment's Id, kept to check that the payment is gone and that the next
            // one gets another Id.
            var id = (long)_gisGmp.Scalar("SELECT Id FROM GISGMPPayment WHERE PaymentTypePaymentIdentificationDataTypeSystemIdentifier = @uip", new { uip });

            // Selects the payment, answers the person picker, and creates a payment document from
            // it; it returns the bar's commands so the caller can reuse them.
            Func<GISGMPChargeDataViewModel, string, List<MyCommand>> makeDocument = (viewModel, payment) =>
            {
                SelectPayment(viewModel, payment);
                WhenShown<IS.DaldeNia.UI.NSI.WinForms.SelectedPersonDataWinForm>(picker =>
                {
                    Type(Find<TextEdit>(picker, "teNameFilter"), "Иванов");
                    Find<SimpleButton>(picker, "btnSelect").PerformClick();
                });
                var commands = viewModel.BarsPayment.SelectMany(x => x.Commands).ToList();
                Command(commands, "Создать платеж по платежу из ГИС ГМП").Execute(null);
                return commands;
            };

            OnRegister((register, viewModel) =>
            {
                var commands = makeDocument(viewModel, uip);
                // The document is bound to the payment's Id and to person 1, the person picked.
                Assert.Equal(1L, _gisGmp.Scalar("SELECT COUNT(*) FROM KnownPayment WHERE GISGMPPayment_Id = @id AND Person_Id = 1", new { id }));
                // Yes confirms the delete; OK is restored so it does not carry over.
                _gisGmp.Answer = System.Windows.MessageBoxResult.Yes;
                Command(commands, "Удалить платеж").Execute(null);
                _gisGmp.Answer = System.Windows.MessageBoxResult.OK;
            });

            Assert.Equal(0L, _gisGmp.Scalar("SELECT COUNT(*) FROM GISGMPPayment WHERE Id = @id", new { id }));
            // The next payment loaded gets a new Id, so the deleted payment's document is not taken for its own.
            var next = _gisGmp.Pay("--uin 18810000000000000957 --amount 250000");
            long nextId = 0;
            OnRegister((register, viewModel) =>
            {
                WhenShown<LoadGISGMPPaymentOnPaymentForm>(form =>
                {
                    // The load form is given the new УИП and its OK pressed, with focus first on
                    // OK so the typed value is taken.
                    Type(Find<TextEdit>(form, "tePaymentID"), next);
                    var ok = Find<EditFormButtonsControl>(form, "editFormButtonsControl").btnOk;
                    ok.Focus();
                    ok.PerformClick();
                });
                Command(viewModel.BarsPayment.SelectMany(x => x.Commands), "Загрузить платёж по УИП").Execute(null);
                // The Id of the payment just stored by the load command.
                nextId = (long)_gisGmp.Scalar("SELECT Id FROM GISGMPPayment WHERE PaymentTypePaymentIdentificationDataTypeSystemIdentifier = @next", new { next });
                makeDocument(viewModel, next);
            });
            Assert.NotEqual(id, nextId);
            // The document made for the next payment is bound to its own Id.
            Assert.Equal(1L, _gisGmp.Scalar("SELECT COUNT(*) FROM KnownPayment WHERE GISGMPPayment_Id = @nextId AND Person_Id = 1", new { nextId }));
        }

        [Fact]
        public void ARefundDeletedFromTheRegisterLeavesItsList()
        {
            // Inserted directly, so the register's refund list is the only place the test sees it.
            _gisGmp.Sql("INSERT INTO GISGMPRefund (Person_Id, Inspector_Id, Inspectorate_Id, RefundId, RefundDocDate, ChangeStatus, RefundApplicationAmount)"
                + " VALUES (1, 1, 1, '0770001202612130000000991', @today, '1', 10000)", new { today = DateTime.Today });
            List<string> before = null, after = null;

            OnRegister((register, viewModel) =>
            {
                // Reads the refund Ids the register currently lists.
                Func<List<string>> refunds = () => viewModel.RefundDataCollection.SourceCollection.Cast<IS.DaldeNia.Core.Data.Domain.GISGMP.GISGMPRefundView>()
                    .Select(x => x.RefundId).ToList();
                // The refund list is refreshed first so it holds the inserted refund.
                viewModel.RefreshRefundCommand.Execute(null);
                before = refunds();
                viewModel.RefundDataCollection.MoveCurrentTo(viewModel.RefundDataCollection.SourceCollection.Cast<IS.DaldeNia.Core.Data.Domain.GISGMP.GISGMPRefundView>()
                    .Single(x => x.RefundId == "0770001202612130000000991"));
                Command(viewModel.BarsRefund.SelectMany(x => x.Commands), "Удалить возврат").Execute(null);
                // Read right after the delete, while the register is open, to show the list itself
                // drops the row.
                after = refunds();
            });

            Assert.Contains("0770001202612130000000991", before);
            Assert.DoesNotContain("0770001202612130000000991", after);
            // The row is gone from the database as well.
            Assert.Equal(0L, _gisGmp.Scalar("SELECT COUNT(*) FROM GISGMPRefund WHERE RefundId = '0770001202612130000000991'"));
        }

        [Fact]
        public void AQuittanceOfThePeriodIsShownFromTheRegister()
        {
            StoreCharge("77000100000000000905");
            // Stores a quittance of the charge with a status text and no residue, loaded now so it
            // falls in the register's period.
            _gisGmp.Sql("INSERT INTO GISGMPQuittance (GISGMPCharge_Id, SupplierBillID, Status, Residue, LoadDate)"
                + " SELECT Id, BillSupplierBillID, 'Сквитировано', 0, @now FROM GISGMPCharge WHERE BillSupplierBillID = '77000100000000000905'", new { now = DateTime.Now });
            string status = null;

            OnRegister((register, viewModel) =>
            {
                // The quittance list is refreshed so it holds the row inserted above.
                viewModel.RefreshQuittanceCommand.Execute(null);
                viewModel.QuittanceDataCollection.MoveCurrentTo(viewModel.QuittanceDataCollection.SourceCollection
                    .Cast<IS.DaldeNia.Core.Data.Domain.GISGMP.GISGMPQuittanceView>().Single(x => x.SupplierBillID == "77000100000000000905"));
                WhenShown<GISGMPQuittanceShowEditWinForm>(show =>
                {
                    // The status as the quittance view shows it; the view is then closed.
                    status = Find<TextEdit>(show, "teQuittanceStatusText").Text;
                    show.Close();
                });
                Command(viewModel.BarsQuittance.SelectMany(x => x.Commands), "Просмотр").Execute(null);
            });

            Assert.Equal("Сквитировано", status);
        }

        [Fact]
        public void ASentChargeIsMatchedWithAPaymentOfItsPayerFromTheRegister()
        {
            StoreCharge("77000100000000000906");
            var uip = PayAndLoad("18810000000000000953");
            // Bound to person 1, the payer of the charge, so the quittance form offers this
            // payment for the charge.
            _gisGmp.Sql("UPDATE GISGMPPayment SET Person_Id = 1 WHERE PaymentTypePaymentIdentificationDataTypeSystemIdentifier = @uip", new { uip });
            var within = false;

            OnRegister((register, viewModel) =>
            {
                viewModel.DataCollection.MoveCurrentTo(viewModel.DataCollection.SourceCollection.Cast<GISGMPChargeView>()
                    .Single(x => x.BillSupplierBillID == "77000100000000000906"));
                var commands = viewModel.Bars.SelectMany(x => x.Commands).ToList();
                // The charge is sent first, then matched.
                Command(commands, "Отправить начисление").Execute(null);
                WhenShown<GISGMPQuittanceEditWinForm>(quittance =>
                {
                    // Records whether the quittance form fits within the working area of its
                    // screen.
                    within = Screen.FromControl(quittance).WorkingArea.Contains(quittance.Bounds);
                    foreach (GISGMPPaymentView row in Find<DataGridControl>(quittance, "gcData").VisibleRows)
                        row.IsChecked = row.PaymentTypePaymentIdentificationDataTypeSystemIdentifier == uip;
                    Find<EditFormButtonsControl>(quittance, "editFormButtonsControl1").btnOk.PerformClick();
                });
                Command(commands, "Квитировать").Execute(null);
            });

            Assert.True(within);
            // One quittance links this charge with the payment's УИП.
            Assert.Equal(1L, _gisGmp.Scalar("SELECT COUNT(*) FROM GISGMPQuittance q JOIN GISGMPCharge c ON c.Id = q.GISGMPCharge_Id"
                + " WHERE c.BillSupplierBillID = '77000100000000000906' AND q.PaymentIdentificationDataPaymentIdentificationDataTypeSystemIdentifier = @uip", new { uip }));
        }

        [Fact]
        public void AQuittanceWithoutPaymentIsRefusedBeforeTheChargeIsSentAndSentAfter()
        {
            StoreCharge("77000100000000000907");
            string[] status = null, refused = null;

            OnRegister((register, viewModel) =>
            {
                // Finds the charge in the current list by UIN each time it is called, rather than
                // keeping the object found before the send.
                Func<GISGMPChargeView> charge = () => viewModel.DataCollection.SourceCollection.Cast<GISGMPChargeView>()
                    .Single(x => x.BillSupplierBillID == "77000100000000000907");
                viewModel.DataCollection.MoveCurrentTo(charge());
                var commands = viewModel.Bars.SelectMany(x => x.Commands).ToList();
                // Run before the charge is sent, this is refused with a message.
                Command(commands, "Принудительное квитирование без платежей").Execute(null);
                // The refusal is kept, and the messages cleared below, so the second attempt is
                // checked on its own.
                refused = _gisGmp.Messages.ToArray();
                Command(commands, "Отправить начисление").Execute(null);
                viewModel.DataCollection.MoveCurrentTo(charge());
                _gisGmp.Messages.Clear();
                // Yes confirms the forced quittance; OK is restored right after.
                _gisGmp.Answer = System.Windows.MessageBoxResult.Yes;
                Command(commands, "Принудительное квитирование без платежей").Execute(null);
                _gisGmp.Answer = System.Windows.MessageBoxResult.OK;
                using (var unitOfWork = new IS.DaldeNia.DAL.Common.UnitOfWork())
                {
                    // The status is asked of GIS GMP for the charge as now stored.
                    status = new IS.DaldeNia.DAL.SMEV.SMEVAgent().RequestChargeQuittanceStatus(new IS.DaldeNia.DAL.GISGMP.GISGMPChargeDAO(unitOfWork).GetById(charge().Id)).ToArray();
                }
            });

            Assert.Equal(new[] { "Реестр начислений ГИС ГМП: Отсутствует УИН или начисление не отправлено в ГИС ГМП." }, refused);
            // After the forced quittance the residue is 0.00.
            Assert.Equal("0.00", status[1]);
        }

        [Fact]
        public void PaymentsOfASentChargeAreLoadedByItsUin()
        {
            StoreCharge("77000100000000000908");

            OnRegister((register, viewModel) =>
            {
                viewModel.DataCollection.MoveCurrentTo(viewModel.DataCollection.SourceCollection.Cast<GISGMPChargeView>()
                    .Single(x => x.BillSupplierBillID == "77000100000000000908"));
                var commands = viewModel.Bars.SelectMany(x => x.Commands).ToList();
                Command(commands, "Отправить начисление").Execute(null);
                // Paid in full under the charge's UIN after it was sent.
                _gisGmp.Pay("--uin 77000100000000000908 --amount 150000");
                // Loading by the charge's UIN stores the payment and links it to the charge.
                Command(commands, "Загрузить платежи и квитирования по начислению").Execute(null);
            });

            Assert.Equal(1L, _gisGmp.Scalar("SELECT COUNT(*) FROM GISGMPPayment p JOIN GISGMPCharge c ON c.Id = p.GISGMPCharge_Id"
                + " WHERE c.BillSupplierBillID = '77000100000000000908' AND p.PaymentTypeAmount = 150000"));
        }

        [Fact]
        public void ASentChargeIsSentAgainOnlyWhenTheUserSaysYes()
        {
            StoreCharge("77000100000000000909");
            // Counts the rows recorded for this charge's sends.
            Func<long> sends = () => (long)_gisGmp.Scalar("SELECT COUNT(*) FROM GISGMPSentCharge WHERE BillSupplierBillID = '77000100000000000909'");
            long afterNo = -1;

            OnRegister((register, viewModel) =>
            {
                viewModel.DataCollection.MoveCurrentTo(viewModel.DataCollection.SourceCollection.Cast<GISGMPChargeView>()
                    .Single(x => x.BillSupplierBillID == "77000100000000000909"));
                var commands = viewModel.Bars.SelectMany(x => x.Commands).ToList();
                Command(commands, "Отправить начисление").Execute(null);
                _gisGmp.Answer = System.Windows.MessageBoxResult.No;
                // With No the resend is declined, so only the first send is recorded.
                Command(commands, "Переотправить начисление").Execute(null);
                afterNo = sends();
                _gisGmp.Answer = System.Windows.MessageBoxResult.Yes;
                // With Yes the resend goes through; OK is then restored.
                Command(commands, "Переотправить начисление").Execute(null);
                _gisGmp.Answer = System.Windows.MessageBoxResult.OK;
            });

            Assert.Equal(1L, afterNo);
            // One send after No, two after Yes.
            Assert.Equal(2L, sends());
        }

        [Fact]
        public void APortalChargeIsUnboundFromItsPersonAndBoundAgainByItsPayerIdentifier()
        {
            StoreCharge("77000100000000000910");
            // Charges are bound to persons only when they come from portal statements.
            _gisGmp.Sql("UPDATE GISGMPCharge SET PguId = '910' WHERE BillSupplierBillID = '77000100000000000910'");
            Func<object> person = () => _gisGmp.Scalar("SELECT Person_Id FROM GISGMPCharge WHERE BillSupplierBillID = '77000100000000000910'");
            // Starts at 0 rather than null, so the Assert.Null below fails if unbinding never ran.
            object unbound = 0;

            OnRegister((register, viewModel) =>
            {
                viewModel.DataCollection.MoveCurrentTo(viewModel.DataCollection.SourceCollection.Cast<GISGMPChargeView>()
                    .Single(x => x.BillSupplierBillID == "77000100000000000910"));
                var commands = viewModel.Bars.SelectMany(x => x.Commands).ToList();
                // Yes answers the confirmations of both commands below; OK is restored after.
                _gisGmp.Answer = System.Windows.MessageBoxResult.Yes;
                Command(commands, "Отвязать начисления").Execute(null);
                // Read between the two commands: unbinding leaves Person_Id null.
                unbound = person();
                Command(commands, "Перепривязать начисления").Execute(null);
                _gisGmp.Answer = System.Windows.MessageBoxResult.OK;
            });

            Assert.Null(unbound);
            // Rebinding by the payer identifier StoreCharge writes gives back person 1.
            Assert.Equal(1L, person());
        }

        [Fact]
        public void APaymentIsUnboundFromItsPersonAndBoundAgainByItsPayerIdentifier()
        {
            // Paid with the payer identifier StoreCharge uses for person 1, so rebinding finds
            // that person.
            var uip = PayAndLoad("18810000000000000954", "10100000000004512345678643");
            _gisGmp.Sql("UPDATE GISGMPPayment SET Person_Id = 1 WHERE PaymentTypePaymentIdentificationDataTypeSystemIdentifier = @uip", new { uip });
            Func<object> person = () => _gisGmp.Scalar("SELECT Person_Id FROM GISGMPPayment WHERE PaymentTypePaymentIdentificationDataTypeSystemIdentifier = @uip", new { uip });
            // Starts at 0 rather than null, so the Assert.Null below fails if unbinding never ran.
            object unbound = 0;

            OnRegister((register, viewModel) =>
            {
                SelectPayment(viewModel, uip);
                var commands = viewModel.BarsPayment.SelectMany(x => x.Commands).ToList();
                _gisGmp.Answer = System.Windows.MessageBoxResult.Yes;
                Command(commands, "Отвязать платежи от лица").Execute(null);
                // Read between the two commands: unbinding leaves Person_Id null.
                unbound = person();
                Command(commands, "Перепривязать платежи к лицам").Execute(null);
                _gisGmp.Answer = System.Windows.MessageBoxResult.OK;
            });

            Assert.Null(unbound);
            Assert.Equal(1L, person());
        }

        [Fact]
        public void ARefundSentToGisGmpIsInTheRefundHistoryOfItsPerson()
        {
            var uip = PayAndLoad("18810000000000000955");
            // A refund of the loaded payment, bound to person 1 and sent below.
            _gisGmp.Sql("INSERT INTO GISGMPRefund (Person_Id, Inspector_Id, Inspectorate_Id, RefundId, RefundDocDate, ChangeStatus, RefundApplicationAmount,"
                + " RefundApplicationPaymentIdentificationDataTypeSystemIdentifier) VALUES (1, 1, 1, '0770001202612130000000992', @today, '1', 10000, @uip)",
                new { today = DateTime.Today, uip });
            using (var unitOfWork = new IS.DaldeNia.DAL.Common.UnitOfWork())
            {
                // Sent through the agent, so GIS GMP holds it for the history lookup.
                new IS.DaldeNia.DAL.SMEV.SMEVAgent().AddRefund(new IS.DaldeNia.DAL.GISGMP.GISGMPRefundDAO(unitOfWork).GetAll()
                    .Single(x => x.RefundId == "0770001202612130000000992"));
            }
            List<string> history = null;

            OnRegister((register, viewModel) =>
            {
                viewModel.RefreshRefundCommand.Execute(null);
                viewModel.RefundDataCollection.MoveCurrentTo(viewModel.RefundDataCollection.SourceCollection.Cast<IS.DaldeNia.Core.Data.Domain.GISGMP.GISGMPRefundView>()
                    .Single(x => x.RefundId == "0770001202612130000000992"));
                WhenShown<GISGMPSentRefundHistoryDataWinForm>(form =>
                {
                    history = Find<DataGridControl>(form, "gcData").VisibleRows.Cast<IS.DaldeNia.Core.Data.Domain.GISGMP.GISGMPRefundView>().Select(x => x.RefundId).ToList();
                    form.Close();
                });
                // The command is searched in the register's main bars and then in the refund bars.
                Command(viewModel.Bars.SelectMany(x => x.Commands).Concat(viewModel.BarsRefund.SelectMany(x => x.Commands)), "История возвратов ГИС ГМП").Execute(null);
            });

            Assert.Contains("0770001202612130000000992", history);
        }

        [Fact]
        public void TheOwnerOfAnOperationIsShownInHisGisGmpPaymentsWindow()
        {
            string shown = null;
            OnRegister((register, viewModel) =>
            {
                viewModel.RefreshOperationCommand.Execute(null);
                // Operation 2 is made current; its owner's payments window is what the command
                // opens.
                viewModel.OperationDataCollection.MoveCurrentTo(viewModel.OperationDataCollection.SourceCollection.Cast<OperationView>().Single(x => x.Id == 2));
                Command(viewModel.BarsOperation.SelectMany(x => x.Commands), "Показать данные о владельце").Execute(null);
                // The captions of all MDI children, joined so one Contains check finds the window.
                shown = string.Join(", ", MdiManager.MainForm.MdiChildren.Select(x => x.Text));
            });

            Assert.Contains("Платежи ГИС ГМП: Смирнова Анна Сергеевна", shown);
        }

        [Fact]
        public void APaymentIsLoadedByItsUipFromThePaymentsBarAndListed()
        {
            // Paid but not loaded, so only the load form below can bring it into the list.
            var uip = _gisGmp.Pay("--uin 18810000000000000956 --amount 90000");
            List<string> listed = null;

            OnRegister((register, viewModel) =>
            {
                // Cleared so the list is not limited to one inspectorate.
                viewModel.InspectoratePayment = null;
                WhenShown<LoadGISGMPPaymentOnPaymentForm>(load =>
                {
                    Type(Find<TextEdit>(load, "tePaymentID"), uip);
                    var buttons = Find<EditFormButtonsControl>(load, "editFormButtonsControl");
                    // Focus goes to OK first so the typed УИП is taken before the click.
                    buttons.btnOk.Focus();
                    buttons.btnOk.PerformClick();
                });
                Command(viewModel.BarsPayment.SelectMany(x => x.Commands), "Загрузить платёж по УИП").Execute(null);
                // Read right after the load, while the register is open.
                listed = viewModel.PaymentDataCollection.SourceCollection.Cast<GISGMPPaymentView>()
                    .Select(x => x.PaymentTypePaymentIdentificationDataTypeSystemIdentifier).ToList();
            });

            Assert.Contains(uip, listed);
        }

        [Fact]
        public void APortalChargeIsBoundToAPickedPerson()
        {
            StoreCharge("77000100000000000911");
            // Marked as a portal charge and left with no person, so a person can be picked for it.
            _gisGmp.Sql("UPDATE GISGMPCharge SET PguId = '911', Person_Id = NULL WHERE BillSupplierBillID = '77000100000000000911'");

            OnRegister((register, viewModel) =>
            {
                viewModel.DataCollection.MoveCurrentTo(viewModel.DataCollection.SourceCollection.Cast<GISGMPChargeView>()
                    .Single(x => x.BillSupplierBillID == "77000100000000000911"));
                WhenShown<IS.DaldeNia.UI.NSI.WinForms.SelectedPersonDataWinForm>(picker =>
                {
                    Type(Find<TextEdit>(picker, "teNameFilter"), "Соколов");
                    Find<SimpleButton>(picker, "btnSelect").PerformClick();
                });
                // Yes confirms the binding; OK is restored right after.
                _gisGmp.Answer = System.Windows.MessageBoxResult.Yes;
                Command(viewModel.Bars.SelectMany(x => x.Commands), "Выбрать лицо для начислений").Execute(null);
                _gisGmp.Answer = System.Windows.MessageBoxResult.OK;
            });

            // Bound to person 4, found by name in the picker.
            Assert.Equal(4L, _gisGmp.Scalar("SELECT Person_Id FROM GISGMPCharge WHERE BillSupplierBillID = '77000100000000000911'"));
        }

        [Fact]
        public void ARefundIsViewedReadOnlyAndItsChangeIsSentFromTheRegister()
        {
            var uip = PayAndLoad("18810000000000000961");
            // A refund of 10000 kopecks of the loaded payment, with a payee identifier, sent below
            // so GIS GMP holds it.
            _gisGmp.Sql("INSERT INTO GISGMPRefund (Person_Id, Inspector_Id, Inspectorate_Id, RefundId, RefundDocDate, ChangeStatus, RefundApplicationAmount,"
                + " RefundApplicationPaymentIdentificationDataTypeSystemIdentifier, RefundPayeePayerIdentifier) VALUES (1, 1, 1, '0770001202612130000000993', @today, '1', 10000,"
                + " @uip, '10100000000004512345678643')", new { today = DateTime.Today, uip });
            using (var unitOfWork = new IS.DaldeNia.DAL.Common.UnitOfWork())
            {
                new IS.DaldeNia.DAL.SMEV.SMEVAgent().AddRefund(new IS.DaldeNia.DAL.GISGMP.GISGMPRefundDAO(unitOfWork).GetAll()
                    .Single(x => x.RefundId == "0770001202612130000000993"));
            }
            object viewed = null;
            // Starts true, so the Assert.False below fails if the view form was never read.
            bool canSave = true;

            OnRegister((register, viewModel) =>
            {
                viewModel.RefreshRefundCommand.Execute(null);
                viewModel.RefundDataCollection.MoveCurrentTo(viewModel.RefundDataCollection.SourceCollection.Cast<IS.DaldeNia.Core.Data.Domain.GISGMP.GISGMPRefundView>()
                    .Single(x => x.RefundId == "0770001202612130000000993"));
                var commands = viewModel.BarsRefund.SelectMany(x => x.Commands).ToList();
                WhenShown<GISGMPRefundEditWinForm>(form =>
                {
                    // The amount the read-only view shows: 10000 kopecks as 100.
                    viewed = Find<TextEdit>(form, "teMoney").EditValue;
                    // OK is expected to be disabled in the view.
                    canSave = Find<EditFormButtonsControl>(form, "edButton").btnOk.Enabled;
                    form.Close();
                });
                // Views the refund; the first WhenShown handler reads it and closes it.
                Command(commands, "Просмотр").Execute(null);
                WhenShown<GISGMPRefundEditWinForm>(form =>
                {
                    Type(Find<LookUpEdit>(form, "cbBudgetLevel"), 1);
                    Type(Find<LookUpEdit>(form, "dtRefundApplicationСashType"), 1);
                    // The edit changes the amount to 200, sent as 20000 kopecks.
                    Type(Find<TextEdit>(form, "teMoney"), 200m);
                    Type(Find<CheckEdit>(form, "cbSend"), true);
                    var buttons = Find<EditFormButtonsControl>(form, "edButton");
                    buttons.btnOk.Focus();
                    buttons.btnOk.PerformClick();
                    // A refused OK leaves the form open, and Cancel closes it.
                    if (form.Visible)
                        buttons.btnCancel.PerformClick();
                });
                Command(commands, "Редактирование возврата").Execute(null);
            });

            Assert.Equal(100m, viewed);
            Assert.False(canSave);
            var held = _gisGmp.Held("ExportRefunds", "RefundId", "0770001202612130000000993");
            // The change is held with the new amount and ChangeStatus "2".
            Assert.Contains("Amount=\"20000\"", held);
            Assert.Contains("ChangeStatus=\"2\"", held);
        }

        [Fact]
        public void PaymentsAreLoadedForAPeriodAndByThePayersDocumentFromThePaymentsBarAndListed()
        {
            // Days back, so the period holds no payment of the other tests.
            var paid = DateTime.Now.AddDays(-5);
            // Paid with an explicit date five days back, in the format the fixture's --date option
            // is given here.
            var byPeriod = _gisGmp.Pay("--uin 18810000000000000962 --amount 90000 --date " + paid.ToString("yyyy-MM-ddTHH:mm:ss"));
            // Paid now with a payer identifier, so it falls outside the period below and is found
            // only by the identity document.
            var byDocument = _gisGmp.Pay("--uin 18810000000000000963 --amount 90000 --payer 10100000000004510123456643");
            List<string> afterPeriod = null, afterDocument = null;

            OnRegister((register, viewModel) =>
            {
                viewModel.InspectoratePayment = null;
                // Reads the УИПs the register currently lists.
                Func<List<string>> listed = () => viewModel.PaymentDataCollection.SourceCollection.Cast<GISGMPPaymentView>()
                    .Select(x => x.PaymentTypePaymentIdentificationDataTypeSystemIdentifier).ToList();
                var commands = viewModel.BarsPayment.SelectMany(x => x.Commands).ToList();
                WhenShown<LoadPaymentOnPeriodForm>(load =>
                {
                    // A period of one hour either side of the back-dated payment.
                    Find<CurrentDateWithTimeEdit>(load, "dtBeginDate").EditValueWithTime = paid.AddHours(-1);
                    Find<CurrentDateWithTimeEdit>(load, "dtEndDate").EditValueWithTime = paid.AddHours(1);
                    // The period form is confirmed with its own button rather than the shared edit
                    // buttons.
                    Find<SimpleButton>(load, "btnOk").PerformClick();
                });
                Command(commands, "Загрузить платежи за период").Execute(null);
                afterPeriod = listed();
                WhenShown<LoadPaymentOnIdentityDocumentWinFrom>(load =>
                {
                    // Loading by this document number is expected to find the payment paid with
                    // the payer identifier above.
                    Type(Find<TextEdit>(load, "teIdentityDocumentNumber"), "4510 123456");
                    var buttons = Find<EditFormButtonsControl>(load, "editFormButtonsControl");
                    buttons.btnOk.Focus();
                    buttons.btnOk.PerformClick();
                });
                Command(commands, "Загрузить платёж по документу, удостоверяющему личность").Execute(null);
                afterDocument = listed();
            });

            Assert.Contains(byPeriod, afterPeriod);
            // The document payment is not in the list after the period load alone.
            Assert.DoesNotContain(byDocument, afterPeriod);
            Assert.Contains(byDocument, afterDocument);
        }

        [Fact]
        public void TheVisibleChargesAndPaymentsAreTickedThenAllThenNone()
        {
            StoreCharge("77000100000000000914");
            StoreCharge("77000100000000000915");
            // Two charges and two payments are stored, so ticking the visible rows differs from
            // ticking all of them.
            PayAndLoad("18810000000000000964");
            var uip = PayAndLoad("18810000000000000965");
            int[] charges = null, payments = null;
            int chargeRows = 0, paymentRows = 0;

            OnRegister((register, viewModel) =>
            {
                SelectPayment(viewModel, uip);
                // The lists are taken once; the tick counts are read from these same objects after
                // each command.
                var chargeList = viewModel.DataCollection.SourceCollection.Cast<GISGMPChargeView>().ToList();
                var paymentList = viewModel.PaymentDataCollection.SourceCollection.Cast<GISGMPPaymentView>().ToList();
                chargeRows = chargeList.Count;
                paymentRows = paymentList.Count;
                // Filtered to one charge: ticking the visible rows gives 1, ticking all gives
                // every charge listed, and clearing gives 0.
                charges = Ticks(Find<DataGridControl>(register, "gcData"), "BillSupplierBillID", "77000100000000000914", viewModel.Bars.SelectMany(x => x.Commands),
                    () => chargeList.Count(x => x.IsChecked), "Отметить видимые начисления", "Отметить все начисления", "Снять отметки со всех начислений");
                // The payments grid goes through the same three steps, filtered to one УИП.
                payments = Ticks(Find<DataGridControl>(register, "gcPayment"), "PaymentTypePaymentIdentificationDataTypeSystemIdentifier", uip,
                    viewModel.BarsPayment.SelectMany(x => x.Commands), () => paymentList.Count(x => x.IsChecked),
                    "Отметить видимые платежи", "Отметить все платежи", "Снять отметки со всех платежей");
            });

            // More than one row in each list, so the second count differs from the first.
            Assert.True(chargeRows > 1 && paymentRows > 1);
            Assert.Equal(new[] { 1, chargeRows, 0 }, charges);
            Assert.Equal(new[] { 1, paymentRows, 0 }, payments);
        }

        [Fact]
        public void TheQuittanceOfAPaidChargeIsCancelledFromTheRegisterForGisGmp21()
        {
            // Sent and paid in full, 150000 of 150000.
            SendAndPay("77000100000000000916", 150000);
            StoreCharge("77000100000000000920");
            using (var unitOfWork = new IS.DaldeNia.DAL.Common.UnitOfWork())
            {
                var agent = new IS.DaldeNia.DAL.SMEV.SMEVAgent();
                var charges = new IS.DaldeNia.DAL.GISGMP.GISGMPChargeDAO(unitOfWork);
                // The second charge is sent but never paid.
                agent.AddCharge(charges.GetByBillSupplierBillID("77000100000000000920"), null);
                // The paid charge's quittance status is requested, so its quittance is stored
                // before it is cancelled.
                agent.RequestChargeQuittanceStatus(charges.GetByBillSupplierBillID("77000100000000000916"));
            }
            // Its status says matched, while no quittance of it is stored.
            _gisGmp.Sql("UPDATE GISGMPCharge SET QuittanceStatus = 1 WHERE BillSupplierBillID = '77000100000000000920'");
            // Counts cancellation requests that have a result; the wait below stops when both have
            // one.
            Func<object> answered = () => _gisGmp.Scalar("SELECT COUNT(*) FROM SMEVQuestion WHERE Kind = 'ГИС ГМП Отмена квитирования' AND IsGotResult = 1");

            // The first statement switches the region option to 2.1, and the second puts 2.0 back
            // around the action.
            _gisGmp.WithRegion("UPDATE RegionOption SET ValueData = '2.1' WHERE Id = 221", "UPDATE RegionOption SET ValueData = '2.0' WHERE Id = 221", () =>
            {
                OnRegister((register, viewModel) =>
                {
                    // Yes confirms the cancellation of each charge; OK is restored after both.
                    _gisGmp.Answer = System.Windows.MessageBoxResult.Yes;
                    foreach (var uin in new[] { "77000100000000000916", "77000100000000000920" })
                    {
                        SelectCharge(viewModel, uin);
                        Command(viewModel.Bars.SelectMany(x => x.Commands), "Отмена квитирования").Execute(null);
                    }
                    _gisGmp.Answer = System.Windows.MessageBoxResult.OK;
                });
                // Version 2.1 answers later.
                for (int i = 0; i < 100 && (long)answered() < 2; i++)
                    System.Threading.Thread.Sleep(100);
            });

            Assert.Contains("Status=\"Не сквитировано\"", _gisGmp.Held("ExportQuittances", "SupplierBillID", "77000100000000000916"));
            // The charge with no stored quittance asks to cancel a quittance without payment.
            Assert.Contains("Реестр начислений ГИС ГМП: Отправить запрос отмены квитирования без платежа?", _gisGmp.Messages);
            Assert.Contains("Status=\"Не сквитировано\"", _gisGmp.Held("ExportQuittances", "SupplierBillID", "77000100000000000920"));
            // Cancelled, the paid charge owes its 150000 kopecks again, 1500 roubles.
            Assert.Equal(1500.0, Convert.ToDouble(_gisGmp.Scalar("SELECT DutyResidueSum FROM GISGMPCharge WHERE BillSupplierBillID = '77000100000000000916'")));
        }

        [Fact]
        public void TheQuittanceStatusOfAPartlyPaidChargeIsLoadedInRegion50()
        {
            // Pays 50000 of the 150000 charge.
            SendAndPay("77000100000000000917", 50000);
            decimal? residue = null;

            // Region 1 is given code 50 for the action, and code 77 is put back after it.
            _gisGmp.WithRegion("UPDATE Region SET Code = 50 WHERE Id = 1", "UPDATE Region SET Code = 77 WHERE Id = 1", () => OnRegister((register, viewModel) =>
            {
                SelectCharge(viewModel, "77000100000000000917");
                Command(viewModel.Bars.SelectMany(x => x.Commands), "Загрузить статус квитирования").Execute(null);
                // The residue is read from the list the command refreshed.
                residue = viewModel.DataCollection.SourceCollection.Cast<GISGMPChargeView>().Single(x => x.BillSupplierBillID == "77000100000000000917").DutyResidueSum;
            }));

            // 150000 less 50000 leaves 100000 kopecks, 1000 roubles.
            Assert.Equal(1000m, residue);
        }

        [Fact]
        public void AChargeOfAnotherInspectorateIsNotOpenedForEditingByAnInspectorateThatIsNotMain()
        {
            StoreCharge("77000100000000000918");
            // A second inspectorate that is not main, with an inspector of its own.
            _gisGmp.Sql("INSERT INTO Inspectorate (Id, Region_Id, Code, Name, IsMain) VALUES (2, 1, 2, 'Инспекция района', 0)");
            _gisGmp.Sql("INSERT INTO Inspector (Id, Inspectorate_Id, Name) VALUES (2, 2, 'Петров П. П.')");
            // The inspector gets the rights of inspector 1, so the register opens for him and only
            // the inspectorate rule refuses the edit.
            _gisGmp.Sql("INSERT INTO UserRight (Inspector_Id, Entity, Code) SELECT 2, Entity, Code FROM UserRight WHERE Inspector_Id = 1");
            // Current is filled with 2 for this test, and with 1 again in finally, before the rows
            // added above are deleted.
            IS.DaldeNia.Platform.DAL.Common.Current.Fill(2);
            try
            {
                OnRegister((register, viewModel) =>
                {
                    // Lists charges of all inspectorates, so the charge of inspectorate 1 can be
                    // selected.
                    viewModel.AllInspectorateCommand.Execute(null);
                    SelectCharge(viewModel, "77000100000000000918");
                    // The double click is the attempt to edit another inspectorate's charge.
                    viewModel.DataGridDoubleClick();
                });
            }
            finally
            {
                IS.DaldeNia.Platform.DAL.Common.Current.Fill(1);
                _gisGmp.Sql("DELETE FROM UserRight WHERE Inspector_Id = 2");
                _gisGmp.Sql("DELETE FROM Inspector WHERE Id = 2");
                _gisGmp.Sql("DELETE FROM Inspectorate WHERE Id = 2");
            }

            Assert.Equal(new[] { "Реестр начислений ГИС ГМП: Редактирование и удаление записей других инспекций запрещено." }, _gisGmp.Messages.ToArray());
        }

        [Fact]
        public void TheRegisterShowsTheOpenPaymentAndQuittanceRequestsOfItsInspector()
        {
            // Open requests of inspector 1: two for payments and one for a quittance cancellation.
            // A payment request that has its result, and one of inspector 2, are not counted.
            _gisGmp.Sql("INSERT INTO SMEVQuestion (Kind, Inspector_Id, IsGotResult) VALUES ('ГИС ГМП Платежи(Период)', 1, 0), ('ГИС ГМП Платежи(УИП)', 1, 0),"
                + " ('ГИС ГМП Платежи(Период)', 1, 1), ('ГИС ГМП Отмена квитирования', 1, 0), ('ГИС ГМП Платежи(Период)', 2, 0)");
            string[] labels = null;
            try
            {
                OnRegister((register, viewModel) =>
                {
                    // Pending window messages are processed before the labels are read.
                    Application.DoEvents();
                    labels = new[] { "labelQueryPaymentGisGmpCharge", "labelQueryPaymentGisGmp", "labelQueryQuittanceGisGmp" }
                        .Select(x => Find<LabelControl>(register, x).Text).ToArray();
                });
            }
            finally
            {
                // The rows inserted above carry no question text, which is how they are removed.
                _gisGmp.Sql("DELETE FROM SMEVQuestion WHERE QuestionText IS NULL");
            }

            // Both payment labels count the two open payment requests; the quittance label counts
            // the one open cancellation.
            Assert.Equal(new[] { "Количество запросов платежей в обработке: 2", "Количество запросов платежей в обработке: 2",
                "Количество запросов квитанций в обработке: 1" }, labels);
        }
    }
}
