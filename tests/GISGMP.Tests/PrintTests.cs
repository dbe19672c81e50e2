/*
 * Tests that print payment documents, the payment card and reports through the real forms and
 * GISGMPPrintManager. Each printed document is checked by reading back the newest file in
 * ClientOptionManager.PrintFolder whose name starts with the document's title. QR code strings
 * saved to the QRCode table are checked alongside. Charges are seeded through UnitOfWork for one
 * person row, Id 201, which is inserted only if it is missing. Messages shown during a test are
 * collected by the Database fixture and cleared before each test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using DevExpress.XtraEditors;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Domain.EPGU;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.DAL.GISGMP;
using IS.DaldeNia.DAL.NSI;
using IS.DaldeNia.Platform.Common;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.UI.Common;
using IS.DaldeNia.UI.Common.WinControls;
using IS.DaldeNia.UI.GISGMP;
using IS.DaldeNia.UI.GISGMP.WinForms;
using IS.DaldeNia.UI.NSI.WinForms;
using Xunit;
using static GISGMP.Tests.Ui;

namespace GISGMP.Tests
{
    /// <summary>Payment documents, the payment card and the reports, printed through the Word and Excel stand-in.</summary>
    public class PrintTests : IClassFixture<Database>
    {
        private readonly Database _db;

        public PrintTests(Database db)
        {
            _db = db;
            _db.Messages.Clear();
        }

        /// <summary>A charge of the passport holder Петров, stored as the charge card stores it.</summary>
        private static GISGMPCharge StoreCharge(string uin, long amount)
        {
            using (var unitOfWork = new UnitOfWork())
            {
                // INSERT OR IGNORE makes repeated calls keep the first person and
                // identity-document rows rather than fail on the duplicate Id 201.
                unitOfWork.Execute("INSERT OR IGNORE INTO Person (Id, Fullname, Address, PersonGroup_Id, CountryCode)"
                    + " VALUES (201, 'Петров Пётр Петрович', 'г. Москва, ул. Ленина, д. 1', 1, 643)", null);
                unitOfWork.Execute("INSERT OR IGNORE INTO PhysicalPerson (Id, IdentityDocumentType_Id, IdentityDocumentNumber) VALUES (201, 1, '4510 123456')", null);
                var charge = unitOfWork.Add(new GISGMPCharge
                {
                    Person_Id = 201, Inspectorate_Id = 1, BillSupplierBillID = uin, BillTotalAmount = amount, BillBillDate = new DateTime(2026, 12, 1),
                    BillBillFor = "Регистрация машины", KBK = "18610807000000000110", OKATO = "45000000"
                });
                unitOfWork.SaveChanges();
                // The charge is returned as GISGMPChargeDAO.GetById loads it after saving, not as
                // the object passed to Add.
                return new GISGMPChargeDAO(unitOfWork).GetById(charge.Id);
            }
        }

        /// <summary>Opens the payment document of the charge, ticks the QR code and presses Печать.</summary>
        private static void PrintDocument(GISGMPCharge charge, bool isPP)
        {
            var form = new PaymentDocumentGISGMPPrintEditWinForm();
            // The clicks are made in Shown because Execute is what shows the form. Ticking the QR
            // code and pressing OK prints the document. If the form is still visible afterwards,
            // Cancel closes it so the test does not stay on an open form.
            form.Shown += (sender, e) =>
            {
                Type(Find<CheckEdit>(form, "edPrintQRCode"), true);
                var buttons = Find<EditFormButtonsControl>(form, "editFormButtonsControl");
                buttons.btnOk.PerformClick();
                if (form.Visible)
                    buttons.btnCancel.PerformClick();
            };
            // isPP picks the document type: true prints the payment order and false prints the
            // receipt, as the file names read back in the first test show.
            form.Execute(ExecuteType.Create, null, null, new object[] { charge, isPP });
        }

        private static string Printed(string name)
        {
            // Choosing the file with the latest write time skips older prints with the same title
            // from earlier tests. Last throws if no file matches the name.
            var file = Directory.GetFiles(ClientOptionManager.PrintFolder, name + "*").OrderBy(File.GetLastWriteTimeUtc).Last();
            return File.ReadAllText(file, Encoding.UTF8);
        }

        private static string StoredQRCode(bool isPP)
        {
            using (var unitOfWork = new UnitOfWork())
            {
                // Ordering by Id descending returns the QR code stored most recently for that
                // document type.
                return (string)unitOfWork.Scalar("SELECT Code FROM QRCode WHERE IsPP = @isPP ORDER BY Id DESC LIMIT 1", new { isPP });
            }
        }

        [Fact]
        public void AChargeIsPrintedAsAPaymentOrderAndAsAReceiptWithItsQRCode()
        {
            // 150050 kopecks appears as 1500.50 in the QR code and as the words for 1500 rubles 50
            // kopecks in the payment order.
            var charge = StoreCharge("18810000000000000701", 150050);

            PrintDocument(charge, true);
            var order = Printed("Платежное поручение");
            PrintDocument(charge, false);
            var receipt = Printed("Квитанция ");

            Assert.Empty(_db.Messages);
            foreach (var document in new[] { order, receipt })
            {
                Assert.Contains("18810000000000000701", document);
                Assert.Contains("Петров Пётр Петрович", document);
                Assert.Contains("<img", document);
            }
            Assert.Contains("Одна тысяча пятьсот рублей 50 копеек", order);
            Assert.Contains("Госпошлина Регистрация машины", receipt);
            // The QR string joins the inspectorate's requisites with the charge's КБК, ОКАТО, UIN
            // and purpose, and Sum is 150050 / 100 = 1500.50. The person's full name is split into
            // last, first and middle name. The payment order and the receipt must store the same
            // string.
            var expected = "ST00012|Name=Инспекция Гостехнадзора|PersonalAcc=40101810045250010041|BankName=ГУ Банка России по ЦФО|BIC=044525000"
                + "|CorrespAcc=40102810545370000003|CBC=18610807000000000110|OKTMO=45000000|Sum=1500.50|Purpose=Регистрация машины"
                + "|PayeeINN=7701000001|KPP=770101001|lastName=Петров|firstName=Пётр|middleName=Петрович|PayerAddress=г. Москва, ул. Ленина, д. 1"
                + "|UIN=18810000000000000701|Post=0|TechCode=03";
            Assert.Equal(expected, StoredQRCode(true));
            Assert.Equal(expected, StoredQRCode(false));
        }

        [Fact]
        public void AReceiptByServiceCategoryWithNoCategoryIsNotPrinted()
        {
            var charge = StoreCharge("18810000000000000702", 20000);
            using (var unitOfWork = new UnitOfWork())
            {
                // Region option 212 is switched on only for this print. The finally block switches
                // it off even if printing throws, so later receipts print as usual.
                unitOfWork.Execute("UPDATE RegionOption SET ValueData = '1' WHERE Id = 212", null);
                unitOfWork.SaveChanges();
            }
            try
            {
                PrintDocument(charge, false);
            }
            finally
            {
                using (var unitOfWork = new UnitOfWork())
                {
                    unitOfWork.Execute("UPDATE RegionOption SET ValueData = '0' WHERE Id = 212", null);
                    unitOfWork.SaveChanges();
                }
            }

            // With the option on, the receipt is refused with one message, and no QR code
            // containing this UIN is stored.
            Assert.Equal(new[] { "Печать квитанции: Выберите номер услуги." }, _db.Messages.ToArray());
            using (var unitOfWork = new UnitOfWork())
            {
                Assert.Equal(0L, unitOfWork.Scalar("SELECT COUNT(*) FROM QRCode WHERE Code LIKE '%18810000000000000702%'", null));
            }
        }

        [Fact]
        public void ThePaymentCardPrintsThePaymentAsATable()
        {
            long id;
            using (var unitOfWork = new UnitOfWork())
            {
                id = unitOfWork.Add(new GISGMPPayment
                {
                    PaymentTypeSupplierBillID = "18810000000000000703", PaymentTypeAmount = 250000, KBK = "18610807000000000110",
                    PaymentTypePaymentIdentificationDataTypeSystemIdentifier = "10471020010005678901234567"
                }).Id;
                unitOfWork.SaveChanges();
            }
            var form = new GISGMPPaymentEditWinForm();
            form.Shown += (sender, e) =>
            {
                Find<SimpleButton>(form, "btnPrint").PerformClick();
                form.Close();
            };

            // View mode is given only the Id, so the form loads the payment itself before printing
            // it.
            form.Execute(ExecuteType.View, new GISGMPPaymentView { Id = id });

            Assert.Empty(_db.Messages);
            // Attributes are stripped from every td tag so the checks below do not depend on cell
            // styling.
            var card = Regex.Replace(Printed("Платеж ГИС ГМП"), "<td[^>]*>", "<td>");
            Assert.Contains("<td>Уникальный идентификатор начисления</td><td>18810000000000000703</td>", card);
            Assert.Contains("<td>Полная сумма в копейках</td><td>250000</td>", card);
        }

        [Fact]
        public void TwoChargesAreExportedToEcis()
        {
            var first = StoreCharge("18810000000000000704", 150050);
            var second = StoreCharge("18810000000000000705", 300000);
            using (var unitOfWork = new UnitOfWork())
            {
                first.Person = new PersonDAO(unitOfWork).GetById(201);
            }
            // The first charge gets its person loaded and a null statement person, so its row is
            // filled from the person and the identity document. The second gets a statement person
            // whose name and INN must appear instead.
            first.Inspectorate = second.Inspectorate = Current.Inspectorate;
            var charges = new Dictionary<GISGMPCharge, EPGUStatementPerson>
            {
                { first, null },
                { second, new EPGUStatementPerson { IsPhysical = true, PersonType = 1, FullName = "Сидоров Сидор", Inn = "770100000001", Citizenship = 643 } }
            };
            // A fresh folder per run keeps an older export from being read. It is deleted before
            // the assertions, so a failing check leaves no folder behind.
            var folder = Path.Combine(Path.GetTempPath(), "ecis-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);

            var path = GISGMPPrintManager.PrintChargesEcisExport(charges, Current.Inspectorate, "1", 1, folder);

            // The first line is skipped as the header, and the columns are then checked by their
            // fixed positions in the semicolon-separated row.
            var rows = File.ReadAllLines(path, Encoding.UTF8).Skip(1).Select(x => x.Split(';')).ToArray();
            Directory.Delete(folder, true);
            Assert.Equal(2, rows.Length);
            Assert.Equal(new[] { "18810000000000000704", "1500.50", "1", "21", "4510 123456", "Петров Пётр Петрович", "643" },
                new[] { rows[0][3], rows[0][11], rows[0][15], rows[0][19], rows[0][20], rows[0][21], rows[0][24] });
            Assert.Equal(new[] { "18810000000000000705", "3000.00", "Сидоров Сидор", "770100000001" }, new[] { rows[1][3], rows[1][11], rows[1][21], rows[1][18] });
        }

        [Fact]
        public void TheChargesSummaryHasARowPerInspectorateAndTheTotals()
        {
            // Both КБК of inspectorate 1 merge into one row, giving 1500 and 500. The row with no
            // inspectorate code prints an empty name. The totals are 1500 + 300 + 700 = 2500 for
            // the first КБК and 500 for the second.
            var data = new List<GISGMPObjectSummaryReportView>
            {
                new GISGMPObjectSummaryReportView { InspectorateCode = 1, InspectorateName = "Центральная", KBK = "18610807000000000110", KBKNote = "Госпошлина", ObjectSum = 1500m },
                new GISGMPObjectSummaryReportView { InspectorateCode = 1, InspectorateName = "Центральная", KBK = "18611601000000000140", KBKNote = "Штрафы", ObjectSum = 500m },
                new GISGMPObjectSummaryReportView { InspectorateCode = null, KBK = "18610807000000000110", KBKNote = "Госпошлина", ObjectSum = 300m },
                new GISGMPObjectSummaryReportView { InspectorateCode = 2, InspectorateName = "Северная", KBK = "18610807000000000110", KBKNote = "Госпошлина", ObjectSum = 700m }
            };

            GISGMPPrintManager.PrintGISGMPChargeSummaryReport(data, new DateTime(2026, 12, 1), new DateTime(2026, 12, 31), "1", "GisGmpChargesSummaryReport");

            // The summary is read as lines of semicolons, with trailing carriage returns trimmed.
            // The period sits in row 4, the КБК headers in row 7 and the data from row 8.
            var rows = Printed("Сводный отчет по начислениям").Split('\n').Select(x => x.TrimEnd('\r').Split(';')).ToArray();
            Assert.Equal("за период с 01.12.2026 по 31.12.2026", rows[4][0]);
            Assert.Equal("КБК1 18610807000000000110 (Госпошлина), руб.", rows[7][1]);
            Assert.Equal(new[] { "Центральная", "1500", "500" }, rows[8].Take(3).ToArray());
            Assert.Equal(new[] { "", "300", "0" }, rows[9].Take(3).ToArray());
            Assert.Equal(new[] { "Северная", "700", "0" }, rows[10].Take(3).ToArray());
            Assert.Equal(new[] { "Всего :", "2500", "500" }, rows[11].Take(3).ToArray());
        }

        [Fact]
        public void AmountsAreWrittenInRussianWords()
        {
            // Kopecks are always written with two digits, as in 05 and 00, and the word for rubles
            // agrees with the number: рубль after 21, рубля after 2342, рублей after 11114.
            Assert.Equal("Ноль рублей 05 копеек", RuDateAndMoneyConverter.CurrencyToTxt(0.05));
            Assert.Equal("Двадцать один рубль 01 копейка", RuDateAndMoneyConverter.CurrencyToTxt(21.01));
            Assert.Equal("Две тысячи триста сорок два рубля 12 копеек", RuDateAndMoneyConverter.CurrencyToTxt(2342.12));
            Assert.Equal("Одиннадцать тысяч сто четырнадцать рублей 00 копеек", RuDateAndMoneyConverter.CurrencyToTxt(11114));
            Assert.Equal("Один миллион одна тысяча рублей 00 копеек", RuDateAndMoneyConverter.CurrencyToTxt(1001000));
        }
    }
}
