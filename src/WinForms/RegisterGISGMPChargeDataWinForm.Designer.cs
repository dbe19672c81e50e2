using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTab;
using IS.DaldeNia.UI.Common.WinControls;

namespace IS.DaldeNia.UI.GISGMP.WinForms
{
    public partial class RegisterGISGMPChargeDataWinForm
    {
        private IContainer components;
        private BindingSource viewModelBindingSource;
        private readonly System.Collections.Generic.List<BaseEdit> boundEditors = new System.Collections.Generic.List<BaseEdit>();
        private XtraTabControl tabControl;

        // Начисления
        private XtraTabPage tabCharges;
        private DataBarManager bmData;
        private Bar barCharges;
        private BarDockControl barDockControlCharges;
        private Panel pnlChargesFilter;
        private DateEdit deStartDate;
        private DateEdit deEndDate;
        private DataLookUpEdit lueInspectorate;
        private SimpleButton btnAllInspectorate;
        private SimpleButton btnRefresh;
        private TextEdit edChargeNumber;
        private CheckEdit ceIsNotSended;
        private CheckEdit ceIsNotPayed;
        private LabelControl labelQueryPaymentGisGmpCharge;
        private DataGridControl gcData;
        private IS.DaldeNia.UI.Common.WinControls.DataGridView gvData;

        // Операции
        private XtraTabPage tabOperations;
        private DataBarManager bmOperation;
        private Bar barOperation;
        private BarDockControl barDockControlOperation;
        private Panel pnlOperationFilter;
        private DateEdit deStartDateOperation;
        private DateEdit deEndDateOperation;
        private DataLookUpEdit lueInspectorateOperation;
        private SimpleButton btnAllInspectorateOperation;
        private SimpleButton btnRefreshOperation;
        private CheckEdit ceIsOnlyFines;
        private DataGridControl gcOperation;
        private IS.DaldeNia.UI.Common.WinControls.DataGridView gvOperation;

        // Платежи
        private XtraTabPage tabPayments;
        private DataBarManager bmPayment;
        private Bar barPayment;
        private BarDockControl barDockControlPayment;
        private Panel pnlPaymentFilter;
        private DateEdit deStartDatePayment;
        private DateEdit deEndDatePayment;
        private DataLookUpEdit lueInspectoratePayment;
        private SimpleButton btnAllInspectoratePayment;
        private SimpleButton btnRefreshPayment;
        private DataLookUpEdit lueIdentityDocumentType;
        private DataTextEdit edIdentityDocumentNumber;
        private LabelControl lblOKTMOPaymentFilter;
        private LabelControl labelQueryPaymentGisGmp;
        private LabelControl labelQueryQuittanceGisGmp;
        private DataGridControl gcPayment;
        private IS.DaldeNia.UI.Common.WinControls.DataGridView gvPayment;
        private GridColumn colPaymentTypePayerIdentifier;

        // Квитирование
        private XtraTabPage tabQuittances;
        private DataBarManager bmQuittance;
        private Bar barQuittance;
        private BarDockControl barDockControlQuittance;
        private Panel pnlQuittanceFilter;
        private DateEdit deStartDateQuittance;
        private DateEdit deEndDateQuittance;
        private DataLookUpEdit lueInspectorateQuittance;
        private SimpleButton btnAllInspectorateQuittance;
        private SimpleButton btnRefreshQuittance;
        private DataGridControl gcQuittance;
        private IS.DaldeNia.UI.Common.WinControls.DataGridView gvQuittance;

        // Каталог услуг
        private XtraTabPage tabServiceCatalog;
        private DataBarManager bmServiceCatalog;
        private Bar barServiceCatalog;
        private BarDockControl barDockControlServiceCatalog;
        private DataGridControl gcServiceCatalog;
        private IS.DaldeNia.UI.Common.WinControls.DataGridView gvServiceCatalog;

        // Возвраты
        private XtraTabPage tabRefunds;
        private DataBarManager bmRefund;
        private Bar barRefund;
        private BarDockControl barDockControlRefund;
        private Panel pnlRefundFilter;
        private DateEdit deStartDateRefund;
        private DateEdit deEndDateRefund;
        private DataLookUpEdit lueInspectorateRefund;
        private SimpleButton btnAllInspectorateRefund;
        private SimpleButton btnRefreshRefund;
        private DataGridControl gcRefund;
        private IS.DaldeNia.UI.Common.WinControls.DataGridView gvRefund;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer helpers

        /// <summary>Столбец только для чтения; столбец отметки (IsChecked) можно менять.</summary>
        private static GridColumn Column(string caption, string fieldName, int index, int width)
        {
            var editable = fieldName == "IsChecked";
            var column = new GridColumn { Caption = caption, FieldName = fieldName, Name = "col" + fieldName, Visible = true, VisibleIndex = index, Width = width };
            column.OptionsColumn.AllowEdit = editable;
            column.OptionsColumn.ReadOnly = !editable;
            return column;
        }

        /// <summary>Панель команд вкладки: её полоса сверху вкладки.</summary>
        private void InitBar(DataBarManager manager, Bar bar, BarDockControl dock, XtraTabPage page, string name)
        {
            manager.Bars.AddRange(new[] { bar });
            manager.DockControls.Add(dock);
            manager.Form = page;
            bar.BarName = name;
            bar.DockStyle = BarDockStyle.Top;
            bar.Text = name;
            dock.CausesValidation = false;
            dock.Dock = DockStyle.Top;
            dock.Location = new Point(0, 0);
            dock.Name = "barDockControl" + name;
            dock.Size = new Size(1000, 29);
        }

        /// <summary>Таблица вкладки на всю оставшуюся площадь.</summary>
        private static void InitGrid(DataGridControl grid, IS.DaldeNia.UI.Common.WinControls.DataGridView view, string name, GridColumn[] columns)
        {
            grid.Dock = DockStyle.Fill;
            grid.MainView = view;
            grid.Name = "gc" + name;
            grid.TabIndex = 2;
            grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { view });
            view.Columns.AddRange(columns);
            view.GridControl = grid;
            view.Name = "gv" + name;
            view.OptionsView.ShowGroupPanel = false;
            view.OptionsView.ColumnAutoWidth = false;
        }

        /// <summary>Панель отборов вкладки под панелью команд.</summary>
        private static Panel FilterPanel(string name, int height)
        {
            return new Panel { Dock = DockStyle.Top, Name = name, Size = new Size(1000, height), TabIndex = 1 };
        }

        private static LabelControl Label(Panel panel, string text, int x, int y)
        {
            var label = new LabelControl { Location = new Point(x, y + 3), Text = text };
            panel.Controls.Add(label);
            return label;
        }

        /// <summary>Редактор, привязанный к свойству модели представления.</summary>
        private T Editor<T>(Panel panel, T edit, string member, int x, int y, int width) where T : BaseEdit
        {
            edit.Name = "ed" + member;
            edit.Location = new Point(x, y);
            edit.Size = new Size(width, 20);
            edit.DataBindings.Add(new Binding("EditValue", viewModelBindingSource, member, true, DataSourceUpdateMode.OnPropertyChanged));
            boundEditors.Add(edit);
            panel.Controls.Add(edit);
            return edit;
        }

        private static SimpleButton Button(Panel panel, string name, string text, int x, int y, int width, System.EventHandler click)
        {
            var button = new SimpleButton { Name = name, Text = text, Location = new Point(x, y - 1), Size = new Size(width, 23) };
            button.Click += click;
            panel.Controls.Add(button);
            return button;
        }

        private static DataLookUpEdit InspectorateLookUp()
        {
            var lookUp = new DataLookUpEdit();
            lookUp.Properties.DisplayMember = "Name";
            lookUp.Properties.NullText = "Все инспекции";
            return lookUp;
        }

        /// <summary>
        /// Первая строка отборов, общая для вкладок: период, инспекция, «Все инспекции», «Обновить».
        /// </summary>
        private void PeriodAndInspectorate(Panel panel, string suffix, out DateEdit start, out DateEdit end, DataLookUpEdit inspectorate,
            out SimpleButton all, System.EventHandler allClick, out SimpleButton refresh, System.EventHandler refreshClick)
        {
            Label(panel, "Период с", 8, 6);
            start = Editor(panel, new DateEdit(), "StartDate" + suffix, 62, 6, 100);
            Label(panel, "по", 168, 6);
            end = Editor(panel, new DateEdit(), "EndDate" + suffix, 188, 6, 100);
            Label(panel, "Инспекция", 300, 6);
            Editor(panel, inspectorate, "Inspectorate" + suffix, 362, 6, 240);
            all = Button(panel, "btnAllInspectorate" + suffix, "Все инспекции", 608, 6, 100, allClick);
            refresh = Button(panel, "btnRefresh" + suffix, "Обновить", 714, 6, 90, refreshClick);
        }

        #endregion

        private void InitializeComponent()
        {
            components = new Container();
            viewModelBindingSource = new BindingSource(components);
            tabControl = new XtraTabControl();
            tabCharges = new XtraTabPage();
            tabOperations = new XtraTabPage();
            tabPayments = new XtraTabPage();
            tabQuittances = new XtraTabPage();
            tabServiceCatalog = new XtraTabPage();
            tabRefunds = new XtraTabPage();
            bmData = new DataBarManager(components);
            bmOperation = new DataBarManager(components);
            bmPayment = new DataBarManager(components);
            bmQuittance = new DataBarManager(components);
            bmServiceCatalog = new DataBarManager(components);
            bmRefund = new DataBarManager(components);
            barCharges = new Bar();
            barOperation = new Bar();
            barPayment = new Bar();
            barQuittance = new Bar();
            barServiceCatalog = new Bar();
            barRefund = new Bar();
            barDockControlCharges = new BarDockControl();
            barDockControlOperation = new BarDockControl();
            barDockControlPayment = new BarDockControl();
            barDockControlQuittance = new BarDockControl();
            barDockControlServiceCatalog = new BarDockControl();
            barDockControlRefund = new BarDockControl();
            gcData = new DataGridControl();
            gvData = new IS.DaldeNia.UI.Common.WinControls.DataGridView();
            gcOperation = new DataGridControl();
            gvOperation = new IS.DaldeNia.UI.Common.WinControls.DataGridView();
            gcPayment = new DataGridControl();
            gvPayment = new IS.DaldeNia.UI.Common.WinControls.DataGridView();
            gcQuittance = new DataGridControl();
            gvQuittance = new IS.DaldeNia.UI.Common.WinControls.DataGridView();
            gcServiceCatalog = new DataGridControl();
            gvServiceCatalog = new IS.DaldeNia.UI.Common.WinControls.DataGridView();
            gcRefund = new DataGridControl();
            gvRefund = new IS.DaldeNia.UI.Common.WinControls.DataGridView();
            lueInspectorate = InspectorateLookUp();
            lueInspectorateOperation = InspectorateLookUp();
            lueInspectoratePayment = InspectorateLookUp();
            lueInspectorateQuittance = InspectorateLookUp();
            lueInspectorateRefund = InspectorateLookUp();
            ((ISupportInitialize)viewModelBindingSource).BeginInit();
            ((ISupportInitialize)tabControl).BeginInit();
            foreach (var manager in new[] { bmData, bmOperation, bmPayment, bmQuittance, bmServiceCatalog, bmRefund })
                ((ISupportInitialize)manager).BeginInit();
            foreach (var grid in new[] { gcData, gcOperation, gcPayment, gcQuittance, gcServiceCatalog, gcRefund })
                ((ISupportInitialize)grid).BeginInit();
            foreach (var view in new[] { gvData, gvOperation, gvPayment, gvQuittance, gvServiceCatalog, gvRefund })
                ((ISupportInitialize)view).BeginInit();
            tabControl.SuspendLayout();
            SuspendLayout();
            // 
            // viewModelBindingSource
            // 
            viewModelBindingSource.DataSource = typeof(IS.DaldeNia.UI.GISGMP.ViewModels.GISGMPChargeDataViewModel);
            // 
            // tabCharges: Начисления
            // 
            InitBar(bmData, barCharges, barDockControlCharges, tabCharges, "Charges");
            pnlChargesFilter = FilterPanel("pnlChargesFilter", 58);
            PeriodAndInspectorate(pnlChargesFilter, "", out deStartDate, out deEndDate, lueInspectorate,
                out btnAllInspectorate, btnAllInspectorate_Click, out btnRefresh, btnRefresh_Click);
            Label(pnlChargesFilter, "Номер", 8, 32);
            edChargeNumber = Editor(pnlChargesFilter, new TextEdit(), "ChargeNumber", 62, 32, 226);
            ceIsNotSended = Editor(pnlChargesFilter, new CheckEdit { Properties = { Caption = "Не отправленные" } }, "IsNotSended", 300, 32, 130);
            ceIsNotPayed = Editor(pnlChargesFilter, new CheckEdit { Properties = { Caption = "Не оплаченные" } }, "IsNotPayed", 436, 32, 130);
            labelQueryPaymentGisGmpCharge = Label(pnlChargesFilter, "", 608, 32);
            labelQueryPaymentGisGmpCharge.Name = "labelQueryPaymentGisGmpCharge";
            InitGrid(gcData, gvData, "Data", new[] {
                Column("Отметка", "IsChecked", 0, 55),
                Column("Статус", "ChangeStatusText", 1, 140),
                Column("УИН", "BillSupplierBillID", 2, 170),
                Column("Дата начисления", "BillBillDate", 3, 90),
                Column("Срок оплаты", "BillValidUntil", 4, 90),
                Column("Сумма, руб.", "Money", 5, 80),
                Column("Остаток, руб.", "DutyResidueSum", 6, 80),
                Column("Квитирование", "QuittanceStatusText", 7, 150),
                Column("Назначение платежа", "BillBillFor", 8, 200),
                Column("КБК", "KBK", 9, 150),
                Column("ОКТМО", "OKATO", 10, 80),
                Column("Плательщик", "PayerName", 11, 160),
                Column("Идентификатор плательщика", "UnifiedPayerIdentifier", 12, 160),
                Column("Лицо", "PersonName", 13, 160),
                Column("УИП", "PaymentTypePaymentIdentificationDataTypeSystemIdentifier", 14, 160),
                Column("Код инспекции", "InspectorateCode", 15, 60),
                Column("Инспекция", "InspectorateName", 16, 160),
                Column("Версия", "BillVersion", 17, 60),
                Column("Дата отправки", "PackageDate", 18, 110)});
            gvData.RowStyle += gvData_RowStyle;
            gvData.RowCellClick += gvData_RowCellClick;
            tabCharges.Controls.Add(gcData);
            tabCharges.Controls.Add(pnlChargesFilter);
            tabCharges.Controls.Add(barDockControlCharges);
            tabCharges.Name = "tabCharges";
            tabCharges.Text = "Начисления";
            // 
            // tabOperations: Операции
            // 
            InitBar(bmOperation, barOperation, barDockControlOperation, tabOperations, "Operation");
            pnlOperationFilter = FilterPanel("pnlOperationFilter", 58);
            PeriodAndInspectorate(pnlOperationFilter, "Operation", out deStartDateOperation, out deEndDateOperation, lueInspectorateOperation,
                out btnAllInspectorateOperation, btnAllInspectorateOperation_Click, out btnRefreshOperation, btnRefreshOperation_Click);
            ceIsOnlyFines = Editor(pnlOperationFilter, new CheckEdit { Properties = { Caption = "Только штрафы" } }, "IsOnlyFines", 62, 32, 130);
            InitGrid(gcOperation, gvOperation, "Operation", new[] {
                Column("Дата", "OperationDate", 0, 90),
                Column("Номер", "Number", 1, 80),
                Column("Операция", "OperationTypeName", 2, 180),
                Column("Лицо", "PersonName", 3, 180),
                Column("Номер лица", "PersonNumber", 4, 80),
                Column("Платное действие", "PaidActionTypeName", 5, 180),
                Column("КБК", "KBK", 6, 150),
                Column("Сумма, руб.", "Sum", 7, 80),
                Column("Инспекция", "InspectorateName", 8, 160),
                Column("Инспектор", "InspectorName", 9, 140),
                Column("Примечание", "Note", 10, 160)});
            gvOperation.RowStyle += gvOperation_RowStyle;
            // The view model offers no double-click for operations; this keeps the charges' one away.
            gcOperation.RowDoubleClick += (sender, e) => { };
            tabOperations.Controls.Add(gcOperation);
            tabOperations.Controls.Add(pnlOperationFilter);
            tabOperations.Controls.Add(barDockControlOperation);
            tabOperations.Name = "tabOperations";
            tabOperations.Text = "Операции";
            // 
            // tabPayments: Платежи
            // 
            InitBar(bmPayment, barPayment, barDockControlPayment, tabPayments, "Payment");
            pnlPaymentFilter = FilterPanel("pnlPaymentFilter", 84);
            PeriodAndInspectorate(pnlPaymentFilter, "Payment", out deStartDatePayment, out deEndDatePayment, lueInspectoratePayment,
                out btnAllInspectoratePayment, btnAllInspectoratePayment_Click, out btnRefreshPayment, btnRefreshPayment_Click);
            Label(pnlPaymentFilter, "Документ", 8, 32);
            lueIdentityDocumentType = new DataLookUpEdit();
            lueIdentityDocumentType.Properties.DisplayMember = "Name";
            lueIdentityDocumentType.Properties.NullText = "";
            lueIdentityDocumentType.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            Editor(pnlPaymentFilter, lueIdentityDocumentType, "SelectedIdentityType", 62, 32, 226);
            Label(pnlPaymentFilter, "Номер", 300, 32);
            edIdentityDocumentNumber = new DataTextEdit();
            edIdentityDocumentNumber.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            edIdentityDocumentNumber.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            edIdentityDocumentNumber.Properties.Mask.UseMaskAsDisplayFormat = true;
            Editor(pnlPaymentFilter, edIdentityDocumentNumber, "IdentityNumberFind", 362, 32, 240);
            lblOKTMOPaymentFilter = Label(pnlPaymentFilter, "", 608, 32);
            lblOKTMOPaymentFilter.Name = "lblOKTMOPaymentFilter";
            labelQueryPaymentGisGmp = Label(pnlPaymentFilter, "", 8, 58);
            labelQueryPaymentGisGmp.Name = "labelQueryPaymentGisGmp";
            labelQueryQuittanceGisGmp = Label(pnlPaymentFilter, "", 460, 58);
            labelQueryQuittanceGisGmp.Name = "labelQueryQuittanceGisGmp";
            colPaymentTypePayerIdentifier = Column("Идентификатор плательщика", "PaymentTypePayerIdentifier", 7, 170);
            InitGrid(gcPayment, gvPayment, "Payment", new[] {
                Column("Отметка", "IsChecked", 0, 55),
                Column("УИП", "PaymentTypePaymentIdentificationDataTypeSystemIdentifier", 1, 170),
                Column("УИН", "PaymentTypeSupplierBillID", 2, 170),
                Column("Дата платежа", "PaymentTypePaymentDate", 3, 90),
                Column("Сумма, руб.", "Money", 4, 80),
                Column("Возвращено, руб.", "RefundMoney", 5, 80),
                Column("Назначение платежа", "PaymentTypeNarrative", 6, 200),
                colPaymentTypePayerIdentifier,
                Column("Документ плательщика", "IdentityDocumentName", 8, 140),
                Column("Лицо", "PersonName", 9, 160),
                Column("КБК", "KBK", 10, 150),
                Column("ОКТМО", "OKATO", 11, 80),
                Column("ИНН получателя", "PayeeINN", 12, 90),
                Column("КПП получателя", "PayeeKPP", 13, 80),
                Column("Квитирование", "QuittanceStatusTextNew", 14, 150),
                Column("Есть начисление", "IsExistingChargeByThisPayment", 15, 70),
                Column("Банк", "PaymentTypePaymentIdentificationDataTypeBankName", 16, 160)});
            gvPayment.RowStyle += gvPayment_RowStyle;
            gcPayment.RowDoubleClick += (sender, e) => viewModel.DataGridPaymentDoubleClick();
            tabPayments.Controls.Add(gcPayment);
            tabPayments.Controls.Add(pnlPaymentFilter);
            tabPayments.Controls.Add(barDockControlPayment);
            tabPayments.Name = "tabPayments";
            tabPayments.Text = "Платежи";
            // 
            // tabQuittances: Квитирование
            // 
            InitBar(bmQuittance, barQuittance, barDockControlQuittance, tabQuittances, "Quittance");
            pnlQuittanceFilter = FilterPanel("pnlQuittanceFilter", 32);
            PeriodAndInspectorate(pnlQuittanceFilter, "Quittance", out deStartDateQuittance, out deEndDateQuittance, lueInspectorateQuittance,
                out btnAllInspectorateQuittance, btnAllInspectorateQuittance_Click, out btnRefreshQuittance, btnRefreshQuittance_Click);
            InitGrid(gcQuittance, gvQuittance, "Quittance", new[] {
                Column("УИН", "SupplierBillID", 0, 170),
                Column("Назначение платежа", "BillBillFor", 1, 200),
                Column("Плательщик", "PayerName", 2, 160),
                Column("Сумма, руб.", "Money", 3, 80),
                Column("Статус", "QuittanceStatusText", 4, 150),
                Column("Остаток, руб.", "BalanceText", 5, 80),
                Column("УИП", "PaymentIdentificationDataPaymentIdentificationDataTypeSystemIdentifier", 6, 200),
                Column("Дата загрузки", "CreationDate", 7, 110),
                Column("Аннулировано", "Annulment", 8, 80)});
            gcQuittance.RowDoubleClick += (sender, e) => viewModel.DataGridQuittanceDoubleClick();
            tabQuittances.Controls.Add(gcQuittance);
            tabQuittances.Controls.Add(pnlQuittanceFilter);
            tabQuittances.Controls.Add(barDockControlQuittance);
            tabQuittances.Name = "tabQuittances";
            tabQuittances.Text = "Квитирование";
            // 
            // tabServiceCatalog: Каталог услуг
            // 
            InitBar(bmServiceCatalog, barServiceCatalog, barDockControlServiceCatalog, tabServiceCatalog, "ServiceCatalog");
            InitGrid(gcServiceCatalog, gvServiceCatalog, "ServiceCatalog", new[] {
                Column("Код", "Code", 0, 120),
                Column("Наименование", "Name", 1, 220),
                Column("Описание", "Description", 2, 220),
                Column("КБК", "Kbk", 3, 150),
                Column("ОКТМО", "Okato", 4, 80),
                Column("Получатель", "PayeeName", 5, 180),
                Column("ИНН", "PayeeInn", 6, 90),
                Column("КПП", "PayeeKpp", 7, 80),
                Column("Назначение платежа", "PaymentPurpose", 8, 200),
                Column("Действует", "IsActive", 9, 70),
                Column("Дата редакции", "RevisionDate", 10, 90)});
            gcServiceCatalog.RowDoubleClick += (sender, e) => viewModel.DataGridServiceCatalogDoubleClick();
            tabServiceCatalog.Controls.Add(gcServiceCatalog);
            tabServiceCatalog.Controls.Add(barDockControlServiceCatalog);
            tabServiceCatalog.Name = "tabServiceCatalog";
            tabServiceCatalog.Text = "Каталог услуг";
            // 
            // tabRefunds: Возвраты
            // 
            InitBar(bmRefund, barRefund, barDockControlRefund, tabRefunds, "Refund");
            pnlRefundFilter = FilterPanel("pnlRefundFilter", 32);
            PeriodAndInspectorate(pnlRefundFilter, "Refund", out deStartDateRefund, out deEndDateRefund, lueInspectorateRefund,
                out btnAllInspectorateRefund, btnAllInspectorateRefund_Click, out btnRefreshRefund, btnRefreshRefund_Click);
            InitGrid(gcRefund, gvRefund, "Refund", new[] {
                Column("Статус", "RefundStatusText", 0, 140),
                Column("Идентификатор возврата", "RefundId", 1, 170),
                Column("Дата", "RefundDocDate", 2, 90),
                Column("Сумма возврата, руб.", "RefundApplicationAmountMoney", 3, 90),
                Column("УИП", "RefundApplicationPaymentIdentificationDataTypeSystemIdentifier", 4, 170),
                Column("Назначение", "RefundApplicationPurpose", 5, 200),
                Column("Номер заявки в ТОФК", "RefundApplicationAppNum", 6, 100),
                Column("Дата заявки в ТОФК", "RefundApplicationAppDate", 7, 90),
                Column("КБК", "KBK", 8, 150),
                Column("ОКТМО", "OKATO", 9, 80),
                Column("Получатель", "RefundPayeePayerName", 10, 160),
                Column("Идентификатор получателя", "RefundPayeePayerIdentifier", 11, 160),
                Column("Лицо", "PersonName", 12, 160),
                Column("Инспекция", "InspectorateName", 13, 160),
                Column("Инспектор", "InspectorName", 14, 140)});
            gvRefund.RowStyle += gvRefund_RowStyle;
            gcRefund.RowDoubleClick += (sender, e) => viewModel.DataGridRefundDoubleClick();
            tabRefunds.Controls.Add(gcRefund);
            tabRefunds.Controls.Add(pnlRefundFilter);
            tabRefunds.Controls.Add(barDockControlRefund);
            tabRefunds.Name = "tabRefunds";
            tabRefunds.Text = "Возвраты";
            // 
            // tabControl
            // 
            tabControl.Dock = DockStyle.Fill;
            tabControl.Location = new Point(0, 0);
            tabControl.Name = "tabControl";
            tabControl.Size = new Size(1000, 600);
            tabControl.TabIndex = 0;
            tabControl.TabPages.AddRange(new[] { tabCharges, tabOperations, tabPayments, tabQuittances, tabServiceCatalog, tabRefunds });
            // 
            // RegisterGISGMPChargeDataWinForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1000, 600);
            Controls.Add(tabControl);
            MinimumSize = new Size(820, 400);
            Name = "RegisterGISGMPChargeDataWinForm";
            Text = "Реестр начислений ГИС ГМП";
            ((ISupportInitialize)viewModelBindingSource).EndInit();
            ((ISupportInitialize)tabControl).EndInit();
            foreach (var manager in new[] { bmData, bmOperation, bmPayment, bmQuittance, bmServiceCatalog, bmRefund })
                ((ISupportInitialize)manager).EndInit();
            foreach (var grid in new[] { gcData, gcOperation, gcPayment, gcQuittance, gcServiceCatalog, gcRefund })
                ((ISupportInitialize)grid).EndInit();
            foreach (var view in new[] { gvData, gvOperation, gvPayment, gvQuittance, gvServiceCatalog, gvRefund })
                ((ISupportInitialize)view).EndInit();
            tabControl.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
