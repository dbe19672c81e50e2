/*
 * Lists charges so that one can be attached to an administrative fine. It has a period filter
 * bound to the view model, a caption describing the fine, a grid and an Attach button.
 * CreateDataViewModel takes the fine from properties[0], builds the view model with this form and
 * the fine, and binds the period editors to it. The public members expose the grid's visible rows,
 * a data refresh and closing the window. Pressing Attach hands the work to the view model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.UI.Common.ViewModels;
using IS.DaldeNia.UI.Common.WinControls;
using IS.DaldeNia.UI.GISGMP.ViewModels;
using IS.DaldeNia.UI.GISGMP.Views;

namespace IS.DaldeNia.UI.GISGMP.WinForms
{
    /// <summary>
    /// Начисления лица штрафа (штраф - properties[0] в Execute) за период; «Привязать» (или двойной
    /// щелчок по строке) связывает выбранное начисление со штрафом и закрывает форму.
    /// </summary>
    public class GISGMPChargeOnAdministrativeViolationDataWinForm : FakeGISGMPChargeOnAdministrativeViolationDataWinForm, IGISGMPChargeOnAdministrativeViolationDataWinForm
    {
        private IContainer components;
        private DataBarManager bmData;
        private Bar bar1;
        private BarDockControl barDockControlTop;
        private BindingSource viewModelBindingSource;
        private Panel pnlFilter;
        private LabelControl lblFine;
        private DataGridControl gcData;
        private IS.DaldeNia.UI.Common.WinControls.DataGridView gvData;
        private Panel pnlButtons;
        private SimpleButton btnAttach;
        private GISGMPChargeOnAdministrativeViolationDataViewModel viewModel;

        public GISGMPChargeOnAdministrativeViolationDataWinForm()
        {
            InitializeComponent();
        }

        protected override IAbstractDataViewModel<GISGMPChargeView> CreateDataViewModel(DataFormExecuteType executeType, object[] properties)
        {
            // properties[0] must be an AdministrativeViolationView. An empty array throws
            // IndexOutOfRangeException, and any other type throws InvalidCastException.
            var fine = (AdministrativeViolationView)properties[0];
            viewModel = new GISGMPChargeOnAdministrativeViolationDataViewModel(this, fine);
            viewModelBindingSource.DataSource = viewModel;
            // Uses Russian number and date formatting. For example, a FineSum of 1500 is shown as
            // "1 500,00 руб.".
            lblFine.Text = string.Format(CultureInfo.GetCultureInfo("ru-RU"), "Штраф: {0}, {1:d}, {2:N2} руб.", fine.PersonName, fine.OperationDate, fine.FineSum);
            return viewModel;
        }

        public override IExecutableForm<GISGMPChargeView> EditForm
        {
            // Every read creates a new edit form.
            get { return new GISGMPChargeEditWinForm(); }
        }

        /// <summary>Начисления, видимые в таблице (после отбора), в её порядке.</summary>
        public List<GISGMPChargeView> VisibleChargesRows
        {
            // OfType keeps only GISGMPChargeView items from gcData.VisibleRows and drops anything
            // else.
            get { return gcData.VisibleRows.OfType<GISGMPChargeView>().ToList(); }
        }

        public void UpdateChargesDataTable()
        {
            gcData.RefreshDataSource();
        }

        public void CloseForm()
        {
            Close();
        }

        private void gvData_RowStyle(object sender, RowStyleEventArgs e)
        {
            // Row styling comes from the charge register's ChargeRowStyle, so both grids colour
            // rows by the same rules.
            RegisterGISGMPChargeDataWinForm.ChargeRowStyle(gvData, e);
        }

        private void btnAttach_Click(object sender, EventArgs e)
        {
            viewModel.AttachCharge();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private static GridColumn Column(string caption, string fieldName, int index, int width)
        {
            // Every grid column is read-only and not editable.
            var column = new GridColumn { Caption = caption, FieldName = fieldName, Name = "col" + fieldName, Visible = true, VisibleIndex = index, Width = width };
            column.OptionsColumn.AllowEdit = false;
            column.OptionsColumn.ReadOnly = true;
            return column;
        }

        private void Editor(BaseEdit edit, string member, int x, int width)
        {
            edit.Name = "ed" + member;
            edit.Location = new Point(x, 6);
            edit.Size = new Size(width, 20);
            // With OnPropertyChanged, the view model receives a new period date as soon as
            // EditValue changes, not when the editor loses focus.
            edit.DataBindings.Add(new Binding("EditValue", viewModelBindingSource, member, true, DataSourceUpdateMode.OnPropertyChanged));
            pnlFilter.Controls.Add(edit);
        }

        private void InitializeComponent()
        {
            components = new Container();
            bmData = new DataBarManager(components);
            bar1 = new Bar();
            barDockControlTop = new BarDockControl();
            viewModelBindingSource = new BindingSource(components);
            pnlFilter = new Panel();
            lblFine = new LabelControl();
            gcData = new DataGridControl();
            gvData = new IS.DaldeNia.UI.Common.WinControls.DataGridView();
            pnlButtons = new Panel();
            btnAttach = new SimpleButton();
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
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point(0, 0);
            barDockControlTop.Size = new Size(900, 29);
            // 
            // pnlFilter: период начислений и штраф
            // 
            viewModelBindingSource.DataSource = typeof(GISGMPChargeOnAdministrativeViolationDataViewModel);
            pnlFilter.Dock = DockStyle.Top;
            pnlFilter.Name = "pnlFilter";
            pnlFilter.Size = new Size(900, 32);
            pnlFilter.Controls.Add(new LabelControl { Location = new Point(8, 9), Text = "Период с" });
            Editor(new DateEdit(), "StartDate", 62, 100);
            pnlFilter.Controls.Add(new LabelControl { Location = new Point(168, 9), Text = "по" });
            Editor(new DateEdit(), "EndDate", 188, 100);
            lblFine.Location = new Point(300, 9);
            lblFine.Name = "lblFine";
            pnlFilter.Controls.Add(lblFine);
            // 
            // gcData
            // 
            gcData.Dock = DockStyle.Fill;
            gcData.MainView = gvData;
            gcData.Name = "gcData";
            gcData.TabIndex = 2;
            gcData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gvData });
            // 
            // gvData
            // 
            gvData.Columns.AddRange(new[] {
                Column("Статус", "ChangeStatusText", 0, 140),
                Column("УИН", "BillSupplierBillID", 1, 170),
                Column("Дата начисления", "BillBillDate", 2, 90),
                Column("Сумма, руб.", "Money", 3, 80),
                Column("Назначение платежа", "BillBillFor", 4, 200),
                Column("КБК", "KBK", 5, 150),
                Column("ОКТМО", "OKATO", 6, 80),
                Column("Квитирование", "QuittanceStatusText", 7, 150),
                Column("Плательщик", "PayerName", 8, 160)});
            gvData.GridControl = gcData;
            gvData.Name = "gvData";
            gvData.OptionsView.ShowGroupPanel = false;
            gvData.OptionsView.ColumnAutoWidth = false;
            gvData.RowStyle += gvData_RowStyle;
            // 
            // pnlButtons
            // 
            btnAttach.Location = new Point(8, 6);
            btnAttach.Name = "btnAttach";
            btnAttach.Size = new Size(100, 22);
            btnAttach.Text = "Привязать";
            btnAttach.Click += btnAttach_Click;
            pnlButtons.Controls.Add(btnAttach);
            pnlButtons.Dock = DockStyle.Bottom;
            pnlButtons.Name = "pnlButtons";
            pnlButtons.Size = new Size(900, 34);
            // 
            // GISGMPChargeOnAdministrativeViolationDataWinForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(900, 460);
            Controls.Add(gcData);
            Controls.Add(pnlButtons);
            Controls.Add(pnlFilter);
            Controls.Add(barDockControlTop);
            MinimumSize = new Size(700, 300);
            Name = "GISGMPChargeOnAdministrativeViolationDataWinForm";
            Text = "Начисление по штрафу";
            ((ISupportInitialize)bmData).EndInit();
            ((ISupportInitialize)viewModelBindingSource).EndInit();
            ((ISupportInitialize)gcData).EndInit();
            ((ISupportInitialize)gvData).EndInit();
            ResumeLayout(false);
        }
    }
}
