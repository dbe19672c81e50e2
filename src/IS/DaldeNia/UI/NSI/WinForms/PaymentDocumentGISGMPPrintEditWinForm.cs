using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.UI.Common.ViewModels;
using IS.DaldeNia.UI.Common.WinControls;
using IS.DaldeNia.UI.NSI.Forms.PaymentDocument;

namespace IS.DaldeNia.UI.NSI.WinForms
{
    /// <summary>
    /// Печать документа на оплату (платёжное поручение или квитанция) по начислению.
    /// Параметры: [0] начисление, [1] true - платёжное поручение, false - квитанция.
    /// </summary>
    public class PaymentDocumentGISGMPPrintEditWinForm : FakePaymentDocumentGISGMPPrintEditWinForm
    {
        private IContainer components;
        private BindingSource viewModelBindingSource;
        private LayoutControl layoutControl;
        private LayoutControlGroup layoutControlGroup;
        private EditFormButtonsControl editFormButtonsControl;
        private LookUpEdit lueGroup;
        private LookUpEdit lueKbk;
        private LookUpEdit lueOkato;
        private ComboBoxEdit cbService;
        private LookUpEdit lueDocumentForQRCode;
        private LookUpEdit lueQRCodeCategory;
        private LayoutControlItem lcDocumentForQRCode;
        private LayoutControlItem lcQRCodeCategory;
        private PaymentDocumentGISGMPPrintViewModel viewModel;

        public PaymentDocumentGISGMPPrintEditWinForm()
        {
            InitializeComponent();
        }

        protected override IAbstractEditViewModel<GISGMPCharge> CreateEditViewModel(ExecuteType executeType, GISGMPCharge item, object[] properties)
        {
            // properties must hold a GISGMPCharge at [0] and a bool at [1]; otherwise the cast or
            // the index throws. The item argument is not used.
            viewModel = new PaymentDocumentGISGMPPrintViewModel((GISGMPCharge)properties[0], (bool)properties[1], this);
            Text = viewModel.PP ? "Печать платёжного поручения" : "Печать квитанции";
            lueGroup.Properties.DataSource = viewModel.ListGroup;
            lueKbk.Properties.DataSource = viewModel.ListKbk;
            lueOkato.Properties.DataSource = viewModel.ListOkato;
            cbService.Properties.Items.Clear();
            // A null service catalog leaves the combo box empty.
            if (viewModel.ListServiceCatalog != null)
                cbService.Properties.Items.AddRange(viewModel.ListServiceCatalog.ToArray());
            lueDocumentForQRCode.Properties.DataSource = viewModel.DocumentTypesForQRCode;
            lueQRCodeCategory.Properties.DataSource = viewModel.ListQRCodeCategory;
            // Both the editor and its caption are hidden, so the row shows nothing when the option
            // is off.
            lcDocumentForQRCode.Control.Visible = lcDocumentForQRCode.TextVisible = viewModel.RequiredSnilsAndInnInQrCode;
            lcQRCodeCategory.Control.Visible = lcQRCodeCategory.TextVisible = viewModel.UseQrCodeCategory;
            // Only these two lists are watched; the other editors keep the lists assigned above.
            viewModel.PropertyChanged += (sender, e) =>
            {
                // The lists are replaced or refilled by the view model; the editors read them again.
                if (e.PropertyName == "ListKbk")
                    lueKbk.Properties.DataSource = viewModel.ListKbk;
                else if (e.PropertyName == "ListQRCodeCategory")
                    lueQRCodeCategory.Properties.DataSource = viewModel.ListQRCodeCategory;
            };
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

        /// <summary>Поле модели представления, одна строка раскладки.</summary>
        private LayoutControlItem AddField(string caption, BaseEdit edit, string member, int row)
        {
            return layoutControl.AddField(caption, edit, "ed", viewModelBindingSource, member, row, 544, 180);
        }

        private static LookUpEdit LookUp(string displayMember)
        {
            var edit = new LookUpEdit();
            edit.Properties.DisplayMember = displayMember;
            return edit;
        }

        /// <summary>
        /// The two QR-code items are kept in fields so that CreateEditViewModel can hide them. The
        /// binding source starts with the view model type.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            viewModelBindingSource = new BindingSource(components);
            layoutControl = new LayoutControl();
            layoutControlGroup = new LayoutControlGroup();
            editFormButtonsControl = new EditFormButtonsControl();
            lueGroup = LookUp("Name");
            lueKbk = LookUp("Code");
            lueOkato = LookUp("CodeNote");
            cbService = new ComboBoxEdit();
            lueDocumentForQRCode = LookUp("DocumentTypeName");
            lueQRCodeCategory = LookUp("OperationNameBySB");
            ((ISupportInitialize)viewModelBindingSource).BeginInit();
            ((ISupportInitialize)layoutControl).BeginInit();
            layoutControl.SuspendLayout();
            SuspendLayout();
            // 
            // viewModelBindingSource
            // 
            viewModelBindingSource.DataSource = typeof(PaymentDocumentGISGMPPrintViewModel);
            // 
            // layoutControlGroup
            // 
            var readOnlyUin = new TextEdit();
            readOnlyUin.Properties.ReadOnly = true;
            var readOnlyPrice = new TextEdit();
            readOnlyPrice.Properties.ReadOnly = true;
            lcDocumentForQRCode = AddField("Документ плательщика в QR-коде", lueDocumentForQRCode, "DocumentForQRCode", 20);
            lcQRCodeCategory = AddField("Категория услуги", lueQRCodeCategory, "SelectedQRCodeCategory", 21);
            layoutControlGroup.GroupBordersVisible = false;
            layoutControlGroup.Items.AddRange(new BaseLayoutItem[] {
                AddField("УИН", readOnlyUin, "UIN", 0),
                AddField("Сумма, руб.", readOnlyPrice, "Price", 1),
                AddField("Дата документа", new DateEdit(), "Date", 2),
                AddField("Группа платежей", lueGroup, "SelectedPaymentGroup", 3),
                AddField("КБК", lueKbk, "SelectedKbk", 4),
                AddField("ОКТМО", lueOkato, "SelectedOkato", 5),
                AddField("Получатель", new TextEdit(), "Name", 6),
                AddField("ИНН получателя", new TextEdit(), "PayeeINN", 7),
                AddField("КПП получателя", new TextEdit(), "KPP", 8),
                AddField("Счёт получателя", new TextEdit(), "PersonalAcc", 9),
                AddField("Банк получателя", new TextEdit(), "BankName", 10),
                AddField("БИК", new TextEdit(), "BIC", 11),
                AddField("Счёт банка получателя", new TextEdit(), "CorrespAcc", 12),
                AddField("Фамилия (наименование)", new TextEdit(), "LastName", 13),
                AddField("Имя", new TextEdit(), "FirstName", 14),
                AddField("Отчество", new TextEdit(), "MiddleName", 15),
                AddField("Адрес плательщика", new TextEdit(), "PayerAddress", 16),
                AddField("Услуга", cbService, "SelectedService", 17),
                AddField("Назначение платежа", new TextEdit(), "Purpose", 18),
                AddField("Печатать QR-код", new CheckEdit { Properties = { Caption = string.Empty } }, "PrintQRCode", 19),
                lcDocumentForQRCode,
                lcQRCodeCategory,
                AddField("Без пустых позиций адреса в QR-коде", new CheckEdit { Properties = { Caption = string.Empty } }, "IsRemoveEmptyPositionInQRCODEAddress", 22)});
            layoutControlGroup.Location = new Point(0, 0);
            layoutControlGroup.Name = "layoutControlGroup";
            layoutControlGroup.Size = new Size(564, 560);
            layoutControlGroup.TextVisible = false;
            // 
            // layoutControl
            // 
            layoutControl.Dock = DockStyle.Fill;
            layoutControl.Location = new Point(0, 0);
            layoutControl.Name = "layoutControl";
            layoutControl.Root = layoutControlGroup;
            layoutControl.Size = new Size(564, 560);
            layoutControl.TabIndex = 0;
            // 
            // editFormButtonsControl
            // 
            editFormButtonsControl.Dock = DockStyle.Bottom;
            editFormButtonsControl.Location = new Point(0, 560);
            editFormButtonsControl.Name = "editFormButtonsControl";
            editFormButtonsControl.Size = new Size(564, 34);
            editFormButtonsControl.TabIndex = 1;
            editFormButtonsControl.btnOk.Text = "Печать";
            // 
            // PaymentDocumentGISGMPPrintEditWinForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(564, 594);
            Controls.Add(layoutControl);
            Controls.Add(editFormButtonsControl);
            Name = "PaymentDocumentGISGMPPrintEditWinForm";
            Text = "Печать документа на оплату";
            ((ISupportInitialize)viewModelBindingSource).EndInit();
            ((ISupportInitialize)layoutControl).EndInit();
            layoutControl.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
