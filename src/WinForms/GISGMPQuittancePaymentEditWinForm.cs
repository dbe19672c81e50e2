/*
 * Lets the user pick a charge to force quittance with a given payment, using a read-only grid of
 * charges with a toolbar, a filter check box and the form buttons. CreateEditViewModel reads the
 * payment, person and optional callback from properties and builds the view model. It then hands
 * the view model's charge list to both the grid and the bar manager. The check box sets the
 * unacknowledged-only flag on that list, and RowStyle colours each row by its send flag and
 * ChangeStatus.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.UI.Common.ViewModels;
using IS.DaldeNia.UI.Common.WinControls;
using IS.DaldeNia.UI.GISGMP.ViewModels;
using IS.DaldeNia.UI.GISGMP.Views;

namespace IS.DaldeNia.UI.GISGMP.WinForms
{
    /// <summary>
    /// Принудительное квитирование платежа с выбранным начислением. Параметры Execute:
    /// [0] платёж (GISGMPPaymentView), [1] лицо (long?), [2] действие после квитирования (необязательно).
    /// </summary>
    public class GISGMPQuittancePaymentEditWinForm : FakeGISGMPQuittancePaymentEditWinForm, IGISGMPQuittancePaymentEditWinForm
    {
        private IContainer components;
        private DataBarManager bmCharge;
        private Bar bar1;
        private BarDockControl barDockControlTop;
        private CheckEdit chkOnlyNotQuittance;
        private DataGridControl gcCharge;
        private IS.DaldeNia.UI.Common.WinControls.DataGridView gvCharge;
        private EditFormButtonsControl editFormButtonsControl;
        private GISGMPQuittancePaymentEditViewModel viewModel;

        public GISGMPQuittancePaymentEditWinForm()
        {
            InitializeComponent();
        }

        /// <summary>Карточка начисления (просмотр начисления списка).</summary>
        public IExecutableForm<GISGMPChargeView> EditForm
        {
            // Each read of the property creates a new charge form.
            get { return new GISGMPChargeEditWinForm(); }
        }

        protected override IAbstractEditViewModel<GISGMPQuittance> CreateEditViewModel(ExecuteType executeType, GISGMPQuittance item, object[] properties)
        {
            // properties[0] is cast directly, so it must be present. [1] is read only when the
            // array has two items. [2] goes through "as", so a value of another type becomes null.
            // For example, an array of length 1 gives a null person and no callback.
            viewModel = new GISGMPQuittancePaymentEditViewModel(executeType, item, this, (GISGMPPaymentView)properties[0],
                properties.Length > 1 ? (long?)properties[1] : null, properties.Length > 2 ? properties[2] as Action<GISGMPChargeView> : null);
            var charges = viewModel.GISGMPChargeQuittancePaymentDataViewModel;
            gcCharge.ViewModel = charges;
            bmCharge.ViewModel = charges;
            // The initial value is copied before the handler is attached, so this assignment does
            // not write back to the list. After that, only the check box drives the flag.
            chkOnlyNotQuittance.Checked = charges.IsDisplayOnlyUnacknowledgeChargesByPayment;
            chkOnlyNotQuittance.CheckedChanged += (sender, e) => charges.IsDisplayOnlyUnacknowledgeChargesByPayment = chkOnlyNotQuittance.Checked;
            return viewModel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>Цвет строки по отправке начисления, как поясняет панель.</summary>
        private void gvCharge_RowStyle(object sender, RowStyleEventArgs e)
        {
            // Rows that are not GISGMPChargeView keep their default look.
            var charge = gvCharge.GetRow(e.RowHandle) as GISGMPChargeView;
            if (charge == null)
                return;
            // Unsent rows with ChangeStatus "1" use Options.HasNotGISGMPCharge and other unsent
            // rows are yellow. Sent rows with "3" are light gray and other sent rows use
            // Options.HasGISGMPCharge.
            if (!charge.IsSended)
                e.Appearance.BackColor = charge.ChangeStatus == "1" ? Options.HasNotGISGMPCharge : Color.Yellow;
            else
                e.Appearance.BackColor = charge.ChangeStatus == "3" ? Color.LightGray : Options.HasGISGMPCharge;
        }

        private static GridColumn Column(string caption, string fieldName, int index)
        {
            var column = new GridColumn { Caption = caption, FieldName = fieldName, Name = "col" + fieldName, Visible = true, VisibleIndex = index };
            column.OptionsColumn.ReadOnly = true;
            return column;
        }

        /// <summary>
        /// WinForms docks controls from last added to first. So the buttons take the bottom, the
        /// toolbar and then the check box take the top, and the grid, added first, fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            bmCharge = new DataBarManager(components);
            bar1 = new Bar();
            barDockControlTop = new BarDockControl();
            chkOnlyNotQuittance = new CheckEdit();
            gcCharge = new DataGridControl();
            gvCharge = new IS.DaldeNia.UI.Common.WinControls.DataGridView();
            editFormButtonsControl = new EditFormButtonsControl();
            ((ISupportInitialize)bmCharge).BeginInit();
            ((ISupportInitialize)gcCharge).BeginInit();
            ((ISupportInitialize)gvCharge).BeginInit();
            SuspendLayout();
            // 
            // bmCharge
            // 
            bmCharge.Bars.AddRange(new[] { bar1 });
            bmCharge.DockControls.Add(barDockControlTop);
            bmCharge.Form = this;
            bar1.BarName = "Tools";
            bar1.DockStyle = BarDockStyle.Top;
            bar1.Text = "Tools";
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Size = new Size(784, 29);
            // 
            // chkOnlyNotQuittance
            // 
            chkOnlyNotQuittance.Dock = DockStyle.Top;
            chkOnlyNotQuittance.Name = "chkOnlyNotQuittance";
            chkOnlyNotQuittance.Properties.Caption = "Только неквитированные начисления по платежу";
            chkOnlyNotQuittance.Size = new Size(784, 20);
            // 
            // gcCharge
            // 
            gcCharge.Dock = DockStyle.Fill;
            gcCharge.MainView = gvCharge;
            gcCharge.Name = "gcCharge";
            gcCharge.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gvCharge });
            // 
            // gvCharge
            // 
            gvCharge.Columns.AddRange(new[] {
                Column("УИН", "BillSupplierBillID", 0),
                Column("Дата", "BillBillDate", 1),
                Column("Назначение", "BillBillFor", 2),
                Column("Сумма, руб.", "Money", 3),
                Column("КБК", "KBK", 4),
                Column("ОКТМО", "OKATO", 5),
                Column("Квитирование", "QuittanceStatusText", 6)});
            gvCharge.GridControl = gcCharge;
            gvCharge.Name = "gvCharge";
            gvCharge.OptionsBehavior.Editable = false;
            gvCharge.RowStyle += gvCharge_RowStyle;
            // 
            // editFormButtonsControl
            // 
            editFormButtonsControl.Dock = DockStyle.Bottom;
            editFormButtonsControl.Name = "editFormButtonsControl";
            editFormButtonsControl.Size = new Size(784, 34);
            // 
            // GISGMPQuittancePaymentEditWinForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(784, 400);
            Controls.Add(gcCharge);
            Controls.Add(chkOnlyNotQuittance);
            Controls.Add(barDockControlTop);
            Controls.Add(editFormButtonsControl);
            Name = "GISGMPQuittancePaymentEditWinForm";
            Text = "Принудительное квитирование платежа с начислением";
            ((ISupportInitialize)bmCharge).EndInit();
            ((ISupportInitialize)gcCharge).EndInit();
            ((ISupportInitialize)gvCharge).EndInit();
            ResumeLayout(false);
        }
    }
}
