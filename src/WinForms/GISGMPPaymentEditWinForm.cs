/*
 * Shows one GIS GMP payment as thirteen read-only text fields and offers printing.
 * InitializeComponent points paymentBindingSource at the GISGMPPayment type so the fields can bind
 * by member name. CreateEditViewModel later builds the view model and switches the source to its
 * GISGMPPaymentModel, which fills the fields. The print button runs the view model's
 * PrintPaymentCommand, so it relies on CreateEditViewModel having run first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.UI.Common.ViewModels;
using IS.DaldeNia.UI.Common.WinControls;
using IS.DaldeNia.UI.GISGMP.ViewModels;

namespace IS.DaldeNia.UI.GISGMP.WinForms
{
    /// <summary>
    /// Платёж ГИС ГМП: его данные (только для чтения) и печать.
    /// </summary>
    public class GISGMPPaymentEditWinForm : FakeGISGMPPaymentEditWinForm
    {
        private IContainer components;
        private BindingSource paymentBindingSource;
        private LayoutControl layoutControl;
        private LayoutControlGroup layoutControlGroup;
        private EditFormButtonsControl editFormButtonsControl;
        private SimpleButton btnPrint;
        /// <summary>
        /// Kept from CreateEditViewModel so the print click handler can reach the command.
        /// </summary>
        private GISGMPPaymentEditViewModel viewModel;

        public GISGMPPaymentEditWinForm()
        {
            InitializeComponent();
        }

        protected override IAbstractEditViewModel<GISGMPPaymentView> CreateEditViewModel(ExecuteType executeType, GISGMPPaymentView item, object[] properties)
        {
            viewModel = new GISGMPPaymentEditViewModel(executeType, item, this);
            // Replaces the type set in InitializeComponent with the model object itself, so every
            // field bound by member name now shows its value.
            paymentBindingSource.DataSource = viewModel.GISGMPPaymentModel;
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

        private void btnPrint_Click(object sender, EventArgs e)
        {
            viewModel.PrintPaymentCommand.Execute(null);
        }

        /// <summary>Поле платежа только для чтения, одна строка раскладки.</summary>
        private LayoutControlItem AddField(string caption, string member, int row)
        {
            // Each call creates its own read-only TextEdit, so no editor is shared between rows.
            return layoutControl.AddField(caption, new TextEdit { Properties = { ReadOnly = true } }, "te", paymentBindingSource, member, row, 544, 180);
        }

        private void InitializeComponent()
        {
            components = new Container();
            paymentBindingSource = new BindingSource(components);
            layoutControl = new LayoutControl();
            layoutControlGroup = new LayoutControlGroup();
            editFormButtonsControl = new EditFormButtonsControl();
            btnPrint = new SimpleButton();
            ((ISupportInitialize)paymentBindingSource).BeginInit();
            ((ISupportInitialize)layoutControl).BeginInit();
            layoutControl.SuspendLayout();
            SuspendLayout();
            // 
            // paymentBindingSource
            // 
            paymentBindingSource.DataSource = typeof(GISGMPPayment);
            // 
            // layoutControlGroup
            // 
            layoutControlGroup.GroupBordersVisible = false;
            layoutControlGroup.Items.AddRange(new BaseLayoutItem[] {
                AddField("УИН", "PaymentTypeSupplierBillID", 0),
                AddField("УИП", "PaymentTypePaymentIdentificationDataTypeSystemIdentifier", 1),
                AddField("Сумма, коп.", "PaymentTypeAmount", 2),
                AddField("Дата платежа", "PaymentTypePaymentDate", 3),
                AddField("Назначение платежа", "PaymentTypeNarrative", 4),
                AddField("Плательщик", "PayerName", 5),
                AddField("Идентификатор плательщика", "PaymentTypePayerIdentifier", 6),
                AddField("ИНН получателя", "PayeeINN", 7),
                AddField("КПП получателя", "PayeeKPP", 8),
                AddField("КБК", "KBK", 9),
                AddField("ОКТМО", "OKATO", 10),
                AddField("Банк плательщика", "PaymentTypePaymentIdentificationDataTypeBankName", 11),
                AddField("БИК банка плательщика", "PaymentTypePaymentIdentificationDataTypeBankBIK", 12)});
            layoutControlGroup.Location = new Point(0, 0);
            layoutControlGroup.Name = "layoutControlGroup";
            layoutControlGroup.Size = new Size(564, 320);
            layoutControlGroup.TextVisible = false;
            // 
            // layoutControl
            // 
            layoutControl.Dock = DockStyle.Fill;
            layoutControl.Location = new Point(0, 0);
            layoutControl.Name = "layoutControl";
            layoutControl.Root = layoutControlGroup;
            layoutControl.Size = new Size(564, 320);
            layoutControl.TabIndex = 0;
            // 
            // btnPrint
            // 
            btnPrint.Location = new Point(12, 6);
            btnPrint.Name = "btnPrint";
            btnPrint.Size = new Size(80, 22);
            btnPrint.TabIndex = 2;
            btnPrint.Text = "Печать";
            btnPrint.Click += btnPrint_Click;
            // 
            // editFormButtonsControl
            // 
            editFormButtonsControl.Controls.Add(btnPrint);
            editFormButtonsControl.Dock = DockStyle.Bottom;
            editFormButtonsControl.Location = new Point(0, 320);
            editFormButtonsControl.Name = "editFormButtonsControl";
            editFormButtonsControl.Size = new Size(564, 34);
            editFormButtonsControl.TabIndex = 1;
            // 
            // GISGMPPaymentEditWinForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(564, 354);
            Controls.Add(layoutControl);
            Controls.Add(editFormButtonsControl);
            Name = "GISGMPPaymentEditWinForm";
            Text = "Платеж ГИС ГМП";
            ((ISupportInitialize)paymentBindingSource).EndInit();
            ((ISupportInitialize)layoutControl).EndInit();
            layoutControl.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
