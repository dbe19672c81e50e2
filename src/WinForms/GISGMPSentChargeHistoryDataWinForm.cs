/*
 * Shows the sent versions of one charge as a read-only grid. CreateDataViewModel builds the
 * history view model from the execute type and properties and hands that one instance to the grid,
 * the bar manager and the binding source, so all three work on the same state. InitializeComponent
 * must run first, in the constructor, because CreateDataViewModel writes to controls it creates.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.UI.Common.ViewModels;
using IS.DaldeNia.UI.Common.WinControls;
using IS.DaldeNia.UI.Common.WinForms;
using IS.DaldeNia.UI.GISGMP.ViewModels;

namespace IS.DaldeNia.UI.GISGMP.WinForms
{
    /// <summary>
    /// История отправленных версий одного начисления (по УИН, переданному в Execute). Только
    /// просмотр: у строк нет формы изменения, панель команд пуста.
    /// </summary>
    public class GISGMPSentChargeHistoryDataWinForm : AbstractDataWinForm<GISGMPSentChargeView>,
        IExecutableDataForm<GISGMPSentChargeView>, IDataView<GISGMPSentCharge>
    {
        private IContainer components;
        private DataBarManager bmData;
        private Bar bar1;
        private BarDockControl barDockControlTop;
        private BindingSource viewModelBindingSource;
        private DataGridControl gcData;
        private IS.DaldeNia.UI.Common.WinControls.DataGridView gvData;

        public GISGMPSentChargeHistoryDataWinForm()
        {
            InitializeComponent();
        }

        /// <summary>Нет формы изменения строк истории.</summary>
        IExecutableForm<GISGMPSentCharge> IDataView<GISGMPSentCharge>.EditForm
        {
            get { return null; }
        }

        /// <summary>
        /// The view model reads the charge's УИН from properties[0]. Grid, bars and binding source
        /// get the same view model.
        /// </summary>
        protected override IAbstractDataViewModel<GISGMPSentChargeView> CreateDataViewModel(DataFormExecuteType executeType, object[] properties)
        {
            var viewModel = new GISGMPSentChargeHistoryDataViewModel(executeType, this, properties);
            gcData.ViewModel = viewModel;
            bmData.ViewModel = viewModel;
            viewModelBindingSource.DataSource = viewModel;
            return viewModel;
        }

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose; the finalizer path
            // (disposing false) leaves them alone.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private static GridColumn Column(string caption, string fieldName, int index, int width)
        {
            // The control name is "col" plus the field, so "BillVersion" gives "colBillVersion".
            // Names stay unique only while each field appears once.
            var column = new GridColumn { Caption = caption, FieldName = fieldName, Name = "col" + fieldName, Visible = true, VisibleIndex = index, Width = width };
            // Together with gvData.OptionsBehavior.Editable set to false, these flags stop cells
            // from taking focus or an editor.
            column.OptionsColumn.AllowFocus = false;
            column.OptionsColumn.ReadOnly = true;
            column.OptionsColumn.AllowEdit = false;
            return column;
        }

        /// <summary>
        /// The tool bar is hidden and its dock is zero pixels high, so the grid fills the whole
        /// client area. The BeginInit and EndInit pairs hold off setup until every property is set.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            bmData = new DataBarManager(components);
            bar1 = new Bar();
            barDockControlTop = new BarDockControl();
            viewModelBindingSource = new BindingSource(components);
            gcData = new DataGridControl();
            gvData = new IS.DaldeNia.UI.Common.WinControls.DataGridView();
            ((ISupportInitialize)bmData).BeginInit();
            ((ISupportInitialize)viewModelBindingSource).BeginInit();
            ((ISupportInitialize)gcData).BeginInit();
            ((ISupportInitialize)gvData).BeginInit();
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
            bar1.Visible = false;
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point(0, 0);
            barDockControlTop.Size = new Size(900, 0);
            // 
            // viewModelBindingSource
            // 
            viewModelBindingSource.AllowNew = false;
            // 
            // gcData
            // 
            gcData.Dock = DockStyle.Fill;
            gcData.MainView = gvData;
            gcData.Name = "gcData";
            gcData.TabIndex = 0;
            gcData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gvData });
            // 
            // gvData
            // 
            gvData.Columns.AddRange(new[] {
                Column("УИН", "BillSupplierBillID", 0, 170),
                Column("Версия", "BillVersion", 1, 60),
                Column("Статус", "ChangeStatusText", 2, 150),
                Column("Дата начисления", "BillBillDate", 3, 90),
                Column("Срок оплаты", "BillValidUntil", 4, 90),
                Column("Сумма, руб.", "Money", 5, 80),
                Column("Назначение платежа", "BillBillFor", 6, 200),
                Column("КБК", "KBK", 7, 150),
                Column("ОКТМО", "OKATO", 8, 80),
                Column("Плательщик", "PayerName", 9, 160),
                Column("Идентификатор плательщика", "UnifiedPayerIdentifier", 10, 160),
                Column("Лицо", "PersonName", 11, 160),
                Column("Дата отправки", "PackageDate", 12, 110),
                Column("Отправка в ГИС ГМП", "SuccessfulSendDate", 13, 110),
                Column("Ошибка", "ErrorText", 14, 200),
                Column("Инспектор", "InspectorName", 15, 140)});
            gvData.GridControl = gcData;
            gvData.Name = "gvData";
            gvData.OptionsBehavior.Editable = false;
            // 
            // GISGMPSentChargeHistoryDataWinForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(900, 461);
            Controls.Add(gcData);
            Controls.Add(barDockControlTop);
            MinimumSize = new Size(500, 300);
            Name = "GISGMPSentChargeHistoryDataWinForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "История начислений ГИС ГМП";
            ((ISupportInitialize)bmData).EndInit();
            ((ISupportInitialize)viewModelBindingSource).EndInit();
            ((ISupportInitialize)gcData).EndInit();
            ((ISupportInitialize)gvData).EndInit();
            ResumeLayout(false);
        }
    }
}
