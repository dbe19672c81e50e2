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
        private readonly GisGmp _gisGmp;

        public PersonPanelTests(GisGmp gisGmp)
        {
            _gisGmp = gisGmp;
            _gisGmp.Messages.Clear();
            _gisGmp.Answer = System.Windows.MessageBoxResult.OK;
        }

        /// <summary>The panel's four view models, as the window wires them.</summary>
        private class Panel
        {
            public Form Window;
            public GISGMPChargeDataViewModelControl Charges;
            public GISGMPPaymentDataViewModelControl Payments;
            public GISGMPQuittanceDataViewModel Quittances;
            public GISGMPRefundDataViewModelControl Refunds;
        }

        /// <summary>Picks the person in "Платежи ГИС ГМП лица…" of the main menu and acts on the window opened.</summary>
        private static void OnPanel(string personName, Action<Panel> action)
        {
            var main = new MainForm();
            MdiManager.MainForm = main;
            try
            {
                main.Show();
                WhenShown<IS.DaldeNia.UI.NSI.WinForms.SelectedPersonDataWinForm>(picker =>
                {
                    Type(Find<TextEdit>(picker, "teNameFilter"), personName);
                    Find<SimpleButton>(picker, "btnSelect").PerformClick();
                });
                ((ToolStripMenuItem)main.MainMenuStrip.Items[0]).DropDownItems[1].PerformClick();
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
                main.Close();
                MdiManager.MainForm = null;
            }
        }

        /// <summary>The command of a bar (or of a group on it) with the caption given.</summary>
        private static MyCommand Command(IEnumerable<BarModel> bars, string caption)
        {
            return All(bars.SelectMany(x => x.Commands)).FirstOrDefault(x => x.Caption == caption);
        }

        private static IEnumerable<MyCommand> All(IEnumerable<MyCommand> commands)
        {
            foreach (var command in commands)
            {
                yield return command;
                var group = command as MyGroupCommand;
                if (group != null)
                    foreach (var inner in All(group.Commands))
                        yield return inner;
            }
        }

        private static List<T> Rows<T>(IAbstractDataViewModel<T> viewModel)
        {
            return viewModel.DataCollection.SourceCollection.Cast<T>().ToList();
        }

        [Fact]
        public void ThePanelOpensFromTheMainMenuForThePickedPersonWithHisChargesAndPayments()
        {
            _gisGmp.Sql("INSERT INTO GISGMPCharge (Person_Id, Inspectorate_Id, BillSupplierBillID, BillBillDate, BillBillFor, BillTotalAmount, KBK, ChangeStatus)"
                + " VALUES (2, 1, '77000100000000001101', @today, 'Регистрация машины', 150000, '18610807000000000110', '1'),"
                + " (1, 1, '77000100000000001102', @today, 'Регистрация машины', 150000, '18610807000000000110', '1')", new { today = DateTime.Today });

            OnPanel("Смирнова", panel =>
            {
                Assert.Equal("Платежи ГИС ГМП: Смирнова Анна Сергеевна", panel.Window.Text);
                Assert.Equal(new[] { "77000100000000001101" }, Rows(panel.Charges).Select(x => x.BillSupplierBillID));
                Assert.NotNull(Command(panel.Charges.Bars, "Отправить начисление"));
            });
        }
    }
}
