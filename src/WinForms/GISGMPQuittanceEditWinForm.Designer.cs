namespace IS.DaldeNia.UI.GISGMP.WinForms
{
    partial class GISGMPQuittanceEditWinForm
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
            this.editFormButtonsControl1 = new IS.DaldeNia.UI.Common.WinControls.EditFormButtonsControl();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.standaloneBarDockControl1 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.ceOnlyNotQuttance = new DevExpress.XtraEditors.CheckEdit();
            this.viewModelBindingSource = new System.Windows.Forms.BindingSource();
            this.dtLookIdentityDocumentType = new IS.DaldeNia.UI.Common.WinControls.DataLookUpEdit();
            this.IdentityDocumentTypeBindingSource = new System.Windows.Forms.BindingSource();
            this.edIdentityDocumentNumber = new IS.DaldeNia.UI.Common.WinControls.DataTextEdit();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            this.gcData = new IS.DaldeNia.UI.Common.WinControls.DataGridControl();
            this.paymnetBindingSource = new System.Windows.Forms.BindingSource();
            this.dataGridView1 = new IS.DaldeNia.UI.Common.WinControls.DataGridView();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentTypeSupplierBillID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentTypeApplicationID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentTypeNarrative = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentTypeAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentTypePaymentDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentTypePayerIdentifier = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentTypePayerPA = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentTypePayeeBankAccBIK = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentTypePayeeBankAccAccountNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRecipientServicesIdentifierField = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colChangeStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPayeeINN = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPayeeKPP = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKBK = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOKATO = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVersion = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIdentityName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.textEdit1 = new DevExpress.XtraEditors.TextEdit();
            this.chargeBindingSource = new System.Windows.Forms.BindingSource();
            this.textEdit12 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit11 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit3 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit8 = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.simpleLabelItem1 = new DevExpress.XtraLayout.SimpleLabelItem();
            this.simpleLabelItem3 = new DevExpress.XtraLayout.SimpleLabelItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.liSearchNumberIdentity = new DevExpress.XtraLayout.LayoutControlItem();
            this.liIdentityDocumentType = new DevExpress.XtraLayout.LayoutControlItem();
            this.liOnlyNotQuittance = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.simpleLabelItem2 = new DevExpress.XtraLayout.SimpleLabelItem();
            this.bmPayment = new IS.DaldeNia.UI.Common.WinControls.DataBarManager();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barDockControl5 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl6 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl7 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl8 = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceOnlyNotQuttance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewModelBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtLookIdentityDocumentType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IdentityDocumentTypeBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edIdentityDocumentNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paymnetBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chargeBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit12.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit11.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liSearchNumberIdentity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liIdentityDocumentType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liOnlyNotQuittance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bmPayment)).BeginInit();
            this.SuspendLayout();
            // 
            // editFormButtonsControl1
            // 
            this.editFormButtonsControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.editFormButtonsControl1.Location = new System.Drawing.Point(0, 462);
            this.editFormButtonsControl1.MaximumSize = new System.Drawing.Size(20000, 36);
            this.editFormButtonsControl1.MinimumSize = new System.Drawing.Size(0, 36);
            this.editFormButtonsControl1.Name = "editFormButtonsControl1";
            this.editFormButtonsControl1.Size = new System.Drawing.Size(1223, 36);
            this.editFormButtonsControl1.TabIndex = 0;
            // 
            // layoutControl1
            // 
            this.layoutControl1.Appearance.ControlDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(31)))), ((int)(((byte)(53)))));
            this.layoutControl1.Appearance.ControlDisabled.Options.UseForeColor = true;
            this.layoutControl1.Appearance.DisabledLayoutItem.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(31)))), ((int)(((byte)(53)))));
            this.layoutControl1.Appearance.DisabledLayoutItem.Options.UseForeColor = true;
            this.layoutControl1.Controls.Add(this.standaloneBarDockControl1);
            this.layoutControl1.Controls.Add(this.ceOnlyNotQuttance);
            this.layoutControl1.Controls.Add(this.dtLookIdentityDocumentType);
            this.layoutControl1.Controls.Add(this.edIdentityDocumentNumber);
            this.layoutControl1.Controls.Add(this.checkEdit1);
            this.layoutControl1.Controls.Add(this.gcData);
            this.layoutControl1.Controls.Add(this.textEdit1);
            this.layoutControl1.Controls.Add(this.textEdit12);
            this.layoutControl1.Controls.Add(this.textEdit11);
            this.layoutControl1.Controls.Add(this.textEdit3);
            this.layoutControl1.Controls.Add(this.textEdit8);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(697, 171, 250, 350);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(1223, 462);
            this.layoutControl1.TabIndex = 1;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // standaloneBarDockControl1
            // 
            this.standaloneBarDockControl1.CausesValidation = false;
            this.standaloneBarDockControl1.Location = new System.Drawing.Point(12, 173);
            this.standaloneBarDockControl1.Name = "standaloneBarDockControl1";
            this.standaloneBarDockControl1.Size = new System.Drawing.Size(1199, 29);
            this.standaloneBarDockControl1.Text = "standaloneBarDockControl1";
            // 
            // ceOnlyNotQuttance
            // 
            this.ceOnlyNotQuttance.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.viewModelBindingSource, "IsOnlyNotQuittance", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.ceOnlyNotQuttance.Location = new System.Drawing.Point(526, 149);
            this.ceOnlyNotQuttance.Name = "ceOnlyNotQuttance";
            this.ceOnlyNotQuttance.Properties.Caption = " ";
            this.ceOnlyNotQuttance.Size = new System.Drawing.Size(29, 19);
            this.ceOnlyNotQuttance.StyleController = this.layoutControl1;
            this.ceOnlyNotQuttance.TabIndex = 30;
            // 
            // viewModelBindingSource
            // 
            this.viewModelBindingSource.DataSource = typeof(IS.DaldeNia.UI.GISGMP.ViewModels.GISGMPQuittanceEditViewModel);
            // 
            // dtLookIdentityDocumentType
            // 
            this.dtLookIdentityDocumentType.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.viewModelBindingSource, "SelectedIdentityType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dtLookIdentityDocumentType.Location = new System.Drawing.Point(1018, 149);
            this.dtLookIdentityDocumentType.Name = "dtLookIdentityDocumentType";
            this.dtLookIdentityDocumentType.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dtLookIdentityDocumentType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.dtLookIdentityDocumentType.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name", 5, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
            this.dtLookIdentityDocumentType.Properties.DataSource = this.IdentityDocumentTypeBindingSource;
            this.dtLookIdentityDocumentType.Properties.DisplayMember = "Name";
            this.dtLookIdentityDocumentType.Properties.NullText = "";
            this.dtLookIdentityDocumentType.Properties.ShowHeader = false;
            this.dtLookIdentityDocumentType.Size = new System.Drawing.Size(193, 20);
            this.dtLookIdentityDocumentType.StyleController = this.layoutControl1;
            this.dtLookIdentityDocumentType.TabIndex = 24;
            // 
            // edIdentityDocumentNumber
            // 
            this.edIdentityDocumentNumber.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.edIdentityDocumentNumber.CausesValidation = false;
            this.edIdentityDocumentNumber.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.viewModelBindingSource, "IdentityNumberFind", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.edIdentityDocumentNumber.Location = new System.Drawing.Point(735, 149);
            this.edIdentityDocumentNumber.Name = "edIdentityDocumentNumber";
            this.edIdentityDocumentNumber.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.edIdentityDocumentNumber.Properties.HideSelection = false;
            this.edIdentityDocumentNumber.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.edIdentityDocumentNumber.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edIdentityDocumentNumber.Properties.NullValuePromptShowForEmptyValue = true;
            this.edIdentityDocumentNumber.Size = new System.Drawing.Size(168, 20);
            this.edIdentityDocumentNumber.StyleController = this.layoutControl1;
            this.edIdentityDocumentNumber.TabIndex = 24;
            // 
            // checkEdit1
            // 
            this.checkEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.viewModelBindingSource, "IsAllPayment", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkEdit1.Location = new System.Drawing.Point(307, 149);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Caption = " ";
            this.checkEdit1.Size = new System.Drawing.Size(27, 19);
            this.checkEdit1.StyleController = this.layoutControl1;
            this.checkEdit1.TabIndex = 29;
            // 
            // gcData
            // 
            this.gcData.DataCollection = null;
            this.gcData.DataSource = this.paymnetBindingSource;
            this.gcData.Location = new System.Drawing.Point(12, 206);
            this.gcData.MainView = this.dataGridView1;
            this.gcData.Name = "gcData";
            this.gcData.Size = new System.Drawing.Size(1199, 244);
            this.gcData.TabIndex = 6;
            this.gcData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.dataGridView1});
            // 
            // paymnetBindingSource
            // 
            this.paymnetBindingSource.DataSource = typeof(IS.DaldeNia.Core.Data.GISGMPPaymentView);
            // 
            // dataGridView1
            // 
            this.dataGridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn5,
            this.colPaymentTypeSupplierBillID,
            this.colPaymentTypeApplicationID,
            this.colPaymentTypeNarrative,
            this.colPaymentTypeAmount,
            this.colPaymentTypePaymentDate,
            this.colPaymentTypePayerIdentifier,
            this.colPaymentTypePayerPA,
            this.colPaymentTypePayeeBankAccBIK,
            this.colPaymentTypePayeeBankAccAccountNumber,
            this.colRecipientServicesIdentifierField,
            this.colChangeStatus,
            this.colPayeeINN,
            this.colPayeeKPP,
            this.colKBK,
            this.colOKATO,
            this.colVersion,
            this.gridColumn3,
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn4,
            this.colIdentityName});
            this.dataGridView1.GridControl = this.gcData;
            this.dataGridView1.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.OptionsBehavior.Editable = true;
            this.dataGridView1.OptionsBehavior.ReadOnly = false;
            this.dataGridView1.OptionsView.ShowFooter = true;
            this.dataGridView1.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.dataGridView1_RowStyle);
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "*";
            this.gridColumn5.FieldName = "IsChecked";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 0;
            this.gridColumn5.Width = 23;
            // 
            // colPaymentTypeSupplierBillID
            // 
            this.colPaymentTypeSupplierBillID.Caption = "Уникальный идентификатор начисления";
            this.colPaymentTypeSupplierBillID.FieldName = "PaymentTypeSupplierBillID";
            this.colPaymentTypeSupplierBillID.Name = "colPaymentTypeSupplierBillID";
            this.colPaymentTypeSupplierBillID.Visible = true;
            this.colPaymentTypeSupplierBillID.VisibleIndex = 6;
            // 
            // colPaymentTypeApplicationID
            // 
            this.colPaymentTypeApplicationID.Caption = "Уникальный идентификатор заявки";
            this.colPaymentTypeApplicationID.FieldName = "PaymentTypeApplicationID";
            this.colPaymentTypeApplicationID.Name = "colPaymentTypeApplicationID";
            this.colPaymentTypeApplicationID.OptionsColumn.AllowEdit = false;
            this.colPaymentTypeApplicationID.OptionsColumn.ReadOnly = true;
            this.colPaymentTypeApplicationID.Visible = true;
            this.colPaymentTypeApplicationID.VisibleIndex = 7;
            // 
            // colPaymentTypeNarrative
            // 
            this.colPaymentTypeNarrative.Caption = "Назначение платежа";
            this.colPaymentTypeNarrative.FieldName = "PaymentTypeNarrative";
            this.colPaymentTypeNarrative.Name = "colPaymentTypeNarrative";
            this.colPaymentTypeNarrative.OptionsColumn.AllowEdit = false;
            this.colPaymentTypeNarrative.OptionsColumn.ReadOnly = true;
            this.colPaymentTypeNarrative.Visible = true;
            this.colPaymentTypeNarrative.VisibleIndex = 1;
            this.colPaymentTypeNarrative.Width = 126;
            // 
            // colPaymentTypeAmount
            // 
            this.colPaymentTypeAmount.Caption = "Сумма платежа";
            this.colPaymentTypeAmount.DisplayFormat.FormatString = "#,#0.00";
            this.colPaymentTypeAmount.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colPaymentTypeAmount.FieldName = "Money";
            this.colPaymentTypeAmount.Name = "colPaymentTypeAmount";
            this.colPaymentTypeAmount.OptionsColumn.AllowEdit = false;
            this.colPaymentTypeAmount.OptionsColumn.ReadOnly = true;
            this.colPaymentTypeAmount.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Money", "{0:#,#0.00}")});
            this.colPaymentTypeAmount.Visible = true;
            this.colPaymentTypeAmount.VisibleIndex = 2;
            this.colPaymentTypeAmount.Width = 93;
            // 
            // colPaymentTypePaymentDate
            // 
            this.colPaymentTypePaymentDate.Caption = "Дата платежа";
            this.colPaymentTypePaymentDate.FieldName = "PaymentTypePaymentDate";
            this.colPaymentTypePaymentDate.Name = "colPaymentTypePaymentDate";
            this.colPaymentTypePaymentDate.OptionsColumn.AllowEdit = false;
            this.colPaymentTypePaymentDate.OptionsColumn.ReadOnly = true;
            this.colPaymentTypePaymentDate.Visible = true;
            this.colPaymentTypePaymentDate.VisibleIndex = 5;
            this.colPaymentTypePaymentDate.Width = 91;
            // 
            // colPaymentTypePayerIdentifier
            // 
            this.colPaymentTypePayerIdentifier.Caption = "Уникальный идентификатор плательщика";
            this.colPaymentTypePayerIdentifier.FieldName = "PaymentTypePayerIdentifier";
            this.colPaymentTypePayerIdentifier.Name = "colPaymentTypePayerIdentifier";
            this.colPaymentTypePayerIdentifier.OptionsColumn.AllowEdit = false;
            this.colPaymentTypePayerIdentifier.OptionsColumn.ReadOnly = true;
            this.colPaymentTypePayerIdentifier.Visible = true;
            this.colPaymentTypePayerIdentifier.VisibleIndex = 8;
            // 
            // colPaymentTypePayerPA
            // 
            this.colPaymentTypePayerPA.Caption = "Лицевой счёт плательщика ";
            this.colPaymentTypePayerPA.FieldName = "PaymentTypePayerPA";
            this.colPaymentTypePayerPA.Name = "colPaymentTypePayerPA";
            this.colPaymentTypePayerPA.OptionsColumn.AllowEdit = false;
            this.colPaymentTypePayerPA.OptionsColumn.ReadOnly = true;
            this.colPaymentTypePayerPA.Visible = true;
            this.colPaymentTypePayerPA.VisibleIndex = 9;
            // 
            // colPaymentTypePayeeBankAccBIK
            // 
            this.colPaymentTypePayeeBankAccBIK.Caption = "БИК банка получателя";
            this.colPaymentTypePayeeBankAccBIK.FieldName = "PaymentTypePayeeBankAccBIK";
            this.colPaymentTypePayeeBankAccBIK.Name = "colPaymentTypePayeeBankAccBIK";
            this.colPaymentTypePayeeBankAccBIK.OptionsColumn.AllowEdit = false;
            this.colPaymentTypePayeeBankAccBIK.OptionsColumn.ReadOnly = true;
            this.colPaymentTypePayeeBankAccBIK.Visible = true;
            this.colPaymentTypePayeeBankAccBIK.VisibleIndex = 10;
            // 
            // colPaymentTypePayeeBankAccAccountNumber
            // 
            this.colPaymentTypePayeeBankAccAccountNumber.Caption = "Расчетный счет получателя";
            this.colPaymentTypePayeeBankAccAccountNumber.FieldName = "PaymentTypePayeeBankAccAccountNumber";
            this.colPaymentTypePayeeBankAccAccountNumber.Name = "colPaymentTypePayeeBankAccAccountNumber";
            this.colPaymentTypePayeeBankAccAccountNumber.OptionsColumn.AllowEdit = false;
            this.colPaymentTypePayeeBankAccAccountNumber.OptionsColumn.ReadOnly = true;
            this.colPaymentTypePayeeBankAccAccountNumber.Visible = true;
            this.colPaymentTypePayeeBankAccAccountNumber.VisibleIndex = 11;
            // 
            // colRecipientServicesIdentifierField
            // 
            this.colRecipientServicesIdentifierField.Caption = "Идентификатор получателя услуги";
            this.colRecipientServicesIdentifierField.FieldName = "RecipientServicesIdentifierField";
            this.colRecipientServicesIdentifierField.Name = "colRecipientServicesIdentifierField";
            this.colRecipientServicesIdentifierField.OptionsColumn.AllowEdit = false;
            this.colRecipientServicesIdentifierField.OptionsColumn.ReadOnly = true;
            this.colRecipientServicesIdentifierField.Visible = true;
            this.colRecipientServicesIdentifierField.VisibleIndex = 12;
            // 
            // colChangeStatus
            // 
            this.colChangeStatus.Caption = "Статус";
            this.colChangeStatus.FieldName = "ChangeStatus";
            this.colChangeStatus.Name = "colChangeStatus";
            this.colChangeStatus.OptionsColumn.AllowEdit = false;
            this.colChangeStatus.OptionsColumn.ReadOnly = true;
            this.colChangeStatus.Visible = true;
            this.colChangeStatus.VisibleIndex = 13;
            // 
            // colPayeeINN
            // 
            this.colPayeeINN.Caption = "ИНН получателя ";
            this.colPayeeINN.FieldName = "PayeeINN";
            this.colPayeeINN.Name = "colPayeeINN";
            this.colPayeeINN.OptionsColumn.AllowEdit = false;
            this.colPayeeINN.OptionsColumn.ReadOnly = true;
            this.colPayeeINN.Visible = true;
            this.colPayeeINN.VisibleIndex = 14;
            // 
            // colPayeeKPP
            // 
            this.colPayeeKPP.Caption = "КПП получателя ";
            this.colPayeeKPP.FieldName = "PayeeKPP";
            this.colPayeeKPP.Name = "colPayeeKPP";
            this.colPayeeKPP.OptionsColumn.AllowEdit = false;
            this.colPayeeKPP.OptionsColumn.ReadOnly = true;
            this.colPayeeKPP.Visible = true;
            this.colPayeeKPP.VisibleIndex = 15;
            // 
            // colKBK
            // 
            this.colKBK.Caption = "КБК";
            this.colKBK.FieldName = "KBK";
            this.colKBK.Name = "colKBK";
            this.colKBK.OptionsColumn.AllowEdit = false;
            this.colKBK.OptionsColumn.ReadOnly = true;
            this.colKBK.Visible = true;
            this.colKBK.VisibleIndex = 3;
            this.colKBK.Width = 111;
            // 
            // colOKATO
            // 
            this.colOKATO.Caption = "ОКТМО";
            this.colOKATO.FieldName = "OKATO";
            this.colOKATO.Name = "colOKATO";
            this.colOKATO.OptionsColumn.AllowEdit = false;
            this.colOKATO.OptionsColumn.ReadOnly = true;
            this.colOKATO.Visible = true;
            this.colOKATO.VisibleIndex = 4;
            this.colOKATO.Width = 102;
            // 
            // colVersion
            // 
            this.colVersion.Caption = "Версия форматов взаимодействия  ";
            this.colVersion.FieldName = "Version";
            this.colVersion.Name = "colVersion";
            this.colVersion.OptionsColumn.AllowEdit = false;
            this.colVersion.OptionsColumn.ReadOnly = true;
            this.colVersion.Visible = true;
            this.colVersion.VisibleIndex = 16;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "Наименование Банка";
            this.gridColumn3.FieldName = "PaymentTypePaymentIdentificationDataTypeBankName";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.AllowEdit = false;
            this.gridColumn3.OptionsColumn.ReadOnly = true;
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 17;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "БИК подразделения Банка России";
            this.gridColumn1.FieldName = "PaymentTypePaymentIdentificationDataTypeBankBIK";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowEdit = false;
            this.gridColumn1.OptionsColumn.ReadOnly = true;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 18;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "Код SWIFT иностранного банка";
            this.gridColumn2.FieldName = "PaymentTypePaymentIdentificationDataTypeBankSWIFT";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.AllowEdit = false;
            this.gridColumn2.OptionsColumn.ReadOnly = true;
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 19;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "Уникальный  идентификатор платежа";
            this.gridColumn4.FieldName = "PaymentTypePaymentIdentificationDataTypeSystemIdentifier";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.OptionsColumn.AllowEdit = false;
            this.gridColumn4.OptionsColumn.ReadOnly = true;
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 20;
            // 
            // colIdentityName
            // 
            this.colIdentityName.Caption = "Удостоверение личности";
            this.colIdentityName.FieldName = "IdentityDocumentName";
            this.colIdentityName.Name = "colIdentityName";
            this.colIdentityName.Visible = true;
            this.colIdentityName.VisibleIndex = 21;
            // 
            // textEdit1
            // 
            this.textEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.chargeBindingSource, "BillBillDate", true));
            this.textEdit1.Enabled = false;
            this.textEdit1.Location = new System.Drawing.Point(92, 125);
            this.textEdit1.Name = "textEdit1";
            this.textEdit1.Size = new System.Drawing.Size(1119, 20);
            this.textEdit1.StyleController = this.layoutControl1;
            this.textEdit1.TabIndex = 18;
            // 
            // chargeBindingSource
            // 
            this.chargeBindingSource.DataSource = typeof(IS.DaldeNia.Core.Data.GISGMPCharge);
            // 
            // textEdit12
            // 
            this.textEdit12.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.chargeBindingSource, "BillBillFor", true));
            this.textEdit12.Enabled = false;
            this.textEdit12.Location = new System.Drawing.Point(92, 29);
            this.textEdit12.Name = "textEdit12";
            this.textEdit12.Size = new System.Drawing.Size(1119, 20);
            this.textEdit12.StyleController = this.layoutControl1;
            this.textEdit12.TabIndex = 19;
            // 
            // textEdit11
            // 
            this.textEdit11.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.chargeBindingSource, "Money", true));
            this.textEdit11.Enabled = false;
            this.textEdit11.Location = new System.Drawing.Point(92, 53);
            this.textEdit11.Name = "textEdit11";
            this.textEdit11.Size = new System.Drawing.Size(1119, 20);
            this.textEdit11.StyleController = this.layoutControl1;
            this.textEdit11.TabIndex = 18;
            // 
            // textEdit3
            // 
            this.textEdit3.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.chargeBindingSource, "KBK", true));
            this.textEdit3.Enabled = false;
            this.textEdit3.Location = new System.Drawing.Point(92, 77);
            this.textEdit3.Name = "textEdit3";
            this.textEdit3.Size = new System.Drawing.Size(1119, 20);
            this.textEdit3.StyleController = this.layoutControl1;
            this.textEdit3.TabIndex = 18;
            // 
            // textEdit8
            // 
            this.textEdit8.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.chargeBindingSource, "OKATO", true));
            this.textEdit8.Enabled = false;
            this.textEdit8.Location = new System.Drawing.Point(92, 101);
            this.textEdit8.Name = "textEdit8";
            this.textEdit8.Size = new System.Drawing.Size(1119, 20);
            this.textEdit8.StyleController = this.layoutControl1;
            this.textEdit8.TabIndex = 17;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem19,
            this.layoutControlItem18,
            this.layoutControlItem11,
            this.layoutControlItem10,
            this.layoutControlItem5,
            this.layoutControlItem6,
            this.simpleLabelItem1,
            this.simpleLabelItem3,
            this.layoutControlItem7,
            this.liSearchNumberIdentity,
            this.liIdentityDocumentType,
            this.liOnlyNotQuittance,
            this.layoutControlItem8});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(1223, 462);
            this.layoutControlGroup1.Text = "Root";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem19
            // 
            this.layoutControlItem19.Control = this.textEdit12;
            this.layoutControlItem19.CustomizationFormText = "ID начисления";
            this.layoutControlItem19.Location = new System.Drawing.Point(0, 17);
            this.layoutControlItem19.Name = "layoutControlItem19";
            this.layoutControlItem19.Size = new System.Drawing.Size(1203, 24);
            this.layoutControlItem19.Text = "Тип операции";
            this.layoutControlItem19.TextSize = new System.Drawing.Size(77, 13);
            // 
            // layoutControlItem18
            // 
            this.layoutControlItem18.Control = this.textEdit11;
            this.layoutControlItem18.CustomizationFormText = "layoutControlItem18";
            this.layoutControlItem18.Location = new System.Drawing.Point(0, 41);
            this.layoutControlItem18.Name = "layoutControlItem18";
            this.layoutControlItem18.Size = new System.Drawing.Size(1203, 24);
            this.layoutControlItem18.Text = "Сумма, руб";
            this.layoutControlItem18.TextSize = new System.Drawing.Size(77, 13);
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.textEdit3;
            this.layoutControlItem11.CustomizationFormText = "ИНН";
            this.layoutControlItem11.Location = new System.Drawing.Point(0, 65);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(1203, 24);
            this.layoutControlItem11.Text = "КБК";
            this.layoutControlItem11.TextSize = new System.Drawing.Size(77, 13);
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.textEdit8;
            this.layoutControlItem10.CustomizationFormText = "Наименование инспекции";
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 89);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(1203, 24);
            this.layoutControlItem10.Text = "ОКТМО";
            this.layoutControlItem10.TextSize = new System.Drawing.Size(77, 13);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.textEdit1;
            this.layoutControlItem5.CustomizationFormText = "Дата операции";
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 113);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(1203, 24);
            this.layoutControlItem5.Text = "Дата операции";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(77, 13);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.gcData;
            this.layoutControlItem6.CustomizationFormText = "layoutControlItem6";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 194);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(1203, 248);
            this.layoutControlItem6.Text = "layoutControlItem6";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextToControlDistance = 0;
            this.layoutControlItem6.TextVisible = false;
            // 
            // simpleLabelItem1
            // 
            this.simpleLabelItem1.AllowHotTrack = false;
            this.simpleLabelItem1.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.simpleLabelItem1.AppearanceItemCaption.Options.UseFont = true;
            this.simpleLabelItem1.CustomizationFormText = "Платежи";
            this.simpleLabelItem1.Location = new System.Drawing.Point(0, 137);
            this.simpleLabelItem1.Name = "simpleLabelItem1";
            this.simpleLabelItem1.Size = new System.Drawing.Size(175, 24);
            this.simpleLabelItem1.Text = "Платежи";
            this.simpleLabelItem1.TextSize = new System.Drawing.Size(77, 13);
            // 
            // simpleLabelItem3
            // 
            this.simpleLabelItem3.AllowHotTrack = false;
            this.simpleLabelItem3.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.simpleLabelItem3.AppearanceItemCaption.Options.UseFont = true;
            this.simpleLabelItem3.CustomizationFormText = "Начисление";
            this.simpleLabelItem3.Location = new System.Drawing.Point(0, 0);
            this.simpleLabelItem3.Name = "simpleLabelItem3";
            this.simpleLabelItem3.Size = new System.Drawing.Size(1203, 17);
            this.simpleLabelItem3.Text = "Начисление";
            this.simpleLabelItem3.TextSize = new System.Drawing.Size(77, 13);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.checkEdit1;
            this.layoutControlItem7.CustomizationFormText = "Показать все платежи";
            this.layoutControlItem7.Location = new System.Drawing.Point(175, 137);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(151, 24);
            this.layoutControlItem7.Text = "Показать все платежи";
            this.layoutControlItem7.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem7.TextSize = new System.Drawing.Size(115, 13);
            this.layoutControlItem7.TextToControlDistance = 5;
            // 
            // liSearchNumberIdentity
            // 
            this.liSearchNumberIdentity.Control = this.edIdentityDocumentNumber;
            this.liSearchNumberIdentity.CustomizationFormText = "Поиск по номеру удост. личности";
            this.liSearchNumberIdentity.Location = new System.Drawing.Point(547, 137);
            this.liSearchNumberIdentity.Name = "liSearchNumberIdentity";
            this.liSearchNumberIdentity.Size = new System.Drawing.Size(348, 24);
            this.liSearchNumberIdentity.Text = "Поиск по номеру удост. личности";
            this.liSearchNumberIdentity.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.liSearchNumberIdentity.TextSize = new System.Drawing.Size(171, 13);
            this.liSearchNumberIdentity.TextToControlDistance = 5;
            // 
            // liIdentityDocumentType
            // 
            this.liIdentityDocumentType.Control = this.dtLookIdentityDocumentType;
            this.liIdentityDocumentType.CustomizationFormText = "Вид удост. личности";
            this.liIdentityDocumentType.Location = new System.Drawing.Point(895, 137);
            this.liIdentityDocumentType.Name = "liIdentityDocumentType";
            this.liIdentityDocumentType.Size = new System.Drawing.Size(308, 24);
            this.liIdentityDocumentType.Text = "Вид удост. личности";
            this.liIdentityDocumentType.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.liIdentityDocumentType.TextSize = new System.Drawing.Size(106, 13);
            this.liIdentityDocumentType.TextToControlDistance = 5;
            // 
            // liOnlyNotQuittance
            // 
            this.liOnlyNotQuittance.Control = this.ceOnlyNotQuttance;
            this.liOnlyNotQuittance.CustomizationFormText = "Только не сквитированные платежи";
            this.liOnlyNotQuittance.Location = new System.Drawing.Point(326, 137);
            this.liOnlyNotQuittance.Name = "liOnlyNotQuittance";
            this.liOnlyNotQuittance.Size = new System.Drawing.Size(221, 24);
            this.liOnlyNotQuittance.Text = "Только несквитированные платежи";
            this.liOnlyNotQuittance.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.liOnlyNotQuittance.TextSize = new System.Drawing.Size(183, 13);
            this.liOnlyNotQuittance.TextToControlDistance = 5;
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.standaloneBarDockControl1;
            this.layoutControlItem8.CustomizationFormText = "layoutControlItem8";
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 161);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(1203, 33);
            this.layoutControlItem8.Text = "layoutControlItem8";
            this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem8.TextToControlDistance = 0;
            this.layoutControlItem8.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.textEdit3;
            this.layoutControlItem1.CustomizationFormText = "ИНН";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem1.Name = "layoutControlItem11";
            this.layoutControlItem1.Size = new System.Drawing.Size(595, 24);
            this.layoutControlItem1.Text = "КБК";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(69, 13);
            this.layoutControlItem1.TextToControlDistance = 5;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.textEdit3;
            this.layoutControlItem2.CustomizationFormText = "ИНН";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem2.Name = "layoutControlItem11";
            this.layoutControlItem2.Size = new System.Drawing.Size(595, 24);
            this.layoutControlItem2.Text = "КБК";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(69, 13);
            this.layoutControlItem2.TextToControlDistance = 5;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.textEdit12;
            this.layoutControlItem3.CustomizationFormText = "ID начисления";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.Name = "layoutControlItem19";
            this.layoutControlItem3.Size = new System.Drawing.Size(595, 24);
            this.layoutControlItem3.Text = "Тип операции";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(69, 13);
            this.layoutControlItem3.TextToControlDistance = 5;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.textEdit12;
            this.layoutControlItem4.CustomizationFormText = "ID начисления";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem4.Name = "layoutControlItem19";
            this.layoutControlItem4.Size = new System.Drawing.Size(595, 24);
            this.layoutControlItem4.Text = "Тип операции";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(69, 13);
            this.layoutControlItem4.TextToControlDistance = 5;
            // 
            // simpleLabelItem2
            // 
            this.simpleLabelItem2.AllowHotTrack = false;
            this.simpleLabelItem2.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.simpleLabelItem2.AppearanceItemCaption.Options.UseFont = true;
            this.simpleLabelItem2.CustomizationFormText = "Свидетели";
            this.simpleLabelItem2.Location = new System.Drawing.Point(0, 162);
            this.simpleLabelItem2.Name = "simpleLabelItem1";
            this.simpleLabelItem2.Size = new System.Drawing.Size(758, 18);
            this.simpleLabelItem2.Text = "Свидетели";
            this.simpleLabelItem2.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.simpleLabelItem2.TextSize = new System.Drawing.Size(50, 14);
            // 
            // bmPayment
            // 
            this.bmPayment.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar3});
            this.bmPayment.BarsCollection = null;
            this.bmPayment.DockControls.Add(this.barDockControl5);
            this.bmPayment.DockControls.Add(this.barDockControl6);
            this.bmPayment.DockControls.Add(this.barDockControl7);
            this.bmPayment.DockControls.Add(this.barDockControl8);
            this.bmPayment.DockControls.Add(this.standaloneBarDockControl1);
            this.bmPayment.Form = this;
            this.bmPayment.MaxItemId = 0;
            // 
            // bar3
            // 
            this.bar3.BarName = "Tools";
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar3.FloatLocation = new System.Drawing.Point(555, 344);
            this.bar3.StandaloneBarDockControl = this.standaloneBarDockControl1;
            this.bar3.Text = "Tools";
            // 
            // barDockControl5
            // 
            this.barDockControl5.CausesValidation = false;
            this.barDockControl5.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControl5.Location = new System.Drawing.Point(0, 0);
            this.barDockControl5.Size = new System.Drawing.Size(1223, 0);
            // 
            // barDockControl6
            // 
            this.barDockControl6.CausesValidation = false;
            this.barDockControl6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControl6.Location = new System.Drawing.Point(0, 498);
            this.barDockControl6.Size = new System.Drawing.Size(1223, 0);
            // 
            // barDockControl7
            // 
            this.barDockControl7.CausesValidation = false;
            this.barDockControl7.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControl7.Location = new System.Drawing.Point(0, 0);
            this.barDockControl7.Size = new System.Drawing.Size(0, 498);
            // 
            // barDockControl8
            // 
            this.barDockControl8.CausesValidation = false;
            this.barDockControl8.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControl8.Location = new System.Drawing.Point(1223, 0);
            this.barDockControl8.Size = new System.Drawing.Size(0, 498);
            // 
            // GISGMPQuittanceEditWinForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1223, 498);
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.editFormButtonsControl1);
            this.Controls.Add(this.barDockControl7);
            this.Controls.Add(this.barDockControl8);
            this.Controls.Add(this.barDockControl6);
            this.Controls.Add(this.barDockControl5);
            this.Name = "GISGMPQuittanceEditWinForm";
            this.Text = "Квитирование";
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ceOnlyNotQuttance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewModelBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtLookIdentityDocumentType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IdentityDocumentTypeBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edIdentityDocumentNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paymnetBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chargeBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit12.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit11.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit8.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liSearchNumberIdentity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liIdentityDocumentType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liOnlyNotQuittance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bmPayment)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private IS.DaldeNia.UI.Common.WinControls.EditFormButtonsControl editFormButtonsControl1;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private System.Windows.Forms.BindingSource chargeBindingSource;
        private System.Windows.Forms.BindingSource viewModelBindingSource;
        private DevExpress.XtraEditors.TextEdit textEdit3;
        private DevExpress.XtraEditors.TextEdit textEdit8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraEditors.TextEdit textEdit11;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
        private DevExpress.XtraEditors.TextEdit textEdit12;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
        private DevExpress.XtraEditors.TextEdit textEdit1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private IS.DaldeNia.UI.Common.WinControls.DataGridView dataGridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentTypeSupplierBillID;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentTypeApplicationID;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentTypeNarrative;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentTypeAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentTypePaymentDate;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentTypePayerIdentifier;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentTypePayerPA;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentTypePayeeBankAccBIK;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentTypePayeeBankAccAccountNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colRecipientServicesIdentifierField;
        private DevExpress.XtraGrid.Columns.GridColumn colChangeStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colPayeeINN;
        private DevExpress.XtraGrid.Columns.GridColumn colPayeeKPP;
        private DevExpress.XtraGrid.Columns.GridColumn colKBK;
        private DevExpress.XtraGrid.Columns.GridColumn colOKATO;
        private DevExpress.XtraGrid.Columns.GridColumn colVersion;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private System.Windows.Forms.BindingSource paymnetBindingSource;
        private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItem1;
        private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItem2;
        private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItem3;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        public IS.DaldeNia.UI.Common.WinControls.DataGridControl gcData;
        private DevExpress.XtraGrid.Columns.GridColumn colIdentityName;
        private Common.WinControls.DataTextEdit edIdentityDocumentNumber;
        private DevExpress.XtraLayout.LayoutControlItem liSearchNumberIdentity;
        private Common.WinControls.DataLookUpEdit dtLookIdentityDocumentType;
        private DevExpress.XtraLayout.LayoutControlItem liIdentityDocumentType;
        private System.Windows.Forms.BindingSource IdentityDocumentTypeBindingSource;
        private DevExpress.XtraEditors.CheckEdit ceOnlyNotQuttance;
        private DevExpress.XtraLayout.LayoutControlItem liOnlyNotQuittance;
        private Common.WinControls.DataBarManager bmPayment;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarDockControl barDockControl5;
        private DevExpress.XtraBars.BarDockControl barDockControl6;
        private DevExpress.XtraBars.BarDockControl barDockControl7;
        private DevExpress.XtraBars.BarDockControl barDockControl8;
        private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
    }
}
