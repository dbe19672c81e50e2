/*
 * Lets the user pick a person from a grid of PersonView rows, with a text box above the grid that
 * narrows the list by name. The base form asks for the view model through CreateDataViewModel, and
 * each edit of the filter box copies its text into the view model's NameFilter. The tick column
 * appears only in SelectedList mode, and it is the only column the user can edit.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.UI.Common.ViewModels;
using IS.DaldeNia.UI.Common.WinControls;
using IS.DaldeNia.UI.Common.WinForms;
using IS.DaldeNia.UI.NSI.ViewModels;

namespace IS.DaldeNia.UI.NSI.WinForms
{
    /// <summary>Выбор лица из сохранённых, с отбором по имени.</summary>
    public class SelectedPersonDataWinForm : AbstractDataWinForm<PersonView>
    {
        private IContainer components;
        private DataBarManager bmData;
        private Bar bar1;
        private BarDockControl barDockControlTop;
        private TextEdit teNameFilter;
        private DataGridControl gcData;
        private IS.DaldeNia.UI.Common.WinControls.DataGridView gvData;
        private GridColumn colIsChecked;
        /// <summary>
        /// Assigned in CreateDataViewModel and read by the filter box's EditValueChanged handler.
        /// </summary>
        private SelectedPersonDataViewModel viewModel;

        public SelectedPersonDataWinForm()
        {
            InitializeComponent();
        }

        protected override IAbstractDataViewModel<PersonView> CreateDataViewModel(DataFormExecuteType executeType, object[] properties)
        {
            viewModel = new SelectedPersonDataViewModel(this);
            // In any other execute type the tick column stays hidden, so rows cannot be ticked.
            colIsChecked.Visible = executeType == DataFormExecuteType.SelectedList;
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

        private static GridColumn Column(string caption, string fieldName, int index, int width)
        {
            var column = new GridColumn { Caption = caption, FieldName = fieldName, Name = "col" + fieldName, Visible = true, VisibleIndex = index, Width = width };
            // A column is read-only unless its field is IsChecked, which alone gets AllowEdit. For
            // example, "Name" gets ReadOnly true and AllowEdit false.
            column.OptionsColumn.ReadOnly = fieldName != "IsChecked";
            column.OptionsColumn.AllowEdit = fieldName == "IsChecked";
            return column;
        }

        private void InitializeComponent()
        {
            components = new Container();
            bmData = new DataBarManager(components);
            bar1 = new Bar();
            barDockControlTop = new BarDockControl();
            teNameFilter = new TextEdit();
            gcData = new DataGridControl();
            gvData = new IS.DaldeNia.UI.Common.WinControls.DataGridView();
            colIsChecked = Column("Отметка", "IsChecked", 0, 60);
            ((ISupportInitialize)bmData).BeginInit();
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
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point(0, 0);
            barDockControlTop.Size = new Size(684, 29);
            // 
            // teNameFilter
            // 
            teNameFilter.Dock = DockStyle.Top;
            teNameFilter.Name = "teNameFilter";
            teNameFilter.Size = new Size(684, 20);
            teNameFilter.TabIndex = 0;
            teNameFilter.EditValueChanged += (sender, e) => viewModel.NameFilter = teNameFilter.Text;
            // 
            // gcData
            // 
            gcData.Dock = DockStyle.Fill;
            gcData.MainView = gvData;
            gcData.Name = "gcData";
            gcData.TabIndex = 1;
            gcData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gvData });
            // 
            // gvData
            // 
            gvData.Columns.AddRange(new[] {
                colIsChecked,
                Column("Лицо", "Name", 1, 240),
                Column("ИНН", "Inn", 2, 100),
                Column("КПП", "Kpp", 3, 80),
                Column("Адрес", "Address", 4, 240)});
            gvData.GridControl = gcData;
            gvData.Name = "gvData";
            // 
            // SelectedPersonDataWinForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(684, 400);
            Controls.Add(gcData);
            Controls.Add(teNameFilter);
            Controls.Add(barDockControlTop);
            Name = "SelectedPersonDataWinForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Выбор лица";
            ((ISupportInitialize)bmData).EndInit();
            ((ISupportInitialize)gcData).EndInit();
            ((ISupportInitialize)gvData).EndInit();
            ResumeLayout(false);
        }
    }
}
