namespace IS.DaldeNia.UI.GISGMP.WinForms
{
    partial class LoadPaymentOnIdentityDocumentWinFrom
    {
        /// <summary>
        /// Это обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.editFormButtonsControl = new IS.DaldeNia.UI.Common.WinControls.EditFormButtonsControl();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.leIdentityDocumentType = new DevExpress.XtraEditors.LookUpEdit();
            this.loadPaymentOnIdentityDocumentViewModelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.identityDocumentTypeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.teIdentityDocumentNumber = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcIdentityDocumentType = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcIdentityDocumentNumber = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.leIdentityDocumentType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loadPaymentOnIdentityDocumentViewModelBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.identityDocumentTypeBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teIdentityDocumentNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcIdentityDocumentType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcIdentityDocumentNumber)).BeginInit();
            this.SuspendLayout();
            // 
            // editFormButtonsControl
            // 
            this.editFormButtonsControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.editFormButtonsControl.Location = new System.Drawing.Point(0, 70);
            this.editFormButtonsControl.MaximumSize = new System.Drawing.Size(20000, 36);
            this.editFormButtonsControl.MinimumSize = new System.Drawing.Size(0, 36);
            this.editFormButtonsControl.Name = "editFormButtonsControl";
            this.editFormButtonsControl.Size = new System.Drawing.Size(604, 36);
            this.editFormButtonsControl.TabIndex = 0;
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.leIdentityDocumentType);
            this.layoutControl.Controls.Add(this.teIdentityDocumentNumber);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1199, 94, 250, 350);
            this.layoutControl.Root = this.layoutControlGroup;
            this.layoutControl.Size = new System.Drawing.Size(604, 70);
            this.layoutControl.TabIndex = 1;
            this.layoutControl.Text = "layoutControl1";
            // 
            // leIdentityDocumentType
            // 
            this.leIdentityDocumentType.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.loadPaymentOnIdentityDocumentViewModelBindingSource, "IdentityDocumentTypeCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.leIdentityDocumentType.Location = new System.Drawing.Point(177, 12);
            this.leIdentityDocumentType.Name = "leIdentityDocumentType";
            this.leIdentityDocumentType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.leIdentityDocumentType.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name")});
            this.leIdentityDocumentType.Properties.DataSource = this.identityDocumentTypeBindingSource;
            this.leIdentityDocumentType.Properties.DisplayMember = "Name";
            this.leIdentityDocumentType.Properties.NullText = "";
            this.leIdentityDocumentType.Properties.ShowFooter = false;
            this.leIdentityDocumentType.Properties.ShowHeader = false;
            this.leIdentityDocumentType.Properties.ValueMember = "Code";
            this.leIdentityDocumentType.Size = new System.Drawing.Size(415, 20);
            this.leIdentityDocumentType.StyleController = this.layoutControl;
            this.leIdentityDocumentType.TabIndex = 4;
            // 
            // loadPaymentOnIdentityDocumentViewModelBindingSource
            // 
            this.loadPaymentOnIdentityDocumentViewModelBindingSource.DataSource = typeof(IS.DaldeNia.UI.GISGMP.ViewModels.LoadPaymentOnIdentityDocumentViewModel);
            // 
            // identityDocumentTypeBindingSource
            // 
            this.identityDocumentTypeBindingSource.DataSource = typeof(IS.DaldeNia.Core.Data.IdentityDocumentType);
            // 
            // teIdentityDocumentNumber
            // 
            this.teIdentityDocumentNumber.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.loadPaymentOnIdentityDocumentViewModelBindingSource, "IdentityDocumentNumber", true));
            this.teIdentityDocumentNumber.Location = new System.Drawing.Point(177, 36);
            this.teIdentityDocumentNumber.Name = "teIdentityDocumentNumber";
            this.teIdentityDocumentNumber.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.teIdentityDocumentNumber.Properties.Mask.ShowPlaceHolders = false;
            this.teIdentityDocumentNumber.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.teIdentityDocumentNumber.Size = new System.Drawing.Size(415, 20);
            this.teIdentityDocumentNumber.StyleController = this.layoutControl;
            this.teIdentityDocumentNumber.TabIndex = 5;
            // 
            // layoutControlGroup
            // 
            this.layoutControlGroup.CustomizationFormText = "layoutControlGroup";
            this.layoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup.GroupBordersVisible = false;
            this.layoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcIdentityDocumentType,
            this.lcIdentityDocumentNumber});
            this.layoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup.Name = "layoutControlGroup";
            this.layoutControlGroup.Size = new System.Drawing.Size(604, 70);
            this.layoutControlGroup.Text = "layoutControlGroup";
            this.layoutControlGroup.TextVisible = false;
            // 
            // lcIdentityDocumentType
            // 
            this.lcIdentityDocumentType.Control = this.leIdentityDocumentType;
            this.lcIdentityDocumentType.CustomizationFormText = "Вид удостоверения личности";
            this.lcIdentityDocumentType.Location = new System.Drawing.Point(0, 0);
            this.lcIdentityDocumentType.Name = "lcIdentityDocumentType";
            this.lcIdentityDocumentType.Size = new System.Drawing.Size(584, 24);
            this.lcIdentityDocumentType.Text = "Вид удостоверения личности";
            this.lcIdentityDocumentType.TextSize = new System.Drawing.Size(162, 13);
            // 
            // lcIdentityDocumentNumber
            // 
            this.lcIdentityDocumentNumber.Control = this.teIdentityDocumentNumber;
            this.lcIdentityDocumentNumber.CustomizationFormText = "Номер удостоверения личности";
            this.lcIdentityDocumentNumber.Location = new System.Drawing.Point(0, 24);
            this.lcIdentityDocumentNumber.Name = "lcIdentityDocumentNumber";
            this.lcIdentityDocumentNumber.Size = new System.Drawing.Size(584, 26);
            this.lcIdentityDocumentNumber.Text = "Номер удостоверения личности";
            this.lcIdentityDocumentNumber.TextSize = new System.Drawing.Size(162, 13);
            // 
            // LoadPaymentOnIdentityDocumentWinFrom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(604, 106);
            this.Controls.Add(this.layoutControl);
            this.Controls.Add(this.editFormButtonsControl);
            this.Name = "LoadPaymentOnIdentityDocumentWinFrom";
            this.Text = "Загрузка платежа по документу удостоверяющему личность";
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.leIdentityDocumentType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loadPaymentOnIdentityDocumentViewModelBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.identityDocumentTypeBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teIdentityDocumentNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcIdentityDocumentType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcIdentityDocumentNumber)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private IS.DaldeNia.UI.Common.WinControls.EditFormButtonsControl editFormButtonsControl;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup;
        private DevExpress.XtraEditors.LookUpEdit leIdentityDocumentType;
        private DevExpress.XtraLayout.LayoutControlItem lcIdentityDocumentType;
        private DevExpress.XtraLayout.LayoutControlItem lcIdentityDocumentNumber;
        private DevExpress.XtraEditors.TextEdit teIdentityDocumentNumber;
        private System.Windows.Forms.BindingSource loadPaymentOnIdentityDocumentViewModelBindingSource;
        private System.Windows.Forms.BindingSource identityDocumentTypeBindingSource;
    }
}
