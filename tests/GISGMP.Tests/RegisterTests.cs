using System;
using System.Linq;
using System.Windows.Forms;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.UI.Common;
using IS.DaldeNia.UI.GISGMP.ViewModels;
using IS.DaldeNia.UI.GISGMP.WinForms;
using Xunit;

namespace GISGMP.Tests
{
    /// <summary>The charge register, opened from the main menu of the program.</summary>
    public class RegisterTests : IClassFixture<GisGmp>
    {
        private readonly GisGmp _gisGmp;

        public RegisterTests(GisGmp gisGmp)
        {
            _gisGmp = gisGmp;
            _gisGmp.Messages.Clear();
        }

        [Fact]
        public void TheRegisterOpensFromTheMainMenuWithTheChargesOfThePeriodAndRefusesAnEmptyDate()
        {
            _gisGmp.Sql("INSERT INTO GISGMPCharge (Person_Id, Inspectorate_Id, BillSupplierBillID, BillBillDate, BillBillFor, BillTotalAmount, KBK, OKATO, ChangeStatus)"
                + " VALUES (1, 1, '77000100000000000901', @today, 'Регистрация машины', 150000, '18610807000000000110', '45000000', '1')", new { today = DateTime.Today });
            var main = new MainForm();
            MdiManager.MainForm = main;
            try
            {
                main.Show();
                ((ToolStripMenuItem)main.MainMenuStrip.Items[0]).DropDownItems[0].PerformClick();
                var register = Application.OpenForms.OfType<RegisterGISGMPChargeDataWinForm>().Single();
                var viewModel = (GISGMPChargeDataViewModel)register.DataViewModel;

                Assert.Same(main, register.MdiParent);
                Assert.Contains("77000100000000000901", viewModel.DataCollection.SourceCollection.Cast<GISGMPChargeView>().Select(x => x.BillSupplierBillID));
                viewModel.StartDate = null;
                viewModel.RefreshCommand.Execute(null);
                Assert.Equal(new[] { register.Text + ": Не заполнена начальная дата!" }, _gisGmp.Messages.ToArray());
            }
            finally
            {
                main.Close();
                MdiManager.MainForm = null;
            }
        }
    }
}
