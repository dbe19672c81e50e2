using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Consts;
using IS.DaldeNia.Core.Data.Domain.GISGMP;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.UI.Common;
using IS.DaldeNia.UI.Common.ViewModels;
using IS.DaldeNia.UI.Common.ViewModels.Controls;
using IS.DaldeNia.UI.Common.WinControls;
using IS.DaldeNia.UI.GISGMP.ViewModels;
using IS.DaldeNia.UI.GISGMP.Views;
using IS.DaldeNia.UI.NSI.WinForms;

namespace IS.DaldeNia.UI.GISGMP.WinForms
{
    /// <summary>
    /// Реестр начислений ГИС ГМП: вкладки Начисления, Операции, Платежи, Квитирование, Каталог
    /// услуг и Возвраты, у каждой своя панель команд модели представления, свои отборы и таблица.
    /// Открывается окном MDI: Execute(DataFormExecuteType.View, null).
    /// </summary>
    public partial class RegisterGISGMPChargeDataWinForm : FakeRegisterGISGMPChargeDataWinForm, IGISGMPChargeRegisterDataWinForm
    {
        private GISGMPChargeDataViewModel viewModel;

        public RegisterGISGMPChargeDataWinForm()
        {
            InitializeComponent();
        }

        #region View model

        /// <summary>
        /// The charges grid and bar (gcData, bmData) are bound by the base form. The other tabs get
        /// their collection and bar here, before the base form binds what is still unbound, so
        /// they keep theirs.
        /// </summary>
        protected override IAbstractDataViewModel<GISGMPChargeView> CreateDataViewModel(DataFormExecuteType executeType, object[] properties)
        {
            viewModel = new GISGMPChargeDataViewModel(this);

            // Lists of the lookups first, so that the bound values find their rows.
            foreach (var lookUp in new[] { lueInspectorate, lueInspectorateOperation, lueInspectoratePayment, lueInspectorateQuittance, lueInspectorateRefund })
                lookUp.Properties.DataSource = viewModel.InspectorateList;
            lueIdentityDocumentType.Properties.DataSource = viewModel.IdentityDocumentTypeList;

            BindTab(gcOperation, bmOperation, viewModel.OperationDataCollection, viewModel.BarsOperation);
            BindTab(gcPayment, bmPayment, viewModel.PaymentDataCollection, viewModel.BarsPayment);
            BindTab(gcQuittance, bmQuittance, viewModel.QuittanceDataCollection, viewModel.BarsQuittance);
            BindTab(gcServiceCatalog, bmServiceCatalog, viewModel.ServiceCatalogDataCollection, viewModel.BarsServiceCatalog);
            BindTab(gcRefund, bmRefund, viewModel.RefundDataCollection, viewModel.BarsRefund);

            viewModelBindingSource.DataSource = viewModel;
            lblOKTMOPaymentFilter.Text = viewModel.OKTMOPaymentFilter;
            viewModel.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == "OKTMOPaymentFilter")
                    lblOKTMOPaymentFilter.Text = viewModel.OKTMOPaymentFilter;
                ReadBoundValues(e.PropertyName);
            };

            // The view model's constructor asked for the mask before this field was set.
            UpdateMaskFindByIdentity();
            UpdateRefreshButtons();
            return viewModel;
        }

        /// <summary>
        /// Shows a changed view model value in its editors: the binding source does not pass the
        /// view model's PropertyChanged on to the bindings, and a binding read would turn null into
        /// DBNull ("Все инспекции" sets the inspectorate to null).
        /// </summary>
        private void ReadBoundValues(string member)
        {
            var property = TypeDescriptor.GetProperties(viewModel)[member ?? string.Empty];
            if (property == null)
                return;
            foreach (var edit in boundEditors)
            {
                foreach (Binding binding in edit.DataBindings)
                {
                    if (binding.BindingMemberInfo.BindingField == member)
                        edit.EditValue = property.GetValue(viewModel);
                }
            }
        }

        /// <summary>A tab's grid shows its own collection and its bar its own bar models.</summary>
        private void BindTab(DataGridControl grid, DataBarManager bars, RangeListCollectionView collection, ObservableCollection<BarModel> barModels)
        {
            grid.DataCollection = collection;
            grid.ViewModel = viewModel;
            bars.ViewModel = viewModel;
            DataBarManager.FillToolBar(bars, barModels);
        }

        private void UpdateRefreshButtons()
        {
            btnRefresh.Enabled = viewModel.RefreshCommand.CanExecute(null);
            btnRefreshOperation.Enabled = viewModel.RefreshOperationCommand.CanExecute(null);
            btnRefreshPayment.Enabled = viewModel.RefreshPaymentCommand.CanExecute(null);
            btnRefreshQuittance.Enabled = viewModel.RefreshQuittanceCommand.CanExecute(null);
            btnRefreshRefund.Enabled = viewModel.RefreshRefundCommand.CanExecute(null);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The request counters are shown at once, not only after the first timer tick.
            try
            {
                if (viewModel != null)
                    viewModel.RefreshGisGmpQueryForInspector();
            }
            catch (Exception)
            {
                // The counters are a hint only; the register works without them.
            }
        }

        #endregion

        #region IGISGMPChargeRegisterDataWinForm: forms

        public override IExecutableForm<GISGMPChargeView> EditForm
        {
            get { return new GISGMPChargeEditWinForm(); }
        }

        public IExecutableForm<GISGMPQuittance> GISGMPQuittanceEditForm
        {
            get { return new GISGMPQuittanceEditWinForm(); }
        }

        public IExecutableForm<GISGMPQuittance> GISGMPQuittancePaymentEditForm
        {
            get { return new GISGMPQuittancePaymentEditWinForm(); }
        }

        public IExecutableForm<GISGMPPaymentView> EditGISGMPPayment
        {
            get { return new GISGMPPaymentEditWinForm(); }
        }

        public IExecutableForm<GISGMPQuittanceView> GISGMPQuittanceShowEditForm
        {
            get { return new GISGMPQuittanceShowEditWinForm(); }
        }

        public IExecutableForm<GISGMPRefund> GISGMPRefundEditForm
        {
            get { return new GISGMPRefundEditWinForm(); }
        }

        public IExecutableForm<GISGMPServiceCatalog> GISGMPServiceCatalogEditForm
        {
            get { return new GISGMPServiceCatalogEditWinForm(); }
        }

        public IExecutableDataForm<PersonView> SelectPersonDataForm
        {
            get { return new SelectedPersonDataWinForm(); }
        }

        public IExecutableDataForm<GISGMPSentChargeView> GISGMPSentChargeHistoryDataWinForm
        {
            get { return new GISGMPSentChargeHistoryDataWinForm(); }
        }

        public IExecutableDataForm<GISGMPSentRefundView> GISGMPSentRefundHistoryDataWinForm
        {
            get { return new GISGMPSentRefundHistoryDataWinForm(); }
        }

        /// <summary>Загрузка платежей за период; true, если загрузка выполнена.</summary>
        public bool LoadPaymentOnPeriod
        {
            get
            {
                using (var form = new LoadPaymentOnPeriodForm())
                {
                    var owner = CommonStatic.MainForm;
                    var result = owner != null && owner.Visible ? form.ShowDialog(owner) : form.ShowDialog();
                    return result == DialogResult.Yes;
                }
            }
        }

        /// <summary>Загрузка платежа по УИП; true, если запрос отправлен.</summary>
        public bool LoadPaymentOnPaymentId
        {
            get
            {
                using (var form = new LoadGISGMPPaymentOnPaymentForm())
                {
                    return form.Execute() == DialogResult.Yes;
                }
            }
        }

        /// <summary>Загрузка платежей по документу, удостоверяющему личность; true, если запрос отправлен.</summary>
        public bool LoadPaymentOnIdentityDocument
        {
            get
            {
                using (var form = new LoadPaymentOnIdentityDocumentWinFrom())
                {
                    return form.Execute() == DialogResult.Yes;
                }
            }
        }

        #endregion

        #region IGISGMPChargeRegisterDataWinForm: grids

        /// <summary>Платежи, видимые в таблице (после отбора), в её порядке.</summary>
        public List<GISGMPPaymentView> VisibleRows
        {
            get { return gcPayment.VisibleRows.OfType<GISGMPPaymentView>().ToList(); }
        }

        /// <summary>Начисления, видимые в таблице (после отбора), в её порядке.</summary>
        public List<GISGMPChargeView> VisibleChargesRows
        {
            get { return gcData.VisibleRows.OfType<GISGMPChargeView>().ToList(); }
        }

        public void UpdateDataTable()
        {
            gcPayment.RefreshDataSource();
        }

        public void UpdateChargesDataTable()
        {
            gcData.RefreshDataSource();
        }

        /// <summary>Перечитывает таблицу платежей (отметки строк - в их объектах).</summary>
        public void RefreshPaymentGrid()
        {
            gcPayment.RefreshDataSource();
        }

        public Control GetControlByName(string name)
        {
            return Controls.Find(name, true).FirstOrDefault();
        }

        /// <summary>Папка для сохранения файлов; null, если пользователь отказался.</summary>
        public string GetSaveDirectoryPath()
        {
            using (var dialog = new FolderBrowserDialog())
            {
                dialog.Description = "Выберите папку для сохранения";
                dialog.ShowNewFolderButton = true;
                return dialog.ShowDialog(this) == DialogResult.OK ? dialog.SelectedPath : null;
            }
        }

        #endregion

        #region IGISGMPChargeRegisterDataWinForm: identity document search

        public void UpdateMaskFindByIdentity()
        {
            // Without a selected type the current mask is left as it is, not cleared.
            if (viewModel != null && viewModel.SelectedIdentityType != null)
                edIdentityDocumentNumber.Properties.Mask.EditMask = viewModel.SelectedIdentityType.Mask;
        }

        /// <summary>
        /// Отбор платежей по документу: идентификатор плательщика начинается с кода типа документа
        /// (или с «1» и кода) и содержит номер. Пустой номер снимает отбор.
        /// </summary>
        public void IdentityDocumentNumberEditValueChanged(string IdentityType, string IdentityNumber)
        {
            if (!string.IsNullOrEmpty(IdentityNumber))
            {
                colPaymentTypePayerIdentifier.FilterInfo = new ColumnFilterInfo(CriteriaOperator.Parse(
                    "(StartsWith([PaymentTypePayerIdentifier],?) OR StartsWith([PaymentTypePayerIdentifier],?)) AND Contains([PaymentTypePayerIdentifier],?)",
                    IdentityType, "1" + IdentityType, IdentityNumber));
            }
            else
            {
                colPaymentTypePayerIdentifier.FilterInfo = new ColumnFilterInfo();
            }
        }

        #endregion

        #region Grid events

        /// <summary>
        /// Цвет строки начисления: отправлено - цвет настроек; изменение отправлено - светло-серый;
        /// изменено или аннулировано и не отправлено - жёлтый; ошибка отправки - красный.
        /// </summary>
        internal static void ChargeRowStyle(GridView view, RowStyleEventArgs e)
        {
            if (e.RowHandle < 0)
                return;
            var charge = view.GetRow(e.RowHandle) as GISGMPChargeView;
            if (charge == null)
                return;
            if (charge.IsSended)
                e.Appearance.BackColor = Options.HasGISGMPCharge;
            if (charge.IsSended && charge.ChangeStatus == "3")
                e.Appearance.BackColor = Color.LightGray;
            if (!charge.IsSended && (charge.ChangeStatus == "2" || charge.ChangeStatus == "3" || charge.ChangeStatus == "4"
                || (charge.ChangeStatus == "1" && charge.PackageId != null)))
                e.Appearance.BackColor = Color.Yellow;
            if (!charge.IsSended && !string.IsNullOrEmpty(charge.ErrorText))
                e.Appearance.BackColor = Color.Red;
        }

        private void gvData_RowStyle(object sender, RowStyleEventArgs e)
        {
            ChargeRowStyle(gvData, e);
        }

        /// <summary>Щелчок по статусу начисления с ошибкой показывает ошибку.</summary>
        private void gvData_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            var charge = e.RowHandle < 0 ? null : gvData.GetRow(e.RowHandle) as GISGMPChargeView;
            if (charge != null && e.Column != null && e.Column.FieldName == "ChangeStatusText" && !string.IsNullOrEmpty(charge.ErrorText))
                ShowMessage(charge.ErrorText, "Ошибка!", MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>Операции, по которым уже создано начисление, - цветом «Создано начисление ГИС ГМП».</summary>
        private void gvOperation_RowStyle(object sender, RowStyleEventArgs e)
        {
            if (e.RowHandle < 0)
                return;
            var hasCharge = gvOperation.GetRowCellValue(e.RowHandle, "HasGISGMPCharge");
            if (hasCharge != null && Convert.ToBoolean(hasCharge))
                e.Appearance.BackColor = Options.HasGISGMPCharge;
        }

        /// <summary>Сквитированные платежи - цветом настроек, прочие - белым.</summary>
        private void gvPayment_RowStyle(object sender, RowStyleEventArgs e)
        {
            if (e.RowHandle < 0)
                return;
            var payment = gvPayment.GetRow(e.RowHandle) as GISGMPPaymentView;
            if (payment == null)
                return;
            if (string.IsNullOrWhiteSpace(payment.QuittanceStatusTextNew)
                || string.Equals(payment.QuittanceStatusTextNew, GISGMPQuittanceStatusConsts.NotQuittanced, StringComparison.CurrentCultureIgnoreCase)
                || payment.QuittanceAnnulment == true)
                e.Appearance.BackColor = Color.White;
            else
                e.Appearance.BackColor = Options.HasGISGMPCharge;
        }

        /// <summary>Возвраты окрашиваются по тем же правилам, что и начисления.</summary>
        private void gvRefund_RowStyle(object sender, RowStyleEventArgs e)
        {
            if (e.RowHandle < 0)
                return;
            var isSended = gvRefund.GetRowCellValue(e.RowHandle, "IsSended");
            var sended = isSended != null && Convert.ToBoolean(isSended);
            var changeStatus = Convert.ToString(gvRefund.GetRowCellValue(e.RowHandle, "ChangeStatus"));
            var errorText = Convert.ToString(gvRefund.GetRowCellValue(e.RowHandle, "ErrorText"));
            if (sended)
                e.Appearance.BackColor = Options.HasGISGMPCharge;
            if (sended && changeStatus == "3")
                e.Appearance.BackColor = Color.LightGray;
            if (!sended && (changeStatus == "2" || changeStatus == "3" || changeStatus == "4"))
                e.Appearance.BackColor = Color.Yellow;
            if (!sended && !string.IsNullOrEmpty(errorText))
                e.Appearance.BackColor = Color.Red;
        }

        #endregion

        #region Filter buttons

        private static void Run(System.Windows.Input.ICommand command)
        {
            if (command != null && command.CanExecute(null))
                command.Execute(null);
        }

        /// <summary>Пишет в модель значение редактора, в котором стоит курсор, до выполнения команды.</summary>
        private void CommitEdits()
        {
            Validate();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            CommitEdits();
            Run(viewModel.RefreshCommand);
        }

        private void btnRefreshOperation_Click(object sender, EventArgs e)
        {
            CommitEdits();
            Run(viewModel.RefreshOperationCommand);
        }

        private void btnRefreshPayment_Click(object sender, EventArgs e)
        {
            CommitEdits();
            Run(viewModel.RefreshPaymentCommand);
        }

        private void btnRefreshQuittance_Click(object sender, EventArgs e)
        {
            CommitEdits();
            Run(viewModel.RefreshQuittanceCommand);
        }

        private void btnRefreshRefund_Click(object sender, EventArgs e)
        {
            CommitEdits();
            Run(viewModel.RefreshRefundCommand);
        }

        private void btnAllInspectorate_Click(object sender, EventArgs e)
        {
            CommitEdits();
            Run(viewModel.AllInspectorateCommand);
        }

        private void btnAllInspectorateOperation_Click(object sender, EventArgs e)
        {
            CommitEdits();
            Run(viewModel.AllInspectorateOperationCommand);
        }

        private void btnAllInspectoratePayment_Click(object sender, EventArgs e)
        {
            CommitEdits();
            Run(viewModel.AllInspectoratePaymentCommand);
        }

        private void btnAllInspectorateQuittance_Click(object sender, EventArgs e)
        {
            CommitEdits();
            Run(viewModel.AllInspectorateQuittanceCommand);
        }

        private void btnAllInspectorateRefund_Click(object sender, EventArgs e)
        {
            CommitEdits();
            Run(viewModel.AllInspectorateRefundCommand);
        }

        #endregion
    }
}
