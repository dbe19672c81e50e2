/*
 * Collects a payment identifier, which the text box limits to 32 characters, in a modal dialog and
 * passes it to the view model to send the request. Execute builds a fresh view model, wires the OK
 * and Cancel buttons, binds the view model and shows the dialog over the main form. It then
 * returns the outcome that the button handlers recorded.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using IS.DaldeNia.UI.Common;
using IS.DaldeNia.UI.Common.WinForms;
using IS.DaldeNia.UI.GISGMP.ViewModels;

namespace IS.DaldeNia.UI.GISGMP.WinForms
{
    /// <summary>
    /// Форма отправки запроса с УИП на получение платежа из ГИС ГМП
    /// </summary>
    public partial class LoadGISGMPPaymentOnPaymentForm : AbstractWinForm
    {
        #region Fields

        /// <summary>
        /// Created anew by each Execute call and bound to the payment identifier text box through
        /// the binding source.
        /// </summary>
        private LoadGISGMPPaymentOnPaymentViewModel viewModel;

        /// <summary>
        /// Set only by the button handlers. If the window is closed any other way, it keeps its
        /// default, DialogResult.None.
        /// </summary>
        private DialogResult dialogResult;

        #endregion

        #region Constructor

        public LoadGISGMPPaymentOnPaymentForm()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        public DialogResult Execute()
        {
            viewModel = new LoadGISGMPPaymentOnPaymentViewModel();

            this.editFormButtonsControl.btnOk.Click += SendRequest;
            this.editFormButtonsControl.btnCancel.Click += CloseForm;

            loadGISGMPPaymentOnPaymentViewModelBindingSource.DataSource = viewModel;

            // Blocks until the form closes, so dialogResult is read only after a handler or the
            // window close has finished.
            this.ShowDialog(CommonStatic.MainForm);

            return dialogResult;
        }

        #endregion

        #region Event handler

        private void SendRequest(object sender, EventArgs e)
        {
            try
            {
                MdiManager.SetWaitCursor();
                // Any exception here lands in the catch, which restores the cursor, shows a
                // warning and leaves the dialog open for another try.
                string result = viewModel.SendRequest();
                MdiManager.SetDefaultCursor();
                ShowMessage(result, MessageBoxButton.OK, MessageBoxImage.Information);
                dialogResult = DialogResult.Yes;
                this.Close();
            }
            catch (Exception exception)
            {
                MdiManager.SetDefaultCursor();
                ShowMessage(exception.Message, "Внимание!", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private void CloseForm(object sender, EventArgs e)
        {
            dialogResult = DialogResult.No;
            Close();
        }

        #endregion
    }
}
