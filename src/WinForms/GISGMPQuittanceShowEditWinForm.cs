/*
 * Shows a GIS GMP quittance as eight read-only text fields, one per layout row, bound by member
 * name to modelBindingSource, which is declared against the GISGMPQuittanceView type.
 * CreateEditViewModel wraps the item and this form in a GISGMPQuittanceShowEditViewModel and
 * returns it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using IS.DaldeNia.Core.Data.Domain.GISGMP;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.UI.Common.ViewModels;
using IS.DaldeNia.UI.Common.WinControls;
using IS.DaldeNia.UI.GISGMP.ViewModels;

namespace IS.DaldeNia.UI.GISGMP.WinForms
{
    /// <summary>
    /// Просмотр квитанции ГИС ГМП
    /// </summary>
    public class GISGMPQuittanceShowEditWinForm : FakeGISGMPQuittanceShowEditWinForm
    {
        private IContainer components;
        private BindingSource modelBindingSource;
        private LayoutControl layoutControl;
        private LayoutControlGroup layoutControlGroup;
        private EditFormButtonsControl editFormButtonsControl;

        public GISGMPQuittanceShowEditWinForm()
        {
            InitializeComponent();
        }

        protected override IAbstractEditViewModel<GISGMPQuittanceView> CreateEditViewModel(ExecuteType executeType, GISGMPQuittanceView item, object[] properties)
        {
            return new GISGMPQuittanceShowEditViewModel(executeType, item, this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>Read-only field of the quittance, one layout row each.</summary>
        private LayoutControlItem AddField(string caption, string member, int row)
        {
            // Each row gets its own new read-only TextEdit.
            return layoutControl.AddField(caption, new TextEdit { Properties = { ReadOnly = true } }, "te", modelBindingSource, member, row, 464, 120);
        }

        /// <summary>
        /// The 212 pixel layout plus the 34 pixel button bar gives the client height of 246, so
        /// changing either size means changing that sum.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            modelBindingSource = new BindingSource(components);
            layoutControl = new LayoutControl();
            layoutControlGroup = new LayoutControlGroup();
            editFormButtonsControl = new EditFormButtonsControl();
            ((ISupportInitialize)modelBindingSource).BeginInit();
            ((ISupportInitialize)layoutControl).BeginInit();
            layoutControl.SuspendLayout();
            SuspendLayout();
            // 
            // modelBindingSource
            // 
            modelBindingSource.DataSource = typeof(GISGMPQuittanceView);
            // 
            // layoutControlGroup
            // 
            layoutControlGroup.GroupBordersVisible = false;
            layoutControlGroup.Items.AddRange(new BaseLayoutItem[] {
                AddField("УИН", "SupplierBillID", 0),
                AddField("Назначение", "BillBillFor", 1),
                AddField("Плательщик", "PayerName", 2),
                AddField("Сумма начисления", "Money", 3),
                AddField("Статус", "QuittanceStatusText", 4),
                AddField("Остаток к оплате", "BalanceText", 5),
                AddField("УИП платежей", "PaymentIdentificationDataPaymentIdentificationDataTypeSystemIdentifier", 6),
                AddField("Дата загрузки", "CreationDate", 7)});
            layoutControlGroup.Location = new Point(0, 0);
            layoutControlGroup.Name = "layoutControlGroup";
            layoutControlGroup.Size = new Size(484, 212);
            layoutControlGroup.TextVisible = false;
            // 
            // layoutControl
            // 
            layoutControl.Dock = DockStyle.Fill;
            layoutControl.Location = new Point(0, 0);
            layoutControl.Name = "layoutControl";
            layoutControl.Root = layoutControlGroup;
            layoutControl.Size = new Size(484, 212);
            layoutControl.TabIndex = 0;
            // 
            // editFormButtonsControl
            // 
            editFormButtonsControl.Dock = DockStyle.Bottom;
            editFormButtonsControl.Location = new Point(0, 212);
            editFormButtonsControl.Name = "editFormButtonsControl";
            editFormButtonsControl.Size = new Size(484, 34);
            editFormButtonsControl.TabIndex = 1;
            // 
            // GISGMPQuittanceShowEditWinForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(484, 246);
            Controls.Add(layoutControl);
            Controls.Add(editFormButtonsControl);
            Name = "GISGMPQuittanceShowEditWinForm";
            Text = "Квитанция ГИС ГМП";
            ((ISupportInitialize)modelBindingSource).EndInit();
            ((ISupportInitialize)layoutControl).EndInit();
            layoutControl.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
