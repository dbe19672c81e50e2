namespace IS.DaldeNia.UI.GISGMP.WinForms
{
    partial class LoadGISGMPPaymentOnPaymentForm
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
            this.loadGISGMPPaymentOnPaymentViewModelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tePaymentID = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcPaymentID = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.loadGISGMPPaymentOnPaymentViewModelBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tePaymentID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPaymentID)).BeginInit();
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
            this.layoutControl.Controls.Add(this.tePaymentID);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1199, 94, 250, 350);
            this.layoutControl.Root = this.layoutControlGroup;
            this.layoutControl.Size = new System.Drawing.Size(604, 70);
            this.layoutControl.TabIndex = 1;
            this.layoutControl.Text = "layoutControl1";
            // 
            // loadGISGMPPaymentOnPaymentViewModelBindingSource
            // 
            this.loadGISGMPPaymentOnPaymentViewModelBindingSource.DataSource = typeof(IS.DaldeNia.UI.GISGMP.ViewModels.LoadGISGMPPaymentOnPaymentViewModel);
            // 
            // tePaymentID
            // 
            this.tePaymentID.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.loadGISGMPPaymentOnPaymentViewModelBindingSource, "PaymentID", true));
            this.tePaymentID.Location = new System.Drawing.Point(177, 36);
            this.tePaymentID.Name = "tePaymentID";
            this.tePaymentID.Properties.MaxLength = 32;
            this.tePaymentID.Size = new System.Drawing.Size(415, 20);
            this.tePaymentID.StyleController = this.layoutControl;
            this.tePaymentID.TabIndex = 2;
            // 
            // layoutControlGroup
            // 
            this.layoutControlGroup.CustomizationFormText = "layoutControlGroup";
            this.layoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup.GroupBordersVisible = false;
            this.layoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcPaymentID});
            this.layoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup.Name = "layoutControlGroup";
            this.layoutControlGroup.Size = new System.Drawing.Size(604, 70);
            this.layoutControlGroup.Text = "layoutControlGroup";
            this.layoutControlGroup.TextVisible = false;
            // 
            // lcPaymentID
            // 
            this.lcPaymentID.Control = this.tePaymentID;
            this.lcPaymentID.CustomizationFormText = "УИП";
            this.lcPaymentID.Location = new System.Drawing.Point(6, 6);
            this.lcPaymentID.Name = "lcPaymentID";
            this.lcPaymentID.Size = new System.Drawing.Size(584, 26);
            this.lcPaymentID.Text = "УИП";
            this.lcPaymentID.TextSize = new System.Drawing.Size(162, 13);
            // 
            // LoadGISGMPPaymenyOnPaymentForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 85);
            this.Controls.Add(this.layoutControl);
            this.Controls.Add(this.editFormButtonsControl);
            this.Name = "LoadGISGMPPaymenyOnPaymentForm";
            this.Text = "Загрузка платежа по УИП";
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.loadGISGMPPaymentOnPaymentViewModelBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tePaymentID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPaymentID)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private IS.DaldeNia.UI.Common.WinControls.EditFormButtonsControl editFormButtonsControl;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup;
        private DevExpress.XtraEditors.TextEdit tePaymentID;
        private DevExpress.XtraLayout.LayoutControlItem lcPaymentID;
        private System.Windows.Forms.BindingSource loadGISGMPPaymentOnPaymentViewModelBindingSource;
    }
}
