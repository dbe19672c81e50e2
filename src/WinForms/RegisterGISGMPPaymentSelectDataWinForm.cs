/*
 * Lets the user pick GISGMP payments for a person, who is passed as the first Execute argument,
 * and turn them into that person's payment documents. It implements the full charge register
 * interface, so GISGMPPaymentSelectDataViewModel, built with this form as its view, can use it.
 * Only the payment grid, the payment edit form, the person selection form and the grid refresh do
 * real work here, and the remaining interface members throw NotSupportedException. The filter
 * buttons commit the focused editor with Validate and then run their command if it can execute,
 * while the create button calls the view model directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Domain.GISGMP;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.UI.Common.ViewModels;
using IS.DaldeNia.UI.Common.WinControls;
using IS.DaldeNia.UI.GISGMP.ViewModels;
using IS.DaldeNia.UI.GISGMP.Views;
using IS.DaldeNia.UI.NSI.WinForms;

namespace IS.DaldeNia.UI.GISGMP.WinForms
{
    /// <summary>
    /// Подбор платежей ГИС ГМП для операции лица (лицо - properties[0] в Execute): его платежи и ни
    /// к кому не привязанные; «Создать платежи Эксперта» создаёт платёжные документы лица по
    /// отмеченным платежам (или по текущему).
    /// </summary>
    public class RegisterGISGMPPaymentSelectDataWinForm : FakeRegisterGISGMPPaymentSelectDataWinForm, IGISGMPChargeRegisterDataWinForm
    {
        private IContainer components;
        private DataBarManager bmData;
        private Bar bar1;
        private BarDockControl barDockControlTop;
        private BindingSource viewModelBindingSource;
        private Panel pnlFilter;
        private DataLookUpEdit lueInspectoratePayment;
        private LabelControl lblPerson;
        private DataGridControl gcPayment;
        private IS.DaldeNia.UI.Common.WinControls.DataGridView gvPayment;
        private Panel pnlButtons;
        private SimpleButton btnCreatePayments;
        /// <summary>
        /// Set only in CreateDataViewModel, but the click handlers and the grid's double-click
        /// lambda dereference it.
        /// </summary>
        private GISGMPPaymentSelectDataViewModel viewModel;

        public RegisterGISGMPPaymentSelectDataWinForm()
        {
            InitializeComponent();
        }

        /// <summary>The payments grid shows the view model's payments, not its (unused) base collection.</summary>
        protected override IAbstractDataViewModel<GISGMPChargeView> CreateDataViewModel(DataFormExecuteType executeType, object[] properties)
        {
            // properties must hold a PersonView at index 0, or this throws before anything is
            // bound.
            var person = (PersonView)properties[0];
            viewModel = new GISGMPPaymentSelectDataViewModel(this, person);
            lueInspectoratePayment.Properties.DataSource = viewModel.InspectorateList;
            gcPayment.DataCollection = viewModel.PaymentDataCollection;
            gcPayment.ViewModel = viewModel;
            bmData.ViewModel = viewModel;
            // Swaps the designer's type for this instance, so the bindings made in
            // InitializeComponent now read and write the view model.
            viewModelBindingSource.DataSource = viewModel;
            GISGMPPaymentListLayout.FollowInspectorate(viewModel, lueInspectoratePayment, () => viewModel.InspectoratePayment);
            // lblPerson is the label passed to FilterPanel, so the person's name shows inside the
            // filter panel.
            lblPerson.Text = "Лицо: " + person.Name;
            return viewModel;
        }

        public IExecutableForm<GISGMPPaymentView> EditGISGMPPayment
        {
            // Each read builds a new edit form, so every caller gets a fresh instance.
            get { return new GISGMPPaymentEditWinForm(); }
        }

        public IExecutableDataForm<PersonView> SelectPersonDataForm
        {
            get { return new SelectedPersonDataWinForm(); }
        }

        /// <summary>Платежи, видимые в таблице (после отбора), в её порядке.</summary>
        public List<GISGMPPaymentView> VisibleRows
        {
            // OfType drops rows of any other type, so the list holds only GISGMPPaymentView rows,
            // in grid order after filtering.
            get { return gcPayment.VisibleRows.OfType<GISGMPPaymentView>().ToList(); }
        }

        public void UpdateDataTable()
        {
            gcPayment.RefreshDataSource();
        }

        public void RefreshPaymentGrid()
        {
            gcPayment.RefreshDataSource();
        }

        #region The register's members this screen has no use for

        /// <summary>
        /// These members exist only to satisfy the interface; any call through it throws
        /// NotSupportedException.
        /// </summary>
        bool IGISGMPChargeRegisterDataWinForm.LoadPaymentOnPeriod { get { throw new NotSupportedException(); } }

        bool IGISGMPChargeRegisterDataWinForm.LoadPaymentOnPaymentId { get { throw new NotSupportedException(); } }

        bool IGISGMPChargeRegisterDataWinForm.LoadPaymentOnIdentityDocument { get { throw new NotSupportedException(); } }

        IExecutableForm<GISGMPQuittance> IGISGMPChargeRegisterDataWinForm.GISGMPQuittanceEditForm { get { throw new NotSupportedException(); } }

        IExecutableForm<GISGMPQuittance> IGISGMPChargeRegisterDataWinForm.GISGMPQuittancePaymentEditForm { get { throw new NotSupportedException(); } }

        IExecutableForm<GISGMPQuittanceView> IGISGMPChargeRegisterDataWinForm.GISGMPQuittanceShowEditForm { get { throw new NotSupportedException(); } }

        IExecutableForm<GISGMPRefund> IGISGMPChargeRegisterDataWinForm.GISGMPRefundEditForm { get { throw new NotSupportedException(); } }

        IExecutableForm<GISGMPServiceCatalog> IGISGMPChargeRegisterDataWinForm.GISGMPServiceCatalogEditForm { get { throw new NotSupportedException(); } }

        IExecutableDataForm<GISGMPSentChargeView> IGISGMPChargeRegisterDataWinForm.GISGMPSentChargeHistoryDataWinForm { get { throw new NotSupportedException(); } }

        IExecutableDataForm<GISGMPSentRefundView> IGISGMPChargeRegisterDataWinForm.GISGMPSentRefundHistoryDataWinForm { get { throw new NotSupportedException(); } }

        List<GISGMPChargeView> IGISGMPChargeRegisterDataWinForm.VisibleChargesRows { get { throw new NotSupportedException(); } }

        void IGISGMPChargeRegisterDataWinForm.UpdateChargesDataTable()
        {
            throw new NotSupportedException();
        }

        void IGISGMPChargeRegisterDataWinForm.UpdateMaskFindByIdentity()
        {
            throw new NotSupportedException();
        }

        void IGISGMPChargeRegisterDataWinForm.IdentityDocumentNumberEditValueChanged(string IdentityType, string IdentityNumber)
        {
            throw new NotSupportedException();
        }

        Control IGISGMPChargeRegisterDataWinForm.GetControlByName(string name)
        {
            throw new NotSupportedException();
        }

        string IGISGMPChargeRegisterDataWinForm.GetSaveDirectoryPath()
        {
            throw new NotSupportedException();
        }

        #endregion

        private static void Run(System.Windows.Input.ICommand command)
        {
            // A command whose CanExecute is false is skipped without any message.
            if (command.CanExecute(null))
                command.Execute(null);
        }

        private void btnAllInspectoratePayment_Click(object sender, EventArgs e)
        {
            // Validate commits the focused filter editor to the view model first, so the command
            // runs with the value just entered.
            Validate();
            Run(viewModel.AllInspectoratePaymentCommand);
        }

        private void btnRefreshPayment_Click(object sender, EventArgs e)
        {
            Validate();
            Run(viewModel.RefreshPaymentCommand);
        }

        private void btnCreatePayments_Click(object sender, EventArgs e)
        {
            // Unlike the filter buttons, this calls the view model with no Validate and no
            // CanExecute check, and the view model picks the marked or current payments.
            viewModel.CreatePaymentsBySelectedGisGmpPayments();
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
        /// The binding source starts with the view model's type, so bindings exist before an
        /// instance does, and a bottom panel holds the create button. Controls are added grid first
        /// and bar dock last, so docking puts the bar on top, the filter panel below it, the button
        /// panel at the bottom and the grid in the remaining space.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            bmData = new DataBarManager(components);
            bar1 = new Bar();
            barDockControlTop = new BarDockControl();
            viewModelBindingSource = new BindingSource(components);
            lueInspectoratePayment = new DataLookUpEdit();
            lblPerson = new LabelControl();
            gcPayment = new DataGridControl();
            gvPayment = new IS.DaldeNia.UI.Common.WinControls.DataGridView();
            pnlButtons = new Panel();
            btnCreatePayments = new SimpleButton();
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
            viewModelBindingSource.DataSource = typeof(GISGMPPaymentSelectDataViewModel);
            lblPerson.Name = "lblPerson";
            pnlFilter = GISGMPPaymentListLayout.FilterPanel(viewModelBindingSource, lueInspectoratePayment,
                btnAllInspectoratePayment_Click, btnRefreshPayment_Click, lblPerson);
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
            // 
            // pnlButtons
            // 
            btnCreatePayments.Location = new Point(8, 6);
            btnCreatePayments.Name = "btnCreatePayments";
            btnCreatePayments.Size = new Size(170, 22);
            btnCreatePayments.Text = "Создать платежи Эксперта";
            btnCreatePayments.Click += btnCreatePayments_Click;
            pnlButtons.Controls.Add(btnCreatePayments);
            pnlButtons.Dock = DockStyle.Bottom;
            pnlButtons.Name = "pnlButtons";
            pnlButtons.Size = new Size(900, 34);
            // 
            // RegisterGISGMPPaymentSelectDataWinForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(900, 500);
            Controls.Add(gcPayment);
            Controls.Add(pnlButtons);
            Controls.Add(pnlFilter);
            Controls.Add(barDockControlTop);
            MinimumSize = new Size(820, 300);
            Name = "RegisterGISGMPPaymentSelectDataWinForm";
            Text = "Подбор платежей ГИС ГМП";
            ((ISupportInitialize)bmData).EndInit();
            ((ISupportInitialize)viewModelBindingSource).EndInit();
            ((ISupportInitialize)gcPayment).EndInit();
            ((ISupportInitialize)gvPayment).EndInit();
            ResumeLayout(false);
        }
    }
}
