/*
 * Shows a grid of GISGMPSentRefundView rows for the refund history. InitializeComponent builds a
 * bar manager with a hidden toolbar and a grid of 30 columns bound through dataBindingSource. When
 * CreateDataViewModel is called, the single view model it creates is shared by the grid, the bar
 * manager and viewModelBindingSource. EditForm returns null, and Dispose releases the component
 * container.
 */
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.UI.Common.WinControls;
using IS.DaldeNia.UI.Common.WinForms;
using IS.DaldeNia.UI.Common.ViewModels;
using IS.DaldeNia.UI.GISGMP.ViewModels;

namespace IS.DaldeNia.UI.GISGMP.WinForms
{
    public class GISGMPSentRefundHistoryDataWinForm : FakeGISGMPSentRefundHistoryDataWinForm, IExecutableDataForm<GISGMPSentRefundView>, IDataView<GISGMPSentRefund>
    {
        /// <summary>
        /// Owns bmData and both binding sources, which are constructed with it, and is disposed in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DataBarManager bmData;
        private Bar bar1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BindingSource dataBindingSource;
        private DataGridControl gcData;
        private IS.DaldeNia.UI.Common.WinControls.DataGridView gvData;
        /// <summary>
        /// These are plain GridColumn fields. Their on-screen order comes from each VisibleIndex,
        /// so RefundStatusText (column 29) appears at position 2.
        /// </summary>
        private GridColumn bandedGridColumn1;
        private GridColumn bandedGridColumn2;
        private GridColumn bandedGridColumn3;
        private GridColumn bandedGridColumn4;
        private GridColumn bandedGridColumn5;
        private GridColumn bandedGridColumn6;
        private GridColumn bandedGridColumn7;
        private GridColumn bandedGridColumn8;
        private GridColumn bandedGridColumn9;
        private GridColumn bandedGridColumn10;
        private GridColumn bandedGridColumn11;
        private GridColumn bandedGridColumn12;
        private GridColumn bandedGridColumn13;
        private GridColumn bandedGridColumn14;
        private GridColumn bandedGridColumn15;
        private GridColumn bandedGridColumn16;
        private GridColumn bandedGridColumn17;
        private GridColumn bandedGridColumn18;
        private GridColumn bandedGridColumn19;
        private GridColumn bandedGridColumn20;
        private GridColumn bandedGridColumn21;
        private GridColumn bandedGridColumn22;
        private GridColumn bandedGridColumn23;
        private GridColumn bandedGridColumn24;
        private GridColumn bandedGridColumn25;
        private GridColumn bandedGridColumn26;
        private GridColumn bandedGridColumn27;
        private GridColumn bandedGridColumn28;
        private GridColumn bandedGridColumn29;
        private BindingSource viewModelBindingSource;
        private GridColumn colSuccessSendGISGMP;

        public GISGMPSentRefundHistoryDataWinForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the view model with this form as its view and wires that same instance into
        /// gcData, bmData and viewModelBindingSource. These fields must already have been created
        /// by InitializeComponent.
        /// </summary>
        protected override IAbstractDataViewModel<GISGMPSentRefundView> CreateDataViewModel(DataFormExecuteType executeType, object[] properties)
        {
            GISGMPSentRefundHistoryDataViewModel viewModel = new GISGMPSentRefundHistoryDataViewModel(executeType, this, properties);
            gcData.ViewModel = viewModel;
            bmData.ViewModel = viewModel;
            viewModelBindingSource.DataSource = viewModel;
            return viewModel;
        }

        /// <summary>
        /// Returning null means no edit form is supplied for a selected GISGMPSentRefund.
        /// </summary>
        public IExecutableForm<GISGMPSentRefund> EditForm
        {
            get { return null; }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Setup sits between BeginInit/SuspendLayout and EndInit/ResumeLayout so the bound
        /// controls apply their settings together. Most columns are ReadOnly and unfocusable, while
        /// columns 26, 28, 29 and colSuccessSendGISGMP keep their default options.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bmData = new IS.DaldeNia.UI.Common.WinControls.DataBarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.dataBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gcData = new IS.DaldeNia.UI.Common.WinControls.DataGridControl();
            this.gvData = new IS.DaldeNia.UI.Common.WinControls.DataGridView();
            this.bandedGridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bandedGridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bandedGridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bandedGridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bandedGridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bandedGridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bandedGridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bandedGridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bandedGridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bandedGridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bandedGridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bandedGridColumn12 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bandedGridColumn13 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bandedGridColumn14 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bandedGridColumn15 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bandedGridColumn16 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bandedGridColumn17 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bandedGridColumn18 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bandedGridColumn19 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bandedGridColumn20 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bandedGridColumn21 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bandedGridColumn22 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bandedGridColumn23 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bandedGridColumn24 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bandedGridColumn25 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bandedGridColumn26 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bandedGridColumn27 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bandedGridColumn28 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bandedGridColumn29 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSuccessSendGISGMP = new DevExpress.XtraGrid.Columns.GridColumn();
            this.viewModelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bmData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewModelBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // bmData
            // 
            this.bmData.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.bmData.BarsCollection = null;
            this.bmData.DockControls.Add(this.barDockControlTop);
            this.bmData.DockControls.Add(this.barDockControlBottom);
            this.bmData.DockControls.Add(this.barDockControlLeft);
            this.bmData.DockControls.Add(this.barDockControlRight);
            this.bmData.Form = this;
            this.bmData.MaxItemId = 0;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.Text = "Tools";
            this.bar1.Visible = false;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(819, 29);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 461);
            this.barDockControlBottom.Size = new System.Drawing.Size(819, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 29);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 432);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(819, 29);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 432);
            // 
            // gcData
            // 
            this.dataBindingSource.DataSource = typeof(IS.DaldeNia.Core.Data.GISGMPSentRefundView);
            this.gcData.DataCollection = null;
            this.gcData.DataSource = this.dataBindingSource;
            this.gcData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcData.Location = new System.Drawing.Point(0, 29);
            this.gcData.MainView = this.gvData;
            this.gcData.MenuManager = this.bmData;
            this.gcData.Name = "gcData";
            this.gcData.Size = new System.Drawing.Size(819, 432);
            this.gcData.TabIndex = 15;
            this.gcData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvData});
            // 
            // gvData
            // 
            this.gvData.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.bandedGridColumn1,
            this.bandedGridColumn2,
            this.bandedGridColumn3,
            this.bandedGridColumn4,
            this.bandedGridColumn5,
            this.bandedGridColumn6,
            this.bandedGridColumn7,
            this.bandedGridColumn8,
            this.bandedGridColumn9,
            this.bandedGridColumn10,
            this.bandedGridColumn11,
            this.bandedGridColumn12,
            this.bandedGridColumn13,
            this.bandedGridColumn14,
            this.bandedGridColumn15,
            this.bandedGridColumn16,
            this.bandedGridColumn17,
            this.bandedGridColumn18,
            this.bandedGridColumn19,
            this.bandedGridColumn20,
            this.bandedGridColumn21,
            this.bandedGridColumn22,
            this.bandedGridColumn23,
            this.bandedGridColumn24,
            this.bandedGridColumn25,
            this.bandedGridColumn26,
            this.bandedGridColumn27,
            this.bandedGridColumn28,
            this.bandedGridColumn29,
            this.colSuccessSendGISGMP});
            this.gvData.GridControl = this.gcData;
            this.gvData.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
            this.gvData.Name = "gvData";
            this.gvData.OptionsView.RowAutoHeight = true;
            this.gvData.OptionsView.ShowFooter = true;
            // 
            // bandedGridColumn1
            // 
            this.bandedGridColumn1.Caption = "(УИВ) Уникальный идентификатор возврата";
            this.bandedGridColumn1.FieldName = "RefundId";
            this.bandedGridColumn1.Name = "bandedGridColumn1";
            this.bandedGridColumn1.OptionsColumn.AllowFocus = false;
            this.bandedGridColumn1.OptionsColumn.ReadOnly = true;
            this.bandedGridColumn1.Visible = true;
            this.bandedGridColumn1.VisibleIndex = 0;
            // 
            // bandedGridColumn2
            // 
            this.bandedGridColumn2.Caption = "Уровень бюджета";
            this.bandedGridColumn2.FieldName = "BudgetLevelText";
            this.bandedGridColumn2.Name = "bandedGridColumn2";
            this.bandedGridColumn2.OptionsColumn.AllowFocus = false;
            this.bandedGridColumn2.OptionsColumn.ReadOnly = true;
            this.bandedGridColumn2.Visible = true;
            this.bandedGridColumn2.VisibleIndex = 1;
            this.bandedGridColumn2.Width = 108;
            // 
            // bandedGridColumn3
            // 
            this.bandedGridColumn3.Caption = "КБК";
            this.bandedGridColumn3.FieldName = "KBK";
            this.bandedGridColumn3.Name = "bandedGridColumn3";
            this.bandedGridColumn3.OptionsColumn.AllowFocus = false;
            this.bandedGridColumn3.OptionsColumn.ReadOnly = true;
            this.bandedGridColumn3.Visible = true;
            this.bandedGridColumn3.VisibleIndex = 3;
            // 
            // bandedGridColumn4
            // 
            this.bandedGridColumn4.Caption = "ОКТМО";
            this.bandedGridColumn4.FieldName = "OKATO";
            this.bandedGridColumn4.Name = "bandedGridColumn4";
            this.bandedGridColumn4.OptionsColumn.AllowFocus = false;
            this.bandedGridColumn4.OptionsColumn.ReadOnly = true;
            this.bandedGridColumn4.Visible = true;
            this.bandedGridColumn4.VisibleIndex = 4;
            // 
            // bandedGridColumn5
            // 
            this.bandedGridColumn5.Caption = "Наименование организации";
            this.bandedGridColumn5.FieldName = "RefundPayerName";
            this.bandedGridColumn5.Name = "bandedGridColumn5";
            this.bandedGridColumn5.OptionsColumn.AllowFocus = false;
            this.bandedGridColumn5.OptionsColumn.ReadOnly = true;
            this.bandedGridColumn5.Visible = true;
            this.bandedGridColumn5.VisibleIndex = 24;
            // 
            // bandedGridColumn6
            // 
            this.bandedGridColumn6.Caption = "ИНН";
            this.bandedGridColumn6.FieldName = "RefundPayerINN";
            this.bandedGridColumn6.Name = "bandedGridColumn6";
            this.bandedGridColumn6.OptionsColumn.AllowFocus = false;
            this.bandedGridColumn6.OptionsColumn.ReadOnly = true;
            this.bandedGridColumn6.Visible = true;
            this.bandedGridColumn6.VisibleIndex = 25;
            // 
            // bandedGridColumn7
            // 
            this.bandedGridColumn7.Caption = "КПП";
            this.bandedGridColumn7.FieldName = "RefundPayerKPP";
            this.bandedGridColumn7.Name = "bandedGridColumn7";
            this.bandedGridColumn7.OptionsColumn.AllowFocus = false;
            this.bandedGridColumn7.OptionsColumn.ReadOnly = true;
            this.bandedGridColumn7.Visible = true;
            this.bandedGridColumn7.VisibleIndex = 26;
            // 
            // bandedGridColumn8
            // 
            this.bandedGridColumn8.Caption = "ОГРН";
            this.bandedGridColumn8.FieldName = "RefundPayerOGRN";
            this.bandedGridColumn8.Name = "bandedGridColumn8";
            this.bandedGridColumn8.OptionsColumn.AllowFocus = false;
            this.bandedGridColumn8.OptionsColumn.ReadOnly = true;
            this.bandedGridColumn8.Visible = true;
            this.bandedGridColumn8.VisibleIndex = 27;
            // 
            // bandedGridColumn9
            // 
            this.bandedGridColumn9.Caption = "Код организации";
            this.bandedGridColumn9.FieldName = "RefundPayerUBP";
            this.bandedGridColumn9.Name = "bandedGridColumn9";
            this.bandedGridColumn9.OptionsColumn.AllowFocus = false;
            this.bandedGridColumn9.OptionsColumn.ReadOnly = true;
            this.bandedGridColumn9.Visible = true;
            this.bandedGridColumn9.VisibleIndex = 28;
            // 
            // bandedGridColumn10
            // 
            this.bandedGridColumn10.Caption = "Номер заявки в ТОФК";
            this.bandedGridColumn10.FieldName = "RefundApplicationAppNum";
            this.bandedGridColumn10.Name = "bandedGridColumn10";
            this.bandedGridColumn10.OptionsColumn.AllowFocus = false;
            this.bandedGridColumn10.OptionsColumn.ReadOnly = true;
            this.bandedGridColumn10.Visible = true;
            this.bandedGridColumn10.VisibleIndex = 9;
            // 
            // bandedGridColumn11
            // 
            this.bandedGridColumn11.Caption = "Дата заявки в ТОФК";
            this.bandedGridColumn11.FieldName = "RefundApplicationAppDate";
            this.bandedGridColumn11.Name = "bandedGridColumn11";
            this.bandedGridColumn11.OptionsColumn.AllowFocus = false;
            this.bandedGridColumn11.OptionsColumn.ReadOnly = true;
            this.bandedGridColumn11.Visible = true;
            this.bandedGridColumn11.VisibleIndex = 10;
            // 
            // bandedGridColumn12
            // 
            this.bandedGridColumn12.Caption = "(УИП) Уникальный идентификатор платежа ";
            this.bandedGridColumn12.FieldName = "RefundApplicationPaymentIdentificationDataTypeSystemIdentifier";
            this.bandedGridColumn12.Name = "bandedGridColumn12";
            this.bandedGridColumn12.OptionsColumn.AllowFocus = false;
            this.bandedGridColumn12.OptionsColumn.ReadOnly = true;
            this.bandedGridColumn12.Visible = true;
            this.bandedGridColumn12.VisibleIndex = 7;
            // 
            // bandedGridColumn13
            // 
            this.bandedGridColumn13.Caption = "Вид средств";
            this.bandedGridColumn13.FieldName = "CashTypeText";
            this.bandedGridColumn13.Name = "bandedGridColumn13";
            this.bandedGridColumn13.OptionsColumn.AllowFocus = false;
            this.bandedGridColumn13.OptionsColumn.ReadOnly = true;
            this.bandedGridColumn13.Visible = true;
            this.bandedGridColumn13.VisibleIndex = 11;
            // 
            // bandedGridColumn14
            // 
            this.bandedGridColumn14.Caption = "Сумма возврата";
            this.bandedGridColumn14.FieldName = "RefundApplicationAmountMoney";
            this.bandedGridColumn14.Name = "bandedGridColumn14";
            this.bandedGridColumn14.OptionsColumn.AllowFocus = false;
            this.bandedGridColumn14.OptionsColumn.ReadOnly = true;
            this.bandedGridColumn14.Visible = true;
            this.bandedGridColumn14.VisibleIndex = 6;
            // 
            // bandedGridColumn15
            // 
            this.bandedGridColumn15.Caption = "Сумма платежа";
            this.bandedGridColumn15.FieldName = "PaymentTypeAmountText";
            this.bandedGridColumn15.Name = "bandedGridColumn15";
            this.bandedGridColumn15.OptionsColumn.AllowFocus = false;
            this.bandedGridColumn15.OptionsColumn.ReadOnly = true;
            this.bandedGridColumn15.Visible = true;
            this.bandedGridColumn15.VisibleIndex = 5;
            // 
            // bandedGridColumn16
            // 
            this.bandedGridColumn16.Caption = "Назначение платежа";
            this.bandedGridColumn16.FieldName = "RefundApplicationPurpose";
            this.bandedGridColumn16.Name = "bandedGridColumn16";
            this.bandedGridColumn16.OptionsColumn.AllowFocus = false;
            this.bandedGridColumn16.OptionsColumn.ReadOnly = true;
            this.bandedGridColumn16.Visible = true;
            this.bandedGridColumn16.VisibleIndex = 8;
            // 
            // bandedGridColumn17
            // 
            this.bandedGridColumn17.Caption = "Вид документа";
            this.bandedGridColumn17.FieldName = "RefundBasisDocKind";
            this.bandedGridColumn17.Name = "bandedGridColumn17";
            this.bandedGridColumn17.OptionsColumn.AllowFocus = false;
            this.bandedGridColumn17.OptionsColumn.ReadOnly = true;
            this.bandedGridColumn17.Visible = true;
            this.bandedGridColumn17.VisibleIndex = 15;
            // 
            // bandedGridColumn18
            // 
            this.bandedGridColumn18.Caption = "Номер";
            this.bandedGridColumn18.FieldName = "RefundBasisDocNumber";
            this.bandedGridColumn18.Name = "bandedGridColumn18";
            this.bandedGridColumn18.OptionsColumn.AllowFocus = false;
            this.bandedGridColumn18.OptionsColumn.ReadOnly = true;
            this.bandedGridColumn18.Visible = true;
            this.bandedGridColumn18.VisibleIndex = 16;
            // 
            // bandedGridColumn19
            // 
            this.bandedGridColumn19.Caption = "Дата";
            this.bandedGridColumn19.FieldName = "RefundBasisDocDate";
            this.bandedGridColumn19.Name = "bandedGridColumn19";
            this.bandedGridColumn19.OptionsColumn.AllowFocus = false;
            this.bandedGridColumn19.OptionsColumn.ReadOnly = true;
            this.bandedGridColumn19.Visible = true;
            this.bandedGridColumn19.VisibleIndex = 17;
            // 
            // bandedGridColumn20
            // 
            this.bandedGridColumn20.Caption = "Код Инспекции";
            this.bandedGridColumn20.FieldName = "InspectorateCode";
            this.bandedGridColumn20.Name = "bandedGridColumn20";
            this.bandedGridColumn20.OptionsColumn.AllowFocus = false;
            this.bandedGridColumn20.OptionsColumn.ReadOnly = true;
            this.bandedGridColumn20.Visible = true;
            this.bandedGridColumn20.VisibleIndex = 13;
            // 
            // bandedGridColumn21
            // 
            this.bandedGridColumn21.Caption = "Наименование";
            this.bandedGridColumn21.FieldName = "InspectorateName";
            this.bandedGridColumn21.Name = "bandedGridColumn21";
            this.bandedGridColumn21.OptionsColumn.AllowFocus = false;
            this.bandedGridColumn21.OptionsColumn.ReadOnly = true;
            this.bandedGridColumn21.Visible = true;
            this.bandedGridColumn21.VisibleIndex = 14;
            // 
            // bandedGridColumn22
            // 
            this.bandedGridColumn22.Caption = "Идентификатор плательщика";
            this.bandedGridColumn22.FieldName = "RefundPayeePayerIdentifier";
            this.bandedGridColumn22.Name = "bandedGridColumn22";
            this.bandedGridColumn22.OptionsColumn.AllowFocus = false;
            this.bandedGridColumn22.OptionsColumn.ReadOnly = true;
            this.bandedGridColumn22.Visible = true;
            this.bandedGridColumn22.VisibleIndex = 19;
            // 
            // bandedGridColumn23
            // 
            this.bandedGridColumn23.Caption = "Лицо";
            this.bandedGridColumn23.FieldName = "RefundPayeePayerName";
            this.bandedGridColumn23.Name = "bandedGridColumn23";
            this.bandedGridColumn23.OptionsColumn.AllowFocus = false;
            this.bandedGridColumn23.OptionsColumn.ReadOnly = true;
            this.bandedGridColumn23.Visible = true;
            this.bandedGridColumn23.VisibleIndex = 18;
            // 
            // bandedGridColumn24
            // 
            this.bandedGridColumn24.Caption = "КБК";
            this.bandedGridColumn24.FieldName = "RefundPayeePayerKBK";
            this.bandedGridColumn24.Name = "bandedGridColumn24";
            this.bandedGridColumn24.OptionsColumn.AllowFocus = false;
            this.bandedGridColumn24.OptionsColumn.ReadOnly = true;
            this.bandedGridColumn24.Visible = true;
            this.bandedGridColumn24.VisibleIndex = 20;
            // 
            // bandedGridColumn25
            // 
            this.bandedGridColumn25.Caption = "ОКТМО";
            this.bandedGridColumn25.FieldName = "RefundPayeePayerOKTMO";
            this.bandedGridColumn25.Name = "bandedGridColumn25";
            this.bandedGridColumn25.OptionsColumn.AllowFocus = false;
            this.bandedGridColumn25.OptionsColumn.ReadOnly = true;
            this.bandedGridColumn25.Visible = true;
            this.bandedGridColumn25.VisibleIndex = 21;
            // 
            // bandedGridColumn26
            // 
            this.bandedGridColumn26.Caption = "Номер банковского счета";
            this.bandedGridColumn26.FieldName = "RefundPayeePayerBankAccountNumber";
            this.bandedGridColumn26.Name = "bandedGridColumn26";
            this.bandedGridColumn26.Visible = true;
            this.bandedGridColumn26.VisibleIndex = 23;
            // 
            // bandedGridColumn27
            // 
            this.bandedGridColumn27.Caption = "Номер лицевого счета ";
            this.bandedGridColumn27.FieldName = "RefundPayeePayerBankPayeeAccount";
            this.bandedGridColumn27.Name = "bandedGridColumn27";
            this.bandedGridColumn27.OptionsColumn.AllowFocus = false;
            this.bandedGridColumn27.OptionsColumn.ReadOnly = true;
            this.bandedGridColumn27.Visible = true;
            this.bandedGridColumn27.VisibleIndex = 22;
            // 
            // bandedGridColumn28
            // 
            this.bandedGridColumn28.Caption = "Инспектор";
            this.bandedGridColumn28.FieldName = "InspectorName";
            this.bandedGridColumn28.Name = "bandedGridColumn28";
            this.bandedGridColumn28.Visible = true;
            this.bandedGridColumn28.VisibleIndex = 12;
            // 
            // bandedGridColumn29
            // 
            this.bandedGridColumn29.Caption = "Статус";
            this.bandedGridColumn29.FieldName = "RefundStatusText";
            this.bandedGridColumn29.Name = "bandedGridColumn29";
            this.bandedGridColumn29.Visible = true;
            this.bandedGridColumn29.VisibleIndex = 2;
            // 
            // colSuccessSendGISGMP
            // 
            this.colSuccessSendGISGMP.Caption = "Отправка в ГИС ГМП";
            this.colSuccessSendGISGMP.FieldName = "SuccessfulSendDate";
            this.colSuccessSendGISGMP.Name = "colSuccessSendGISGMP";
            this.colSuccessSendGISGMP.Visible = true;
            this.colSuccessSendGISGMP.VisibleIndex = 29;
            // 
            // viewModelBindingSource
            // 
            this.viewModelBindingSource.AllowNew = false;
            // 
            // GISGMPSentRefundHistoryDataWinForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(819, 461);
            this.Controls.Add(this.gcData);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.MinimumSize = new System.Drawing.Size(500, 300);
            this.Name = "GISGMPSentRefundHistoryDataWinForm";
            this.Text = "История возвратов ГИС ГМП";
            ((System.ComponentModel.ISupportInitialize)(this.bmData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewModelBindingSource)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
