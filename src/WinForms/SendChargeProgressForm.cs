/*
 * Sends one charge when the form first appears, and shows progress while it goes. The Shown
 * handler calls SMEVAgent.AddCharge inside a UnitOfWork. It passes Output as the progress
 * callback, and Output moves the bar, sets the label and pumps messages. If AddCharge returns
 * false, one of two "sent but not yet processed" messages is shown, chosen by
 * GISGMPHelper.CheckVersionGisGmpFromVersionSmev over the version given to the constructor. If it
 * returns true and PguId is not blank, the optional SetStatus callback is invoked. The wait cursor
 * is set before the call and restored in a finally block.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IS.DaldeNia.UI.Common.WinForms;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.Common;
using IS.DaldeNia.Platform.Common.Delegates;
using IS.DaldeNia.DAL.SMEV;
using IS.DaldeNia.UI.Common;
using IS.Core.Data;
using IS.DaldeNia.DAL.Common;
using System.Windows;


namespace IS.DaldeNia.UI.GISGMP.WinForms
{
    public class SendChargeProgressForm : AbstractWinForm
    {
        private GISGMPCharge Charge;
        /// <summary>
        /// Holds Output as an Action&lt;int, string&gt;, which AddCharge receives so it can report
        /// a bar position and a caption text.
        /// </summary>
        private Action<int, string> OutputDelegate;
        private CreateEpguStatus8WithSend SetStatus;
        private string GisGmpVersion;

        private IContainer components;
        public DevExpress.XtraEditors.ProgressBarControl progressBar;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.SimpleButton btnOk;

        public SendChargeProgressForm(GISGMPCharge charge, CreateEpguStatus8WithSend setStatus, string gisGmpVersion = null)
        {
            InitializeComponent();
            Charge = charge;
            SetStatus = setStatus;
            OutputDelegate = Output;
            System.Windows.Forms.Application.DoEvents();
            GisGmpVersion = gisGmpVersion;
        }

        /// <summary>
        /// The send runs here, after the form is on screen, so the progress reported through Output
        /// can be seen while AddCharge works.
        /// </summary>
        private void SendChargeProgressForm_Shown(object sender, EventArgs e)
        {
            try
            {
                MdiManager.SetWaitCursor();
                SMEVAgent agent = new SMEVAgent();
                // The UnitOfWork is disposed at the end of the using block, on the early returns
                // as well.
                using (new UnitOfWork(false))
                {
                    string errorMessage;
                    if (!agent.AddCharge(Charge, OutputDelegate, out errorMessage, ""))
                    {
                        // The version check picks the wording and the dialog: the form's own
                        // ShowMessage asks the user to press the send button again to check
                        // status, while MdiManager.ShowMessage tells them to wait for
                        // confirmation.
                        if (GISGMPHelper.CheckVersionGisGmpFromVersionSmev(GisGmpVersion, true, false, false))
                        {
                            ShowMessage("Начисление отправлено на сервис ГИС ГМП, но пока не обработано." + Environment.NewLine +
                                                                "Для проверки статуса обработки повторно нажмите кнопку 'Отправить начисление'.", MessageBoxButton.OK,MessageBoxImage.Asterisk);
                            return;
                        }
                        MdiManager.ShowMessage("Начисление отправлено на сервис ГИС ГМП, но пока не обработано." + Environment.NewLine +
                                               "Ожидайте подтверждение.", "Отправка начисления", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return;
                    }
                    // Reached only when AddCharge returned true; the callback gets the PguId and
                    // null.
                    if (!string.IsNullOrWhiteSpace(Charge.PguId) && SetStatus != null)
                        SetStatus(Charge.PguId, null);
                }
            }
            finally
            {
                // Runs on every path, including both early returns and any exception from
                // AddCharge.
                MdiManager.SetDefaultCursor();
            }
        }

        /// <summary>
        /// DoEvents lets the bar and label repaint between steps reported during the long call.
        /// </summary>
        private void Output(int progress, string caption)
        {
            progressBar.Position = progress;
            label1.Text = caption;
            System.Windows.Forms.Application.DoEvents();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The form never closes itself after sending; the user dismisses it here.
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            label1 = new DevExpress.XtraEditors.LabelControl();
            btnOk = new DevExpress.XtraEditors.SimpleButton();
            ((ISupportInitialize)progressBar.Properties).BeginInit();
            SuspendLayout();
            // 
            // progressBar
            // 
            progressBar.Location = new System.Drawing.Point(12, 31);
            progressBar.Name = "progressBar";
            progressBar.Properties.ShowTitle = true;
            progressBar.Properties.Step = 1;
            progressBar.Size = new System.Drawing.Size(360, 22);
            progressBar.TabIndex = 30;
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(12, 12);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(121, 13);
            label1.TabIndex = 31;
            label1.Text = "Подготовка к отправке";
            // 
            // btnOk
            // 
            btnOk.Location = new System.Drawing.Point(292, 65);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(80, 22);
            btnOk.TabIndex = 32;
            btnOk.Text = "ОК";
            btnOk.Click += new EventHandler(btnOk_Click);
            // 
            // SendChargeProgressForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(381, 99);
            Controls.Add(btnOk);
            Controls.Add(label1);
            Controls.Add(progressBar);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SendChargeProgressForm";
            Text = "Отправка начисления";
            Shown += new EventHandler(SendChargeProgressForm_Shown);
            ((ISupportInitialize)progressBar.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
