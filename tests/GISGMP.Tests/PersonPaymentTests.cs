/*
 * Tests that drive the payment and fine screens as a user would, opening each one through the main
 * menu. OnMenu builds a main form and registers it with MdiManager. It then runs a setup callback,
 * so that a picker dialog shown during the menu click can be answered. After that it clicks the
 * menu item and passes the single opened form of the expected type to the test body. Rows are
 * seeded with raw SQL or the fixture's Pay helper. Results are checked through the view models'
 * collections, later database queries and the messages the fixture records.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.UI.Common;
using IS.DaldeNia.UI.Common.WinControls;
using IS.DaldeNia.UI.GISGMP.ViewModels;
using IS.DaldeNia.UI.GISGMP.WinForms;
using IS.DaldeNia.UI.NSI.WinForms;
using Xunit;
using static GISGMP.Tests.Ui;

namespace GISGMP.Tests
{
    /// <summary>The owner payments and payment selection screens, opened from the main menu for a picked person.</summary>
    public class PersonPaymentTests : IClassFixture<GisGmp>
    {
        /// <summary>Иванов's payer identifier (his passport).</summary>
        private const string Ivanov = "10100000000004512345678643";

        private readonly GisGmp _gisGmp;

        public PersonPaymentTests(GisGmp gisGmp)
        {
            _gisGmp = gisGmp;
            // The fixture is one instance shared by every test in the class, so clearing its
            // recorded messages here means each test sees only the messages it caused itself.
            _gisGmp.Messages.Clear();
        }

        /// <summary>A loaded payment of 500 with the УИП, payer and person given, paid today in Москва.</summary>
        private void StorePayment(string uip, string payer, long? personId)
        {
            // Amounts are stored in kopecks, so 50000 is 500.00. Passing a null personId stores a
            // payment bound to no person, which the selection test relies on.
            _gisGmp.Sql("INSERT INTO GISGMPPayment (Person_Id, PaymentTypePaymentIdentificationDataTypeSystemIdentifier, PaymentTypeAmount,"
                + " PaymentTypePaymentDate, PaymentTypePayerIdentifier, KBK, OKATO) VALUES (@personId, @uip, 50000, @now, @payer, '18610807000000000110', '45000000')",
                new { personId, uip, now = DateTime.Now, payer });
        }

        /// <summary>Picks the main menu item given, Иванов in the person picker, and acts on the screen that opens.</summary>
        private static void OnScreenOfIvanov<TForm>(int item, Action<TForm> action) where TForm : Form
        {
            // The picker handler is registered before the menu click because OnMenu runs it ahead
            // of PerformClick, and the picker opens during that click. It types the surname into
            // the name filter and presses the select button so the screen opens for that person.
            OnMenu(item, () => WhenShown<SelectedPersonDataWinForm>(picker =>
            {
                Type(Find<TextEdit>(picker, "teNameFilter"), "Иванов");
                Find<SimpleButton>(picker, "btnSelect").PerformClick();
            }), action);
        }

        /// <summary>
        /// item indexes the drop-down of the first main menu entry. Single makes the test fail if
        /// no form of TForm is open, or if more than one is, for example one left over from an
        /// earlier test. The finally block closes the main form and clears MdiManager.MainForm even
        /// when an assertion throws, so the next test starts with no main form.
        /// </summary>
        internal static void OnMenu<TForm>(int item, Action beforeClick, Action<TForm> action) where TForm : Form
        {
            var main = new MainForm();
            MdiManager.MainForm = main;
            try
            {
                main.Show();
                beforeClick();
                ((ToolStripMenuItem)main.MainMenuStrip.Items[0]).DropDownItems[item].PerformClick();
                var form = Application.OpenForms.OfType<TForm>().Single();
                // The opened screen must be an MDI child of the main form created here, not a
                // standalone window.
                Assert.Same(main, form.MdiParent);
                action(form);
            }
            finally
            {
                main.Close();
                MdiManager.MainForm = null;
            }
        }

        /// <summary>
        /// Each row is cast to GISGMPPaymentView, so a collection holding rows of any other type
        /// throws InvalidCastException here.
        /// </summary>
        private static string[] Uips(System.Collections.IEnumerable rows)
        {
            return rows.Cast<GISGMPPaymentView>().Select(x => x.PaymentTypePaymentIdentificationDataTypeSystemIdentifier).ToArray();
        }

        private static void Run(GISGMPPaymentOnPersonDataViewModel viewModel, string caption)
        {
            // The commands of all bars are flattened into one sequence and passed with the caption
            // to RegisterTests.Command. The command it returns is executed with a null parameter,
            // as a toolbar button press would be.
            RegisterTests.Command(viewModel.Bars.SelectMany(x => x.Commands), caption).Execute(null);
        }

        [Fact]
        public void TheOwnersPaymentsAreLoadedFromGisGmpAndShownWithAllInspectorates()
        {
            var uip = _gisGmp.Pay("--uin 18810000000000001201 --amount 70000 --payer " + Ivanov);
            // The second payment has another payer, so it shows that loading fetches only the
            // owner's payments. The count at the end must stay 0.
            var other = _gisGmp.Pay("--uin 18810000000000001202 --amount 70000 --payer 10100000000004603112233643");

            OnScreenOfIvanov<RegisterGISGMPPaymentOnPersonDataWinForm>(2, form =>
            {
                var viewModel = (GISGMPPaymentOnPersonDataViewModel)form.DataViewModel;
                Run(viewModel, "Загрузить платежи по владельцу");
                // The payment has no ОКТМО of the user's inspectorate.
                Assert.DoesNotContain(uip, Uips(viewModel.PaymentDataCollection));
                // The inspectorate filter starts filled in. Clearing it with the all-inspectorates
                // button is what brings the owner's payment into the list.
                Assert.NotNull(Find<DataLookUpEdit>(form, "edInspectoratePayment").EditValue);
                Find<SimpleButton>(form, "btnAllInspectoratePayment").PerformClick();
                Assert.Null(Find<DataLookUpEdit>(form, "edInspectoratePayment").EditValue);
                Assert.Contains(uip, Uips(viewModel.PaymentDataCollection));
                Assert.StartsWith("Загружено 1 платежей", Find<LabelControl>(form, "lblQueryResult").Text);
            });

            // Loading stores the payment bound to the picked person, whose Id is 1 in the test
            // data.
            Assert.Equal(1L, _gisGmp.Scalar("SELECT Person_Id FROM GISGMPPayment WHERE PaymentTypePaymentIdentificationDataTypeSystemIdentifier = @uip", new { uip }));
            Assert.Equal(0L, _gisGmp.Scalar("SELECT COUNT(*) FROM GISGMPPayment WHERE PaymentTypePaymentIdentificationDataTypeSystemIdentifier = @other", new { other }));
        }

        [Fact]
        public void PaymentDocumentsAreMadeFromAllTheOwnersTickedPayments()
        {
            // Both payments are already bound to person 1, so no loading step is needed. Ticking
            // all of them and running the create command must give each one a KnownPayment row.
            StorePayment("1000000000000000001211", Ivanov, 1);
            StorePayment("1000000000000000001212", Ivanov, 1);

            OnScreenOfIvanov<RegisterGISGMPPaymentOnPersonDataWinForm>(2, form =>
            {
                var viewModel = (GISGMPPaymentOnPersonDataViewModel)form.DataViewModel;
                Run(viewModel, "Отметить все платежи");
                Run(viewModel, "Создать платеж(и) Эксперта для проведения операции");
                Assert.True(viewModel.PaymentDataCollection.Cast<GISGMPPaymentShortView>().All(x => x.HasKnownPayment));
            });

            Assert.Equal(2L, _gisGmp.Scalar("SELECT COUNT(*) FROM KnownPayment k JOIN GISGMPPayment p ON p.Id = k.GISGMPPayment_Id"
                + " WHERE k.Person_Id = 1 AND p.PaymentTypePaymentIdentificationDataTypeSystemIdentifier IN ('1000000000000000001211', '1000000000000000001212')"));
            // Single fails if two messages were shown, so both documents are reported in one
            // message.
            Assert.StartsWith("Создание платежа: Создан платёжный документ", _gisGmp.Messages.Single());
        }

        [Fact]
        public void TheOwnersPaymentOpensInThePaymentCard()
        {
            StorePayment("1000000000000000001231", Ivanov, 1);
            // shown stays null unless the card actually opened. The card handler is registered
            // before Run because the card appears while the command runs, and closing it returns
            // control to the test.
            string shown = null;

            OnScreenOfIvanov<RegisterGISGMPPaymentOnPersonDataWinForm>(2, form =>
            {
                var viewModel = (GISGMPPaymentOnPersonDataViewModel)form.DataViewModel;
                WhenShown<GISGMPPaymentEditWinForm>(card =>
                {
                    shown = card.Text;
                    card.Close();
                });
                Run(viewModel, "Просмотр платежа");
            });

            Assert.NotNull(shown);
        }

        [Fact]
        public void SelectedPaymentsOfThePersonAndUnboundOnesBecomeHisPaymentDocuments()
        {
            StorePayment("1000000000000000001241", Ivanov, 1);
            // Three payments are set up: one bound to the person, one bound to nobody, and one
            // bound to person 2. The selection screen must list only the first two.
            StorePayment("1000000000000000001242", "10100000000009999999999643", null);
            StorePayment("1000000000000000001243", "10100000000004603112233643", 2);

            OnScreenOfIvanov<RegisterGISGMPPaymentSelectDataWinForm>(3, form =>
            {
                var viewModel = (GISGMPPaymentSelectDataViewModel)form.DataViewModel;
                var listed = Uips(viewModel.PaymentDataCollection);
                Assert.Contains("1000000000000000001241", listed);
                Assert.Contains("1000000000000000001242", listed);
                Assert.DoesNotContain("1000000000000000001243", listed);
                foreach (GISGMPPaymentView row in viewModel.PaymentDataCollection)
                    row.IsChecked = row.PaymentTypePaymentIdentificationDataTypeSystemIdentifier.EndsWith("1242");
                Find<SimpleButton>(form, "btnCreatePayments").PerformClick();
            });

            Assert.Equal(1L, _gisGmp.Scalar("SELECT Person_Id FROM GISGMPPayment WHERE PaymentTypePaymentIdentificationDataTypeSystemIdentifier = '1000000000000000001242'"));
            Assert.Equal(1L, _gisGmp.Scalar("SELECT COUNT(*) FROM KnownPayment k JOIN GISGMPPayment p ON p.Id = k.GISGMPPayment_Id"
                + " WHERE k.Person_Id = 1 AND p.PaymentTypePaymentIdentificationDataTypeSystemIdentifier IN ('1000000000000000001241', '1000000000000000001242')"));
        }

        [Fact]
        public void ASelectablePaymentOpensInThePaymentCardOnDoubleClick()
        {
            StorePayment("1000000000000000001251", Ivanov, 1);
            string shown = null;

            OnScreenOfIvanov<RegisterGISGMPPaymentSelectDataWinForm>(3, form =>
            {
                var viewModel = (GISGMPPaymentSelectDataViewModel)form.DataViewModel;
                // The double-click handler is called directly with no grid event, so the wanted
                // row is first made the current item of the collection it reads.
                viewModel.PaymentDataCollection.MoveCurrentTo(viewModel.PaymentDataCollection.Cast<GISGMPPaymentView>()
                    .Single(x => x.PaymentTypePaymentIdentificationDataTypeSystemIdentifier == "1000000000000000001251"));
                WhenShown<GISGMPPaymentEditWinForm>(card =>
                {
                    shown = card.Text;
                    card.Close();
                });
                viewModel.DataGridPaymentDoubleClick();
            });

            Assert.NotNull(shown);
        }
    }

    /// <summary>The charges of a fine, opened from the main menu for a fine picked from the stored ones.</summary>
    public class FineChargeTests : IClassFixture<GisGmp>
    {
        /// <summary>
        /// Charges with this КБК match the fines' paid actions in the test data. The other КБК used
        /// below is there to cause the mismatch.
        /// </summary>
        private const string FineKbk = "18611601000000000140";

        private readonly GisGmp _gisGmp;

        public FineChargeTests(GisGmp gisGmp)
        {
            _gisGmp = gisGmp;
            _gisGmp.Messages.Clear();
        }

        /// <summary>A charge for today of the person, with the UIN, amount (kopecks) and КБК given.</summary>
        private void StoreCharge(long personId, string uin, long amount, string kbk)
        {
            // Each charge is tied to inspectorate 1 and dated today, and BillTotalAmount is taken
            // in kopecks.
            _gisGmp.Sql("INSERT INTO GISGMPCharge (Person_Id, Inspectorate_Id, BillSupplierBillID, BillBillDate, BillTotalAmount, KBK, ChangeStatus)"
                + " VALUES (@personId, 1, @uin, @today, @amount, @kbk, '1')", new { personId, uin, today = DateTime.Today, amount, kbk });
        }

        /// <summary>Opens the fine screen from the main menu for the stored fine (operation) given.</summary>
        private static void OnFine(long fineId, Action<GISGMPChargeOnAdministrativeViolationDataWinForm, GISGMPChargeOnAdministrativeViolationDataViewModel> action)
        {
            // Menu item 4 first opens the fine list. The fine is picked by Id, and Single fails if
            // that Id is not listed.
            PersonPaymentTests.OnMenu<GISGMPChargeOnAdministrativeViolationDataWinForm>(4, () => WhenShown<AdministrativeViolationListForm>(list =>
            {
                var fines = Find<ListBox>(list, "lbFines");
                fines.SelectedItem = fines.Items.Cast<AdministrativeViolationView>().Single(x => x.Id == fineId);
                Find<SimpleButton>(list, "btnSelect").PerformClick();
            }), form => action(form, (GISGMPChargeOnAdministrativeViolationDataViewModel)form.DataViewModel));
        }

        private static void Select(GISGMPChargeOnAdministrativeViolationDataViewModel viewModel, string uin)
        {
            // Both the attach button and the double-click handler act on the current charge, so
            // Select moves the collection's current item to the charge with the given UIN.
            viewModel.DataCollection.MoveCurrentTo(viewModel.DataCollection.Cast<GISGMPChargeView>().Single(x => x.BillSupplierBillID == uin));
        }

        [Fact]
        public void AChargeOfTheFinesSumAndKbkIsBoundToTheFine()
        {
            // A charge of 3000.00 with the fine КБК is bound to fine 5, so in the test data fine 5
            // has that sum and КБК.
            StoreCharge(1, "77000100000000001301", 300000, FineKbk);

            OnFine(5, (form, viewModel) =>
            {
                Select(viewModel, "77000100000000001301");
                Find<SimpleButton>(form, "btnAttach").PerformClick();
                // A successful bind closes the screen. The screen staying open, as at the end of
                // the next test, means nothing was bound.
                Assert.True(form.IsDisposed);
            });

            Assert.Equal(5L, _gisGmp.Scalar("SELECT Operation_Id FROM GISGMPCharge WHERE BillSupplierBillID = '77000100000000001301'"));
            Assert.Empty(_gisGmp.Messages);
        }

        [Fact]
        public void AChargeIsNotBoundWhenItsSumOrKbkDiffersOrTheFineHasACharge()
        {
            // Against fine 6, 1311 has a different sum, 1312 a different КБК, and 1313 has the sum
            // and КБК that 1311 and 1312 each get wrong.
            StoreCharge(5, "77000100000000001311", 900000, FineKbk);
            StoreCharge(5, "77000100000000001312", 1000000, "18610807000000000110");
            StoreCharge(5, "77000100000000001313", 1000000, FineKbk);

            OnFine(6, (form, viewModel) =>
            {
                foreach (var uin in new[] { "77000100000000001311", "77000100000000001312", "77000100000000001313" })
                {
                    // For 1313 the fine first loses its paid actions, which gives the third
                    // message, a КБК mismatch. Another charge is then bound to fine 6, so the next
                    // double-click gives the fourth message, saying the fine already has a charge.
                    if (uin.EndsWith("13"))
                    {
                        // A fine with no paid action has no КБК to match.
                        _gisGmp.Sql("DELETE FROM PaidAction WHERE Operation_Id = 6");
                        Select(viewModel, uin);
                        viewModel.DataGridDoubleClick();
                        _gisGmp.Sql("INSERT INTO GISGMPCharge (Person_Id, Operation_Id, BillSupplierBillID) VALUES (5, 6, '77000100000000001314')");
                    }
                    Select(viewModel, uin);
                    viewModel.DataGridDoubleClick();
                }
                Assert.False(form.IsDisposed);
            });

            Assert.Equal(new[]
            {
                "Внимание!: Невозможно связать выбранные штраф и начисление. Сумма штрафа не соответствует сумме начисления.",
                "Внимание!: Невозможно связать выбранные штраф и начисление. КБК штрафа не соответствует КБК начисления.",
                "Внимание!: Невозможно связать выбранные штраф и начисление. КБК штрафа не соответствует КБК начисления.",
                "Внимание!: К данному штрафу уже привязано начисление."
            }, _gisGmp.Messages.ToArray());
        }
    }
}
