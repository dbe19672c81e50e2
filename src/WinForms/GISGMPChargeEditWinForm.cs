/*
 * Edit card for a ГИС ГМП charge: a layout of fields bound either to the charge model or to the
 * view model, with buttons to choose a person and to print. CreateEditViewModel reads the Execute
 * properties, builds GISGMPChargeEditViewModel, and fills the data sources and lookup lists. It
 * then re-runs UpdateEnabled on every PropertyChanged. Fields that AddField creates as editable
 * are collected in editors, so they are locked or unlocked together. If the view model reports
 * HideForm, the form finishes right after loading.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.UI.Common.ViewModels;
using IS.DaldeNia.UI.Common.WinControls;
using IS.DaldeNia.UI.GISGMP.ViewModels;
using IS.DaldeNia.UI.NSI.WinForms;

namespace IS.DaldeNia.UI.GISGMP.WinForms
{
    /// <summary>
    /// Начисление ГИС ГМП. Параметры Execute: лицо (long) и платёж (GISGMPPaymentView), по которому
    /// создаётся начисление, или параметры модели представления (начисление для объединения и флаги).
    /// </summary>
    public class GISGMPChargeEditWinForm : FakeGISGMPChargeEditWinForm, IGISGMPView
    {
        private IContainer components;
        private BindingSource chargeBindingSource;
        private BindingSource viewModelBindingSource;
        private LayoutControl layoutControl;
        private LayoutControlGroup layoutControlGroup;
        private EditFormButtonsControl editFormButtonsControl;
        private SimpleButton btnSelectPerson;
        private SimpleButton btnPrintPP;
        private SimpleButton btnPrintKV;
        private ComboBoxEdit cbTypeOperation;
        private LookUpEdit lueService;
        private LookUpEdit lueKbk;
        private LookUpEdit lueOkato;
        private LayoutControlItem lcPerson;
        private LayoutControlItem lcService;
        private CheckEdit chkCancelling;
        /// <summary>
        /// Each array holds layout items that DiscountVisiblity shows or hides as a group: one item
        /// for the fee, three for the penalty discount.
        /// </summary>
        private LayoutControlItem[] discountGP;
        private LayoutControlItem[] discountPenalty;
        /// <summary>
        /// Holds only fields created without readOnly, so UpdateEnabled never unlocks a field that
        /// was made read-only when it was created.
        /// </summary>
        private readonly List<BaseEdit> editors = new List<BaseEdit>();
        private GISGMPChargeEditViewModel viewModel;

        public GISGMPChargeEditWinForm()
        {
            InitializeComponent();
        }

        public IExecutableDataForm<PersonView> SelectPersonDataForm
        {
            // Every read creates a new form instance.
            get { return new SelectedPersonDataWinForm(); }
        }

        public IExecutableForm<GISGMPCharge> PrintPaymentPP
        {
            get { return new PaymentDocumentGISGMPPrintEditWinForm(); }
        }

        public void DiscountVisiblity(bool showGP, bool showPenalty)
        {
            foreach (var item in discountGP)
                item.Control.Visible = item.TextVisible = showGP;
            foreach (var item in discountPenalty)
                item.Control.Visible = item.TextVisible = showPenalty;
        }

        public void HidePerson()
        {
            lcPerson.Control.Visible = lcPerson.TextVisible = btnSelectPerson.Visible = false;
        }

        protected override IAbstractEditViewModel<GISGMPChargeView> CreateEditViewModel(ExecuteType executeType, GISGMPChargeView item, object[] properties)
        {
            // Payments are taken by type wherever they appear in the array: the first becomes the
            // payment for the new charge and the second is passed separately.
            var payments = properties.OfType<GISGMPPaymentView>().ToList();
            // The person id is used only when properties[0] is a boxed long. For example, { 42L,
            // p1 } gives personId 42, first payment p1 and second payment null, while { charge,
            // "AddChargePenalty" } gives personId null.
            long? personId = properties.Length > 0 && properties[0] is long ? (long?)properties[0] : null;
            viewModel = new GISGMPChargeEditViewModel(executeType, item, this, personId,
                payments.FirstOrDefault(), payments.Skip(1).FirstOrDefault(), properties);
            chargeBindingSource.DataSource = viewModel.GISGMPChargeModel;
            cbTypeOperation.Properties.Items.AddRange(viewModel.ListNameOperationType.ToArray());
            lueService.Properties.DataSource = viewModel.ListServiceCatalog;
            lueKbk.Properties.DataSource = viewModel.ListKBK;
            lueOkato.Properties.DataSource = viewModel.ListOKATO;
            lcService.Control.Visible = lcService.TextVisible = viewModel.IsUseGISGMPServiceCatalog;
            // This subscription plus the immediate call below keeps editor locking in step with
            // the view model from the start.
            viewModel.PropertyChanged += (sender, e) => UpdateEnabled();
            UpdateEnabled();
            return viewModel;
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            // The view model saved and finished while it was made (a charge saved and sent at once).
            if (viewModel.HideForm)
                Finish(new GISGMPChargeView { Id = viewModel.GISGMPChargeModel.Id, BillSupplierBillID = viewModel.GISGMPChargeModel.BillSupplierBillID });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>Поля можно менять, пока начисление не сохранено впервые, не аннулировано и не открыто для просмотра.</summary>
        private void UpdateEnabled()
        {
            // chkCancelling was created read-only and so is not in editors. Its ReadOnly is set
            // separately from IsReadOnly, which overrides the value AddField gave it.
            foreach (var editor in editors)
                editor.Properties.ReadOnly = !viewModel.IsEnabledAndNotReadOnly;
            chkCancelling.Properties.ReadOnly = viewModel.IsReadOnly;
            btnSelectPerson.Enabled = viewModel.IsEnabledAndNotReadOnly;
            btnPrintPP.Enabled = btnPrintKV.Enabled = viewModel.AllowPrint;
        }

        private void cbTypeOperation_EditValueChanged(object sender, System.EventArgs e)
        {
            // Writes the combo's bound value into the view model first, so that
            // SetKBKByOperationType reads the newly chosen operation type and not the previous
            // one.
            cbTypeOperation.DataBindings[0].WriteValue();
            viewModel.SetKBKByOperationType();
        }

        /// <summary>Поле начисления или модели представления, одна строка раскладки.</summary>
        private LayoutControlItem AddField(string caption, BaseEdit edit, BindingSource source, string member, int row, bool readOnly = false)
        {
            // A read-only field stays read-only and is kept out of editors.
            if (readOnly)
                edit.Properties.ReadOnly = true;
            else
                editors.Add(edit);
            return layoutControl.AddField(caption, edit, "ed", source, member, row, 584, 170);
        }

        private static LookUpEdit LookUp(string displayMember, string valueMember)
        {
            var edit = new LookUpEdit();
            edit.Properties.DisplayMember = displayMember;
            edit.Properties.ValueMember = valueMember;
            return edit;
        }

        /// <summary>
        /// All buttons share y = 6 and are 90 wide. The x values 12, 108 and 204 leave a 6-pixel
        /// gap between neighbours.
        /// </summary>
        private static SimpleButton Button(string name, string text, int x)
        {
            return new SimpleButton { Name = name, Text = text, Location = new Point(x, 6), Size = new Size(90, 22) };
        }

        /// <summary>
        /// Fields are placed in rows 0 to 16. Charge fields bind to chargeBindingSource, while
        /// operation type, discounts, the send flag and cancellation bind to
        /// viewModelBindingSource.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            chargeBindingSource = new BindingSource(components);
            viewModelBindingSource = new BindingSource(components);
            layoutControl = new LayoutControl();
            layoutControlGroup = new LayoutControlGroup();
            editFormButtonsControl = new EditFormButtonsControl();
            btnSelectPerson = Button("btnSelectPerson", "Выбрать лицо…", 12);
            btnPrintPP = Button("btnPrintPP", "Печать ПП", 108);
            btnPrintKV = Button("btnPrintKV", "Печать КВ", 204);
            cbTypeOperation = new ComboBoxEdit();
            chkCancelling = new CheckEdit { Properties = { Caption = string.Empty } };
            lueService = LookUp("Name", "Code");
            lueKbk = LookUp("Code", "Code");
            lueOkato = LookUp("CodeNote", "Code");
            ((ISupportInitialize)chargeBindingSource).BeginInit();
            ((ISupportInitialize)viewModelBindingSource).BeginInit();
            ((ISupportInitialize)layoutControl).BeginInit();
            layoutControl.SuspendLayout();
            SuspendLayout();
            // 
            // chargeBindingSource, viewModelBindingSource
            // 
            chargeBindingSource.DataSource = typeof(GISGMPCharge);
            viewModelBindingSource.DataSource = typeof(GISGMPChargeEditViewModel);
            // 
            // layoutControlGroup
            // 
            lcPerson = AddField("Плательщик", new TextEdit(), chargeBindingSource, "PayerName", 0, true);
            lcService = AddField("Услуга", lueService, chargeBindingSource, "SrvCode", 5);
            discountGP = new[] { AddField("Затраты на инфраструктуру", new TextEdit(), viewModelBindingSource, "ResultSumChargeEPGU", 11, true) };
            discountPenalty = new[]
            {
                AddField("Скидка, %", new SpinEdit(), viewModelBindingSource, "DiscountSize", 12),
                AddField("Скидка действует до", new DateEdit(), viewModelBindingSource, "DiscountDate", 13),
                AddField("Сумма скидки", new TextEdit(), viewModelBindingSource, "ResultSumFine", 14, true)
            };
            layoutControlGroup.GroupBordersVisible = false;
            layoutControlGroup.Items.AddRange(new BaseLayoutItem[] {
                lcPerson,
                AddField("Идентификатор плательщика", new TextEdit(), chargeBindingSource, "UnifiedPayerIdentifier", 1, true),
                AddField("УИН", new TextEdit(), chargeBindingSource, "BillSupplierBillID", 2, true),
                AddField("Дата начисления", new DateEdit(), chargeBindingSource, "BillBillDate", 3),
                AddField("Вид сделки", cbTypeOperation, viewModelBindingSource, "TypeOperation", 4),
                lcService,
                AddField("Назначение платежа", new TextEdit(), chargeBindingSource, "BillBillFor", 6),
                AddField("КБК", lueKbk, chargeBindingSource, "KBK", 7),
                AddField("ОКТМО", lueOkato, chargeBindingSource, "OKATO", 8),
                AddField("Сумма, руб.", new TextEdit(), chargeBindingSource, "Money", 9),
                AddField("Срок оплаты", new DateEdit(), chargeBindingSource, "BillValidUntil", 10),
                discountGP[0],
                discountPenalty[0],
                discountPenalty[1],
                discountPenalty[2],
                AddField("Отправить в ГИС ГМП", new CheckEdit { Properties = { Caption = string.Empty } }, viewModelBindingSource, "IsSendGisGmp", 15),
                AddField("Аннулировано", chkCancelling, viewModelBindingSource, "IsCancelling", 16, true)});
            layoutControlGroup.Location = new Point(0, 0);
            layoutControlGroup.Name = "layoutControlGroup";
            layoutControlGroup.Size = new Size(604, 412);
            layoutControlGroup.TextVisible = false;
            // 
            // layoutControl
            // 
            layoutControl.Dock = DockStyle.Fill;
            layoutControl.Location = new Point(0, 0);
            layoutControl.Name = "layoutControl";
            layoutControl.Root = layoutControlGroup;
            layoutControl.Size = new Size(604, 412);
            layoutControl.TabIndex = 0;
            // 
            // buttons
            // 
            btnSelectPerson.Click += (sender, e) => viewModel.SelectPersonCommand.Execute(null);
            btnPrintPP.Click += (sender, e) => viewModel.PrintPP();
            btnPrintKV.Click += (sender, e) => viewModel.PrintKV();
            cbTypeOperation.EditValueChanged += cbTypeOperation_EditValueChanged;
            // 
            // editFormButtonsControl
            // 
            editFormButtonsControl.Controls.Add(btnSelectPerson);
            editFormButtonsControl.Controls.Add(btnPrintPP);
            editFormButtonsControl.Controls.Add(btnPrintKV);
            editFormButtonsControl.Dock = DockStyle.Bottom;
            editFormButtonsControl.Location = new Point(0, 412);
            editFormButtonsControl.Name = "editFormButtonsControl";
            editFormButtonsControl.Size = new Size(604, 34);
            editFormButtonsControl.TabIndex = 1;
            // 
            // GISGMPChargeEditWinForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(604, 446);
            Controls.Add(layoutControl);
            Controls.Add(editFormButtonsControl);
            Name = "GISGMPChargeEditWinForm";
            Text = "Начисление ГИС ГМП";
            ((ISupportInitialize)chargeBindingSource).EndInit();
            ((ISupportInitialize)viewModelBindingSource).EndInit();
            ((ISupportInitialize)layoutControl).EndInit();
            layoutControl.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
