/*
 * Shows the GISGMP payments of one person, who is passed as the first Execute argument, in a grid
 * with an inspectorate filter and a command bar. CreateDataViewModel builds
 * GISGMPPaymentOnPersonDataViewModel with this form as its view and then points the lookup, grid,
 * bar and binding source at it. The view model calls back through
 * IGISGMPPaymentOnPersonDataWinForm to refresh the grid, read its visible rows and set the query
 * result label. The filter buttons first commit the focused editor with Validate and then run
 * their command if it can execute.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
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
    /// Платежи ГИС ГМП владельца (лицо - properties[0] в Execute): отборы по периоду и инспекции,
    /// панель команд модели представления и таблица; под отборами - итог запроса платежей.
    /// </summary>
    public class RegisterGISGMPPaymentOnPersonDataWinForm : FakeRegisterGISGMPPaymentOnPersonDataWinForm, IGISGMPPaymentOnPersonDataWinForm
    {
        private IContainer components;
        private DataBarManager bmData;
        private Bar bar1;
        private BarDockControl barDockControlTop;
        private BindingSource viewModelBindingSource;
        private Panel pnlFilter;
        private DataLookUpEdit lueInspectoratePayment;
        private LabelControl lblQueryResult;
        private DataGridControl gcPayment;
        private IS.DaldeNia.UI.Common.WinControls.DataGridView gvPayment;
        /// <summary>
        /// Set only in CreateDataViewModel, but the button handlers and the grid's double-click
        /// lambda read it, so Execute must have run first.
        /// </summary>
        private GISGMPPaymentOnPersonDataViewModel viewModel;

        public RegisterGISGMPPaymentOnPersonDataWinForm()
        {
            InitializeComponent();
        }

        /// <summary>The payments grid shows the view model's payments, not its (unused) base collection.</summary>
        protected override IAbstractDataViewModel<GISGMPPayment> CreateDataViewModel(DataFormExecuteType executeType, object[] properties)
        {
            // properties must hold a PersonView at index 0, or this throws before anything is
            // bound.
            var person = (PersonView)properties[0];
            viewModel = new GISGMPPaymentOnPersonDataViewModel(this, person);
            lueInspectoratePayment.Properties.DataSource = viewModel.InspectorateList;
            gcPayment.DataCollection = viewModel.PaymentDataCollection;
            gcPayment.ViewModel = viewModel;
            bmData.ViewModel = viewModel;
            // Replaces the type set in InitializeComponent with the instance, so the bindings
            // created there now read and write this view model.
            viewModelBindingSource.DataSource = viewModel;
            GISGMPPaymentListLayout.FollowInspectorate(viewModel, lueInspectoratePayment, () => viewModel.InspectoratePayment);
            // Replaces the generic title from InitializeComponent with one that names the person.
            Text = "Платежи ГИС ГМП владельца: " + person.Name;
            return viewModel;
        }

        public IExecutableForm<GISGMPPaymentView> EditGISGMPPayment
        {
            get { return new GISGMPPaymentEditWinForm(); }
        }

        /// <summary>Платежи, видимые в таблице (после отбора), в её порядке.</summary>
        public List<GISGMPPaymentShortView> VisibleRows
        {
            get { return gcPayment.VisibleRows.OfType<GISGMPPaymentShortView>().ToList(); }
        }

        public void UpdateDataTable()
        {
            gcPayment.RefreshDataSource();
        }

        public void RefreshPaymentGrid()
        {
            gcPayment.RefreshDataSource();
        }

        public void VisiblityLabelQuery(bool isShow, string query)
        {
            // Sets both visibility and text, while SetText below changes only the text.
            lblQueryResult.Visible = isShow;
            lblQueryResult.Text = query;
        }

        public void SetText(string text)
        {
            lblQueryResult.Text = text;
        }

        // This screen has neither a charges table nor a period load.
        bool IGISGMPPaymentOnPersonDataWinForm.LoadPaymentOnPeriod
        {
            // Any call through the interface throws NotSupportedException, as do the two members
            // below.
            get { throw new NotSupportedException(); }
        }

        List<GISGMPChargeView> IGISGMPPaymentOnPersonDataWinForm.VisibleChargesRows
        {
            get { throw new NotSupportedException(); }
        }

        void IGISGMPPaymentOnPersonDataWinForm.UpdateChargesDataTable()
        {
            throw new NotSupportedException();
        }

        /// <summary>Платежи, по которым создан платёжный документ, - цветом «Создан платеж в Эксперте».</summary>
        private void gvPayment_RowStyle(object sender, RowStyleEventArgs e)
        {
            // Negative handles are grid service rows such as group rows, which have no payment, so
            // they keep the default colour.
            var payment = e.RowHandle < 0 ? null : gvPayment.GetRow(e.RowHandle) as GISGMPPaymentShortView;
            if (payment != null && payment.HasKnownPayment)
                e.Appearance.BackColor = Options.HasGISGMPCharge;
        }

        private static void Run(System.Windows.Input.ICommand command)
        {
            if (command.CanExecute(null))
                command.Execute(null);
        }

        private void btnAllInspectoratePayment_Click(object sender, EventArgs e)
        {
            // Validate pushes the focused editor's value into the view model, so the command uses
            // the filter value the user just typed.
            Validate();
            Run(viewModel.AllInspectoratePaymentCommand);
        }

        private void btnRefreshPayment_Click(object sender, EventArgs e)
        {
            Validate();
            Run(viewModel.RefreshPaymentCommand);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // components owns bmData and viewModelBindingSource, so both are disposed with the
                // form.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The binding source starts with the view model's type, so bindings can be built before an
        /// instance exists. The controls are added grid first and bar dock last, so docking puts
        /// the bar on top, the filter panel below it and the grid in the remaining space.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            bmData = new DataBarManager(components);
            bar1 = new Bar();
            barDockControlTop = new BarDockControl();
            viewModelBindingSource = new BindingSource(components);
            lueInspectoratePayment = new DataLookUpEdit();
            lblQueryResult = new LabelControl();
            gcPayment = new DataGridControl();
            gvPayment = new IS.DaldeNia.UI.Common.WinControls.DataGridView();
            ((ISupportInitialize)bmData).BeginInit();
            ((ISupportInitialize)viewModelBindingSource).BeginInit();
            ((ISupportInitialize)gcPayment).BeginInit();
            ((ISupportInitialize)gvPayment).BeginInit();
            SuspendLayout();
            // 
            // bmData
            // 
            bmData.Bars.AddRange(new[] { bar1 });
            bmData.DockControls.Add(barDockControlTop);
            bmData.Form = this;
            bar1.BarName = "Tools";
            bar1.DockStyle = BarDockStyle.Top;
            bar1.Text = "Tools";
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point(0, 0);
            barDockControlTop.Size = new Size(900, 29);
            // 
            // viewModelBindingSource, pnlFilter
            // 
            viewModelBindingSource.DataSource = typeof(GISGMPPaymentOnPersonDataViewModel);
            lblQueryResult.Name = "lblQueryResult";
            pnlFilter = GISGMPPaymentListLayout.FilterPanel(viewModelBindingSource, lueInspectoratePayment,
                btnAllInspectoratePayment_Click, btnRefreshPayment_Click, lblQueryResult);
            // 
            // gcPayment
            // 
            gcPayment.Dock = DockStyle.Fill;
            gcPayment.MainView = gvPayment;
            gcPayment.Name = "gcPayment";
            gcPayment.TabIndex = 2;
            gcPayment.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gvPayment });
            gcPayment.RowDoubleClick += (sender, e) => viewModel.DataGridPaymentDoubleClick();
            // 
            // gvPayment
            // 
            gvPayment.Columns.AddRange(GISGMPPaymentListLayout.Columns());
            gvPayment.GridControl = gcPayment;
            gvPayment.Name = "gvPayment";
            gvPayment.OptionsView.ShowGroupPanel = false;
            gvPayment.OptionsView.ColumnAutoWidth = false;
            gvPayment.RowStyle += gvPayment_RowStyle;
            // 
            // RegisterGISGMPPaymentOnPersonDataWinForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(900, 500);
            Controls.Add(gcPayment);
            Controls.Add(pnlFilter);
            Controls.Add(barDockControlTop);
            MinimumSize = new Size(820, 300);
            Name = "RegisterGISGMPPaymentOnPersonDataWinForm";
            Text = "Платежи ГИС ГМП владельца";
            ((ISupportInitialize)bmData).EndInit();
            ((ISupportInitialize)viewModelBindingSource).EndInit();
            ((ISupportInitialize)gcPayment).EndInit();
            ((ISupportInitialize)gvPayment).EndInit();
            ResumeLayout(false);
        }
    }
}
