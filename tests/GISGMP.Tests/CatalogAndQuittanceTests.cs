/*
 * These tests drive the service catalog edit form and the quittance view form through their own
 * controls, against the Database fixture's file. They then check what was stored, what the view
 * displayed and which message boxes the program showed. CreateService fills named editors from the
 * form's Shown event and presses OK, so the form's own save path and checks run. Database collects
 * each message box text in one list per test class, which is why the constructor empties it.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Domain.GISGMP;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.UI.Common.WinControls;
using IS.DaldeNia.UI.GISGMP.WinForms;
using Xunit;
using static GISGMP.Tests.Ui;

namespace GISGMP.Tests
{
    /// <summary>The service catalog entry and the quittance view, through their real forms.</summary>
    public class CatalogAndQuittanceTests : IClassFixture<Database>
    {
        private readonly Database _db;

        public CatalogAndQuittanceTests(Database db)
        {
            _db = db;
            // xUnit builds a new instance of this class for each test but shares one Database
            // across the class. Without this, a test would see the messages of the tests before
            // it.
            _db.Messages.Clear();
        }

        /// <summary>Opens a new catalog entry, types the given fields and presses OK; true when a row was saved.</summary>
        private bool CreateService(params string[] editorsAndValues)
        {
            var form = new GISGMPServiceCatalogEditWinForm();
            GISGMPServiceCatalog saved = null;
            form.Shown += (sender, e) =>
            {
                // editorsAndValues is read in pairs: even indexes are editor names and odd ones
                // are their values. An odd count throws at i + 1.
                for (int i = 0; i < editorsAndValues.Length; i += 2)
                {
                    var editor = Find<BaseEdit>(form, editorsAndValues[i]);
                    editor.Focus();
                    editor.EditValue = editorsAndValues[i + 1];
                }
                var buttons = Find<EditFormButtonsControl>(form, "editFormButtonsControl1");
                // OK takes the focus before the click, so the last edited field hands on its
                // value, as it would for a person.
                buttons.btnOk.Focus();
                buttons.btnOk.PerformClick();
                // A refused save leaves the form open. Cancel then closes it so that Execute can
                // return, with saved still null.
                if (form.Visible)
                    buttons.btnCancel.PerformClick();
            };
            form.Execute(ExecuteType.Create, null, item => saved = item);
            // saved is set only through Execute's callback, so false means no row came back from
            // the form.
            return saved != null;
        }

        [Fact]
        public void ANewCatalogEntryTakesThePayeeFromTheInspectorateOptionsAndIsSaved()
        {
            // Only the code and the name are typed. Every payee field asserted below comes from
            // what the new entry is filled with on its own.
            Assert.True(CreateService("autoCompleteEdit3", "SRV-1", "autoCompleteEdit1", "Регистрация самоходной машины"));

            using (var unitOfWork = new UnitOfWork())
            {
                var service = new AbstractDAO<GISGMPServiceCatalog>(unitOfWork).GetAll().Find(x => x.Code == "SRV-1");
                Assert.Equal("Регистрация самоходной машины", service.Name);
                Assert.Equal("7701000001", service.PayeeInn);
                Assert.Equal("770101001", service.PayeeKpp);
                Assert.Equal("044525000", service.PayeeBankBik);
                Assert.Equal("40101810045250010041", service.PayeeAccount);
                Assert.Equal("Инспекция Гостехнадзора", service.PayeeNamePaymentParameter);
                Assert.Equal("45000000", service.PayeeOktmo);
                Assert.Equal("RUR", service.CurrencyCode);
                Assert.Equal((byte)3, service.PaymentKind);
            }
        }

        [Fact]
        public void AnEntryWithBothBikAndSwiftIsRefused()
        {
            // The test types only a SWIFT code. The BIK is already on a new entry, as PayeeBankBik
            // in the first test shows, so both end up set.
            Assert.False(CreateService("autoCompleteEdit3", "SRV-2", "autoCompleteEdit15", "SABRRUMM"));

            Assert.Equal(new[] { "Услуга: Ошибка заполнения данных.\n Необходимо заполнить только либо SWIFT, либо БИК банка" }, _db.Messages.ToArray());
            using (var unitOfWork = new UnitOfWork())
            {
                // Scalar gives a boxed long for the count, so the expected value must be 0L for
                // the values to be equal.
                Assert.Equal(0L, unitOfWork.Scalar("SELECT COUNT(*) FROM GISGMPServiceCatalog WHERE Code = 'SRV-2'", null));
            }
        }

        [Fact]
        public void TheQuittanceViewShowsTheQuittanceOfItsCharge()
        {
            long id;
            using (var unitOfWork = new UnitOfWork())
            {
                var charge = unitOfWork.Add(new GISGMPCharge { BillSupplierBillID = "18810000000000000501", BillTotalAmount = 70000, BillBillFor = "Госпошлина" });
                // The charge's Id, taken from what Add returned, links the quittance to it before
                // SaveChanges runs.
                id = unitOfWork.Add(new GISGMPQuittance { GISGMPCharge_Id = charge.Id, SupplierBillID = "18810000000000000501", Status = "Предварительно сквитировано", Residue = 20000 }).Id;
                unitOfWork.SaveChanges();
            }
            var form = new GISGMPQuittanceShowEditWinForm();
            string status = null, residue = null;
            form.Shown += (sender, e) =>
            {
                status = Find<TextEdit>(form, "teQuittanceStatusText").Text;
                residue = Find<TextEdit>(form, "teBalanceText").Text;
                // A form opened for viewing must not offer saving, so its OK has to be disabled.
                Assert.False(Find<EditFormButtonsControl>(form, "editFormButtonsControl").btnOk.Enabled);
                // Closing from Shown lets Execute return; the two texts are captured before that.
                form.Close();
            };

            form.Execute(ExecuteType.View, new GISGMPQuittanceView { Id = id });

            Assert.Equal("Предварительно сквитировано", status);
            // The residue is stored as 20000 and shown as 200, so the view divides the stored
            // value by 100.
            Assert.Equal("200", residue);
        }
    }
}
