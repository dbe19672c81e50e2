using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using IS.DaldeNia.UI.Common;
using IS.DaldeNia.UI.Common.WinForms;

// The view model pieces (GISGMPChargeDataViewModel.GisGmpRequests.cs and .SendAndBindCharges.cs)
// name this form without a using of IS.DaldeNia.UI.GISGMP.WinForms, so it lives in the module's
// own namespace, which both find.
namespace IS.DaldeNia.UI.GISGMP
{
    /// <summary>
    /// Немодальное окно хода длительной операции (перепривязка платежей и начислений к лицам).
    /// Цикл операции идёт в потоке интерфейса: каждый setter обрабатывает накопившиеся сообщения
    /// (Application.DoEvents), поэтому кнопку «Прервать» можно нажать во время цикла. Нажатие
    /// выставляет interrupted; цикл проверяет его перед каждой записью. Когда цикл закончен и кнопка
    /// названа «Закрыть», она закрывает окно.
    /// </summary>
    public class GISGMPProgressBarForm : AbstractWinForm
    {
        /// <summary>Операция прервана пользователем (кнопкой или закрытием окна).</summary>
        public bool interrupted;

        /// <summary>Кнопка «Прервать» / «Закрыть»; текст задаёт вызывающий код.</summary>
        public SimpleButton btnInterruptClose;

        private IContainer components;
        private LabelControl lblFirst;
        private LabelControl lblSecond;
        private ProgressBarControl progressBar;

        public GISGMPProgressBarForm()
        {
            InitializeComponent();
            var main = CommonStatic.MainForm;
            if (main != null && main.Visible)
            {
                Owner = main;
            }
        }

        /// <summary>Первая строка: какая запись обрабатывается («Платеж 3 из 10»).</summary>
        public void setFirstLabel(string text)
        {
            if (IsDisposed)
                return;
            lblFirst.Text = text;
            Pump();
        }

        /// <summary>Вторая строка: итог на текущий момент («Перепривязано 2»).</summary>
        public void setSecondLabel(string text)
        {
            if (IsDisposed)
                return;
            lblSecond.Text = text;
            Pump();
        }

        /// <summary>Процент выполнения, 0..100 (значения вне диапазона приводятся к нему).</summary>
        public void setFirstProgressBar(int percent)
        {
            if (IsDisposed)
                return;
            progressBar.Value = Math.Max(progressBar.Minimum, Math.Min(progressBar.Maximum, percent));
            Pump();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>Окно, закрытое во время цикла, прерывает операцию.</summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            interrupted = true;
            base.OnFormClosed(e);
        }

        /// <summary>Перерисовывает окно и даёт обработать нажатие кнопки.</summary>
        private void Pump()
        {
            if (!Visible)
                return;
            Update();
            Application.DoEvents();
        }

        private void btnInterruptClose_Click(object sender, EventArgs e)
        {
            // The caller renames the button to "Закрыть" once the loop is over.
            if (btnInterruptClose.Text == "Закрыть")
            {
                Close();
                return;
            }
            interrupted = true;
            btnInterruptClose.Enabled = false;
        }

        private void InitializeComponent()
        {
            components = new Container();
            lblFirst = new LabelControl();
            lblSecond = new LabelControl();
            progressBar = new ProgressBarControl();
            btnInterruptClose = new SimpleButton();
            SuspendLayout();
            // 
            // lblFirst
            // 
            lblFirst.AutoSize = false;
            lblFirst.Location = new Point(12, 12);
            lblFirst.Name = "lblFirst";
            lblFirst.Size = new Size(360, 16);
            lblFirst.TabIndex = 0;
            // 
            // progressBar
            // 
            progressBar.Location = new Point(12, 34);
            progressBar.Minimum = 0;
            progressBar.Maximum = 100;
            progressBar.Name = "progressBar";
            progressBar.Size = new Size(360, 20);
            progressBar.TabIndex = 1;
            // 
            // lblSecond
            // 
            lblSecond.AutoSize = false;
            lblSecond.Location = new Point(12, 62);
            lblSecond.Name = "lblSecond";
            lblSecond.Size = new Size(360, 16);
            lblSecond.TabIndex = 2;
            // 
            // btnInterruptClose
            // 
            btnInterruptClose.Location = new Point(272, 88);
            btnInterruptClose.Name = "btnInterruptClose";
            btnInterruptClose.Size = new Size(100, 23);
            btnInterruptClose.TabIndex = 3;
            btnInterruptClose.Text = "Прервать";
            btnInterruptClose.Click += btnInterruptClose_Click;
            // 
            // GISGMPProgressBarForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(384, 122);
            Controls.Add(lblFirst);
            Controls.Add(progressBar);
            Controls.Add(lblSecond);
            Controls.Add(btnInterruptClose);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "GISGMPProgressBarForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Выполнение операции";
            ResumeLayout(false);
        }
    }
}
