using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.DAL.GISGMP;
using IS.DaldeNia.DAL.SMEV;
using IS.DaldeNia.UI.GISGMP.WinForms;
using Xunit;

namespace GISGMP.Tests
{
    /// <summary>A charge sent through the real forms, paid at the stand-in and loaded back by each load dialog.</summary>
    public class GisGmpTests : IClassFixture<GisGmp>
    {
        private const string Payer = "10100000000004510123456643";
        private readonly GisGmp _gisGmp;

        public GisGmpTests(GisGmp gisGmp)
        {
            _gisGmp = gisGmp;
            _gisGmp.Messages.Clear();
        }

        /// <summary>A charge row as the charge screen stores it, sent through SendChargeProgressForm.</summary>
        private GISGMPCharge SendCharge(string uin, long amount, string pguId = null)
        {
            _gisGmp.Sql("INSERT INTO GISGMPCharge (Person_Id, Inspector_Id, Inspectorate_Id, BillSupplierBillID, BillBillDate, BillBillFor, BillTotalAmount,"
                + " KBK, OKATO, UnifiedPayerIdentifier, PayerName, PguId, ChangeStatus) VALUES (7, 1, 1, @uin, '2026-12-01 10:00:00.000', 'Госпошлина', @amount,"
                + " '18610807000000000110', '45000000', @Payer, 'Петров П. П.', @pguId, '1')", new { uin, amount, Payer, pguId });
            using (var unitOfWork = new UnitOfWork())
            {
                var charge = unitOfWork.Query<GISGMPCharge>("SELECT * FROM GISGMPCharge WHERE BillSupplierBillID = @uin", new { uin }).Single();
                var form = new SendChargeProgressForm(charge, GISGMPChargeDAO.SetStatusWaitForPayment, "2.0");
                form.Shown += (sender, e) => form.Close();
                form.ShowDialog();
                return charge;
            }
        }

        private string Held(string kind, string filter, string value)
        {
            var client = new WebClient { Encoding = Encoding.UTF8 };
            return client.UploadString(SMEVAgent.ServiceUrl, "<Request Kind=\"" + kind + "\" " + filter + "=\"" + value + "\"/>");
        }

        [Fact]
        public void ASentChargeIsHeldByGisGmpMarkedSentAndItsStatementWaitsForPayment()
        {
            _gisGmp.Sql("INSERT INTO EPGUStatement (PguId, Status) VALUES ('PGU-1', 2)");

            var charge = SendCharge("18810000000000000101", 150000, "PGU-1");

            Assert.True(charge.IsSended);
            Assert.Equal(1L, _gisGmp.Scalar("SELECT IsSended FROM GISGMPCharge WHERE Id = @Id", new { charge.Id }));
            Assert.Equal("Принято", _gisGmp.Scalar("SELECT ChangeStatusText FROM GISGMPCharge WHERE Id = @Id", new { charge.Id }));
            Assert.Contains("TotalAmount=\"150000\"", Held("ExportCharges", "SupplierBillID", "18810000000000000101"));
            Assert.Equal(8L, _gisGmp.Scalar("SELECT Status FROM EPGUStatement WHERE PguId = 'PGU-1'"));
            Assert.Equal("Начисление 18810000000000000101: Принято",
                _gisGmp.Scalar("SELECT ShortResultText FROM SMEVQuestion WHERE Kind = 'ГИС ГМП Начисление' ORDER BY Id DESC LIMIT 1"));
        }
    }
}
