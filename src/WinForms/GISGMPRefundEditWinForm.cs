/*
 * Edits a GISGMPRefund record in a form whose editors are bound to two binding sources:
 * modelBindingSource for the record's fields and viewModelBindingSource for form state such as
 * IsEnabled, IsCancelling and IsSendGisGmp. CreateEditViewModel builds a
 * GISGMPRefundEditViewModel, optionally from a payment, then points the binding sources, lookup
 * lists and button panel at it. The cancel checkbox handler copies its state back to that view
 * model.
 */
using IS.DaldeNia.Core.Data.Consts;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.UI.Common;
using IS.DaldeNia.UI.Common.ViewModels;
using IS.DaldeNia.UI.Common.WinControls;
using IS.DaldeNia.UI.GISGMP.ViewModels;
using IS.DaldeNia.UI.GISGMP.WinForms;
using System;
using System.Collections.Generic;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.BLL.NSI;

namespace IS.DaldeNia.UI.GISGMP.WinForms
{
    /// <summary>
    /// Возврат Правка
    /// </summary>
    public partial class GISGMPRefundEditWinForm : FakeGISGMPRefundEditWinForm
    {
        /// <summary>
        /// ViewModel для страницы записи возврата
        /// </summary>
        private GISGMPRefundEditViewModel viewModel;

        /// <summary>
        /// Конструктор
        /// </summary>
        public GISGMPRefundEditWinForm()
        {
            InitializeComponent();

            // Required fields are flagged here, after InitializeComponent has created the editors,
            // including the disabled identifier editors.
            teRefundId.SetMandatory();
            cbBudgetLevel.SetMandatory();
            teRefundPayerName.SetMandatory();
            teRefundPayerINN.SetMandatory();
            teRefundPayerKPP.SetMandatory();
            teRefundPayerUBP.SetMandatory();
            teRefundApplicationAppNum.SetMandatory();
            dtRefundApplicationAppDate.SetMandatory();
            teRefundApplicationPaymentIdentificationDataTypeSystemIdentifier.SetMandatory();
            dtRefundApplicationСashType.SetMandatory();
            teMoney.SetMandatory();
            teRefundApplicationPurpose.SetMandatory();
            acRefundBasisDocKind.SetMandatory();
            teRefundBasisDocNumber.SetMandatory();
            dtRefundBasisDocDate.SetMandatory();
            teRefundPayeePayerIdentifier.SetMandatory();
            teRefundPayeePayerName.SetMandatory();
            teRefundPayeePayerBankBik.SetMandatory();
        }

        /// <summary>
        /// Создать VM
        /// </summary>
        /// <param name="executeType">тип выполнения формы</param>
        /// <param name="item">запись</param>
        /// <param name="properties">дополнительные свойства</param>
        /// <returns>VM</returns>
        protected override IAbstractEditViewModel<Core.Data.GISGMPRefund> CreateEditViewModel(ExecuteType executeType, Core.Data.GISGMPRefund item, object[] properties)
        {

            Core.Data.GISGMPPaymentView payment = null;

            // A payment is taken only when the first extra property is a GISGMPPaymentView;
            // otherwise null is passed, and the whole properties array still goes to the view
            // model.
            if (properties != null && properties.Length >= 1 && properties[0] is Core.Data.GISGMPPaymentView)
            {
                payment = (Core.Data.GISGMPPaymentView)properties[0];
            }
            viewModel = new GISGMPRefundEditViewModel(executeType, item, this, payment, properties);
            // The initial state of the send-to-GIS-GMP checkbox comes from client options through
            // the IsSendGisGmp binding.
            viewModel.IsSendGisGmp = ClientOptionManager.SendGisGmp;
            // The view model must exist before these assignments, because each binding source and
            // lookup list is read from it.
            modelBindingSource.DataSource = viewModel.Model;
            viewModelBindingSource.DataSource = viewModel;
            budgetLevelBindingSource.DataSource = viewModel.ListBudgetLevel;
            cashTypeBindingSource.DataSource = viewModel.ListCashType;
            edButton.ViewModel = viewModel;
            kbkBindingSource.DataSource = viewModel.ListKBK;
            okatoBindingSource.DataSource = viewModel.ListOKATO;
            // The BIC combo has no binding source for its list, so its dropdown items are filled
            // directly from ListBIC.
            teRefundPayeePayerBankBik.Properties.Items.AddRange(viewModel.ListBIC);
            return viewModel;
        }

        /// <summary>
        /// Обработчик события изменения галочки Аннулировано
        /// </summary>
        /// <param name="sender">отправитель</param>
        /// <param name="e">данные</param>
        private void checkEdit1_CheckedChanged(object sender, EventArgs e)
        {
            // Pushes the checkbox state straight to the view model.
            viewModel.IsCancelling = checkEdit1.Checked;
        }
    }
}
