/*
 * Dialog that polls stored SMEV questions by id until every one has a result or a waiting period
 * runs out. A timer started in the constructor drives each tick. On every tick each question is
 * reloaded through SMEVQuestionDAO, which shares one UnitOfWork created in the constructor. When
 * all questions are answered, their ShortResultText values are shown together and the form closes
 * with OK. Otherwise the progress bar advances by the elapsed share of the period, and on expiry
 * the user is asked whether to retry: Yes starts a new round and No closes with No. Cancel closes
 * with Abort, and FormClosing stops and releases the timer whichever way the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IS.DaldeNia.UI.Common.WinForms;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.DAL.SMEV;
using IS.DaldeNia.UI.Common;
using System.Windows;

namespace IS.DaldeNia.UI.GISGMP.WinForms
{
    public class WaitForSmevAnswerProgressForm : AbstractWinForm
    {
        private List<System.Int64> _question_Ids;
        private Timer _timer;
        private SMEVQuestionDAO _questionDAO;
        /// <summary>
        /// Full wait of one round in milliseconds, restored by each retry.
        /// </summary>
        private int _period;
        /// <summary>
        /// Milliseconds taken off _timeLeft per tick; it must match the timer interval for the bar
        /// to track real time.
        /// </summary>
        private int _interval;
        private int _timeLeft;

        private IContainer components;
        public DevExpress.XtraEditors.ProgressBarControl progressBar;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.SimpleButton btnCancel;

        /// <summary>
        /// With the defaults of 15000 ms per tick and 120000 ms per round, a round lasts eight
        /// ticks.
        /// </summary>
        public WaitForSmevAnswerProgressForm(List<long> question_Ids, int interval = 15000, int period = 120000)
        {
            InitializeComponent();
            // Stays None until a tick or the Cancel button sets OK, No or Abort.
            DialogResult = DialogResult.None;
            _period = _timeLeft = period;
            _question_Ids = question_Ids;
            // One DAO and one UnitOfWork serve every tick for the form's whole lifetime.
            _questionDAO = new SMEVQuestionDAO(new UnitOfWork(false));
            _timer = new Timer();
            FormClosing += WaitForSmevAnswerProgressForm_FormClosing;
            _timer.Interval = _interval = interval;
            _timer.Tick += new EventHandler(Timer_Tick);
            // Polling starts counting at construction, before the form is shown.
            _timer.Start();
        }

        void WaitForSmevAnswerProgressForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            _timer.Stop();
            _timer.Tick -= new EventHandler(Timer_Tick);
            _timer.Dispose();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            string answers = "";
            bool allAnswered = false;
            // Succeeds only when every stored question has a result; the first unanswered one
            // stops the scan, so partial replies are never shown. An empty list leaves allAnswered false
            // and the dialog waits out the full period.
            foreach (long id in _question_Ids)
            {
                var question = _questionDAO.GetById(id);
                if (question.IsGotResult)
                {
                    allAnswered = true;
                    // Answers are joined one per line, in list order.
                    answers += question.ShortResultText + Environment.NewLine;
                }
                else
                {
                    allAnswered = false;
                    break;
                }
            }
            if (allAnswered)
            {
                DialogResult = DialogResult.OK;
                // The handler is detached before the modal message box, so no further tick can
                // re-enter while it is open.
                _timer.Tick -= new EventHandler(Timer_Tick);
                _timer.Dispose();
                MdiManager.ShowMessage(answers, "Получен ответ от СМЭВ3", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                Close();
                return;
            }
            // With the defaults, the first tick leaves 105000, so the position is 100 -
            // 10500000/120000 = 100 - 87 = 13. The seventh tick leaves 15000 and gives 88; the
            // eighth leaves 0 and falls through to expiry.
            _timeLeft -= _interval;
            if (_timeLeft > 0)
            {
                progressBar.Position = 100 - _timeLeft * 100 / _period;
                return;
            }
            progressBar.Position = 100;
            // The timer is stopped before the Yes/No question, so no tick runs while the user
            // decides.
            _timer.Stop();
            var answer = MdiManager.ShowMessage("Попробовать ещё раз?", "Ответ СМЭВ3 ещё не получен", MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
            if (answer == MessageBoxResult.Yes)
            {
                // Yes starts a full new round with the same ids and interval.
                _timeLeft = _period;
                progressBar.Position = 0;
                _timer.Start();
                return;
            }
            _timer.Tick -= new EventHandler(Timer_Tick);
            _timer.Dispose();
            // No marks a timeout, as distinct from Abort, which means the user cancelled.
            DialogResult = DialogResult.No;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Abort;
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
            btnCancel = new DevExpress.XtraEditors.SimpleButton();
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
            label1.Size = new System.Drawing.Size(92, 13);
            label1.TabIndex = 31;
            label1.Text = "Ожидание ответа";
            // 
            // btnCancel
            // 
            btnCancel.Location = new System.Drawing.Point(292, 65);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(80, 22);
            btnCancel.TabIndex = 32;
            btnCancel.Text = "Отмена";
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // WaitForSmevAnswerProgressForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(381, 99);
            Controls.Add(btnCancel);
            Controls.Add(label1);
            Controls.Add(progressBar);
            MaximizeBox = false;
            MaximumSize = new System.Drawing.Size(381, 99);
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(381, 99);
            Name = "WaitForSmevAnswerProgressForm";
            Text = "Ожидание ответа СМЭВ3";
            ((ISupportInitialize)progressBar.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
