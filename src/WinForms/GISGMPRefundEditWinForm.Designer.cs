namespace IS.DaldeNia.UI.GISGMP.WinForms
{
    partial class GISGMPRefundEditWinForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            this.viewModelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.teRefundPayeePayerBankCorrespondentBankAccount = new DevExpress.XtraEditors.TextEdit();
            this.modelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.teRefundPayeePayerBankName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl79 = new DevExpress.XtraEditors.LabelControl();
            this.teRefundPayeePayerBankPayeeAccount = new DevExpress.XtraEditors.TextEdit();
            this.teRefundPayeePayerBankAccountNumber = new DevExpress.XtraEditors.TextEdit();
            this.teRefundPayeePayerOKTMO = new DevExpress.XtraEditors.TextEdit();
            this.teRefundPayeePayerKBK = new DevExpress.XtraEditors.TextEdit();
            this.teRefundPayeePayerName = new DevExpress.XtraEditors.TextEdit();
            this.teRefundPayeePayerIdentifier = new DevExpress.XtraEditors.TextEdit();
            this.dtRefundBasisDocDate = new IS.DaldeNia.UI.Common.WinControls.CurrentDateEdit();
            this.teRefundBasisDocNumber = new DevExpress.XtraEditors.TextEdit();
            this.acRefundBasisDocKind = new IS.DaldeNia.UI.Common.WinControls.AutoCompleteEdit();
            this.teRefundApplicationPurpose = new DevExpress.XtraEditors.TextEdit();
            this.teMoney = new DevExpress.XtraEditors.TextEdit();
            this.dtRefundApplicationAppDate = new IS.DaldeNia.UI.Common.WinControls.CurrentDateEdit();
            this.teRefundApplicationPaymentIdentificationDataTypeSystemIdentifier = new DevExpress.XtraEditors.TextEdit();
            this.teRefundApplicationAppNum = new DevExpress.XtraEditors.TextEdit();
            this.teRefundPayerUBP = new DevExpress.XtraEditors.TextEdit();
            this.teRefundPayerOGRN = new DevExpress.XtraEditors.TextEdit();
            this.teRefundPayerKPP = new DevExpress.XtraEditors.TextEdit();
            this.teRefundPayerINN = new DevExpress.XtraEditors.TextEdit();
            this.teRefundPayerName = new DevExpress.XtraEditors.TextEdit();
            this.teRefundId = new DevExpress.XtraEditors.TextEdit();
            this.cbBudgetLevel = new DevExpress.XtraEditors.LookUpEdit();
            this.budgetLevelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dtRefundApplicationСashType = new DevExpress.XtraEditors.LookUpEdit();
            this.cashTypeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.leKBK = new DevExpress.XtraEditors.LookUpEdit();
            this.kbkBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.leOKATO = new DevExpress.XtraEditors.LookUpEdit();
            this.okatoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcKBK = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcOKATO = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup5 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem24 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem25 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem26 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem27 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem23 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem28 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem29 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem30 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem31 = new DevExpress.XtraLayout.LayoutControlItem();
            this.edButton = new IS.DaldeNia.UI.Common.WinControls.EditFormButtonsControl();
            this.cbSend = new DevExpress.XtraEditors.CheckEdit();
            this.teRefundPayeePayerBankBik = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewModelBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRefundPayeePayerBankCorrespondentBankAccount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.modelBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRefundPayeePayerBankName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRefundPayeePayerBankPayeeAccount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRefundPayeePayerBankAccountNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRefundPayeePayerOKTMO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRefundPayeePayerKBK.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRefundPayeePayerName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRefundPayeePayerIdentifier.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtRefundBasisDocDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtRefundBasisDocDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRefundBasisDocNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.acRefundBasisDocKind.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRefundApplicationPurpose.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teMoney.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtRefundApplicationAppDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtRefundApplicationAppDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRefundApplicationPaymentIdentificationDataTypeSystemIdentifier.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRefundApplicationAppNum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRefundPayerUBP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRefundPayerOGRN.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRefundPayerKPP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRefundPayerINN.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRefundPayerName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRefundId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbBudgetLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.budgetLevelBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtRefundApplicationСashType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cashTypeBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leKBK.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kbkBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leOKATO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.okatoBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcKBK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOKATO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem29)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem30)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem31)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSend.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRefundPayeePayerBankBik.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.checkEdit1);
            this.layoutControl1.Controls.Add(this.teRefundPayeePayerBankCorrespondentBankAccount);
            this.layoutControl1.Controls.Add(this.teRefundPayeePayerBankName);
            this.layoutControl1.Controls.Add(this.labelControl2);
            this.layoutControl1.Controls.Add(this.labelControl1);
            this.layoutControl1.Controls.Add(this.labelControl79);
            this.layoutControl1.Controls.Add(this.teRefundPayeePayerBankPayeeAccount);
            this.layoutControl1.Controls.Add(this.teRefundPayeePayerBankAccountNumber);
            this.layoutControl1.Controls.Add(this.teRefundPayeePayerOKTMO);
            this.layoutControl1.Controls.Add(this.teRefundPayeePayerKBK);
            this.layoutControl1.Controls.Add(this.teRefundPayeePayerName);
            this.layoutControl1.Controls.Add(this.teRefundPayeePayerIdentifier);
            this.layoutControl1.Controls.Add(this.dtRefundBasisDocDate);
            this.layoutControl1.Controls.Add(this.teRefundBasisDocNumber);
            this.layoutControl1.Controls.Add(this.acRefundBasisDocKind);
            this.layoutControl1.Controls.Add(this.teRefundApplicationPurpose);
            this.layoutControl1.Controls.Add(this.teMoney);
            this.layoutControl1.Controls.Add(this.dtRefundApplicationAppDate);
            this.layoutControl1.Controls.Add(this.teRefundApplicationPaymentIdentificationDataTypeSystemIdentifier);
            this.layoutControl1.Controls.Add(this.teRefundApplicationAppNum);
            this.layoutControl1.Controls.Add(this.teRefundPayerUBP);
            this.layoutControl1.Controls.Add(this.teRefundPayerOGRN);
            this.layoutControl1.Controls.Add(this.teRefundPayerKPP);
            this.layoutControl1.Controls.Add(this.teRefundPayerINN);
            this.layoutControl1.Controls.Add(this.teRefundPayerName);
            this.layoutControl1.Controls.Add(this.teRefundId);
            this.layoutControl1.Controls.Add(this.cbBudgetLevel);
            this.layoutControl1.Controls.Add(this.dtRefundApplicationСashType);
            this.layoutControl1.Controls.Add(this.leKBK);
            this.layoutControl1.Controls.Add(this.leOKATO);
            this.layoutControl1.Controls.Add(this.teRefundPayeePayerBankBik);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(498, 332, 250, 350);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(719, 796);
            this.layoutControl1.TabIndex = 2;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // checkEdit1
            // 
            this.checkEdit1.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.viewModelBindingSource, "IsEnabled", true));
            this.checkEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.viewModelBindingSource, "IsCancelling", true));
            this.checkEdit1.Location = new System.Drawing.Point(217, 84);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Caption = "";
            this.checkEdit1.Size = new System.Drawing.Size(490, 19);
            this.checkEdit1.StyleController = this.layoutControl1;
            this.checkEdit1.TabIndex = 38;
            this.checkEdit1.CheckedChanged += new System.EventHandler(this.checkEdit1_CheckedChanged);
            // 
            // teRefundPayeePayerBankCorrespondentBankAccount
            // 
            this.teRefundPayeePayerBankCorrespondentBankAccount.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.viewModelBindingSource, "IsEnabled", true));
            this.teRefundPayeePayerBankCorrespondentBankAccount.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "RefundPayeePayerBankCorrespondentBankAccount", true));
            this.teRefundPayeePayerBankCorrespondentBankAccount.Location = new System.Drawing.Point(467, 513);
            this.teRefundPayeePayerBankCorrespondentBankAccount.Name = "teRefundPayeePayerBankCorrespondentBankAccount";
            this.teRefundPayeePayerBankCorrespondentBankAccount.Size = new System.Drawing.Size(228, 20);
            this.teRefundPayeePayerBankCorrespondentBankAccount.StyleController = this.layoutControl1;
            this.teRefundPayeePayerBankCorrespondentBankAccount.TabIndex = 40;
            // 
            // modelBindingSource
            // 
            this.modelBindingSource.DataSource = typeof(IS.DaldeNia.Core.Data.GISGMPRefund);
            // 
            // teRefundPayeePayerBankName
            // 
            this.teRefundPayeePayerBankName.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.viewModelBindingSource, "IsEnabled", true));
            this.teRefundPayeePayerBankName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "RefundPayeePayerBankName", true));
            this.teRefundPayeePayerBankName.Location = new System.Drawing.Point(183, 489);
            this.teRefundPayeePayerBankName.Name = "teRefundPayeePayerBankName";
            this.teRefundPayeePayerBankName.Size = new System.Drawing.Size(512, 20);
            this.teRefundPayeePayerBankName.StyleController = this.layoutControl1;
            this.teRefundPayeePayerBankName.TabIndex = 38;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic);
            this.labelControl2.Location = new System.Drawing.Point(402, 561);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(244, 39);
            this.labelControl2.StyleController = this.layoutControl1;
            this.labelControl2.TabIndex = 203;
            this.labelControl2.Text = "Заполняется в случае перечисления денежных \r\nсредств в бюджетную систему \r\nРоссийской Федерации.";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic);
            this.labelControl1.Location = new System.Drawing.Point(24, 561);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(374, 39);
            this.labelControl1.StyleController = this.layoutControl1;
            this.labelControl1.TabIndex = 202;
            this.labelControl1.Text = "Заполняется в случае, если получателем платежа является контрагент, \r\nсоответствующий лицевой счет которого \r\nоткрыт ТОФК или финансовой организацией";
            // 
            // labelControl79
            // 
            this.labelControl79.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic);
            this.labelControl79.Location = new System.Drawing.Point(24, 628);
            this.labelControl79.Name = "labelControl79";
            this.labelControl79.Size = new System.Drawing.Size(621, 26);
            this.labelControl79.StyleController = this.layoutControl1;
            this.labelControl79.TabIndex = 201;
            this.labelControl79.Text = "Заполняется только в случае, если документ исполняется внебанковской операцией на счета ТОФК, отличных от счета \r\nпо учету поступлений.";
            // 
            // teRefundPayeePayerBankPayeeAccount
            // 
            this.teRefundPayeePayerBankPayeeAccount.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "RefundPayeePayerBankPayeeAccount", true));
            this.teRefundPayeePayerBankPayeeAccount.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.viewModelBindingSource, "IsEnabled", true));
            this.teRefundPayeePayerBankPayeeAccount.Location = new System.Drawing.Point(183, 604);
            this.teRefundPayeePayerBankPayeeAccount.Name = "teRefundPayeePayerBankPayeeAccount";
            this.teRefundPayeePayerBankPayeeAccount.Size = new System.Drawing.Size(512, 20);
            this.teRefundPayeePayerBankPayeeAccount.StyleController = this.layoutControl1;
            this.teRefundPayeePayerBankPayeeAccount.TabIndex = 31;
            // 
            // teRefundPayeePayerBankAccountNumber
            // 
            this.teRefundPayeePayerBankAccountNumber.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.viewModelBindingSource, "IsEnabled", true));
            this.teRefundPayeePayerBankAccountNumber.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "RefundPayeePayerBankAccountNumber", true));
            this.teRefundPayeePayerBankAccountNumber.Location = new System.Drawing.Point(183, 465);
            this.teRefundPayeePayerBankAccountNumber.Name = "teRefundPayeePayerBankAccountNumber";
            this.teRefundPayeePayerBankAccountNumber.Size = new System.Drawing.Size(512, 20);
            this.teRefundPayeePayerBankAccountNumber.StyleController = this.layoutControl1;
            this.teRefundPayeePayerBankAccountNumber.TabIndex = 30;
            // 
            // teRefundPayeePayerOKTMO
            // 
            this.teRefundPayeePayerOKTMO.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "RefundPayeePayerOKTMO", true));
            this.teRefundPayeePayerOKTMO.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.viewModelBindingSource, "IsEnabled", true));
            this.teRefundPayeePayerOKTMO.Location = new System.Drawing.Point(444, 537);
            this.teRefundPayeePayerOKTMO.Name = "teRefundPayeePayerOKTMO";
            this.teRefundPayeePayerOKTMO.Size = new System.Drawing.Size(251, 20);
            this.teRefundPayeePayerOKTMO.StyleController = this.layoutControl1;
            this.teRefundPayeePayerOKTMO.TabIndex = 29;
            // 
            // teRefundPayeePayerKBK
            // 
            this.teRefundPayeePayerKBK.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "RefundPayeePayerKBK", true));
            this.teRefundPayeePayerKBK.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.viewModelBindingSource, "IsEnabled", true));
            this.teRefundPayeePayerKBK.Location = new System.Drawing.Point(183, 537);
            this.teRefundPayeePayerKBK.Name = "teRefundPayeePayerKBK";
            this.teRefundPayeePayerKBK.Size = new System.Drawing.Size(215, 20);
            this.teRefundPayeePayerKBK.StyleController = this.layoutControl1;
            this.teRefundPayeePayerKBK.TabIndex = 29;
            // 
            // teRefundPayeePayerName
            // 
            this.teRefundPayeePayerName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "RefundPayeePayerName", true));
            this.teRefundPayeePayerName.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.viewModelBindingSource, "IsEnabled", true));
            this.teRefundPayeePayerName.Location = new System.Drawing.Point(183, 441);
            this.teRefundPayeePayerName.Name = "teRefundPayeePayerName";
            this.teRefundPayeePayerName.Size = new System.Drawing.Size(512, 20);
            this.teRefundPayeePayerName.StyleController = this.layoutControl1;
            this.teRefundPayeePayerName.TabIndex = 28;
            // 
            // teRefundPayeePayerIdentifier
            // 
            this.teRefundPayeePayerIdentifier.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "RefundPayeePayerIdentifier", true));
            this.teRefundPayeePayerIdentifier.Enabled = false;
            this.teRefundPayeePayerIdentifier.Location = new System.Drawing.Point(183, 417);
            this.teRefundPayeePayerIdentifier.Name = "teRefundPayeePayerIdentifier";
            this.teRefundPayeePayerIdentifier.Size = new System.Drawing.Size(512, 20);
            this.teRefundPayeePayerIdentifier.StyleController = this.layoutControl1;
            this.teRefundPayeePayerIdentifier.TabIndex = 27;
            // 
            // dtRefundBasisDocDate
            // 
            this.dtRefundBasisDocDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "RefundBasisDocDate", true));
            this.dtRefundBasisDocDate.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.viewModelBindingSource, "IsEnabled", true));
            this.dtRefundBasisDocDate.EditValue = null;
            this.dtRefundBasisDocDate.Location = new System.Drawing.Point(387, 163);
            this.dtRefundBasisDocDate.Name = "dtRefundBasisDocDate";
            this.dtRefundBasisDocDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.dtRefundBasisDocDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtRefundBasisDocDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dtRefundBasisDocDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtRefundBasisDocDate.Properties.MinValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtRefundBasisDocDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtRefundBasisDocDate.Size = new System.Drawing.Size(152, 20);
            this.dtRefundBasisDocDate.StyleController = this.layoutControl1;
            this.dtRefundBasisDocDate.TabIndex = 44;
            // 
            // teRefundBasisDocNumber
            // 
            this.teRefundBasisDocNumber.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "RefundBasisDocNumber", true));
            this.teRefundBasisDocNumber.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.viewModelBindingSource, "IsEnabled", true));
            this.teRefundBasisDocNumber.Location = new System.Drawing.Point(106, 163);
            this.teRefundBasisDocNumber.Name = "teRefundBasisDocNumber";
            this.teRefundBasisDocNumber.Size = new System.Drawing.Size(246, 20);
            this.teRefundBasisDocNumber.StyleController = this.layoutControl1;
            this.teRefundBasisDocNumber.TabIndex = 26;
            // 
            // acRefundBasisDocKind
            // 
            this.acRefundBasisDocKind.AutoCompleteTypeCode = "RefundBasisDocKind";
            this.acRefundBasisDocKind.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "RefundBasisDocKind", true));
            this.acRefundBasisDocKind.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.viewModelBindingSource, "IsEnabled", true));
            this.acRefundBasisDocKind.Location = new System.Drawing.Point(106, 139);
            this.acRefundBasisDocKind.Name = "acRefundBasisDocKind";
            this.acRefundBasisDocKind.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.acRefundBasisDocKind.Properties.Sorted = true;
            this.acRefundBasisDocKind.Size = new System.Drawing.Size(589, 20);
            this.acRefundBasisDocKind.StyleController = this.layoutControl1;
            this.acRefundBasisDocKind.TabIndex = 25;
            // 
            // teRefundApplicationPurpose
            // 
            this.teRefundApplicationPurpose.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "RefundApplicationPurpose", true));
            this.teRefundApplicationPurpose.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.viewModelBindingSource, "IsEnabled", true));
            this.teRefundApplicationPurpose.Location = new System.Drawing.Point(249, 326);
            this.teRefundApplicationPurpose.Name = "teRefundApplicationPurpose";
            this.teRefundApplicationPurpose.Size = new System.Drawing.Size(446, 20);
            this.teRefundApplicationPurpose.StyleController = this.layoutControl1;
            this.teRefundApplicationPurpose.TabIndex = 24;
            // 
            // teMoney
            // 
            this.teMoney.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "Money", true));
            this.teMoney.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.viewModelBindingSource, "IsEnabled", true));
            this.teMoney.Location = new System.Drawing.Point(249, 350);
            this.teMoney.Name = "teMoney";
            this.teMoney.Properties.Mask.EditMask = "c";
            this.teMoney.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.teMoney.Size = new System.Drawing.Size(446, 20);
            this.teMoney.StyleController = this.layoutControl1;
            this.teMoney.TabIndex = 23;
            // 
            // dtRefundApplicationAppDate
            // 
            this.dtRefundApplicationAppDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "RefundApplicationAppDate", true));
            this.dtRefundApplicationAppDate.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.viewModelBindingSource, "IsEnabled", true));
            this.dtRefundApplicationAppDate.EditValue = null;
            this.dtRefundApplicationAppDate.Location = new System.Drawing.Point(427, 254);
            this.dtRefundApplicationAppDate.Name = "dtRefundApplicationAppDate";
            this.dtRefundApplicationAppDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.dtRefundApplicationAppDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtRefundApplicationAppDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dtRefundApplicationAppDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtRefundApplicationAppDate.Properties.MinValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtRefundApplicationAppDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtRefundApplicationAppDate.Size = new System.Drawing.Size(268, 20);
            this.dtRefundApplicationAppDate.StyleController = this.layoutControl1;
            this.dtRefundApplicationAppDate.TabIndex = 43;
            // 
            // teRefundApplicationPaymentIdentificationDataTypeSystemIdentifier
            // 
            this.teRefundApplicationPaymentIdentificationDataTypeSystemIdentifier.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "RefundApplicationPaymentIdentificationDataTypeSystemIdentifier", true));
            this.teRefundApplicationPaymentIdentificationDataTypeSystemIdentifier.Enabled = false;
            this.teRefundApplicationPaymentIdentificationDataTypeSystemIdentifier.Location = new System.Drawing.Point(249, 278);
            this.teRefundApplicationPaymentIdentificationDataTypeSystemIdentifier.Name = "teRefundApplicationPaymentIdentificationDataTypeSystemIdentifier";
            this.teRefundApplicationPaymentIdentificationDataTypeSystemIdentifier.Size = new System.Drawing.Size(446, 20);
            this.teRefundApplicationPaymentIdentificationDataTypeSystemIdentifier.StyleController = this.layoutControl1;
            this.teRefundApplicationPaymentIdentificationDataTypeSystemIdentifier.TabIndex = 22;
            // 
            // teRefundApplicationAppNum
            // 
            this.teRefundApplicationAppNum.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "RefundApplicationAppNum", true));
            this.teRefundApplicationAppNum.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.viewModelBindingSource, "IsEnabled", true));
            this.teRefundApplicationAppNum.Location = new System.Drawing.Point(427, 230);
            this.teRefundApplicationAppNum.Name = "teRefundApplicationAppNum";
            this.teRefundApplicationAppNum.Size = new System.Drawing.Size(268, 20);
            this.teRefundApplicationAppNum.StyleController = this.layoutControl1;
            this.teRefundApplicationAppNum.TabIndex = 21;
            // 
            // teRefundPayerUBP
            // 
            this.teRefundPayerUBP.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "RefundPayerUBP", true));
            this.teRefundPayerUBP.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.viewModelBindingSource, "IsEnabled", true));
            this.teRefundPayerUBP.Location = new System.Drawing.Point(119, 749);
            this.teRefundPayerUBP.Name = "teRefundPayerUBP";
            this.teRefundPayerUBP.Size = new System.Drawing.Size(576, 20);
            this.teRefundPayerUBP.StyleController = this.layoutControl1;
            this.teRefundPayerUBP.TabIndex = 20;
            // 
            // teRefundPayerOGRN
            // 
            this.teRefundPayerOGRN.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "RefundPayerOGRN", true));
            this.teRefundPayerOGRN.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.viewModelBindingSource, "IsEnabled", true));
            this.teRefundPayerOGRN.Location = new System.Drawing.Point(508, 725);
            this.teRefundPayerOGRN.Name = "teRefundPayerOGRN";
            this.teRefundPayerOGRN.Size = new System.Drawing.Size(187, 20);
            this.teRefundPayerOGRN.StyleController = this.layoutControl1;
            this.teRefundPayerOGRN.TabIndex = 21;
            // 
            // teRefundPayerKPP
            // 
            this.teRefundPayerKPP.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "RefundPayerKPP", true));
            this.teRefundPayerKPP.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.viewModelBindingSource, "IsEnabled", true));
            this.teRefundPayerKPP.Location = new System.Drawing.Point(299, 725);
            this.teRefundPayerKPP.Name = "teRefundPayerKPP";
            this.teRefundPayerKPP.Size = new System.Drawing.Size(173, 20);
            this.teRefundPayerKPP.StyleController = this.layoutControl1;
            this.teRefundPayerKPP.TabIndex = 20;
            // 
            // teRefundPayerINN
            // 
            this.teRefundPayerINN.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "RefundPayerINN", true));
            this.teRefundPayerINN.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.viewModelBindingSource, "IsEnabled", true));
            this.teRefundPayerINN.Location = new System.Drawing.Point(119, 725);
            this.teRefundPayerINN.Name = "teRefundPayerINN";
            this.teRefundPayerINN.Size = new System.Drawing.Size(150, 20);
            this.teRefundPayerINN.StyleController = this.layoutControl1;
            this.teRefundPayerINN.TabIndex = 19;
            // 
            // teRefundPayerName
            // 
            this.teRefundPayerName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "RefundPayerName", true));
            this.teRefundPayerName.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.viewModelBindingSource, "IsEnabled", true));
            this.teRefundPayerName.Location = new System.Drawing.Point(119, 701);
            this.teRefundPayerName.Name = "teRefundPayerName";
            this.teRefundPayerName.Size = new System.Drawing.Size(576, 20);
            this.teRefundPayerName.StyleController = this.layoutControl1;
            this.teRefundPayerName.TabIndex = 18;
            // 
            // teRefundId
            // 
            this.teRefundId.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "RefundId", true));
            this.teRefundId.Enabled = false;
            this.teRefundId.Location = new System.Drawing.Point(217, 12);
            this.teRefundId.Name = "teRefundId";
            this.teRefundId.Size = new System.Drawing.Size(490, 20);
            this.teRefundId.StyleController = this.layoutControl1;
            this.teRefundId.TabIndex = 5;
            // 
            // cbBudgetLevel
            // 
            this.cbBudgetLevel.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "BudgetLevel", true));
            this.cbBudgetLevel.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.viewModelBindingSource, "IsEnabled", true));
            this.cbBudgetLevel.Location = new System.Drawing.Point(217, 36);
            this.cbBudgetLevel.Name = "cbBudgetLevel";
            this.cbBudgetLevel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbBudgetLevel.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Уровень бюджета", 56, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
            this.cbBudgetLevel.Properties.DataSource = this.budgetLevelBindingSource;
            this.cbBudgetLevel.Properties.DisplayMember = "Name";
            this.cbBudgetLevel.Properties.NullText = "";
            this.cbBudgetLevel.Properties.PopupSizeable = false;
            this.cbBudgetLevel.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.cbBudgetLevel.Properties.ValueMember = "Code";
            this.cbBudgetLevel.Size = new System.Drawing.Size(490, 20);
            this.cbBudgetLevel.StyleController = this.layoutControl1;
            this.cbBudgetLevel.TabIndex = 14;
            // 
            // budgetLevelBindingSource
            // 
            this.budgetLevelBindingSource.DataSource = typeof(IS.DaldeNia.Core.Data.Consts.GISSGMPRefundHelper.BudgetLevel);
            // 
            // dtRefundApplicationСashType
            // 
            this.dtRefundApplicationСashType.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "RefundApplicationСashType", true));
            this.dtRefundApplicationСashType.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.viewModelBindingSource, "IsEnabled", true));
            this.dtRefundApplicationСashType.Location = new System.Drawing.Point(249, 302);
            this.dtRefundApplicationСashType.Name = "dtRefundApplicationСashType";
            this.dtRefundApplicationСashType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtRefundApplicationСashType.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Вид средств для осуществления возврата")});
            this.dtRefundApplicationСashType.Properties.DataSource = this.cashTypeBindingSource;
            this.dtRefundApplicationСashType.Properties.DisplayMember = "Name";
            this.dtRefundApplicationСashType.Properties.NullText = "";
            this.dtRefundApplicationСashType.Properties.PopupSizeable = false;
            this.dtRefundApplicationСashType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.dtRefundApplicationСashType.Properties.ValueMember = "Code";
            this.dtRefundApplicationСashType.Size = new System.Drawing.Size(446, 20);
            this.dtRefundApplicationСashType.StyleController = this.layoutControl1;
            this.dtRefundApplicationСashType.TabIndex = 15;
            // 
            // cashTypeBindingSource
            // 
            this.cashTypeBindingSource.DataSource = typeof(IS.DaldeNia.Core.Data.Consts.GISSGMPRefundHelper.CashType);
            // 
            // leKBK
            // 
            this.leKBK.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "KBK", true));
            this.leKBK.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.viewModelBindingSource, "IsEnabled", true));
            this.leKBK.Location = new System.Drawing.Point(217, 60);
            this.leKBK.Name = "leKBK";
            this.leKBK.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.leKBK.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Code", "Code"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("PaymentGroupName", "PaymentGroupName")});
            this.leKBK.Properties.DataSource = this.kbkBindingSource;
            this.leKBK.Properties.DisplayMember = "Code";
            this.leKBK.Properties.NullText = "";
            this.leKBK.Properties.ShowHeader = false;
            this.leKBK.Properties.ValueMember = "Code";
            this.leKBK.Size = new System.Drawing.Size(222, 20);
            this.leKBK.StyleController = this.layoutControl1;
            this.leKBK.TabIndex = 10;
            // 
            // kbkBindingSource
            // 
            this.kbkBindingSource.DataSource = typeof(IS.DaldeNia.Platform.Core.Data.KBK);
            // 
            // leOKATO
            // 
            this.leOKATO.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "OKATO", true));
            this.leOKATO.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.viewModelBindingSource, "IsEnabled", true));
            this.leOKATO.Location = new System.Drawing.Point(485, 60);
            this.leOKATO.Name = "leOKATO";
            this.leOKATO.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.leOKATO.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Code", "Code"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Note", "Note")});
            this.leOKATO.Properties.DataSource = this.okatoBindingSource;
            this.leOKATO.Properties.DisplayMember = "Code";
            this.leOKATO.Properties.NullText = "";
            this.leOKATO.Properties.ShowHeader = false;
            this.leOKATO.Properties.ValueMember = "Code";
            this.leOKATO.Size = new System.Drawing.Size(222, 20);
            this.leOKATO.StyleController = this.layoutControl1;
            this.leOKATO.TabIndex = 11;
            // 
            // okatoBindingSource
            // 
            this.okatoBindingSource.DataSource = typeof(IS.DaldeNia.Platform.Core.Data.OKATO);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.lcKBK,
            this.lcOKATO,
            this.layoutControlGroup3,
            this.layoutControlGroup5,
            this.layoutControlGroup2,
            this.layoutControlGroup4,
            this.layoutControlItem31});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(719, 796);
            this.layoutControlGroup1.Text = "Root";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.teRefundId;
            this.layoutControlItem1.CustomizationFormText = "Уникальный  идентификатор возврата";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(699, 24);
            this.layoutControlItem1.Text = "Уникальный  идентификатор возврата";
            this.layoutControlItem1.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(200, 13);
            this.layoutControlItem1.TextToControlDistance = 5;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.cbBudgetLevel;
            this.layoutControlItem2.CustomizationFormText = "Уровень бюджета";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(699, 24);
            this.layoutControlItem2.Text = "Уровень бюджета";
            this.layoutControlItem2.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(200, 13);
            this.layoutControlItem2.TextToControlDistance = 5;
            // 
            // lcKBK
            // 
            this.lcKBK.Control = this.leKBK;
            this.lcKBK.CustomizationFormText = "КБК";
            this.lcKBK.Location = new System.Drawing.Point(0, 48);
            this.lcKBK.Name = "lcKBK";
            this.lcKBK.Size = new System.Drawing.Size(431, 24);
            this.lcKBK.Text = "КБК";
            this.lcKBK.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lcKBK.TextSize = new System.Drawing.Size(200, 13);
            this.lcKBK.TextToControlDistance = 5;
            // 
            // lcOKATO
            // 
            this.lcOKATO.Control = this.leOKATO;
            this.lcOKATO.CustomizationFormText = "ОКТМО";
            this.lcOKATO.Location = new System.Drawing.Point(431, 48);
            this.lcOKATO.Name = "lcOKATO";
            this.lcOKATO.Size = new System.Drawing.Size(268, 24);
            this.lcOKATO.Text = "ОКТМО";
            this.lcOKATO.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lcOKATO.TextSize = new System.Drawing.Size(37, 13);
            this.lcOKATO.TextToControlDistance = 5;
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.CustomizationFormText = "Данные заявки на возврат";
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem10,
            this.layoutControlItem11,
            this.layoutControlItem12,
            this.layoutControlItem13,
            this.layoutControlItem14,
            this.layoutControlItem15});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 187);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Size = new System.Drawing.Size(699, 187);
            this.layoutControlGroup3.Text = "Данные заявки на возврат";
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.teRefundApplicationAppNum;
            this.layoutControlItem10.CustomizationFormText = "Номер, присвоенный организацией, формирующей Заявку на возврат в ТОФК";
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(675, 24);
            this.layoutControlItem10.Text = "Номер, присвоенный организацией, формирующей Заявку на возврат в ТОФК";
            this.layoutControlItem10.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem10.TextSize = new System.Drawing.Size(398, 13);
            this.layoutControlItem10.TextToControlDistance = 5;
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.teRefundApplicationPaymentIdentificationDataTypeSystemIdentifier;
            this.layoutControlItem11.CustomizationFormText = "Уникальный идентификатор платежа ";
            this.layoutControlItem11.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(675, 24);
            this.layoutControlItem11.Text = "Уникальный идентификатор платежа ";
            this.layoutControlItem11.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem11.TextSize = new System.Drawing.Size(220, 13);
            this.layoutControlItem11.TextToControlDistance = 5;
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.dtRefundApplicationAppDate;
            this.layoutControlItem12.CustomizationFormText = "Дата, на которую сформирована Заявка на возврат в ТОФК";
            this.layoutControlItem12.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(675, 24);
            this.layoutControlItem12.Text = "Дата, на которую сформирована Заявка на возврат в ТОФК";
            this.layoutControlItem12.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem12.TextSize = new System.Drawing.Size(398, 13);
            this.layoutControlItem12.TextToControlDistance = 5;
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.dtRefundApplicationСashType;
            this.layoutControlItem13.CustomizationFormText = "Вид средств для осуществления возврата";
            this.layoutControlItem13.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(675, 24);
            this.layoutControlItem13.Text = "Вид средств для осуществления возврата";
            this.layoutControlItem13.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem13.TextSize = new System.Drawing.Size(220, 13);
            this.layoutControlItem13.TextToControlDistance = 5;
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.teMoney;
            this.layoutControlItem14.CustomizationFormText = "Сумма возврата";
            this.layoutControlItem14.Location = new System.Drawing.Point(0, 120);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Size = new System.Drawing.Size(675, 24);
            this.layoutControlItem14.Text = "Сумма возврата";
            this.layoutControlItem14.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem14.TextSize = new System.Drawing.Size(220, 13);
            this.layoutControlItem14.TextToControlDistance = 5;
            // 
            // layoutControlItem15
            // 
            this.layoutControlItem15.Control = this.teRefundApplicationPurpose;
            this.layoutControlItem15.CustomizationFormText = "Назначение платежа";
            this.layoutControlItem15.Location = new System.Drawing.Point(0, 96);
            this.layoutControlItem15.Name = "layoutControlItem15";
            this.layoutControlItem15.Size = new System.Drawing.Size(675, 24);
            this.layoutControlItem15.Text = "Назначение платежа";
            this.layoutControlItem15.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem15.TextSize = new System.Drawing.Size(220, 13);
            this.layoutControlItem15.TextToControlDistance = 5;
            // 
            // layoutControlGroup5
            // 
            this.layoutControlGroup5.CustomizationFormText = "Сведения о получателе денежных средств";
            this.layoutControlGroup5.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem19,
            this.layoutControlItem20,
            this.layoutControlItem21,
            this.layoutControlItem22,
            this.layoutControlItem24,
            this.layoutControlItem25,
            this.layoutControlItem26,
            this.layoutControlItem27,
            this.layoutControlItem23,
            this.layoutControlItem28,
            this.layoutControlItem29,
            this.layoutControlItem30});
            this.layoutControlGroup5.Location = new System.Drawing.Point(0, 374);
            this.layoutControlGroup5.Name = "layoutControlGroup5";
            this.layoutControlGroup5.Size = new System.Drawing.Size(699, 284);
            this.layoutControlGroup5.Text = "Сведения о получателе денежных средств";
            // 
            // layoutControlItem19
            // 
            this.layoutControlItem19.Control = this.teRefundPayeePayerIdentifier;
            this.layoutControlItem19.CustomizationFormText = "Идентификатор плательщика";
            this.layoutControlItem19.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem19.Name = "layoutControlItem19";
            this.layoutControlItem19.Size = new System.Drawing.Size(675, 24);
            this.layoutControlItem19.Text = "Идентификатор плательщика";
            this.layoutControlItem19.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem19.TextSize = new System.Drawing.Size(154, 13);
            this.layoutControlItem19.TextToControlDistance = 5;
            // 
            // layoutControlItem20
            // 
            this.layoutControlItem20.Control = this.teRefundPayeePayerName;
            this.layoutControlItem20.CustomizationFormText = "Наименование получателя";
            this.layoutControlItem20.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem20.Name = "layoutControlItem20";
            this.layoutControlItem20.Size = new System.Drawing.Size(675, 24);
            this.layoutControlItem20.Text = "Наименование получателя";
            this.layoutControlItem20.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem20.TextSize = new System.Drawing.Size(154, 13);
            this.layoutControlItem20.TextToControlDistance = 5;
            // 
            // layoutControlItem21
            // 
            this.layoutControlItem21.Control = this.teRefundPayeePayerKBK;
            this.layoutControlItem21.CustomizationFormText = "КБК";
            this.layoutControlItem21.Location = new System.Drawing.Point(0, 120);
            this.layoutControlItem21.Name = "layoutControlItem21";
            this.layoutControlItem21.Size = new System.Drawing.Size(378, 24);
            this.layoutControlItem21.Text = "КБК";
            this.layoutControlItem21.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem21.TextSize = new System.Drawing.Size(154, 13);
            this.layoutControlItem21.TextToControlDistance = 5;
            // 
            // layoutControlItem22
            // 
            this.layoutControlItem22.Control = this.teRefundPayeePayerOKTMO;
            this.layoutControlItem22.CustomizationFormText = "ОКТМО";
            this.layoutControlItem22.Location = new System.Drawing.Point(378, 120);
            this.layoutControlItem22.Name = "layoutControlItem22";
            this.layoutControlItem22.Size = new System.Drawing.Size(297, 24);
            this.layoutControlItem22.Text = "ОКТМО";
            this.layoutControlItem22.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem22.TextSize = new System.Drawing.Size(37, 13);
            this.layoutControlItem22.TextToControlDistance = 5;
            // 
            // layoutControlItem24
            // 
            this.layoutControlItem24.Control = this.teRefundPayeePayerBankPayeeAccount;
            this.layoutControlItem24.CustomizationFormText = "Номер лицевого счета";
            this.layoutControlItem24.Location = new System.Drawing.Point(0, 187);
            this.layoutControlItem24.Name = "layoutControlItem24";
            this.layoutControlItem24.Size = new System.Drawing.Size(675, 24);
            this.layoutControlItem24.Text = "Номер лицевого счета";
            this.layoutControlItem24.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem24.TextSize = new System.Drawing.Size(154, 13);
            this.layoutControlItem24.TextToControlDistance = 5;
            // 
            // layoutControlItem25
            // 
            this.layoutControlItem25.Control = this.labelControl79;
            this.layoutControlItem25.CustomizationFormText = "layoutControlItem25";
            this.layoutControlItem25.Location = new System.Drawing.Point(0, 211);
            this.layoutControlItem25.Name = "layoutControlItem25";
            this.layoutControlItem25.Size = new System.Drawing.Size(675, 30);
            this.layoutControlItem25.Text = "layoutControlItem25";
            this.layoutControlItem25.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem25.TextToControlDistance = 0;
            this.layoutControlItem25.TextVisible = false;
            // 
            // layoutControlItem26
            // 
            this.layoutControlItem26.Control = this.labelControl1;
            this.layoutControlItem26.CustomizationFormText = "layoutControlItem26";
            this.layoutControlItem26.Location = new System.Drawing.Point(0, 144);
            this.layoutControlItem26.Name = "layoutControlItem26";
            this.layoutControlItem26.Size = new System.Drawing.Size(378, 43);
            this.layoutControlItem26.Text = "layoutControlItem26";
            this.layoutControlItem26.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem26.TextToControlDistance = 0;
            this.layoutControlItem26.TextVisible = false;
            // 
            // layoutControlItem27
            // 
            this.layoutControlItem27.Control = this.labelControl2;
            this.layoutControlItem27.CustomizationFormText = "layoutControlItem27";
            this.layoutControlItem27.Location = new System.Drawing.Point(378, 144);
            this.layoutControlItem27.Name = "layoutControlItem27";
            this.layoutControlItem27.Size = new System.Drawing.Size(297, 43);
            this.layoutControlItem27.Text = "layoutControlItem27";
            this.layoutControlItem27.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem27.TextToControlDistance = 0;
            this.layoutControlItem27.TextVisible = false;
            // 
            // layoutControlItem23
            // 
            this.layoutControlItem23.Control = this.teRefundPayeePayerBankAccountNumber;
            this.layoutControlItem23.CustomizationFormText = "Номер банковского счета";
            this.layoutControlItem23.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem23.Name = "layoutControlItem23";
            this.layoutControlItem23.Size = new System.Drawing.Size(675, 24);
            this.layoutControlItem23.Text = "Номер банковского счета";
            this.layoutControlItem23.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem23.TextSize = new System.Drawing.Size(154, 13);
            this.layoutControlItem23.TextToControlDistance = 5;
            // 
            // layoutControlItem28
            // 
            this.layoutControlItem28.Control = this.teRefundPayeePayerBankName;
            this.layoutControlItem28.CustomizationFormText = "layoutControlItem28";
            this.layoutControlItem28.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItem28.Name = "layoutControlItem28";
            this.layoutControlItem28.Size = new System.Drawing.Size(675, 24);
            this.layoutControlItem28.Text = "Наименование банка";
            this.layoutControlItem28.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem28.TextSize = new System.Drawing.Size(154, 13);
            this.layoutControlItem28.TextToControlDistance = 5;
            // 
            // layoutControlItem29
            // 
            this.layoutControlItem29.Control = this.teRefundPayeePayerBankBik;
            this.layoutControlItem29.CustomizationFormText = "БИК Банка";
            this.layoutControlItem29.Location = new System.Drawing.Point(0, 96);
            this.layoutControlItem29.Name = "layoutControlItem29";
            this.layoutControlItem29.Size = new System.Drawing.Size(344, 24);
            this.layoutControlItem29.Text = "БИК Банка";
            this.layoutControlItem29.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem29.TextSize = new System.Drawing.Size(154, 20);
            this.layoutControlItem29.TextToControlDistance = 5;
            // 
            // layoutControlItem30
            // 
            this.layoutControlItem30.Control = this.teRefundPayeePayerBankCorrespondentBankAccount;
            this.layoutControlItem30.CustomizationFormText = "Номер коор. счета";
            this.layoutControlItem30.Location = new System.Drawing.Point(344, 96);
            this.layoutControlItem30.Name = "layoutControlItem30";
            this.layoutControlItem30.Size = new System.Drawing.Size(331, 24);
            this.layoutControlItem30.Text = "Номер коор. счета";
            this.layoutControlItem30.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem30.TextSize = new System.Drawing.Size(94, 13);
            this.layoutControlItem30.TextToControlDistance = 5;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "Сведения об организации, осуществляющей возврат денежных средств";
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem5,
            this.layoutControlItem6,
            this.layoutControlItem7,
            this.layoutControlItem8,
            this.layoutControlItem9});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 658);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(699, 118);
            this.layoutControlGroup2.Text = "Сведения об организации, осуществляющей возврат денежных средств";
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.teRefundPayerName;
            this.layoutControlItem5.CustomizationFormText = "Наименование";
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(675, 24);
            this.layoutControlItem5.Text = "Наименование";
            this.layoutControlItem5.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem5.TextSize = new System.Drawing.Size(90, 13);
            this.layoutControlItem5.TextToControlDistance = 5;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.teRefundPayerINN;
            this.layoutControlItem6.CustomizationFormText = "ИНН";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(249, 24);
            this.layoutControlItem6.Text = "ИНН";
            this.layoutControlItem6.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem6.TextSize = new System.Drawing.Size(90, 13);
            this.layoutControlItem6.TextToControlDistance = 5;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.teRefundPayerKPP;
            this.layoutControlItem7.CustomizationFormText = "КПП";
            this.layoutControlItem7.Location = new System.Drawing.Point(249, 24);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(203, 24);
            this.layoutControlItem7.Text = "КПП";
            this.layoutControlItem7.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem7.TextSize = new System.Drawing.Size(21, 13);
            this.layoutControlItem7.TextToControlDistance = 5;
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.teRefundPayerOGRN;
            this.layoutControlItem8.CustomizationFormText = "ОГРН";
            this.layoutControlItem8.Location = new System.Drawing.Point(452, 24);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(223, 24);
            this.layoutControlItem8.Text = "ОГРН";
            this.layoutControlItem8.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem8.TextSize = new System.Drawing.Size(27, 13);
            this.layoutControlItem8.TextToControlDistance = 5;
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.teRefundPayerUBP;
            this.layoutControlItem9.CustomizationFormText = "Код организации";
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(675, 27);
            this.layoutControlItem9.Text = "Код организации";
            this.layoutControlItem9.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem9.TextSize = new System.Drawing.Size(90, 13);
            this.layoutControlItem9.TextToControlDistance = 5;
            // 
            // layoutControlGroup4
            // 
            this.layoutControlGroup4.CustomizationFormText = "Реквизиты документа-основания для осуществления возврата";
            this.layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem16,
            this.layoutControlItem18,
            this.layoutControlItem17,
            this.emptySpaceItem2});
            this.layoutControlGroup4.Location = new System.Drawing.Point(0, 96);
            this.layoutControlGroup4.Name = "layoutControlGroup4";
            this.layoutControlGroup4.Size = new System.Drawing.Size(699, 91);
            this.layoutControlGroup4.Text = "Реквизиты документа-основания для осуществления возврата";
            // 
            // layoutControlItem16
            // 
            this.layoutControlItem16.Control = this.acRefundBasisDocKind;
            this.layoutControlItem16.CustomizationFormText = "Вид документа";
            this.layoutControlItem16.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Size = new System.Drawing.Size(675, 24);
            this.layoutControlItem16.Text = "Вид документа";
            this.layoutControlItem16.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem16.TextSize = new System.Drawing.Size(77, 13);
            this.layoutControlItem16.TextToControlDistance = 5;
            // 
            // layoutControlItem18
            // 
            this.layoutControlItem18.Control = this.dtRefundBasisDocDate;
            this.layoutControlItem18.CustomizationFormText = "Дата";
            this.layoutControlItem18.Location = new System.Drawing.Point(332, 24);
            this.layoutControlItem18.Name = "layoutControlItem18";
            this.layoutControlItem18.Size = new System.Drawing.Size(187, 24);
            this.layoutControlItem18.Text = "Дата";
            this.layoutControlItem18.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem18.TextSize = new System.Drawing.Size(26, 13);
            this.layoutControlItem18.TextToControlDistance = 5;
            // 
            // layoutControlItem17
            // 
            this.layoutControlItem17.Control = this.teRefundBasisDocNumber;
            this.layoutControlItem17.CustomizationFormText = "Номер";
            this.layoutControlItem17.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem17.Name = "layoutControlItem17";
            this.layoutControlItem17.Size = new System.Drawing.Size(332, 24);
            this.layoutControlItem17.Text = "Номер";
            this.layoutControlItem17.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem17.TextSize = new System.Drawing.Size(77, 13);
            this.layoutControlItem17.TextToControlDistance = 5;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(519, 24);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(156, 24);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem31
            // 
            this.layoutControlItem31.Control = this.checkEdit1;
            this.layoutControlItem31.CustomizationFormText = "Аннулировано";
            this.layoutControlItem31.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItem31.Name = "layoutControlItem31";
            this.layoutControlItem31.Size = new System.Drawing.Size(699, 24);
            this.layoutControlItem31.Text = "Аннулировано";
            this.layoutControlItem31.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem31.TextSize = new System.Drawing.Size(200, 20);
            this.layoutControlItem31.TextToControlDistance = 5;
            // 
            // edButton
            // 
            this.edButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.edButton.Location = new System.Drawing.Point(0, 787);
            this.edButton.MaximumSize = new System.Drawing.Size(20000, 36);
            this.edButton.MinimumSize = new System.Drawing.Size(0, 36);
            this.edButton.Name = "edButton";
            this.edButton.Size = new System.Drawing.Size(719, 36);
            this.edButton.TabIndex = 36;
            // 
            // cbSend
            // 
            this.cbSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbSend.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.viewModelBindingSource, "IsSendGisGmp", true));
            this.cbSend.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.viewModelBindingSource, "IsEnabled", true));
            this.cbSend.Location = new System.Drawing.Point(9, 796);
            this.cbSend.Name = "cbSend";
            this.cbSend.Properties.Caption = "Отправить в ГИС ГМП";
            this.cbSend.Size = new System.Drawing.Size(165, 19);
            this.cbSend.StyleController = this.layoutControl1;
            this.cbSend.TabIndex = 37;
            // 
            // teRefundPayeePayerBankBik
            // 
            this.teRefundPayeePayerBankBik.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.viewModelBindingSource, "IsEnabled", true));
            this.teRefundPayeePayerBankBik.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "RefundPayeePayerBankBik", true));
            this.teRefundPayeePayerBankBik.Location = new System.Drawing.Point(183, 513);
            this.teRefundPayeePayerBankBik.Name = "teRefundPayeePayerBankBik";
            this.teRefundPayeePayerBankBik.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.teRefundPayeePayerBankBik.Size = new System.Drawing.Size(181, 20);
            this.teRefundPayeePayerBankBik.StyleController = this.layoutControl1;
            this.teRefundPayeePayerBankBik.TabIndex = 39;
            // 
            // GISGMPRefundEditWinForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(719, 823);
            this.Controls.Add(this.cbSend);
            this.Controls.Add(this.edButton);
            this.Controls.Add(this.layoutControl1);
            this.Name = "GISGMPRefundEditWinForm";
            this.Text = "Возврат";
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewModelBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRefundPayeePayerBankCorrespondentBankAccount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.modelBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRefundPayeePayerBankName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRefundPayeePayerBankPayeeAccount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRefundPayeePayerBankAccountNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRefundPayeePayerOKTMO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRefundPayeePayerKBK.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRefundPayeePayerName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRefundPayeePayerIdentifier.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtRefundBasisDocDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtRefundBasisDocDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRefundBasisDocNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.acRefundBasisDocKind.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRefundApplicationPurpose.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teMoney.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtRefundApplicationAppDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtRefundApplicationAppDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRefundApplicationPaymentIdentificationDataTypeSystemIdentifier.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRefundApplicationAppNum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRefundPayerUBP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRefundPayerOGRN.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRefundPayerKPP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRefundPayerINN.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRefundPayerName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRefundId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbBudgetLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.budgetLevelBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtRefundApplicationСashType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cashTypeBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leKBK.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kbkBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leOKATO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.okatoBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcKBK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOKATO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem31)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSend.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRefundPayeePayerBankBik.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.TextEdit teRefundId;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private System.Windows.Forms.BindingSource modelBindingSource;
        private DevExpress.XtraLayout.LayoutControlItem lcKBK;
        private DevExpress.XtraLayout.LayoutControlItem lcOKATO;
        private DevExpress.XtraEditors.TextEdit teRefundPayerKPP;
        private DevExpress.XtraEditors.TextEdit teRefundPayerINN;
        private DevExpress.XtraEditors.TextEdit teRefundPayerName;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraEditors.TextEdit teRefundPayerOGRN;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraEditors.TextEdit teRefundPayerUBP;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraEditors.TextEdit teRefundApplicationPaymentIdentificationDataTypeSystemIdentifier;
        private DevExpress.XtraEditors.TextEdit teRefundApplicationAppNum;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private IS.DaldeNia.UI.Common.WinControls.CurrentDateEdit dtRefundApplicationAppDate;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraEditors.TextEdit teRefundApplicationPurpose;
        private DevExpress.XtraEditors.TextEdit teMoney;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private DevExpress.XtraEditors.TextEdit teRefundPayeePayerOKTMO;
        private DevExpress.XtraEditors.TextEdit teRefundPayeePayerKBK;
        private DevExpress.XtraEditors.TextEdit teRefundPayeePayerName;
        private DevExpress.XtraEditors.TextEdit teRefundPayeePayerIdentifier;
        private IS.DaldeNia.UI.Common.WinControls.CurrentDateEdit dtRefundBasisDocDate;
        private DevExpress.XtraEditors.TextEdit teRefundBasisDocNumber;
        private IS.DaldeNia.UI.Common.WinControls.AutoCompleteEdit acRefundBasisDocKind;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
        private DevExpress.XtraEditors.TextEdit teRefundPayeePayerBankPayeeAccount;
        private DevExpress.XtraEditors.TextEdit teRefundPayeePayerBankAccountNumber;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem23;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem24;
        private System.Windows.Forms.BindingSource budgetLevelBindingSource;
        private DevExpress.XtraEditors.LookUpEdit cbBudgetLevel;
        private System.Windows.Forms.BindingSource cashTypeBindingSource;
        private DevExpress.XtraEditors.LookUpEdit dtRefundApplicationСashType;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl79;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem25;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem26;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem27;
        private System.Windows.Forms.BindingSource viewModelBindingSource;
        private IS.DaldeNia.UI.Common.WinControls.EditFormButtonsControl edButton;
        private DevExpress.XtraEditors.CheckEdit cbSend;
        private DevExpress.XtraEditors.TextEdit teRefundPayeePayerBankName;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem28;
        private DevExpress.XtraEditors.TextEdit teRefundPayeePayerBankCorrespondentBankAccount;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem29;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem30;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem31;
        private DevExpress.XtraEditors.LookUpEdit leKBK;
        private DevExpress.XtraEditors.LookUpEdit leOKATO;
        private System.Windows.Forms.BindingSource kbkBindingSource;
        private System.Windows.Forms.BindingSource okatoBindingSource;
        private DevExpress.XtraEditors.ComboBoxEdit teRefundPayeePayerBankBik;
    }
}
