using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.UI.Common;
using DevExpress.XtraEditors;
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
            _gisGmp.Messages.Clear();
        }

        /// <summary>A charge of Иванов for today, stored and not yet sent.</summary>
        private void StoreCharge(string uin)
        {
            _gisGmp.Sql("INSERT INTO GISGMPCharge (Person_Id, Inspectorate_Id, BillSupplierBillID, BillBillDate, BillBillFor, BillTotalAmount, KBK, OKATO,"
                + " UnifiedPayerIdentifier, ChangeStatus) VALUES (1, 1, @uin, @today, 'Регистрация машины', 150000, '18610807000000000110', '45000000',"
                + " '10100000000004512345678643', '1')", new { uin, today = DateTime.Today });
        }

        /// <summary>Opens the register from the main menu and acts on it.</summary>
        private static void OnRegister(Action<RegisterGISGMPChargeDataWinForm, GISGMPChargeDataViewModel> action)
        {
            var main = new MainForm();
            MdiManager.MainForm = main;
            try
            {
                main.Show();
                ((ToolStripMenuItem)main.MainMenuStrip.Items[0]).DropDownItems[0].PerformClick();
                var register = Application.OpenForms.OfType<RegisterGISGMPChargeDataWinForm>().Single();
                action(register, (GISGMPChargeDataViewModel)register.DataViewModel);
            }
            finally
            {
                main.Close();
                MdiManager.MainForm = null;
            }
        }

        /// <summary>The command of a bar (or of a group on it) with the caption given.</summary>
        private static MyCommand Command(IEnumerable<MyCommand> commands, string caption)
        {
            foreach (var command in commands)
            {
                var group = command as MyGroupCommand;
                var found = command.Caption == caption ? command : group != null ? Command(group.Commands, caption) : null;
                if (found != null)
                    return found;
            }
            return null;
        }

        [Fact]
        public void TheRegisterOpensFromTheMainMenuWithTheChargesOfThePeriodAndRefusesAnEmptyDate()
        {
            StoreCharge("77000100000000000901");

            OnRegister((register, viewModel) =>
            {
                Assert.Same(MdiManager.MainForm, register.MdiParent);
                Assert.Contains("77000100000000000901", viewModel.DataCollection.SourceCollection.Cast<GISGMPChargeView>().Select(x => x.BillSupplierBillID));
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
                viewModel.DataCollection.MoveCurrentTo(viewModel.DataCollection.SourceCollection.Cast<GISGMPChargeView>()
                    .Single(x => x.BillSupplierBillID == "77000100000000000902"));
                Command(viewModel.Bars.SelectMany(x => x.Commands), "Отправить начисление").Execute(null);
            });

            Assert.Equal(1L, _gisGmp.Scalar("SELECT IsSended FROM GISGMPCharge WHERE BillSupplierBillID = '77000100000000000902'"));
            Assert.Contains("TotalAmount=\"150000\"", _gisGmp.Held("ExportCharges", "SupplierBillID", "77000100000000000902"));
        }

        [Fact]
        public void AChargeIsCreatedForAnOperationOfAPerson()
        {
            string kbk = null, money = null;

            OnRegister((register, viewModel) =>
            {
                viewModel.RefreshOperationCommand.Execute(null);
                viewModel.OperationDataCollection.MoveCurrentTo(viewModel.OperationDataCollection.SourceCollection.Cast<OperationView>().Single(x => x.Id == 1));
                WhenShown<GISGMPChargeEditWinForm>(card =>
                {
                    kbk = Find<LookUpEdit>(card, "edKBK").EditValue as string;
                    money = Find<TextEdit>(card, "edMoney").Text;
                    var buttons = Find<EditFormButtonsControl>(card, "editFormButtonsControl");
                    buttons.btnOk.PerformClick();
                    if (card.Visible)
                        buttons.btnOk.PerformClick();
                });
                Command(viewModel.BarsOperation.SelectMany(x => x.Commands), "Создать начисление по операции").Execute(null);
            });

            Assert.Equal("18610807000000000110", kbk);
            Assert.Equal(1L, _gisGmp.Scalar("SELECT COUNT(*) FROM GISGMPCharge WHERE Operation_Id = 1 AND Person_Id = 1 AND BillSupplierBillID IS NOT NULL"));
        }
    }
}
