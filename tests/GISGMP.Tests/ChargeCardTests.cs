using System;
using System.IO;
using System.Linq;
using System.Text;
using DevExpress.XtraEditors;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.DAL.GISGMP;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.UI.Common;
using IS.DaldeNia.UI.Common.WinControls;
using IS.DaldeNia.UI.GISGMP.WinForms;
using IS.DaldeNia.UI.NSI.WinForms;
using Xunit;
using static GISGMP.Tests.Ui;

namespace GISGMP.Tests
{
    /// <summary>The charge card with the person picker, the database and the GIS GMP stand-in.</summary>
    public class ChargeCardTests : IClassFixture<GisGmp>
    {
        private const string Kbk = "18610807000000000110";
        private readonly GisGmp _gisGmp;

        public ChargeCardTests(GisGmp gisGmp)
        {
            _gisGmp = gisGmp;
            // The fixture outlives each test instance, so its message list is emptied per test.
            _gisGmp.Messages.Clear();
        }

        /// <summary>
        /// Opens a new charge, picks the person found by name (then acts), fills KBK, amount and the
        /// send mark and presses OK (the first OK saves); then acts, and closes the card.
        /// </summary>
        private static GISGMPChargeView CreateCharge(string person, decimal money, bool send, Action<GISGMPChargeEditWinForm> saved = null, Action picked = null)
        {
            var form = new GISGMPChargeEditWinForm();
            GISGMPChargeView result = null;
            form.Shown += (sender, e) =>
            {
                // The picker's handler is registered before btnSelectPerson is pressed, because
                // the picker opens inside that click.
                WhenShown<SelectedPersonDataWinForm>(picker =>
                {
                    Type(Find<TextEdit>(picker, "teNameFilter"), person);
                    Find<SimpleButton>(picker, "btnSelect").PerformClick();
                });
                Find<SimpleButton>(form, "btnSelectPerson").PerformClick();
                // picked runs after the person is chosen and before any other field is typed, so a
                // test can change that person's rows in between.
                if (picked != null)
                    picked();
                Type(Find<LookUpEdit>(form, "edKBK"), Kbk);
                Type(Find<TextEdit>(form, "edMoney"), money);
                Type(Find<CheckEdit>(form, "edIsSendGisGmp"), send);
                var buttons = Find<EditFormButtonsControl>(form, "editFormButtonsControl");
                buttons.btnOk.Focus();
                buttons.btnOk.PerformClick();
                if (saved != null)
                    saved(form);
                // Saved: the card allows printing, and OK closes it.
                if (Find<SimpleButton>(form, "btnPrintPP").Enabled)
                    buttons.btnOk.PerformClick();
                // If OK did not save, the card is still open. Cancel closes it and result stays
                // null.
                if (form.Visible)
                    buttons.btnCancel.PerformClick();
            };
            form.Execute(ExecuteType.Create, null, item => result = item);
            return result;
        }

        private static GISGMPCharge Stored(long id)
        {
            // Each read opens its own UnitOfWork, so the tests see the row as the database file
            // holds it after the card has finished.
            using (var unitOfWork = new UnitOfWork())
            {
                return new GISGMPChargeDAO(unitOfWork).GetById(id);
            }
        }

        /// <summary>The UIN's last digit: weights 1..10 over the first 19 digits, then 3..12 when the remainder is 10.</summary>
        private static bool HasValidCheckDigit(string uin)
        {
            // start takes only the values 1 and 3. The weight (start - 1 + i) % 10 + 1 runs 1..10,
            // 1..9 on the first pass, and 3..10, 1..10, 1 on the second.
            for (int start = 1; start <= 3; start += 2)
            {
                // Example: if the first 19 digits are 0000000001000000000, the first pass sums 1 ×
                // 10 = 10, remainder 10. The second pass gives that digit weight 2, so the sum is
                // 2 and the 20th digit must be 2. A UIN shorter than 20 characters throws at
                // uin[19].
                var remainder = uin.Take(19).Select((c, i) => (c - '0') * ((start - 1 + i) % 10 + 1)).Sum() % 11;
                if (remainder < 10)
                    return uin[19] - '0' == remainder;
            }
            // Both passes left a remainder of 10, so the check digit must be 0.
            return uin[19] == '0';
        }

        [Fact]
        public void AChargeForAPickedPersonIsSavedWithItsUinAndSentToGisGmp()
        {
            var view = CreateCharge("Иванов", 1500m, true);

            // An empty list shows that no message box came up while the card was sent.
            Assert.Empty(_gisGmp.Messages);
            var charge = Stored(view.Id);
            Assert.Equal(view.BillSupplierBillID, charge.BillSupplierBillID);
            Assert.Equal(20, charge.BillSupplierBillID.Length);
            Assert.True(HasValidCheckDigit(charge.BillSupplierBillID));
            Assert.True(charge.IsSended);
            // The picked person's identifier is "1", then "01", then the document number padded on
            // the left with zeros to 20 digits, then "643". The Payer constant in GisGmpTests has
            // the same shape.
            Assert.Equal("1" + "01" + "4512345678".PadLeft(20, '0') + "643", charge.UnifiedPayerIdentifier);
            var held = _gisGmp.Held("ExportCharges", "SupplierBillID", charge.BillSupplierBillID);
            Assert.Contains("TotalAmount=\"150000\"", held);
            Assert.Contains("PayerIdentifier=\"" + charge.UnifiedPayerIdentifier + "\"", held);
        }

        [Fact]
        public void ASentChargeIsChangedAndThenAnnulled()
        {
            var id = CreateCharge("Смирнова", 1700m, true).Id;
            var uin = Stored(id).BillSupplierBillID;

            // The trailing Execute arguments belong to the form. The asserts show that this call
            // changes the amount to 2000 with ChangeStatus 2, and that the next call sets
            // ChangeStatus 3.
            new GISGMPChargeEditWinForm().Execute(ExecuteType.Edit, new GISGMPChargeView { Id = id }, null, 2000m, true);
            var changed = Stored(id);
            var heldChange = _gisGmp.Held("ExportCharges", "SupplierBillID", uin);
            new GISGMPChargeEditWinForm().Execute(ExecuteType.Edit, new GISGMPChargeView { Id = id }, null, true, true);

            Assert.Empty(_gisGmp.Messages);
            Assert.Equal(200000L, changed.BillTotalAmount);
            Assert.Equal("2", changed.ChangeStatus);
            Assert.Contains("TotalAmount=\"200000\"", heldChange);
            Assert.Contains("ChangeStatus=\"2\"", heldChange);
            Assert.Equal("3", Stored(id).ChangeStatus);
            Assert.Contains("ChangeStatus=\"3\"", _gisGmp.Held("ExportCharges", "SupplierBillID", uin));
        }

        [Fact]
        public void TheUinOfADeletedSentChargeIsNotGivenAgain()
        {
            var first = CreateCharge("Иванов", 1100m, true);
            _gisGmp.Sql("DELETE FROM GISGMPCharge WHERE Id = @id", new { id = first.Id });
            var second = CreateCharge("Иванов", 1200m, true);

            Assert.NotEqual(first.BillSupplierBillID, second.BillSupplierBillID);
            Assert.Contains("TotalAmount=\"110000\"", _gisGmp.Held("ExportCharges", "SupplierBillID", first.BillSupplierBillID));
            Assert.Contains("TotalAmount=\"120000\"", _gisGmp.Held("ExportCharges", "SupplierBillID", second.BillSupplierBillID));
        }

        [Fact]
        public void AChargeWithNoAmountIsRefused()
        {
            // An amount of 0 is refused on OK, so the card stays open, Cancel closes it and
            // CreateCharge returns null.
            var saved = CreateCharge("Соколов", 0m, false);

            Assert.Null(saved);
            Assert.Equal(new[] { "Начисление ГИС ГМП: Сумма должна быть больше 0!" }, _gisGmp.Messages.ToArray());
            // The query takes the picked person's row to have Id 4.
            Assert.Equal(0L, _gisGmp.Scalar("SELECT COUNT(*) FROM GISGMPCharge WHERE Person_Id = 4"));
        }

        [Fact]
        public void AJuridicalPayerIsIdentifiedByInnAndKpp()
        {
            string identifier = null;

            // The identifier is read in the saved hook, that is after OK and before the card is
            // closed.
            CreateCharge("Агротехника", 900m, false, form => identifier = Find<TextEdit>(form, "edUnifiedPayerIdentifier").Text);

            // A juridical payer's identifier is "2", then the 10-digit INN, then the 9-digit KPP,
            // with no padding.
            Assert.Equal("2" + "7701234567" + "770101001", identifier);
        }

        [Fact]
        public void AChargeIsSavedOnceThePickedPayersMissingKppIsFilledIn()
        {
            _gisGmp.Sql("INSERT INTO Person (Id, Fullname, Inn, PersonGroup_Id, CountryCode) VALUES (20, 'ООО \"Ромашка\"', '7709876543', 2, 643)");
            // Person 20 has an INN but a NULL KPP, so one part of its identifier is missing at the
            // time it is picked.
            _gisGmp.Sql("INSERT INTO JuridicalPerson (Id, Kpp) VALUES (20, NULL)");

            // CreateCharge presses OK only once to save, and view.Id is read below. So the one
            // message must come from the pick, and the KPP written just afterwards is the one that
            // reaches the stored identifier.
            var view = CreateCharge("Ромашка", 800m, false, picked: () => _gisGmp.Sql("UPDATE JuridicalPerson SET Kpp = '770901001' WHERE Id = 20"));

            Assert.Equal(new[] { "Начисление ГИС ГМП: Отсутствует ИНН или КПП у владельца ООО \"Ромашка\"!" }, _gisGmp.Messages.ToArray());
            Assert.Equal("2" + "7709876543" + "770901001", Stored(view.Id)?.UnifiedPayerIdentifier);
        }

        [Fact]
        public void AChargeMadeFromTheJointReviewFormReturnsItsOperation()
        {
            // The charge comes to the card already filled in, so the test types nothing and only
            // presses OK.
            var charge = new GISGMPCharge { Person_Id = 5, Operation_Id = 6, BillBillDate = DateTime.Today, BillBillFor = "Административный штраф", KBK = Kbk, Money = 3000m };
            var form = new GISGMPChargeEditWinForm();
            GISGMPChargeView result = null;
            form.Shown += (sender, e) =>
            {
                var buttons = Find<EditFormButtonsControl>(form, "editFormButtonsControl");
                buttons.btnOk.PerformClick();
                // The first OK saves and the second closes the card. The count below shows that
                // the second press adds no row.
                buttons.btnOk.PerformClick();
            };

            form.Execute(ExecuteType.Create, null, item => result = item, charge, true, false);

            Assert.Equal(1L, _gisGmp.Scalar("SELECT COUNT(*) FROM GISGMPCharge WHERE Operation_Id = 6 AND BillSupplierBillID IS NOT NULL"));
            // The view passed back carries the id of the charge's operation, 6.
            Assert.Equal(6L, result.Id);
        }

        [Fact]
        public void APaymentOrderIsPrintedFromTheCard()
        {
            var view = CreateCharge("Кузнецов", 1100m, false, form =>
            {
                // The print form's handler is set before btnPrintPP is pressed, and that form's OK
                // writes the document file.
                WhenShown<PaymentDocumentGISGMPPrintEditWinForm>(document =>
                    Find<EditFormButtonsControl>(document, "editFormButtonsControl").btnOk.PerformClick());
                Find<SimpleButton>(form, "btnPrintPP").PerformClick();
            });

            // The newest matching file by write time is the one this test printed, whatever files
            // were left there before.
            var file = Directory.GetFiles(ClientOptionManager.PrintFolder, "Платежное поручение*").OrderBy(File.GetLastWriteTimeUtc).Last();
            var printed = File.ReadAllText(file, Encoding.UTF8);
            Assert.Contains(Stored(view.Id).BillSupplierBillID, printed);
            // 1100 is written out in words with 00 kopecks in the document.
            Assert.Contains("Одна тысяча сто рублей 00 копеек", printed);
        }
    }
}
