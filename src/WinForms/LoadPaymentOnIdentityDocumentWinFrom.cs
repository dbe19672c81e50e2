/*
 * Collects an identity document type and number in a modal dialog and passes them to the view
 * model, which sends the payment request. Execute creates the view model with this form as its
 * view and wires OK and Cancel. It applies the view model's regular-expression mask to the number
 * field, binds the view model and its list of document types, and shows the dialog over the main
 * form. The type lookup shows each entry's Name and writes its Code to the view model as soon as
 * the selection changes. RefreshRegexMask re-reads the mask.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.Common;
using IS.DaldeNia.UI.Common;
using IS.DaldeNia.UI.Common.WinForms;
using IS.DaldeNia.UI.GISGMP.Views;
using IS.DaldeNia.UI.GISGMP.ViewModels;

namespace IS.DaldeNia.UI.GISGMP.WinForms
{
    /// <summary>
    /// Форма отправки запроса с документом удостоверяющим личность на получение платежей из ГИС ГМП
    /// </summary>
    public partial class LoadPaymentOnIdentityDocumentWinFrom : AbstractWinForm, ILoadPaymentOnIdentityDocumentView
    {
        #region Fields

        /// <summary>
        /// Created in Execute with this form as its ILoadPaymentOnIdentityDocumentView.
        /// </summary>
        private LoadPaymentOnIdentityDocumentViewModel viewModel;

        private DialogResult dialogResult;

        #endregion

        #region Constructor

        public LoadPaymentOnIdentityDocumentWinFrom()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        public DialogResult Execute()
        {
            viewModel = new LoadPaymentOnIdentityDocumentViewModel(this);

            this.editFormButtonsControl.btnOk.Click += SendRequest;
            this.editFormButtonsControl.btnCancel.Click += CloseForm;

            teIdentityDocumentNumber.Properties.Mask.EditMask = viewModel.RegexMask;
            loadPaymentOnIdentityDocumentViewModelBindingSource.DataSource = viewModel;
            identityDocumentTypeBindingSource.DataSource = viewModel.IdentityDocumentTypeCollection;

            this.ShowDialog(CommonStatic.MainForm);

            return dialogResult;
        }

        public void RefreshRegexMask()
        {
            // While viewModel is still null, for instance during its own constructor in Execute,
            // the mask is set to null instead of throwing.
            teIdentityDocumentNumber.Properties.Mask.EditMask = viewModel?.RegexMask;
        }

        #endregion

        #region Event handler

        private void SendRequest(object sender, EventArgs e)
        {
            try
            {
                MdiManager.SetWaitCursor();
                string result = viewModel.SendRequest();
                MdiManager.SetDefaultCursor();
                ShowMessage(result, MessageBoxButton.OK, MessageBoxImage.Information);
                // Yes is recorded only after a successful request. A thrown exception leaves the
                // dialog open with a warning.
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
