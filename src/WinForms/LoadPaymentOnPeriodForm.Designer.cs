namespace IS.DaldeNia.UI.GISGMP.WinForms
{
    partial class LoadPaymentOnPeriodForm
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
            this.layoutControlItem33 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.edPeriod = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.dtBeginDate = new IS.DaldeNia.UI.Common.WinControls.CurrentDateWithTimeEdit();
            this.dtEndDate = new IS.DaldeNia.UI.Common.WinControls.CurrentDateWithTimeEdit();
            this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.cbPayments = new System.Windows.Forms.CheckBox();
            this.cbQuittances = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lcFreeQuery = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem33)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edPeriod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlItem33
            // 
            this.layoutControlItem33.CustomizationFormText = "layoutControlItem33";
            this.layoutControlItem33.Location = new System.Drawing.Point(143, 0);
            this.layoutControlItem33.Name = "layoutControlItem33";
            this.layoutControlItem33.Size = new System.Drawing.Size(9, 26);
            this.layoutControlItem33.Text = "layoutControlItem33";
            this.layoutControlItem33.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem33.TextToControlDistance = 0;
            this.layoutControlItem33.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem33";
            this.layoutControlItem1.Location = new System.Drawing.Point(143, 0);
            this.layoutControlItem1.Name = "layoutControlItem33";
            this.layoutControlItem1.Size = new System.Drawing.Size(9, 26);
            this.layoutControlItem1.Text = "layoutControlItem33";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(192, 22);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(12, 13);
            this.labelControl9.TabIndex = 23;
            this.labelControl9.Text = "по";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 22);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(5, 13);
            this.labelControl1.TabIndex = 24;
            this.labelControl1.Text = "с";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(205, 126);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(80, 22);
            this.btnOk.TabIndex = 25;
            this.btnOk.Text = "ОК";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(291, 126);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 22);
            this.btnCancel.TabIndex = 26;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // edPeriod
            // 
            this.edPeriod.EditValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.edPeriod.Location = new System.Drawing.Point(280, 65);
            this.edPeriod.Name = "edPeriod";
            this.edPeriod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.edPeriod.Properties.MaxValue = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.edPeriod.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.edPeriod.Size = new System.Drawing.Size(91, 20);
            this.edPeriod.TabIndex = 27;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(161, 68);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(114, 13);
            this.labelControl2.TabIndex = 28;
            this.labelControl2.Text = "Период запроса (мин.)";
            // 
            // dtBeginDate
            // 
            this.dtBeginDate.EditValueWithTime = new System.DateTime(2014, 5, 20, 16, 39, 0, 0);
            this.dtBeginDate.Location = new System.Drawing.Point(25, 19);
            this.dtBeginDate.Name = "dtBeginDate";
            this.dtBeginDate.Size = new System.Drawing.Size(161, 20);
            this.dtBeginDate.TabIndex = 27;
            // 
            // dtEndDate
            // 
            this.dtEndDate.EditValueWithTime = new System.DateTime(2014, 5, 20, 16, 39, 0, 0);
            this.dtEndDate.Location = new System.Drawing.Point(211, 19);
            this.dtEndDate.Name = "dtEndDate";
            this.dtEndDate.Size = new System.Drawing.Size(161, 20);
            this.dtEndDate.TabIndex = 28;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(11, 91);
            this.progressBar.Name = "progressBar";
            this.progressBar.Properties.ShowTitle = true;
            this.progressBar.Properties.Step = 1;
            this.progressBar.Size = new System.Drawing.Size(360, 22);
            this.progressBar.TabIndex = 29;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // cbPayments
            // 
            this.cbPayments.AutoSize = true;
            this.cbPayments.Checked = true;
            this.cbPayments.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbPayments.Location = new System.Drawing.Point(84, 45);
            this.cbPayments.Name = "cbPayments";
            this.cbPayments.Size = new System.Drawing.Size(71, 17);
            this.cbPayments.TabIndex = 30;
            this.cbPayments.Text = "Платежи";
            this.cbPayments.UseVisualStyleBackColor = true;
            // 
            // cbQuittances
            // 
            this.cbQuittances.AutoSize = true;
            this.cbQuittances.Checked = true;
            this.cbQuittances.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbQuittances.Location = new System.Drawing.Point(161, 45);
            this.cbQuittances.Name = "cbQuittances";
            this.cbQuittances.Size = new System.Drawing.Size(81, 17);
            this.cbQuittances.TabIndex = 31;
            this.cbQuittances.Text = "Квитанции";
            this.cbQuittances.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 13);
            this.label1.TabIndex = 32;
            this.label1.Text = "Загружать:";
            // 
            // lcFreeQuery
            // 
            this.lcFreeQuery.Location = new System.Drawing.Point(11, 119);
            this.lcFreeQuery.Name = "lcFreeQuery";
            this.lcFreeQuery.Size = new System.Drawing.Size(105, 13);
            this.lcFreeQuery.TabIndex = 33;
            this.lcFreeQuery.Text = "Доступно запросов: ";
            this.lcFreeQuery.Visible = false;
            // 
            // LoadPaymentOnPeriodForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(377, 161);
            this.Controls.Add(this.lcFreeQuery);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbQuittances);
            this.Controls.Add(this.cbPayments);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.edPeriod);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.labelControl9);
            this.Controls.Add(this.dtEndDate);
            this.Controls.Add(this.dtBeginDate);
            this.Name = "LoadPaymentOnPeriodForm";
            this.Text = "Загрузка платежей";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.LoadPaymentOnPeriodForm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem33)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edPeriod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem33;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SpinEdit edPeriod;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        public DevExpress.XtraEditors.ProgressBarControl progressBar;
        private Common.WinControls.CurrentDateWithTimeEdit dtBeginDate;
        private Common.WinControls.CurrentDateWithTimeEdit dtEndDate;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.CheckBox cbPayments;
        private System.Windows.Forms.CheckBox cbQuittances;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.LabelControl lcFreeQuery;
    }
}
