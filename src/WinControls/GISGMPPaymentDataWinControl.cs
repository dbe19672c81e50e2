/*
 * A four-tab WinForms user control lists GIS GMP charges, payments, quittances and refunds, each
 * in its own DevExpress grid with its own toolbar. The hosting code injects one view model per tab
 * through write-only properties, and each view model is bound to both the tab's grid and its bar
 * manager. Grid event handlers colour rows by send and change status. They also keep the check box
 * state in step across the charge collection, and show a row's error text when its status cell is
 * clicked. Factory properties hand out a new edit or history form on every call, and Dispose
 * releases the cached underline font.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Consts;
using IS.DaldeNia.Core.Data.Domain.GISGMP;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.UI.Common.ViewModels;
using IS.DaldeNia.UI.Common.WinControls;
using IS.DaldeNia.UI.GISGMP.ViewModels;
using IS.DaldeNia.UI.GISGMP.Views;
using IS.DaldeNia.UI.GISGMP.WinForms;


namespace IS.DaldeNia.UI.GISGMP.WinControls
{
    /// <summary>
    /// Serves as the view for payments, charges, quittances and refunds at once, so the same
    /// instance is handed to several view models through these interfaces.
    /// </summary>
    public class GISGMPPaymentDataWinControl : FakeGISGMPPaymentDataWinControl,
        IGISGMPPaymentDataWinControl,
        IGISGMPPaymentDataView,
        IGISGMPChargDataView,
        IGISGMPRefundDataView,
        IGridWithCheckBoxRowForm<GISGMPChargeView>
    {
        /// <summary>
        /// Bound to the payments tab (gcData, bmData); set once by the ViewModel setter and never
        /// cleared.
        /// </summary>
        private GISGMPPaymentDataViewModelControl _viewModel;
        /// <summary>
        /// Bound to the charges tab; gvGISGMP_CellValueChanging walks its DataCollection, so check
        /// box edits need this to be assigned first.
        /// </summary>
        private GISGMPChargeDataViewModelControl _chargeViewModel;
        /// <summary>
        /// Bound to the quittance tab (gcQuitance, bmQuittanceBar).
        /// </summary>
        private GISGMPQuittanceDataViewModel _viewModelQuittance;
        /// <summary>
        /// Bound to the refund tab (gcRefund, bmRefund).
        /// </summary>
        private GISGMPRefundDataViewModelControl _refundViewModel;
        // Made once by gvGISGMP_RowCellStyle and released with the control.
        private System.Drawing.Font _underlineFont;

        /// <summary>
        /// Owns the binding sources and bar managers created with it in InitializeComponent;
        /// Dispose releases it, which releases them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.BindingSource GISGMPPaymentBindingSource;
        private IS.DaldeNia.UI.Common.WinControls.DataBarManager bmData;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        /// <summary>
        /// Charges grid; its main view gvGISGMP is the only editable view in the control.
        /// </summary>
        private IS.DaldeNia.UI.Common.WinControls.DataGridControl gcGISGMP;
        private IS.DaldeNia.UI.Common.WinControls.DataGridView gvGISGMP;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn29;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn30;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn31;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn32;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn40;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn42;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn43;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn44;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn45;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn46;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn47;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn48;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn49;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn50;
        private DevExpress.XtraGrid.Columns.GridColumn colInspectorateCode1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        /// <summary>
        /// Payments grid, shown on the tab captioned as payments; its toolbar is bar1 from bmData.
        /// </summary>
        private IS.DaldeNia.UI.Common.WinControls.DataGridControl gcData;
        private IS.DaldeNia.UI.Common.WinControls.DataGridView gvData;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentTypeSupplierBillID;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentTypeApplicationID;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentTypeNarrative;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentTypeAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentTypePaymentDate;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentTypePayerIdentifier;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentTypePayerPA;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentTypePayeeBankAccBIK;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentTypePayeeBankAccAccountNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colRecipientServicesIdentifierField;
        private DevExpress.XtraGrid.Columns.GridColumn colChangeStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colPayeeINN;
        private DevExpress.XtraGrid.Columns.GridColumn colPayeeKPP;
        private DevExpress.XtraGrid.Columns.GridColumn colKBK;
        private DevExpress.XtraGrid.Columns.GridColumn colOKATO;
        private DevExpress.XtraGrid.Columns.GridColumn colVersion;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private IS.DaldeNia.UI.Common.WinControls.DataBarManager bmCharge;
        private DevExpress.XtraBars.Bar bar2;
        private System.Windows.Forms.BindingSource gisgmpChargeBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colBillSupplierOrgInfoAccountBankName;
        private DevExpress.XtraGrid.Columns.GridColumn colBillSupplierOrgInfoAccountAccount;
        private DevExpress.XtraGrid.Columns.GridColumn colBillSupplierOrgInfoAccountBankBIK;
        private DevExpress.XtraGrid.Columns.GridColumn colIsSended;
        private DevExpress.XtraGrid.Columns.GridColumn colUnifiedPayerIdentifier;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        /// <summary>
        /// Quittance grid; its view dataGridView2 has no style handlers attached.
        /// </summary>
        private IS.DaldeNia.UI.Common.WinControls.DataGridControl gcQuitance;
        private System.Windows.Forms.BindingSource quittanceBindingSource;
        private IS.DaldeNia.UI.Common.WinControls.DataGridView dataGridView2;
        private DevExpress.XtraGrid.Columns.GridColumn colSupplierBillID;
        private DevExpress.XtraGrid.Columns.GridColumn colApplicationID;
        private DevExpress.XtraGrid.Columns.GridColumn colPayeeINN1;
        private DevExpress.XtraGrid.Columns.GridColumn colPayeeKPP1;
        private DevExpress.XtraGrid.Columns.GridColumn colKBK1;
        private DevExpress.XtraGrid.Columns.GridColumn colOKATO1;
        private DevExpress.XtraGrid.Columns.GridColumn colBalance;
        private DevExpress.XtraGrid.Columns.GridColumn colPayerIdentifier;
        private DevExpress.XtraGrid.Columns.GridColumn colCreationDate;
        private DevExpress.XtraGrid.Columns.GridColumn colBillStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colIncomeIdentificationDataPaymentIdentificationDataTypeBankName;
        private DevExpress.XtraGrid.Columns.GridColumn colIncomeIdentificationDataPaymentIdentificationDataTypeBankCorrespondentBankAccount;
        private DevExpress.XtraGrid.Columns.GridColumn colIncomeIdentificationDataPaymentIdentificationDataTypeBankBIK;
        private DevExpress.XtraGrid.Columns.GridColumn colIncomeIdentificationDataPaymentIdentificationDataTypeBankSWIFT;
        private DevExpress.XtraGrid.Columns.GridColumn colIncomeIdentificationDataPaymentIdentificationDataTypeUFK;
        private DevExpress.XtraGrid.Columns.GridColumn colIncomeIdentificationDataPaymentIdentificationDataTypeSystemIdentifier;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentIdentificationDataPaymentIdentificationDataTypeBankName;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentIdentificationDataPaymentIdentificationDataTypeBankCorrespondentBankAccount;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentIdentificationDataPaymentIdentificationDataTypeBankBIK;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentIdentificationDataPaymentIdentificationDataTypeBankSWIFT;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentIdentificationDataPaymentIdentificationDataTypeUFK;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentIdentificationDataPaymentIdentificationDataTypeSystemIdentifier;
        private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl7;
        private DevExpress.XtraBars.BarDockControl barDockControl8;
        private DevExpress.XtraBars.BarDockControl barDockControl6;
        private DevExpress.XtraBars.BarDockControl barDockControl5;
        private IS.DaldeNia.UI.Common.WinControls.DataBarManager bmQuittanceBar;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraGrid.Columns.GridColumn colOperationIdText;
        private DevExpress.XtraGrid.Columns.GridColumn colQuittanceStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colDutyResidue;
        private DevExpress.XtraGrid.Columns.GridColumn colIsChecked;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn colRefund;
        private DevExpress.XtraGrid.Columns.GridColumn colRefundAmount;
        private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl4;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
        private System.Windows.Forms.BindingSource gisgmpRefundBindingSource;
        private IS.DaldeNia.UI.Common.WinControls.DataGridControl gcRefund;
        /// <summary>
        /// Banded, read-only refund view grouped into six caption bands; its rows are coloured by
        /// gvRefund_RowStyle.
        /// </summary>
        private IS.DaldeNia.UI.Common.WinControls.DataBandedGridView gvRefund;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn2;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn3;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn4;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn15;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand5;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn14;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn12;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn16;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn10;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn11;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn13;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn28;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn20;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn21;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand4;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn17;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn18;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn19;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand3;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn23;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn22;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn24;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn25;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn27;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn26;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand6;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn5;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn6;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn7;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn8;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn9;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox2;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit4;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox3;
        private DevExpress.XtraBars.BarDockControl barDockControl19;
        private DevExpress.XtraBars.BarDockControl barDockControl20;
        private DevExpress.XtraBars.BarDockControl barDockControl18;
        private DevExpress.XtraBars.BarDockControl barDockControl17;
        private IS.DaldeNia.UI.Common.WinControls.DataBarManager bmRefund;
        private DevExpress.XtraBars.Bar bar9;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn29;
        private DevExpress.XtraGrid.Columns.GridColumn colIsExistingChargeByThisPayment;
        private DevExpress.XtraGrid.Columns.GridColumn colInspector;

        public GISGMPPaymentDataWinControl()
        {
            // Builds every grid, column, band and bar; the view models are attached later through
            // the setters, not here.
            InitializeComponent();
        }

        #region IAbstractView implementation

        protected override List<DataGridControl> ListDataGridControls
        {
            // A new list on each read, holding the grids in this order: payments, charges,
            // quittances, refunds.
            get { return new List<DataGridControl> { gcData, gcGISGMP, gcQuitance, gcRefund }; }
        }

        protected override string Text
        {
            // A fixed caption that does not depend on the selected tab.
            get { return "Платежи ГИС ГМП"; }
        }

        public GISGMPPaymentDataViewModelControl ViewModel
        {
            set
            {
                // Only the first non-null value is taken; later assignments, and any null, are
                // ignored, so the grid and bar manager never switch to a second view model.
                if (value != null && _viewModel == null)
                {
                    _viewModel = value;
                    gcData.ViewModel = _viewModel;
                    bmData.ViewModel = _viewModel;
                }
            }
        }

        /// <summary>
        /// Same write-once rule as ViewModel, applied to the charges grid and its bar manager.
        /// </summary>
        public GISGMPChargeDataViewModelControl ChargeViewModel
        {
            set
            {
                if (value != null && _chargeViewModel == null)
                {
                    _chargeViewModel = value;
                    gcGISGMP.ViewModel = _chargeViewModel;
                    bmCharge.ViewModel = _chargeViewModel;
                }
            }
        }

        /// <summary>
        /// Same write-once rule, applied to the quittance grid and its bar.
        /// </summary>
        public GISGMPQuittanceDataViewModel ViewModelQuittance
        {
            set
            {
                if (value != null && _viewModelQuittance == null)
                {
                    _viewModelQuittance = value;
                    gcQuitance.ViewModel = _viewModelQuittance;
                    bmQuittanceBar.ViewModel = _viewModelQuittance;
                }
            }
        }

        /// <summary>
        /// Same write-once rule, applied to the refund grid and its bar.
        /// </summary>
        public GISGMPRefundDataViewModelControl RefundViewModel
        {
            set
            {
                if (value != null && _refundViewModel == null)
                {
                    _refundViewModel = value;
                    gcRefund.ViewModel = _refundViewModel;
                    bmRefund.ViewModel = _refundViewModel;
                }
            }
        }

        /// <summary>
        /// Each read creates a fresh form, so the caller owns it and gets no state from an earlier
        /// edit.
        /// </summary>
        IExecutableForm<GISGMPPaymentView> IDataView<GISGMPPaymentView>.EditForm
        {
            get { return new GISGMPPaymentEditWinForm(); }
        }

        IExecutableForm<GISGMPChargeView> IDataView<GISGMPChargeView>.EditForm
        {
            get { return new GISGMPChargeEditWinForm(); }
        }
        /// <summary>
        /// The quittance view uses the show/edit form; ShowQuittanceForm below returns a new
        /// instance of the same form type.
        /// </summary>
        IExecutableForm<GISGMPQuittanceView> IDataView<GISGMPQuittanceView>.EditForm
        {
            get { return new GISGMPQuittanceShowEditWinForm(); }
        }

        /// <summary>
        /// Edits the quittance entity itself rather than its view row, which is why it is a
        /// separate form type from the one above.
        /// </summary>
        IExecutableForm<GISGMPQuittance> IGISGMPChargDataView.GISGMPQuittanceEditForm
        {
            get { return new GISGMPQuittanceEditWinForm(); }
        }


        IExecutableForm<GISGMPQuittanceView> IGISGMPPaymentDataWinControl.ShowQuittanceForm
        {
            get { return new GISGMPQuittanceShowEditWinForm(); }
        }

        /// <summary>
        /// Returns a data form listing sent charge history; a new instance is built on every read.
        /// </summary>
        IExecutableDataForm<GISGMPSentChargeView> IGISGMPChargDataView.GISGMPSentChargeHistoryDataWinForm
        {
            get { return new GISGMPSentChargeHistoryDataWinForm(); }
        }

        IExecutableDataForm<GISGMPSentRefundView> IGISGMPRefundDataView.GISGMPSentRefundHistoryDataWinForm
        {
            get { return new GISGMPSentRefundHistoryDataWinForm(); }
        }

        #endregion

        /// <summary>
        /// Colours charge rows; the checks run in order and each later match overwrites the colour
        /// set by an earlier one.
        /// </summary>
        private void gvGISGMP_RowStyle(object sender, RowStyleEventArgs e)
        {
            // Negative handles belong to group rows and the new-item row, which have no charge
            // object behind them.
            if (e.RowHandle > -1)
            {
                var charge = (GISGMPChargeView)gvGISGMP.GetRow(e.RowHandle);

                if (charge != null)
                {
                    if (charge.IsSended)
                        e.Appearance.BackColor = Options.HasGISGMPCharge;

                    // Example: a sent row with ChangeStatus "3" first gets
                    // Options.HasGISGMPCharge, then this check replaces it with light gray.
                    if (charge.IsSended && charge.ChangeStatus == "3")
                        e.Appearance.BackColor = System.Drawing.Color.LightGray;

                    // An unsent row with status "1" is only highlighted once it has a PackageId;
                    // with a null PackageId it keeps the default background.
                    if (!charge.IsSended && charge.ChangeStatus == "1" && charge.PackageId != null)
                        e.Appearance.BackColor = System.Drawing.Color.Yellow;

                    if (!charge.IsSended && charge.ChangeStatus == "2")
                        e.Appearance.BackColor = System.Drawing.Color.Yellow;

                    if (!charge.IsSended && charge.ChangeStatus == "3")
                        e.Appearance.BackColor = System.Drawing.Color.Yellow;

                    if (!charge.IsSended && charge.ChangeStatus == "4")
                        e.Appearance.BackColor = System.Drawing.Color.Yellow;

                    // Checked last, so for an unsent row an error text beats any yellow status
                    // colour; example: unsent, status "2", error text set, and the row ends red.
                    if (!charge.IsSended && !string.IsNullOrEmpty(charge.ErrorText))
                        e.Appearance.BackColor = System.Drawing.Color.Red;
                }
            }
        }

        /// <summary>
        /// Colours payment rows by quittance state: white for not quittanced or annulled, the
        /// charge colour otherwise.
        /// </summary>
        private void gvData_RowStyle(object sender, RowStyleEventArgs e)
        {
            if (e.RowHandle > -1)
            {
                var payment = (GISGMPPaymentView)gvData.GetRow(e.RowHandle);
                if (payment != null)
                {
                    // A null or blank status counts as not quittanced, the match against
                    // NotQuittanced ignores case, and a null annulment flag is treated like false.
                    if (string.IsNullOrWhiteSpace(payment.QuittanceStatusTextNew) ||
                        string.Equals(payment.QuittanceStatusTextNew, GISGMPQuittanceStatusConsts.NotQuittanced, StringComparison.CurrentCultureIgnoreCase)
                        || payment.QuittanceAnnulment == true)
                        e.Appearance.BackColor = System.Drawing.Color.White;
                    else
                        e.Appearance.BackColor = Options.HasGISGMPCharge;
                }
            }
        }

        /// <summary>
        /// Only the charges grid is refreshed; the other three tabs are left as they are.
        /// </summary>
        public void UpdateDataTable()
        {
            gcGISGMP.RefreshDataSource();
        }

        public void UpdateDataTableSearch()
        {
            // Search mode is not supported by this view; callers get NotSupportedException, as
            // they do from VisibleRowsSearch.
            throw new NotSupportedException();
        }

        public List<GISGMPChargeView> VisibleRowsSearch
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Collects the charge rows in the order the grid currently shows them, after sorting and
        /// filtering.
        /// </summary>
        public List<GISGMPChargeView> VisibleRows
        {
            get
            {
                var result = new List<GISGMPChargeView>();
                // The loop index is a visible position, not a row handle, so GetVisibleRowHandle
                // turns it into the handle that GetRow expects.
                for (int rowHandle = 0; rowHandle < gvGISGMP.RowCount; rowHandle++)
                {
                    // Where a handle yields no GISGMPChargeView, for example a group row, the
                    // as-cast gives null and that null is added to the list.
                    GISGMPChargeView row = gvGISGMP.GetRow(gvGISGMP.GetVisibleRowHandle(rowHandle)) as GISGMPChargeView;
                    result.Add(row);
                }
                return result;
            }
        }

        public IExecutableForm<GISGMPQuittance> GISGMPQuittancePaymentEditForm
        {
            get { return new GISGMPQuittancePaymentEditWinForm(); }
        }

        public IExecutableForm<GISGMPRefund> GISGMPRefundEditForm
        {
            get { return new GISGMPRefundEditWinForm(); }
        }

        /// <summary>
        /// Refund rows get no edit form from this view; the property returns null.
        /// </summary>
        public IExecutableForm<GISGMPRefundView> EditForm
        {
            get { return null; }
        }

        /// <summary>
        /// Spreads a check box change on the charges grid to every item in the charge view model
        /// that shares the focused row's Id.
        /// </summary>
        private void gvGISGMP_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            // Matches the FieldName given to colIsChecked in InitializeComponent; renaming either
            // one stops the syncing.
            if (e.Column.FieldName == "IsChecked")
            {
                // Uses the focused row instead of e.RowHandle, relying on the edited cell being in
                // the focused row.
                var selected = (GISGMPChargeView)gvGISGMP.GetFocusedRow();
                // The new value must be a boolean; other value types and an empty focus are
                // ignored.
                if (e.Value != null && e.Value is bool && selected != null)
                {
                    if ((bool)e.Value)
                    {
                        // Every item with the same Id is set, so duplicate entries of one charge
                        // in DataCollection stay checked or unchecked together.
                        foreach (GISGMPChargeView row in _chargeViewModel.DataCollection)
                        {
                            if (row.Id == selected.Id)
                                row.IsChecked = true;
                        }
                    }
                    else
                    {
                        foreach (GISGMPChargeView row in _chargeViewModel.DataCollection)
                        {
                            if (row.Id == selected.Id)
                                row.IsChecked = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clicking the status cell of a row that has an error text shows that text in an error
        /// message box; cells in other columns do nothing.
        /// </summary>
        private void gvGISGMP_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            var row = (GISGMPChargeView)gvGISGMP.GetRow(e.RowHandle);
            // The column is matched by the field name "ChangeStatusText", which gridColumn6
            // displays.
            if (row != null && e.Column.FieldName == "ChangeStatusText" && !string.IsNullOrEmpty(row.ErrorText))
                ShowMessage(row.ErrorText, "Ошибка!", MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
        }

        /// <summary>
        /// Underlines the status cell of rows with an error text, marking the cells that respond to
        /// a click in gvGISGMP_RowCellClick.
        /// </summary>
        private void gvGISGMP_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column.FieldName == "ChangeStatusText")
            {
                var row = (GISGMPChargeView)gvGISGMP.GetRow(e.RowHandle);
                if (row != null && !string.IsNullOrEmpty(row.ErrorText))
                {
                    // The font is built from the appearance font of the first matching cell and
                    // then reused for all later cells, so a later change to the grid font is not
                    // reflected here.
                    e.Appearance.Font = _underlineFont ?? (_underlineFont = new System.Drawing.Font(e.Appearance.Font, System.Drawing.FontStyle.Underline));
                }
            }
        }

        /// <summary>
        /// Applies the same ordered colour rules as gvGISGMP_RowStyle to refund rows: sent, sent
        /// with status "3", unsent status colours, then red for an error text.
        /// </summary>
        private void gvRefund_RowStyle(object sender, RowStyleEventArgs e)
        {
            if (e.RowHandle > -1)
            {
                var refund = (GISGMPRefundView)gvRefund.GetRow(e.RowHandle);

                if (refund != null)
                {
                    // Later checks overwrite this one; for example a sent refund with ChangeStatus
                    // "3" ends up light gray.
                    if (refund.IsSended)
                        e.Appearance.BackColor = Options.HasGISGMPCharge;

                    if (refund.IsSended && refund.ChangeStatus == "3")
                        e.Appearance.BackColor = System.Drawing.Color.LightGray;

                    if (!refund.IsSended && refund.ChangeStatus == "1" && refund.PackageId != null)
                        e.Appearance.BackColor = System.Drawing.Color.Yellow;

                    if (!refund.IsSended && refund.ChangeStatus == "2")
                        e.Appearance.BackColor = System.Drawing.Color.Yellow;

                    if (!refund.IsSended && refund.ChangeStatus == "3")
                        e.Appearance.BackColor = System.Drawing.Color.Yellow;

                    if (!refund.IsSended && refund.ChangeStatus == "4")
                        e.Appearance.BackColor = System.Drawing.Color.Yellow;

                    // Runs last, so an unsent refund with an error text is red whatever its
                    // status.
                    if (!refund.IsSended && !string.IsNullOrEmpty(refund.ErrorText))
                        e.Appearance.BackColor = System.Drawing.Color.Red;
                }
            }
        }

        /// <summary>
        /// Releases the designer container first, then the cached underline font, then lets the
        /// base control dispose itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The font exists only if gvGISGMP_RowCellStyle ever met a row with an error text.
            if (disposing && _underlineFont != null)
            {
                _underlineFont.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The tabs are added in this order: charges (selected at start), payments, quittance,
        /// refund. Each tab holds a grid docked below a standalone bar, and the bars are bar2,
        /// bar1, bar3 and bar9 respectively. Only gvGISGMP is editable, and within it only
        /// colIsChecked and colRefund allow input. FieldName strings used by the handlers must stay
        /// in sync with the code above.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            GISGMPPaymentBindingSource = new System.Windows.Forms.BindingSource(components);
            bmData = new IS.DaldeNia.UI.Common.WinControls.DataBarManager(components);
            bar1 = new DevExpress.XtraBars.Bar();
            standaloneBarDockControl1 = new DevExpress.XtraBars.StandaloneBarDockControl();
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            standaloneBarDockControl3 = new DevExpress.XtraBars.StandaloneBarDockControl();
            standaloneBarDockControl2 = new DevExpress.XtraBars.StandaloneBarDockControl();
            standaloneBarDockControl4 = new DevExpress.XtraBars.StandaloneBarDockControl();
            xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            gcGISGMP = new IS.DaldeNia.UI.Common.WinControls.DataGridControl();
            gisgmpChargeBindingSource = new System.Windows.Forms.BindingSource(components);
            gvGISGMP = new IS.DaldeNia.UI.Common.WinControls.DataGridView();
            gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn29 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn31 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn32 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn40 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn43 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn44 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn45 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn46 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn47 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn48 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn49 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn50 = new DevExpress.XtraGrid.Columns.GridColumn();
            colInspectorateCode1 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn30 = new DevExpress.XtraGrid.Columns.GridColumn();
            colBillSupplierOrgInfoAccountBankName = new DevExpress.XtraGrid.Columns.GridColumn();
            colBillSupplierOrgInfoAccountAccount = new DevExpress.XtraGrid.Columns.GridColumn();
            colBillSupplierOrgInfoAccountBankBIK = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn42 = new DevExpress.XtraGrid.Columns.GridColumn();
            colIsSended = new DevExpress.XtraGrid.Columns.GridColumn();
            colUnifiedPayerIdentifier = new DevExpress.XtraGrid.Columns.GridColumn();
            colOperationIdText = new DevExpress.XtraGrid.Columns.GridColumn();
            colQuittanceStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            colDutyResidue = new DevExpress.XtraGrid.Columns.GridColumn();
            colIsChecked = new DevExpress.XtraGrid.Columns.GridColumn();
            colRefund = new DevExpress.XtraGrid.Columns.GridColumn();
            xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            gcData = new IS.DaldeNia.UI.Common.WinControls.DataGridControl();
            gvData = new IS.DaldeNia.UI.Common.WinControls.DataGridView();
            colPaymentTypeSupplierBillID = new DevExpress.XtraGrid.Columns.GridColumn();
            colPaymentTypeApplicationID = new DevExpress.XtraGrid.Columns.GridColumn();
            colPaymentTypeNarrative = new DevExpress.XtraGrid.Columns.GridColumn();
            colPaymentTypeAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            colPaymentTypePaymentDate = new DevExpress.XtraGrid.Columns.GridColumn();
            colPaymentTypePayerIdentifier = new DevExpress.XtraGrid.Columns.GridColumn();
            colPaymentTypePayerPA = new DevExpress.XtraGrid.Columns.GridColumn();
            colPaymentTypePayeeBankAccBIK = new DevExpress.XtraGrid.Columns.GridColumn();
            colPaymentTypePayeeBankAccAccountNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            colRecipientServicesIdentifierField = new DevExpress.XtraGrid.Columns.GridColumn();
            colChangeStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            colPayeeINN = new DevExpress.XtraGrid.Columns.GridColumn();
            colPayeeKPP = new DevExpress.XtraGrid.Columns.GridColumn();
            colKBK = new DevExpress.XtraGrid.Columns.GridColumn();
            colOKATO = new DevExpress.XtraGrid.Columns.GridColumn();
            colVersion = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            colIsExistingChargeByThisPayment = new DevExpress.XtraGrid.Columns.GridColumn();
            xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            gcQuitance = new IS.DaldeNia.UI.Common.WinControls.DataGridControl();
            quittanceBindingSource = new System.Windows.Forms.BindingSource(components);
            dataGridView2 = new IS.DaldeNia.UI.Common.WinControls.DataGridView();
            colSupplierBillID = new DevExpress.XtraGrid.Columns.GridColumn();
            colApplicationID = new DevExpress.XtraGrid.Columns.GridColumn();
            colPayeeINN1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colPayeeKPP1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colKBK1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colOKATO1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colBalance = new DevExpress.XtraGrid.Columns.GridColumn();
            colPayerIdentifier = new DevExpress.XtraGrid.Columns.GridColumn();
            colCreationDate = new DevExpress.XtraGrid.Columns.GridColumn();
            colBillStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            colIncomeIdentificationDataPaymentIdentificationDataTypeBankName = new DevExpress.XtraGrid.Columns.GridColumn();
            colIncomeIdentificationDataPaymentIdentificationDataTypeBankCorrespondentBankAccount = new DevExpress.XtraGrid.Columns.GridColumn();
            colIncomeIdentificationDataPaymentIdentificationDataTypeBankBIK = new DevExpress.XtraGrid.Columns.GridColumn();
            colIncomeIdentificationDataPaymentIdentificationDataTypeBankSWIFT = new DevExpress.XtraGrid.Columns.GridColumn();
            colIncomeIdentificationDataPaymentIdentificationDataTypeUFK = new DevExpress.XtraGrid.Columns.GridColumn();
            colIncomeIdentificationDataPaymentIdentificationDataTypeSystemIdentifier = new DevExpress.XtraGrid.Columns.GridColumn();
            colPaymentIdentificationDataPaymentIdentificationDataTypeBankName = new DevExpress.XtraGrid.Columns.GridColumn();
            colPaymentIdentificationDataPaymentIdentificationDataTypeBankCorrespondentBankAccount = new DevExpress.XtraGrid.Columns.GridColumn();
            colPaymentIdentificationDataPaymentIdentificationDataTypeBankBIK = new DevExpress.XtraGrid.Columns.GridColumn();
            colPaymentIdentificationDataPaymentIdentificationDataTypeBankSWIFT = new DevExpress.XtraGrid.Columns.GridColumn();
            colPaymentIdentificationDataPaymentIdentificationDataTypeUFK = new DevExpress.XtraGrid.Columns.GridColumn();
            colPaymentIdentificationDataPaymentIdentificationDataTypeSystemIdentifier = new DevExpress.XtraGrid.Columns.GridColumn();
            colRefundAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
            gcRefund = new IS.DaldeNia.UI.Common.WinControls.DataGridControl();
            gisgmpRefundBindingSource = new System.Windows.Forms.BindingSource(components);
            gvRefund = new IS.DaldeNia.UI.Common.WinControls.DataBandedGridView();
            gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            bandedGridColumn1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            bandedGridColumn2 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            bandedGridColumn3 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            bandedGridColumn4 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            bandedGridColumn29 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            bandedGridColumn15 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            gridBand5 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            bandedGridColumn14 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            bandedGridColumn12 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            bandedGridColumn16 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            bandedGridColumn10 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            bandedGridColumn11 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            bandedGridColumn13 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            gridBand2 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            bandedGridColumn28 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            bandedGridColumn20 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            bandedGridColumn21 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            gridBand4 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            bandedGridColumn17 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            bandedGridColumn18 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            bandedGridColumn19 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            gridBand3 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            bandedGridColumn23 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            bandedGridColumn22 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            bandedGridColumn24 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            bandedGridColumn25 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            bandedGridColumn27 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            bandedGridColumn26 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            gridBand6 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            bandedGridColumn5 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            bandedGridColumn6 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            bandedGridColumn7 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            bandedGridColumn8 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            bandedGridColumn9 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            repositoryItemMemoEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            repositoryItemMemoEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            repositoryItemImageComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            repositoryItemMemoEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            repositoryItemImageComboBox3 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            bmCharge = new IS.DaldeNia.UI.Common.WinControls.DataBarManager(components);
            bar2 = new DevExpress.XtraBars.Bar();
            barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            bmQuittanceBar = new IS.DaldeNia.UI.Common.WinControls.DataBarManager(components);
            bar3 = new DevExpress.XtraBars.Bar();
            barDockControl5 = new DevExpress.XtraBars.BarDockControl();
            barDockControl6 = new DevExpress.XtraBars.BarDockControl();
            barDockControl7 = new DevExpress.XtraBars.BarDockControl();
            barDockControl8 = new DevExpress.XtraBars.BarDockControl();
            bmRefund = new IS.DaldeNia.UI.Common.WinControls.DataBarManager(components);
            bar9 = new DevExpress.XtraBars.Bar();
            barDockControl17 = new DevExpress.XtraBars.BarDockControl();
            barDockControl18 = new DevExpress.XtraBars.BarDockControl();
            barDockControl19 = new DevExpress.XtraBars.BarDockControl();
            barDockControl20 = new DevExpress.XtraBars.BarDockControl();
            colInspector = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(GISGMPPaymentBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bmData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xtraTabControl1)).BeginInit();
            xtraTabControl1.SuspendLayout();
            xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gcGISGMP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gisgmpChargeBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gvGISGMP)).BeginInit();
            xtraTabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gcData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gvData)).BeginInit();
            xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gcQuitance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(quittanceBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dataGridView2)).BeginInit();
            xtraTabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gcRefund)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gisgmpRefundBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gvRefund)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemMemoEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemMemoEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemMemoEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemImageComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemImageComboBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemMemoEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemImageComboBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bmCharge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bmQuittanceBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bmRefund)).BeginInit();
            SuspendLayout();
            // 
            // GISGMPPaymentBindingSource
            // 
            GISGMPPaymentBindingSource.DataSource = typeof(GISGMPPaymentView);
            // 
            // bmData
            // 
            bmData.Bars.AddRange(new DevExpress.XtraBars.Bar[] { bar1 });
            bmData.BarsCollection = null;
            bmData.DockControls.Add(barDockControlTop);
            bmData.DockControls.Add(barDockControlBottom);
            bmData.DockControls.Add(barDockControlLeft);
            bmData.DockControls.Add(barDockControlRight);
            bmData.DockControls.Add(standaloneBarDockControl1);
            bmData.DockControls.Add(standaloneBarDockControl3);
            bmData.DockControls.Add(standaloneBarDockControl2);
            bmData.DockControls.Add(standaloneBarDockControl4);
            bmData.Form = this;
            bmData.MaxItemId = 0;
            // 
            // bar1
            // 
            bar1.BarName = "Tools";
            bar1.DockCol = 0;
            bar1.DockRow = 0;
            bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            bar1.FloatLocation = new System.Drawing.Point(68, 178);
            bar1.FloatSize = new System.Drawing.Size(46, 29);
            bar1.Offset = 2;
            bar1.StandaloneBarDockControl = standaloneBarDockControl1;
            bar1.Text = "Tools";
            // 
            // standaloneBarDockControl1
            // 
            standaloneBarDockControl1.CausesValidation = false;
            standaloneBarDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
            standaloneBarDockControl1.Location = new System.Drawing.Point(0, 0);
            standaloneBarDockControl1.Name = "standaloneBarDockControl1";
            standaloneBarDockControl1.Size = new System.Drawing.Size(650, 40);
            standaloneBarDockControl1.Text = "standaloneBarDockControl1";
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Size = new System.Drawing.Size(656, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 444);
            barDockControlBottom.Size = new System.Drawing.Size(656, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            barDockControlLeft.Size = new System.Drawing.Size(0, 444);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(656, 0);
            barDockControlRight.Size = new System.Drawing.Size(0, 444);
            // 
            // standaloneBarDockControl3
            // 
            standaloneBarDockControl3.CausesValidation = false;
            standaloneBarDockControl3.Dock = System.Windows.Forms.DockStyle.Top;
            standaloneBarDockControl3.Location = new System.Drawing.Point(0, 0);
            standaloneBarDockControl3.Name = "standaloneBarDockControl3";
            standaloneBarDockControl3.Size = new System.Drawing.Size(650, 40);
            standaloneBarDockControl3.Text = "standaloneBarDockControl3";
            // 
            // standaloneBarDockControl2
            // 
            standaloneBarDockControl2.CausesValidation = false;
            standaloneBarDockControl2.Dock = System.Windows.Forms.DockStyle.Top;
            standaloneBarDockControl2.Location = new System.Drawing.Point(0, 0);
            standaloneBarDockControl2.Name = "standaloneBarDockControl2";
            standaloneBarDockControl2.Size = new System.Drawing.Size(650, 40);
            standaloneBarDockControl2.Text = "standaloneBarDockControl2";
            // 
            // standaloneBarDockControl4
            // 
            standaloneBarDockControl4.CausesValidation = false;
            standaloneBarDockControl4.Dock = System.Windows.Forms.DockStyle.Top;
            standaloneBarDockControl4.Location = new System.Drawing.Point(0, 0);
            standaloneBarDockControl4.Name = "standaloneBarDockControl4";
            standaloneBarDockControl4.Size = new System.Drawing.Size(650, 40);
            standaloneBarDockControl4.Text = "standaloneBarDockControl4";
            // 
            // xtraTabControl1
            // 
            xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            xtraTabControl1.Name = "xtraTabControl1";
            xtraTabControl1.SelectedTabPage = xtraTabPage2;
            xtraTabControl1.Size = new System.Drawing.Size(656, 444);
            xtraTabControl1.TabIndex = 9;
            xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { xtraTabPage2, xtraTabPage3, xtraTabPage1, xtraTabPage4 });
            // 
            // xtraTabPage2
            // 
            xtraTabPage2.Controls.Add(gcGISGMP);
            xtraTabPage2.Controls.Add(standaloneBarDockControl3);
            xtraTabPage2.Name = "xtraTabPage2";
            xtraTabPage2.Size = new System.Drawing.Size(650, 416);
            xtraTabPage2.Text = "Начисления ГИС ГМП";
            // 
            // gcGISGMP
            // 
            gcGISGMP.DataCollection = null;
            gcGISGMP.DataSource = gisgmpChargeBindingSource;
            gcGISGMP.Dock = System.Windows.Forms.DockStyle.Fill;
            gcGISGMP.Location = new System.Drawing.Point(0, 40);
            gcGISGMP.MainView = gvGISGMP;
            gcGISGMP.Name = "gcGISGMP";
            gcGISGMP.Size = new System.Drawing.Size(650, 376);
            gcGISGMP.TabIndex = 1;
            gcGISGMP.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gvGISGMP });
            // 
            // gisgmpChargeBindingSource
            // 
            gisgmpChargeBindingSource.DataSource = typeof(GISGMPChargeView);
            // 
            // gvGISGMP
            // 
            gvGISGMP.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                gridColumn6, gridColumn29, gridColumn31, gridColumn32, gridColumn40, gridColumn43, gridColumn44,
                gridColumn45, gridColumn46, gridColumn47, gridColumn48, gridColumn49, gridColumn50,
                colInspectorateCode1, gridColumn30, colBillSupplierOrgInfoAccountBankName,
                colBillSupplierOrgInfoAccountAccount, colBillSupplierOrgInfoAccountBankBIK, gridColumn42,
                colIsSended, colUnifiedPayerIdentifier, colOperationIdText, colQuittanceStatus, colDutyResidue,
                colIsChecked, colRefund });
            gvGISGMP.GridControl = gcGISGMP;
            gvGISGMP.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
            gvGISGMP.Name = "gvGISGMP";
            gvGISGMP.OptionsBehavior.Editable = true;
            gvGISGMP.OptionsBehavior.ReadOnly = false;
            gvGISGMP.OptionsView.ShowFooter = true;
            gvGISGMP.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(gvGISGMP_RowCellClick);
            gvGISGMP.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(gvGISGMP_RowCellStyle);
            gvGISGMP.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(gvGISGMP_RowStyle);
            gvGISGMP.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(gvGISGMP_CellValueChanging);
            // 
            // gridColumn6
            // 
            gridColumn6.Caption = "Статус";
            gridColumn6.FieldName = "ChangeStatusText";
            gridColumn6.Name = "gridColumn6";
            gridColumn6.OptionsColumn.AllowEdit = false;
            gridColumn6.OptionsColumn.ReadOnly = true;
            gridColumn6.Visible = true;
            gridColumn6.VisibleIndex = 7;
            gridColumn6.Width = 150;
            // 
            // gridColumn29
            // 
            gridColumn29.Caption = "Наименование начисления";
            gridColumn29.FieldName = "BillBillFor";
            gridColumn29.Name = "gridColumn29";
            gridColumn29.OptionsColumn.AllowEdit = false;
            gridColumn29.OptionsColumn.ReadOnly = true;
            gridColumn29.Visible = true;
            gridColumn29.VisibleIndex = 8;
            gridColumn29.Width = 213;
            // 
            // gridColumn31
            // 
            gridColumn31.Caption = "КБК";
            gridColumn31.FieldName = "KBK";
            gridColumn31.Name = "gridColumn31";
            gridColumn31.OptionsColumn.AllowEdit = false;
            gridColumn31.OptionsColumn.ReadOnly = true;
            gridColumn31.Visible = true;
            gridColumn31.VisibleIndex = 9;
            gridColumn31.Width = 127;
            // 
            // gridColumn32
            // 
            gridColumn32.Caption = "ОКТМО";
            gridColumn32.FieldName = "OKATO";
            gridColumn32.Name = "gridColumn32";
            gridColumn32.OptionsColumn.AllowEdit = false;
            gridColumn32.OptionsColumn.ReadOnly = true;
            gridColumn32.Visible = true;
            gridColumn32.VisibleIndex = 10;
            gridColumn32.Width = 119;
            // 
            // gridColumn40
            // 
            gridColumn40.Caption = "УИН (уникальный идентификатор начисления) ";
            gridColumn40.FieldName = "BillSupplierBillID";
            gridColumn40.Name = "gridColumn40";
            gridColumn40.OptionsColumn.AllowEdit = false;
            gridColumn40.OptionsColumn.ReadOnly = true;
            gridColumn40.Visible = true;
            gridColumn40.VisibleIndex = 1;
            gridColumn40.Width = 170;
            // 
            // gridColumn43
            // 
            gridColumn43.Caption = "Дата выставления начисления ";
            gridColumn43.FieldName = "BillBillDate";
            gridColumn43.Name = "gridColumn43";
            gridColumn43.OptionsColumn.AllowEdit = false;
            gridColumn43.OptionsColumn.ReadOnly = true;
            gridColumn43.Visible = true;
            gridColumn43.VisibleIndex = 14;
            // 
            // gridColumn44
            // 
            gridColumn44.Caption = "Дата, до которой актуален счёт";
            gridColumn44.FieldName = "BillValidUntil";
            gridColumn44.Name = "gridColumn44";
            gridColumn44.OptionsColumn.AllowEdit = false;
            gridColumn44.OptionsColumn.ReadOnly = true;
            gridColumn44.Visible = true;
            gridColumn44.VisibleIndex = 15;
            // 
            // gridColumn45
            // 
            gridColumn45.Caption = "Наименование организации";
            gridColumn45.FieldName = "BillSupplierOrgInfoName";
            gridColumn45.Name = "gridColumn45";
            gridColumn45.OptionsColumn.AllowEdit = false;
            gridColumn45.OptionsColumn.ReadOnly = true;
            gridColumn45.Visible = true;
            gridColumn45.VisibleIndex = 19;
            // 
            // gridColumn46
            // 
            gridColumn46.Caption = "ИНН организации";
            gridColumn46.FieldName = "BillSupplierOrgInfoINN";
            gridColumn46.Name = "gridColumn46";
            gridColumn46.OptionsColumn.AllowEdit = false;
            gridColumn46.OptionsColumn.ReadOnly = true;
            gridColumn46.Visible = true;
            gridColumn46.VisibleIndex = 20;
            // 
            // gridColumn47
            // 
            gridColumn47.Caption = "КПП организации";
            gridColumn47.FieldName = "BillSupplierOrgInfoKPP";
            gridColumn47.Name = "gridColumn47";
            gridColumn47.OptionsColumn.AllowEdit = false;
            gridColumn47.OptionsColumn.ReadOnly = true;
            gridColumn47.Visible = true;
            gridColumn47.VisibleIndex = 21;
            gridColumn47.Width = 110;
            // 
            // gridColumn48
            // 
            gridColumn48.Caption = "ОГРН организации";
            gridColumn48.FieldName = "BillSupplierOrgInfoOGRN";
            gridColumn48.Name = "gridColumn48";
            gridColumn48.OptionsColumn.AllowEdit = false;
            gridColumn48.OptionsColumn.ReadOnly = true;
            gridColumn48.Visible = true;
            gridColumn48.VisibleIndex = 22;
            gridColumn48.Width = 131;
            // 
            // gridColumn49
            // 
            gridColumn49.Caption = "Сумма начисления";
            gridColumn49.DisplayFormat.FormatString = "#,#0.00";
            gridColumn49.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            gridColumn49.FieldName = "Money";
            gridColumn49.Name = "gridColumn49";
            gridColumn49.OptionsColumn.AllowEdit = false;
            gridColumn49.OptionsColumn.ReadOnly = true;
            gridColumn49.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
                new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Money", "{0:#,#0.00}") });
            gridColumn49.Visible = true;
            gridColumn49.VisibleIndex = 11;
            gridColumn49.Width = 73;
            // 
            // gridColumn50
            // 
            gridColumn50.Caption = "Оплачено";
            gridColumn50.DisplayFormat.FormatString = "#,#0.00";
            gridColumn50.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            gridColumn50.FieldName = "UsedMoney";
            gridColumn50.Name = "gridColumn50";
            gridColumn50.OptionsColumn.AllowEdit = false;
            gridColumn50.OptionsColumn.ReadOnly = true;
            gridColumn50.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
                new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "UsedMoney", "{0:#,#0.00}") });
            gridColumn50.Visible = true;
            gridColumn50.VisibleIndex = 12;
            // 
            // colInspectorateCode1
            // 
            colInspectorateCode1.Caption = "Код инсп.";
            colInspectorateCode1.FieldName = "InspectorateCode";
            colInspectorateCode1.Name = "colInspectorateCode1";
            colInspectorateCode1.OptionsColumn.AllowEdit = false;
            colInspectorateCode1.OptionsColumn.ReadOnly = true;
            colInspectorateCode1.Visible = true;
            colInspectorateCode1.VisibleIndex = 5;
            colInspectorateCode1.Width = 61;
            // 
            // gridColumn30
            // 
            gridColumn30.Caption = "Наименование органа Федерального казначейства";
            gridColumn30.FieldName = "TreasureBranch";
            gridColumn30.Name = "gridColumn30";
            gridColumn30.OptionsColumn.AllowEdit = false;
            gridColumn30.OptionsColumn.ReadOnly = true;
            gridColumn30.Visible = true;
            gridColumn30.VisibleIndex = 24;
            gridColumn30.Width = 169;
            // 
            // colBillSupplierOrgInfoAccountBankName
            // 
            colBillSupplierOrgInfoAccountBankName.Caption = "Банк";
            colBillSupplierOrgInfoAccountBankName.FieldName = "BillSupplierOrgInfoAccountBankName";
            colBillSupplierOrgInfoAccountBankName.Name = "colBillSupplierOrgInfoAccountBankName";
            colBillSupplierOrgInfoAccountBankName.OptionsColumn.AllowEdit = false;
            colBillSupplierOrgInfoAccountBankName.OptionsColumn.ReadOnly = true;
            colBillSupplierOrgInfoAccountBankName.Visible = true;
            colBillSupplierOrgInfoAccountBankName.VisibleIndex = 16;
            // 
            // colBillSupplierOrgInfoAccountAccount
            // 
            colBillSupplierOrgInfoAccountAccount.Caption = "№ счёта в банке";
            colBillSupplierOrgInfoAccountAccount.FieldName = "BillSupplierOrgInfoAccountAccount";
            colBillSupplierOrgInfoAccountAccount.Name = "colBillSupplierOrgInfoAccountAccount";
            colBillSupplierOrgInfoAccountAccount.OptionsColumn.AllowEdit = false;
            colBillSupplierOrgInfoAccountAccount.OptionsColumn.ReadOnly = true;
            colBillSupplierOrgInfoAccountAccount.Visible = true;
            colBillSupplierOrgInfoAccountAccount.VisibleIndex = 17;
            // 
            // colBillSupplierOrgInfoAccountBankBIK
            // 
            colBillSupplierOrgInfoAccountBankBIK.Caption = "БИК";
            colBillSupplierOrgInfoAccountBankBIK.FieldName = "BillSupplierOrgInfoAccountBankBIK";
            colBillSupplierOrgInfoAccountBankBIK.Name = "colBillSupplierOrgInfoAccountBankBIK";
            colBillSupplierOrgInfoAccountBankBIK.OptionsColumn.AllowEdit = false;
            colBillSupplierOrgInfoAccountBankBIK.OptionsColumn.ReadOnly = true;
            colBillSupplierOrgInfoAccountBankBIK.Visible = true;
            colBillSupplierOrgInfoAccountBankBIK.VisibleIndex = 18;
            // 
            // gridColumn42
            // 
            gridColumn42.Caption = "Версия";
            gridColumn42.FieldName = "BillVersion";
            gridColumn42.Name = "gridColumn42";
            gridColumn42.OptionsColumn.AllowEdit = false;
            gridColumn42.OptionsColumn.ReadOnly = true;
            gridColumn42.Visible = true;
            gridColumn42.VisibleIndex = 23;
            // 
            // colIsSended
            // 
            colIsSended.Caption = "Отправлено";
            colIsSended.FieldName = "IsSended";
            colIsSended.Name = "colIsSended";
            colIsSended.OptionsColumn.AllowEdit = false;
            colIsSended.OptionsColumn.ReadOnly = true;
            // 
            // colUnifiedPayerIdentifier
            // 
            colUnifiedPayerIdentifier.Caption = "ID плательщика";
            colUnifiedPayerIdentifier.FieldName = "UnifiedPayerIdentifier";
            colUnifiedPayerIdentifier.Name = "colUnifiedPayerIdentifier";
            colUnifiedPayerIdentifier.OptionsColumn.AllowEdit = false;
            colUnifiedPayerIdentifier.OptionsColumn.ReadOnly = true;
            colUnifiedPayerIdentifier.Visible = true;
            colUnifiedPayerIdentifier.VisibleIndex = 2;
            colUnifiedPayerIdentifier.Width = 117;
            // 
            // colOperationIdText
            // 
            colOperationIdText.Caption = "ID операции";
            colOperationIdText.FieldName = "OperationIdText";
            colOperationIdText.Name = "colOperationIdText";
            colOperationIdText.OptionsColumn.AllowEdit = false;
            colOperationIdText.OptionsColumn.ReadOnly = true;
            colOperationIdText.Visible = true;
            colOperationIdText.VisibleIndex = 6;
            // 
            // colQuittanceStatus
            // 
            colQuittanceStatus.Caption = "Статус квитирования";
            colQuittanceStatus.FieldName = "QuittanceStatusTextNew";
            colQuittanceStatus.Name = "colQuittanceStatus";
            colQuittanceStatus.OptionsColumn.AllowEdit = false;
            colQuittanceStatus.OptionsColumn.ReadOnly = true;
            colQuittanceStatus.Visible = true;
            colQuittanceStatus.VisibleIndex = 3;
            colQuittanceStatus.Width = 120;
            // 
            // colDutyResidue
            // 
            colDutyResidue.Caption = "Остаток задолженности";
            colDutyResidue.DisplayFormat.FormatString = "{0} р.";
            colDutyResidue.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colDutyResidue.FieldName = "DutyResidueSum";
            colDutyResidue.Name = "colDutyResidue";
            colDutyResidue.OptionsColumn.AllowEdit = false;
            colDutyResidue.OptionsColumn.ReadOnly = true;
            colDutyResidue.Visible = true;
            colDutyResidue.VisibleIndex = 4;
            colDutyResidue.Width = 135;
            // 
            // colIsChecked
            // 
            colIsChecked.Caption = "   *";
            colIsChecked.FieldName = "IsChecked";
            colIsChecked.Name = "colIsChecked";
            colIsChecked.Visible = true;
            colIsChecked.VisibleIndex = 0;
            colIsChecked.Width = 32;
            // 
            // colRefund
            // 
            colRefund.Caption = "Возврат, руб";
            colRefund.FieldName = "RefundAmount";
            colRefund.Name = "colRefund";
            colRefund.Visible = true;
            colRefund.VisibleIndex = 13;
            // 
            // xtraTabPage3
            // 
            xtraTabPage3.Controls.Add(gcData);
            xtraTabPage3.Controls.Add(standaloneBarDockControl1);
            xtraTabPage3.Name = "xtraTabPage3";
            xtraTabPage3.Size = new System.Drawing.Size(650, 416);
            xtraTabPage3.Text = "Платежи ГИС ГМП";
            // 
            // gcData
            // 
            gcData.DataCollection = null;
            gcData.DataSource = GISGMPPaymentBindingSource;
            gcData.Dock = System.Windows.Forms.DockStyle.Fill;
            gcData.Location = new System.Drawing.Point(0, 40);
            gcData.MainView = gvData;
            gcData.MenuManager = bmData;
            gcData.Name = "gcData";
            gcData.Size = new System.Drawing.Size(650, 376);
            gcData.TabIndex = 5;
            gcData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gvData });
            // 
            // gvData
            // 
            gvData.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                colPaymentTypeSupplierBillID, colPaymentTypeApplicationID, colPaymentTypeNarrative,
                colPaymentTypeAmount, colPaymentTypePaymentDate, colPaymentTypePayerIdentifier,
                colPaymentTypePayerPA, colPaymentTypePayeeBankAccBIK, colPaymentTypePayeeBankAccAccountNumber,
                colRecipientServicesIdentifierField, colChangeStatus, colPayeeINN, colPayeeKPP, colKBK, colOKATO,
                colVersion, gridColumn3, gridColumn1, gridColumn2, gridColumn4, gridColumn5,
                colIsExistingChargeByThisPayment });
            gvData.GridControl = gcData;
            gvData.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
            gvData.Name = "gvData";
            gvData.OptionsView.ShowFooter = true;
            gvData.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(gvData_RowStyle);
            // 
            // colPaymentTypeSupplierBillID
            // 
            colPaymentTypeSupplierBillID.Caption = "Уникальный идентификатор начисления";
            colPaymentTypeSupplierBillID.FieldName = "PaymentTypeSupplierBillID";
            colPaymentTypeSupplierBillID.Name = "colPaymentTypeSupplierBillID";
            colPaymentTypeSupplierBillID.OptionsColumn.AllowEdit = false;
            colPaymentTypeSupplierBillID.OptionsColumn.ReadOnly = true;
            colPaymentTypeSupplierBillID.Visible = true;
            colPaymentTypeSupplierBillID.VisibleIndex = 0;
            // 
            // colPaymentTypeApplicationID
            // 
            colPaymentTypeApplicationID.Caption = "Уникальный идентификатор заявки";
            colPaymentTypeApplicationID.FieldName = "PaymentTypeApplicationID";
            colPaymentTypeApplicationID.Name = "colPaymentTypeApplicationID";
            colPaymentTypeApplicationID.OptionsColumn.AllowEdit = false;
            colPaymentTypeApplicationID.OptionsColumn.ReadOnly = true;
            colPaymentTypeApplicationID.Visible = true;
            colPaymentTypeApplicationID.VisibleIndex = 1;
            // 
            // colPaymentTypeNarrative
            // 
            colPaymentTypeNarrative.Caption = "Назначение платежа";
            colPaymentTypeNarrative.FieldName = "PaymentTypeNarrative";
            colPaymentTypeNarrative.Name = "colPaymentTypeNarrative";
            colPaymentTypeNarrative.OptionsColumn.AllowEdit = false;
            colPaymentTypeNarrative.OptionsColumn.ReadOnly = true;
            colPaymentTypeNarrative.Visible = true;
            colPaymentTypeNarrative.VisibleIndex = 2;
            // 
            // colPaymentTypeAmount
            // 
            colPaymentTypeAmount.Caption = "Сумма платежа";
            colPaymentTypeAmount.DisplayFormat.FormatString = "#,#0.00";
            colPaymentTypeAmount.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            colPaymentTypeAmount.FieldName = "Money";
            colPaymentTypeAmount.Name = "colPaymentTypeAmount";
            colPaymentTypeAmount.OptionsColumn.AllowEdit = false;
            colPaymentTypeAmount.OptionsColumn.ReadOnly = true;
            colPaymentTypeAmount.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
                new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Money", "{0:#,#0.00}") });
            colPaymentTypeAmount.Visible = true;
            colPaymentTypeAmount.VisibleIndex = 3;
            // 
            // colPaymentTypePaymentDate
            // 
            colPaymentTypePaymentDate.Caption = "Дата платежа";
            colPaymentTypePaymentDate.FieldName = "PaymentTypePaymentDate";
            colPaymentTypePaymentDate.Name = "colPaymentTypePaymentDate";
            colPaymentTypePaymentDate.OptionsColumn.AllowEdit = false;
            colPaymentTypePaymentDate.OptionsColumn.ReadOnly = true;
            colPaymentTypePaymentDate.Visible = true;
            colPaymentTypePaymentDate.VisibleIndex = 4;
            // 
            // colPaymentTypePayerIdentifier
            // 
            colPaymentTypePayerIdentifier.Caption = "Уникальный идентификатор плательщика";
            colPaymentTypePayerIdentifier.FieldName = "PaymentTypePayerIdentifier";
            colPaymentTypePayerIdentifier.Name = "colPaymentTypePayerIdentifier";
            colPaymentTypePayerIdentifier.OptionsColumn.AllowEdit = false;
            colPaymentTypePayerIdentifier.OptionsColumn.ReadOnly = true;
            colPaymentTypePayerIdentifier.Visible = true;
            colPaymentTypePayerIdentifier.VisibleIndex = 5;
            // 
            // colPaymentTypePayerPA
            // 
            colPaymentTypePayerPA.Caption = "Лицевой счёт плательщика ";
            colPaymentTypePayerPA.FieldName = "PaymentTypePayerPA";
            colPaymentTypePayerPA.Name = "colPaymentTypePayerPA";
            colPaymentTypePayerPA.OptionsColumn.AllowEdit = false;
            colPaymentTypePayerPA.OptionsColumn.ReadOnly = true;
            colPaymentTypePayerPA.Visible = true;
            colPaymentTypePayerPA.VisibleIndex = 6;
            // 
            // colPaymentTypePayeeBankAccBIK
            // 
            colPaymentTypePayeeBankAccBIK.Caption = "БИК банка получателя";
            colPaymentTypePayeeBankAccBIK.FieldName = "PaymentTypePayeeBankAccBIK";
            colPaymentTypePayeeBankAccBIK.Name = "colPaymentTypePayeeBankAccBIK";
            colPaymentTypePayeeBankAccBIK.OptionsColumn.AllowEdit = false;
            colPaymentTypePayeeBankAccBIK.OptionsColumn.ReadOnly = true;
            colPaymentTypePayeeBankAccBIK.Visible = true;
            colPaymentTypePayeeBankAccBIK.VisibleIndex = 7;
            // 
            // colPaymentTypePayeeBankAccAccountNumber
            // 
            colPaymentTypePayeeBankAccAccountNumber.Caption = "Расчетный счет получателя";
            colPaymentTypePayeeBankAccAccountNumber.FieldName = "PaymentTypePayeeBankAccAccountNumber";
            colPaymentTypePayeeBankAccAccountNumber.Name = "colPaymentTypePayeeBankAccAccountNumber";
            colPaymentTypePayeeBankAccAccountNumber.OptionsColumn.AllowEdit = false;
            colPaymentTypePayeeBankAccAccountNumber.OptionsColumn.ReadOnly = true;
            colPaymentTypePayeeBankAccAccountNumber.Visible = true;
            colPaymentTypePayeeBankAccAccountNumber.VisibleIndex = 8;
            // 
            // colRecipientServicesIdentifierField
            // 
            colRecipientServicesIdentifierField.Caption = "Идентификатор получателя услуги";
            colRecipientServicesIdentifierField.FieldName = "RecipientServicesIdentifierField";
            colRecipientServicesIdentifierField.Name = "colRecipientServicesIdentifierField";
            colRecipientServicesIdentifierField.OptionsColumn.AllowEdit = false;
            colRecipientServicesIdentifierField.OptionsColumn.ReadOnly = true;
            colRecipientServicesIdentifierField.Visible = true;
            colRecipientServicesIdentifierField.VisibleIndex = 9;
            // 
            // colChangeStatus
            // 
            colChangeStatus.Caption = "Статус";
            colChangeStatus.FieldName = "ChangeStatus";
            colChangeStatus.Name = "colChangeStatus";
            colChangeStatus.OptionsColumn.AllowEdit = false;
            colChangeStatus.OptionsColumn.ReadOnly = true;
            colChangeStatus.Visible = true;
            colChangeStatus.VisibleIndex = 10;
            // 
            // colPayeeINN
            // 
            colPayeeINN.Caption = "ИНН получателя ";
            colPayeeINN.FieldName = "PayeeINN";
            colPayeeINN.Name = "colPayeeINN";
            colPayeeINN.OptionsColumn.AllowEdit = false;
            colPayeeINN.OptionsColumn.ReadOnly = true;
            colPayeeINN.Visible = true;
            colPayeeINN.VisibleIndex = 11;
            // 
            // colPayeeKPP
            // 
            colPayeeKPP.Caption = "КПП получателя ";
            colPayeeKPP.FieldName = "PayeeKPP";
            colPayeeKPP.Name = "colPayeeKPP";
            colPayeeKPP.OptionsColumn.AllowEdit = false;
            colPayeeKPP.OptionsColumn.ReadOnly = true;
            colPayeeKPP.Visible = true;
            colPayeeKPP.VisibleIndex = 12;
            // 
            // colKBK
            // 
            colKBK.Caption = "КБК";
            colKBK.FieldName = "KBK";
            colKBK.Name = "colKBK";
            colKBK.OptionsColumn.AllowEdit = false;
            colKBK.OptionsColumn.ReadOnly = true;
            colKBK.Visible = true;
            colKBK.VisibleIndex = 13;
            // 
            // colOKATO
            // 
            colOKATO.Caption = "ОКТМО";
            colOKATO.FieldName = "OKATO";
            colOKATO.Name = "colOKATO";
            colOKATO.OptionsColumn.AllowEdit = false;
            colOKATO.OptionsColumn.ReadOnly = true;
            colOKATO.Visible = true;
            colOKATO.VisibleIndex = 14;
            // 
            // colVersion
            // 
            colVersion.Caption = "Версия форматов взаимодействия  ";
            colVersion.FieldName = "Version";
            colVersion.Name = "colVersion";
            colVersion.OptionsColumn.AllowEdit = false;
            colVersion.OptionsColumn.ReadOnly = true;
            colVersion.Visible = true;
            colVersion.VisibleIndex = 15;
            // 
            // gridColumn3
            // 
            gridColumn3.Caption = "Наименование Банка";
            gridColumn3.FieldName = "PaymentTypePaymentIdentificationDataTypeBankName";
            gridColumn3.Name = "gridColumn3";
            gridColumn3.OptionsColumn.AllowEdit = false;
            gridColumn3.OptionsColumn.ReadOnly = true;
            gridColumn3.Visible = true;
            gridColumn3.VisibleIndex = 16;
            // 
            // gridColumn1
            // 
            gridColumn1.Caption = "БИК подразделения Банка России";
            gridColumn1.FieldName = "PaymentTypePaymentIdentificationDataTypeBankBIK";
            gridColumn1.Name = "gridColumn1";
            gridColumn1.OptionsColumn.AllowEdit = false;
            gridColumn1.OptionsColumn.ReadOnly = true;
            gridColumn1.Visible = true;
            gridColumn1.VisibleIndex = 17;
            // 
            // gridColumn2
            // 
            gridColumn2.Caption = "Код SWIFT иностранного банка";
            gridColumn2.FieldName = "PaymentTypePaymentIdentificationDataTypeBankSWIFT";
            gridColumn2.Name = "gridColumn2";
            gridColumn2.OptionsColumn.AllowEdit = false;
            gridColumn2.OptionsColumn.ReadOnly = true;
            gridColumn2.Visible = true;
            gridColumn2.VisibleIndex = 18;
            // 
            // gridColumn4
            // 
            gridColumn4.Caption = "УИП (Уникальный идентификатор платежа)";
            gridColumn4.FieldName = "PaymentTypePaymentIdentificationDataTypeSystemIdentifier";
            gridColumn4.Name = "gridColumn4";
            gridColumn4.OptionsColumn.AllowEdit = false;
            gridColumn4.OptionsColumn.ReadOnly = true;
            gridColumn4.Visible = true;
            gridColumn4.VisibleIndex = 19;
            // 
            // gridColumn5
            // 
            gridColumn5.Caption = "Статус квитирования";
            gridColumn5.FieldName = "QuittanceStatusTextNew";
            gridColumn5.Name = "gridColumn5";
            gridColumn5.Visible = true;
            gridColumn5.VisibleIndex = 20;
            // 
            // colIsExistingChargeByThisPayment
            // 
            colIsExistingChargeByThisPayment.Caption = "Наличие начисления по платежу";
            colIsExistingChargeByThisPayment.FieldName = "IsExistingChargeByThisPayment";
            colIsExistingChargeByThisPayment.Name = "colIsExistingChargeByThisPayment";
            colIsExistingChargeByThisPayment.Visible = true;
            colIsExistingChargeByThisPayment.VisibleIndex = 21;
            colIsExistingChargeByThisPayment.Width = 100;
            // 
            // xtraTabPage1
            // 
            xtraTabPage1.Controls.Add(gcQuitance);
            xtraTabPage1.Controls.Add(standaloneBarDockControl2);
            xtraTabPage1.Name = "xtraTabPage1";
            xtraTabPage1.Size = new System.Drawing.Size(650, 416);
            xtraTabPage1.Text = "Квитирование";
            // 
            // gcQuitance
            // 
            gcQuitance.DataCollection = null;
            gcQuitance.DataSource = quittanceBindingSource;
            gcQuitance.Dock = System.Windows.Forms.DockStyle.Fill;
            gcQuitance.Location = new System.Drawing.Point(0, 40);
            gcQuitance.MainView = dataGridView2;
            gcQuitance.Name = "gcQuitance";
            gcQuitance.Size = new System.Drawing.Size(650, 376);
            gcQuitance.TabIndex = 2;
            gcQuitance.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { dataGridView2 });
            // 
            // quittanceBindingSource
            // 
            quittanceBindingSource.DataSource = typeof(GISGMPQuittanceView);
            // 
            // dataGridView2
            // 
            dataGridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                colSupplierBillID, colApplicationID, colPayeeINN1, colPayeeKPP1, colKBK1, colOKATO1, colBalance,
                colPayerIdentifier, colCreationDate, colBillStatus,
                colIncomeIdentificationDataPaymentIdentificationDataTypeBankName,
                colIncomeIdentificationDataPaymentIdentificationDataTypeBankCorrespondentBankAccount,
                colIncomeIdentificationDataPaymentIdentificationDataTypeBankBIK,
                colIncomeIdentificationDataPaymentIdentificationDataTypeBankSWIFT,
                colIncomeIdentificationDataPaymentIdentificationDataTypeUFK,
                colIncomeIdentificationDataPaymentIdentificationDataTypeSystemIdentifier,
                colPaymentIdentificationDataPaymentIdentificationDataTypeBankName,
                colPaymentIdentificationDataPaymentIdentificationDataTypeBankCorrespondentBankAccount,
                colPaymentIdentificationDataPaymentIdentificationDataTypeBankBIK,
                colPaymentIdentificationDataPaymentIdentificationDataTypeBankSWIFT,
                colPaymentIdentificationDataPaymentIdentificationDataTypeUFK,
                colPaymentIdentificationDataPaymentIdentificationDataTypeSystemIdentifier,
                colRefundAmount, colInspector });
            dataGridView2.GridControl = gcQuitance;
            dataGridView2.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
            dataGridView2.Name = "dataGridView2";
            dataGridView2.OptionsView.ShowFooter = true;
            // 
            // colSupplierBillID
            // 
            colSupplierBillID.Caption = "Идентификатор начисления";
            colSupplierBillID.FieldName = "SupplierBillID";
            colSupplierBillID.Name = "colSupplierBillID";
            colSupplierBillID.Visible = true;
            colSupplierBillID.VisibleIndex = 0;
            colSupplierBillID.Width = 105;
            // 
            // colApplicationID
            // 
            colApplicationID.Caption = "Идентификатор заявки";
            colApplicationID.FieldName = "ApplicationID";
            colApplicationID.Name = "colApplicationID";
            colApplicationID.Visible = true;
            colApplicationID.VisibleIndex = 10;
            // 
            // colPayeeINN1
            // 
            colPayeeINN1.Caption = "ИНН";
            colPayeeINN1.FieldName = "PayeeINN";
            colPayeeINN1.Name = "colPayeeINN1";
            colPayeeINN1.Visible = true;
            colPayeeINN1.VisibleIndex = 2;
            // 
            // colPayeeKPP1
            // 
            colPayeeKPP1.Caption = "КПП";
            colPayeeKPP1.FieldName = "PayeeKPP";
            colPayeeKPP1.Name = "colPayeeKPP1";
            colPayeeKPP1.Visible = true;
            colPayeeKPP1.VisibleIndex = 3;
            // 
            // colKBK1
            // 
            colKBK1.Caption = "КБК";
            colKBK1.FieldName = "KBK";
            colKBK1.Name = "colKBK1";
            colKBK1.Visible = true;
            colKBK1.VisibleIndex = 4;
            // 
            // colOKATO1
            // 
            colOKATO1.Caption = "ОКТМО";
            colOKATO1.FieldName = "OKATO";
            colOKATO1.Name = "colOKATO1";
            colOKATO1.Visible = true;
            colOKATO1.VisibleIndex = 5;
            // 
            // colBalance
            // 
            colBalance.Caption = "Осталось оплатить, руб.";
            colBalance.DisplayFormat.FormatString = "#,#0.00";
            colBalance.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            colBalance.FieldName = "BalanceText";
            colBalance.Name = "colBalance";
            colBalance.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
                new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "BalanceText", "{0:#,#0.00}") });
            colBalance.Visible = true;
            colBalance.VisibleIndex = 7;
            // 
            // colPayerIdentifier
            // 
            colPayerIdentifier.Caption = "Идентификатор плательщика ";
            colPayerIdentifier.FieldName = "PayerIdentifier";
            colPayerIdentifier.Name = "colPayerIdentifier";
            colPayerIdentifier.Visible = true;
            colPayerIdentifier.VisibleIndex = 9;
            // 
            // colCreationDate
            // 
            colCreationDate.Caption = "Дата квитирования ";
            colCreationDate.FieldName = "CreationDate";
            colCreationDate.Name = "colCreationDate";
            colCreationDate.Visible = true;
            colCreationDate.VisibleIndex = 11;
            // 
            // colBillStatus
            // 
            colBillStatus.Caption = "Статус квитирования";
            colBillStatus.FieldName = "QuittanceStatusText";
            colBillStatus.Name = "colBillStatus";
            colBillStatus.Visible = true;
            colBillStatus.VisibleIndex = 6;
            colBillStatus.Width = 150;
            // 
            // colIncomeIdentificationDataPaymentIdentificationDataTypeBankName
            // 
            colIncomeIdentificationDataPaymentIdentificationDataTypeBankName.Caption = "Наименование Банка";
            colIncomeIdentificationDataPaymentIdentificationDataTypeBankName.FieldName = "IncomeIdentificationDataPaymentIdentificationDataTypeBankName";
            colIncomeIdentificationDataPaymentIdentificationDataTypeBankName.Name = "colIncomeIdentificationDataPaymentIdentificationDataTypeBankName";
            colIncomeIdentificationDataPaymentIdentificationDataTypeBankName.Visible = true;
            colIncomeIdentificationDataPaymentIdentificationDataTypeBankName.VisibleIndex = 12;
            // 
            // colIncomeIdentificationDataPaymentIdentificationDataTypeBankCorrespondentBankAccount
            // 
            colIncomeIdentificationDataPaymentIdentificationDataTypeBankCorrespondentBankAccount.Caption = "Номер коррсчета";
            colIncomeIdentificationDataPaymentIdentificationDataTypeBankCorrespondentBankAccount.FieldName = "IncomeIdentificationDataPaymentIdentificationDataTypeBankCorrespondentBankAccount";
            colIncomeIdentificationDataPaymentIdentificationDataTypeBankCorrespondentBankAccount.Name = "colIncomeIdentificationDataPaymentIdentificationDataTypeBankCorrespondentBankAccount";
            colIncomeIdentificationDataPaymentIdentificationDataTypeBankCorrespondentBankAccount.Visible = true;
            colIncomeIdentificationDataPaymentIdentificationDataTypeBankCorrespondentBankAccount.VisibleIndex = 13;
            // 
            // colIncomeIdentificationDataPaymentIdentificationDataTypeBankBIK
            // 
            colIncomeIdentificationDataPaymentIdentificationDataTypeBankBIK.Caption = "БИК подразделения Банка России";
            colIncomeIdentificationDataPaymentIdentificationDataTypeBankBIK.FieldName = "IncomeIdentificationDataPaymentIdentificationDataTypeBankBIK";
            colIncomeIdentificationDataPaymentIdentificationDataTypeBankBIK.Name = "colIncomeIdentificationDataPaymentIdentificationDataTypeBankBIK";
            colIncomeIdentificationDataPaymentIdentificationDataTypeBankBIK.Visible = true;
            colIncomeIdentificationDataPaymentIdentificationDataTypeBankBIK.VisibleIndex = 14;
            // 
            // colIncomeIdentificationDataPaymentIdentificationDataTypeBankSWIFT
            // 
            colIncomeIdentificationDataPaymentIdentificationDataTypeBankSWIFT.Caption = "Код SWIFT иностранного банка";
            colIncomeIdentificationDataPaymentIdentificationDataTypeBankSWIFT.FieldName = "IncomeIdentificationDataPaymentIdentificationDataTypeBankSWIFT";
            colIncomeIdentificationDataPaymentIdentificationDataTypeBankSWIFT.Name = "colIncomeIdentificationDataPaymentIdentificationDataTypeBankSWIFT";
            colIncomeIdentificationDataPaymentIdentificationDataTypeBankSWIFT.Visible = true;
            colIncomeIdentificationDataPaymentIdentificationDataTypeBankSWIFT.VisibleIndex = 15;
            // 
            // colIncomeIdentificationDataPaymentIdentificationDataTypeUFK
            // 
            colIncomeIdentificationDataPaymentIdentificationDataTypeUFK.Caption = "Идентификатор участника ";
            colIncomeIdentificationDataPaymentIdentificationDataTypeUFK.FieldName = "IncomeIdentificationDataPaymentIdentificationDataTypeUFK";
            colIncomeIdentificationDataPaymentIdentificationDataTypeUFK.Name = "colIncomeIdentificationDataPaymentIdentificationDataTypeUFK";
            colIncomeIdentificationDataPaymentIdentificationDataTypeUFK.Visible = true;
            colIncomeIdentificationDataPaymentIdentificationDataTypeUFK.VisibleIndex = 16;
            // 
            // colIncomeIdentificationDataPaymentIdentificationDataTypeSystemIdentifier
            // 
            colIncomeIdentificationDataPaymentIdentificationDataTypeSystemIdentifier.Caption = "Уникальный  идентификатор платежа";
            colIncomeIdentificationDataPaymentIdentificationDataTypeSystemIdentifier.FieldName = "IncomeIdentificationDataPaymentIdentificationDataTypeSystemIdentifier";
            colIncomeIdentificationDataPaymentIdentificationDataTypeSystemIdentifier.Name = "colIncomeIdentificationDataPaymentIdentificationDataTypeSystemIdentifier";
            colIncomeIdentificationDataPaymentIdentificationDataTypeSystemIdentifier.Visible = true;
            colIncomeIdentificationDataPaymentIdentificationDataTypeSystemIdentifier.VisibleIndex = 17;
            // 
            // colPaymentIdentificationDataPaymentIdentificationDataTypeBankName
            // 
            colPaymentIdentificationDataPaymentIdentificationDataTypeBankName.Caption = "Наименование Банка, в котором открыт счет";
            colPaymentIdentificationDataPaymentIdentificationDataTypeBankName.FieldName = "PaymentIdentificationDataPaymentIdentificationDataTypeBankName";
            colPaymentIdentificationDataPaymentIdentificationDataTypeBankName.Name = "colPaymentIdentificationDataPaymentIdentificationDataTypeBankName";
            colPaymentIdentificationDataPaymentIdentificationDataTypeBankName.Visible = true;
            colPaymentIdentificationDataPaymentIdentificationDataTypeBankName.VisibleIndex = 18;
            // 
            // colPaymentIdentificationDataPaymentIdentificationDataTypeBankCorrespondentBankAccount
            // 
            colPaymentIdentificationDataPaymentIdentificationDataTypeBankCorrespondentBankAccount.Caption = "Номер коррсчета Банка";
            colPaymentIdentificationDataPaymentIdentificationDataTypeBankCorrespondentBankAccount.FieldName = "PaymentIdentificationDataPaymentIdentificationDataTypeBankCorrespondentBankAccount";
            colPaymentIdentificationDataPaymentIdentificationDataTypeBankCorrespondentBankAccount.Name = "colPaymentIdentificationDataPaymentIdentificationDataTypeBankCorrespondentBankAccount";
            colPaymentIdentificationDataPaymentIdentificationDataTypeBankCorrespondentBankAccount.Visible = true;
            colPaymentIdentificationDataPaymentIdentificationDataTypeBankCorrespondentBankAccount.VisibleIndex = 19;
            // 
            // colPaymentIdentificationDataPaymentIdentificationDataTypeBankBIK
            // 
            colPaymentIdentificationDataPaymentIdentificationDataTypeBankBIK.Caption = "БИК подразделения банка получателя ";
            colPaymentIdentificationDataPaymentIdentificationDataTypeBankBIK.FieldName = "PaymentIdentificationDataPaymentIdentificationDataTypeBankBIK";
            colPaymentIdentificationDataPaymentIdentificationDataTypeBankBIK.Name = "colPaymentIdentificationDataPaymentIdentificationDataTypeBankBIK";
            colPaymentIdentificationDataPaymentIdentificationDataTypeBankBIK.Visible = true;
            colPaymentIdentificationDataPaymentIdentificationDataTypeBankBIK.VisibleIndex = 20;
            // 
            // colPaymentIdentificationDataPaymentIdentificationDataTypeBankSWIFT
            // 
            colPaymentIdentificationDataPaymentIdentificationDataTypeBankSWIFT.Caption = "Код SWIFT иностранного банка";
            colPaymentIdentificationDataPaymentIdentificationDataTypeBankSWIFT.FieldName = "PaymentIdentificationDataPaymentIdentificationDataTypeBankSWIFT";
            colPaymentIdentificationDataPaymentIdentificationDataTypeBankSWIFT.Name = "colPaymentIdentificationDataPaymentIdentificationDataTypeBankSWIFT";
            colPaymentIdentificationDataPaymentIdentificationDataTypeBankSWIFT.Visible = true;
            colPaymentIdentificationDataPaymentIdentificationDataTypeBankSWIFT.VisibleIndex = 21;
            // 
            // colPaymentIdentificationDataPaymentIdentificationDataTypeUFK
            // 
            colPaymentIdentificationDataPaymentIdentificationDataTypeUFK.Caption = "Идентификатор участника ";
            colPaymentIdentificationDataPaymentIdentificationDataTypeUFK.FieldName = "PaymentIdentificationDataPaymentIdentificationDataTypeUFK";
            colPaymentIdentificationDataPaymentIdentificationDataTypeUFK.Name = "colPaymentIdentificationDataPaymentIdentificationDataTypeUFK";
            colPaymentIdentificationDataPaymentIdentificationDataTypeUFK.Visible = true;
            colPaymentIdentificationDataPaymentIdentificationDataTypeUFK.VisibleIndex = 22;
            // 
            // colPaymentIdentificationDataPaymentIdentificationDataTypeSystemIdentifier
            // 
            colPaymentIdentificationDataPaymentIdentificationDataTypeSystemIdentifier.Caption = "Уникальный  идентификатор платежа, присваиваемый Банком плательщика";
            colPaymentIdentificationDataPaymentIdentificationDataTypeSystemIdentifier.FieldName = "PaymentIdentificationDataPaymentIdentificationDataTypeSystemIdentifier";
            colPaymentIdentificationDataPaymentIdentificationDataTypeSystemIdentifier.Name = "colPaymentIdentificationDataPaymentIdentificationDataTypeSystemIdentifier";
            colPaymentIdentificationDataPaymentIdentificationDataTypeSystemIdentifier.Visible = true;
            colPaymentIdentificationDataPaymentIdentificationDataTypeSystemIdentifier.VisibleIndex = 1;
            colPaymentIdentificationDataPaymentIdentificationDataTypeSystemIdentifier.Width = 108;
            // 
            // colRefundAmount
            // 
            colRefundAmount.Caption = "Возврат, руб";
            colRefundAmount.FieldName = "RefundAmount";
            colRefundAmount.Name = "colRefundAmount";
            colRefundAmount.Visible = true;
            colRefundAmount.VisibleIndex = 8;
            // 
            // xtraTabPage4
            // 
            xtraTabPage4.Controls.Add(gcRefund);
            xtraTabPage4.Controls.Add(standaloneBarDockControl4);
            xtraTabPage4.Name = "xtraTabPage4";
            xtraTabPage4.Size = new System.Drawing.Size(650, 416);
            xtraTabPage4.Text = "Возврат";
            // 
            // gcRefund
            // 
            gcRefund.DataCollection = null;
            gcRefund.DataSource = gisgmpRefundBindingSource;
            gcRefund.Dock = System.Windows.Forms.DockStyle.Fill;
            gcRefund.Location = new System.Drawing.Point(0, 40);
            gcRefund.MainView = gvRefund;
            gcRefund.Name = "gcRefund";
            gcRefund.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
                repositoryItemMemoEdit1, repositoryItemMemoEdit2, repositoryItemMemoEdit3,
                repositoryItemImageComboBox1, repositoryItemImageComboBox2, repositoryItemTextEdit1,
                repositoryItemMemoEdit4, repositoryItemImageComboBox3 });
            gcRefund.Size = new System.Drawing.Size(650, 376);
            gcRefund.TabIndex = 28;
            gcRefund.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gvRefund });
            // 
            // gisgmpRefundBindingSource
            // 
            gisgmpRefundBindingSource.DataSource = typeof(GISGMPRefundView);
            // 
            // gvRefund
            // 
            gvRefund.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
                gridBand1, gridBand5, gridBand2, gridBand4, gridBand3, gridBand6 });
            gvRefund.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
                bandedGridColumn1, bandedGridColumn2, bandedGridColumn3, bandedGridColumn4, bandedGridColumn5,
                bandedGridColumn6, bandedGridColumn7, bandedGridColumn8, bandedGridColumn9, bandedGridColumn10,
                bandedGridColumn11, bandedGridColumn12, bandedGridColumn13, bandedGridColumn14, bandedGridColumn15,
                bandedGridColumn16, bandedGridColumn17, bandedGridColumn18, bandedGridColumn19, bandedGridColumn20,
                bandedGridColumn21, bandedGridColumn22, bandedGridColumn23, bandedGridColumn24, bandedGridColumn25,
                bandedGridColumn26, bandedGridColumn27, bandedGridColumn28, bandedGridColumn29 });
            gvRefund.GridControl = gcRefund;
            gvRefund.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
            gvRefund.Name = "gvRefund";
            gvRefund.OptionsBehavior.Editable = false;
            gvRefund.OptionsBehavior.ReadOnly = true;
            gvRefund.OptionsView.ColumnAutoWidth = false;
            gvRefund.OptionsView.RowAutoHeight = true;
            gvRefund.OptionsView.ShowAutoFilterRow = true;
            gvRefund.OptionsView.ShowFooter = true;
            gvRefund.OptionsView.ShowGroupPanel = false;
            gvRefund.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(gvRefund_RowStyle);
            // 
            // gridBand1
            // 
            gridBand1.Caption = "Информация";
            gridBand1.Columns.Add(bandedGridColumn1);
            gridBand1.Columns.Add(bandedGridColumn2);
            gridBand1.Columns.Add(bandedGridColumn3);
            gridBand1.Columns.Add(bandedGridColumn4);
            gridBand1.Columns.Add(bandedGridColumn29);
            gridBand1.Columns.Add(bandedGridColumn15);
            gridBand1.Name = "gridBand1";
            gridBand1.Width = 483;
            // 
            // bandedGridColumn1
            // 
            bandedGridColumn1.Caption = "(УИВ) Уникальный идентификатор возврата";
            bandedGridColumn1.FieldName = "RefundId";
            bandedGridColumn1.Name = "bandedGridColumn1";
            bandedGridColumn1.OptionsColumn.AllowFocus = false;
            bandedGridColumn1.OptionsColumn.ReadOnly = true;
            bandedGridColumn1.Visible = true;
            // 
            // bandedGridColumn2
            // 
            bandedGridColumn2.Caption = "Уровень бюджета";
            bandedGridColumn2.FieldName = "BudgetLevelText";
            bandedGridColumn2.Name = "bandedGridColumn2";
            bandedGridColumn2.OptionsColumn.AllowFocus = false;
            bandedGridColumn2.OptionsColumn.ReadOnly = true;
            bandedGridColumn2.Visible = true;
            bandedGridColumn2.Width = 108;
            // 
            // bandedGridColumn3
            // 
            bandedGridColumn3.Caption = "КБК";
            bandedGridColumn3.FieldName = "KBK";
            bandedGridColumn3.Name = "bandedGridColumn3";
            bandedGridColumn3.OptionsColumn.AllowFocus = false;
            bandedGridColumn3.OptionsColumn.ReadOnly = true;
            bandedGridColumn3.Visible = true;
            // 
            // bandedGridColumn4
            // 
            bandedGridColumn4.Caption = "ОКТМО";
            bandedGridColumn4.FieldName = "OKATO";
            bandedGridColumn4.Name = "bandedGridColumn4";
            bandedGridColumn4.OptionsColumn.AllowFocus = false;
            bandedGridColumn4.OptionsColumn.ReadOnly = true;
            bandedGridColumn4.Visible = true;
            // 
            // bandedGridColumn29
            // 
            bandedGridColumn29.Caption = "Статус";
            bandedGridColumn29.FieldName = "RefundStatusText";
            bandedGridColumn29.Name = "bandedGridColumn29";
            bandedGridColumn29.Visible = true;
            // 
            // bandedGridColumn15
            // 
            bandedGridColumn15.Caption = "Сумма платежа";
            bandedGridColumn15.FieldName = "PaymentTypeAmountText";
            bandedGridColumn15.Name = "bandedGridColumn15";
            bandedGridColumn15.OptionsColumn.AllowFocus = false;
            bandedGridColumn15.OptionsColumn.ReadOnly = true;
            bandedGridColumn15.Visible = true;
            // 
            // gridBand5
            // 
            gridBand5.Caption = "Данные заявки";
            gridBand5.Columns.Add(bandedGridColumn14);
            gridBand5.Columns.Add(bandedGridColumn12);
            gridBand5.Columns.Add(bandedGridColumn16);
            gridBand5.Columns.Add(bandedGridColumn10);
            gridBand5.Columns.Add(bandedGridColumn11);
            gridBand5.Columns.Add(bandedGridColumn13);
            gridBand5.Name = "gridBand5";
            gridBand5.Width = 450;
            // 
            // bandedGridColumn14
            // 
            bandedGridColumn14.Caption = "Сумма возврата";
            bandedGridColumn14.FieldName = "RefundApplicationAmountMoney";
            bandedGridColumn14.Name = "bandedGridColumn14";
            bandedGridColumn14.OptionsColumn.AllowFocus = false;
            bandedGridColumn14.OptionsColumn.ReadOnly = true;
            bandedGridColumn14.Visible = true;
            // 
            // bandedGridColumn12
            // 
            bandedGridColumn12.Caption = "(УИП) Уникальный идентификатор платежа ";
            bandedGridColumn12.FieldName = "RefundApplicationPaymentIdentificationDataTypeSystemIdentifier";
            bandedGridColumn12.Name = "bandedGridColumn12";
            bandedGridColumn12.OptionsColumn.AllowFocus = false;
            bandedGridColumn12.OptionsColumn.ReadOnly = true;
            bandedGridColumn12.Visible = true;
            // 
            // bandedGridColumn16
            // 
            bandedGridColumn16.Caption = "Назначение платежа";
            bandedGridColumn16.FieldName = "RefundApplicationPurpose";
            bandedGridColumn16.Name = "bandedGridColumn16";
            bandedGridColumn16.OptionsColumn.AllowFocus = false;
            bandedGridColumn16.OptionsColumn.ReadOnly = true;
            bandedGridColumn16.Visible = true;
            // 
            // bandedGridColumn10
            // 
            bandedGridColumn10.Caption = "Номер заявки в ТОФК";
            bandedGridColumn10.FieldName = "RefundApplicationAppNum";
            bandedGridColumn10.Name = "bandedGridColumn10";
            bandedGridColumn10.OptionsColumn.AllowFocus = false;
            bandedGridColumn10.OptionsColumn.ReadOnly = true;
            bandedGridColumn10.Visible = true;
            // 
            // bandedGridColumn11
            // 
            bandedGridColumn11.Caption = "Дата заявки в ТОФК";
            bandedGridColumn11.FieldName = "RefundApplicationAppDate";
            bandedGridColumn11.Name = "bandedGridColumn11";
            bandedGridColumn11.OptionsColumn.AllowFocus = false;
            bandedGridColumn11.OptionsColumn.ReadOnly = true;
            bandedGridColumn11.Visible = true;
            // 
            // bandedGridColumn13
            // 
            bandedGridColumn13.Caption = "Вид средств";
            bandedGridColumn13.FieldName = "CashTypeText";
            bandedGridColumn13.Name = "bandedGridColumn13";
            bandedGridColumn13.OptionsColumn.AllowFocus = false;
            bandedGridColumn13.OptionsColumn.ReadOnly = true;
            bandedGridColumn13.Visible = true;
            // 
            // gridBand2
            // 
            gridBand2.Caption = "Инспекция и Инспектор";
            gridBand2.Columns.Add(bandedGridColumn28);
            gridBand2.Columns.Add(bandedGridColumn20);
            gridBand2.Columns.Add(bandedGridColumn21);
            gridBand2.Name = "gridBand2";
            gridBand2.Width = 225;
            // 
            // bandedGridColumn28
            // 
            bandedGridColumn28.Caption = "Инспектор";
            bandedGridColumn28.FieldName = "InspectorName";
            bandedGridColumn28.Name = "bandedGridColumn28";
            bandedGridColumn28.Visible = true;
            // 
            // bandedGridColumn20
            // 
            bandedGridColumn20.Caption = "Код Инспекции";
            bandedGridColumn20.FieldName = "InspectorateCode";
            bandedGridColumn20.Name = "bandedGridColumn20";
            bandedGridColumn20.OptionsColumn.AllowFocus = false;
            bandedGridColumn20.OptionsColumn.ReadOnly = true;
            bandedGridColumn20.Visible = true;
            // 
            // bandedGridColumn21
            // 
            bandedGridColumn21.Caption = "Наименование";
            bandedGridColumn21.FieldName = "InspectorateName";
            bandedGridColumn21.Name = "bandedGridColumn21";
            bandedGridColumn21.OptionsColumn.AllowFocus = false;
            bandedGridColumn21.OptionsColumn.ReadOnly = true;
            bandedGridColumn21.Visible = true;
            // 
            // gridBand4
            // 
            gridBand4.Caption = "Реквизиты документа-основания";
            gridBand4.Columns.Add(bandedGridColumn17);
            gridBand4.Columns.Add(bandedGridColumn18);
            gridBand4.Columns.Add(bandedGridColumn19);
            gridBand4.Name = "gridBand4";
            gridBand4.Width = 225;
            // 
            // bandedGridColumn17
            // 
            bandedGridColumn17.Caption = "Вид документа";
            bandedGridColumn17.FieldName = "RefundBasisDocKind";
            bandedGridColumn17.Name = "bandedGridColumn17";
            bandedGridColumn17.OptionsColumn.AllowFocus = false;
            bandedGridColumn17.OptionsColumn.ReadOnly = true;
            bandedGridColumn17.Visible = true;
            // 
            // bandedGridColumn18
            // 
            bandedGridColumn18.Caption = "Номер";
            bandedGridColumn18.FieldName = "RefundBasisDocNumber";
            bandedGridColumn18.Name = "bandedGridColumn18";
            bandedGridColumn18.OptionsColumn.AllowFocus = false;
            bandedGridColumn18.OptionsColumn.ReadOnly = true;
            bandedGridColumn18.Visible = true;
            // 
            // bandedGridColumn19
            // 
            bandedGridColumn19.Caption = "Дата";
            bandedGridColumn19.FieldName = "RefundBasisDocDate";
            bandedGridColumn19.Name = "bandedGridColumn19";
            bandedGridColumn19.OptionsColumn.AllowFocus = false;
            bandedGridColumn19.OptionsColumn.ReadOnly = true;
            bandedGridColumn19.Visible = true;
            // 
            // gridBand3
            // 
            gridBand3.Caption = "Получатель денежных средств";
            gridBand3.Columns.Add(bandedGridColumn23);
            gridBand3.Columns.Add(bandedGridColumn22);
            gridBand3.Columns.Add(bandedGridColumn24);
            gridBand3.Columns.Add(bandedGridColumn25);
            gridBand3.Columns.Add(bandedGridColumn27);
            gridBand3.Columns.Add(bandedGridColumn26);
            gridBand3.Name = "gridBand3";
            gridBand3.Width = 450;
            // 
            // bandedGridColumn23
            // 
            bandedGridColumn23.Caption = "Лицо";
            bandedGridColumn23.FieldName = "RefundPayeePayerName";
            bandedGridColumn23.Name = "bandedGridColumn23";
            bandedGridColumn23.OptionsColumn.AllowFocus = false;
            bandedGridColumn23.OptionsColumn.ReadOnly = true;
            bandedGridColumn23.Visible = true;
            // 
            // bandedGridColumn22
            // 
            bandedGridColumn22.Caption = "Идентификатор плательщика";
            bandedGridColumn22.FieldName = "RefundPayeePayerIdentifier";
            bandedGridColumn22.Name = "bandedGridColumn22";
            bandedGridColumn22.OptionsColumn.AllowFocus = false;
            bandedGridColumn22.OptionsColumn.ReadOnly = true;
            bandedGridColumn22.Visible = true;
            // 
            // bandedGridColumn24
            // 
            bandedGridColumn24.Caption = "КБК";
            bandedGridColumn24.FieldName = "RefundPayeePayerKBK";
            bandedGridColumn24.Name = "bandedGridColumn24";
            bandedGridColumn24.OptionsColumn.AllowFocus = false;
            bandedGridColumn24.OptionsColumn.ReadOnly = true;
            bandedGridColumn24.Visible = true;
            // 
            // bandedGridColumn25
            // 
            bandedGridColumn25.Caption = "ОКТМО";
            bandedGridColumn25.FieldName = "RefundPayeePayerOKTMO";
            bandedGridColumn25.Name = "bandedGridColumn25";
            bandedGridColumn25.OptionsColumn.AllowFocus = false;
            bandedGridColumn25.OptionsColumn.ReadOnly = true;
            bandedGridColumn25.Visible = true;
            // 
            // bandedGridColumn27
            // 
            bandedGridColumn27.Caption = "Номер лицевого счета ";
            bandedGridColumn27.FieldName = "RefundPayeePayerBankPayeeAccount";
            bandedGridColumn27.Name = "bandedGridColumn27";
            bandedGridColumn27.OptionsColumn.AllowFocus = false;
            bandedGridColumn27.OptionsColumn.ReadOnly = true;
            bandedGridColumn27.Visible = true;
            // 
            // bandedGridColumn26
            // 
            bandedGridColumn26.Caption = "Номер банковского счета";
            bandedGridColumn26.FieldName = "RefundPayeePayerBankAccountNumber";
            bandedGridColumn26.Name = "bandedGridColumn26";
            bandedGridColumn26.Visible = true;
            // 
            // gridBand6
            // 
            gridBand6.Caption = "Организация, осуществляющая возврат";
            gridBand6.Columns.Add(bandedGridColumn5);
            gridBand6.Columns.Add(bandedGridColumn6);
            gridBand6.Columns.Add(bandedGridColumn7);
            gridBand6.Columns.Add(bandedGridColumn8);
            gridBand6.Columns.Add(bandedGridColumn9);
            gridBand6.Name = "gridBand6";
            gridBand6.Width = 375;
            // 
            // bandedGridColumn5
            // 
            bandedGridColumn5.Caption = "Наименование организации";
            bandedGridColumn5.FieldName = "RefundPayerName";
            bandedGridColumn5.Name = "bandedGridColumn5";
            bandedGridColumn5.OptionsColumn.AllowFocus = false;
            bandedGridColumn5.OptionsColumn.ReadOnly = true;
            bandedGridColumn5.Visible = true;
            // 
            // bandedGridColumn6
            // 
            bandedGridColumn6.Caption = "ИНН";
            bandedGridColumn6.FieldName = "RefundPayerINN";
            bandedGridColumn6.Name = "bandedGridColumn6";
            bandedGridColumn6.OptionsColumn.AllowFocus = false;
            bandedGridColumn6.OptionsColumn.ReadOnly = true;
            bandedGridColumn6.Visible = true;
            // 
            // bandedGridColumn7
            // 
            bandedGridColumn7.Caption = "КПП";
            bandedGridColumn7.FieldName = "RefundPayerKPP";
            bandedGridColumn7.Name = "bandedGridColumn7";
            bandedGridColumn7.OptionsColumn.AllowFocus = false;
            bandedGridColumn7.OptionsColumn.ReadOnly = true;
            bandedGridColumn7.Visible = true;
            // 
            // bandedGridColumn8
            // 
            bandedGridColumn8.Caption = "ОГРН";
            bandedGridColumn8.FieldName = "RefundPayerOGRN";
            bandedGridColumn8.Name = "bandedGridColumn8";
            bandedGridColumn8.OptionsColumn.AllowFocus = false;
            bandedGridColumn8.OptionsColumn.ReadOnly = true;
            bandedGridColumn8.Visible = true;
            // 
            // bandedGridColumn9
            // 
            bandedGridColumn9.Caption = "Код организации";
            bandedGridColumn9.FieldName = "RefundPayerUBP";
            bandedGridColumn9.Name = "bandedGridColumn9";
            bandedGridColumn9.OptionsColumn.AllowFocus = false;
            bandedGridColumn9.OptionsColumn.ReadOnly = true;
            bandedGridColumn9.Visible = true;
            // 
            // repositoryItemMemoEdit1
            // 
            repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            // 
            // repositoryItemMemoEdit2
            // 
            repositoryItemMemoEdit2.Name = "repositoryItemMemoEdit2";
            // 
            // repositoryItemMemoEdit3
            // 
            repositoryItemMemoEdit3.Name = "repositoryItemMemoEdit3";
            // 
            // repositoryItemImageComboBox1
            // 
            repositoryItemImageComboBox1.AutoHeight = false;
            repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false,
                    DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None),
                    serializableAppearanceObject1, "", null, null, true) });
            repositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Проведена", "Проведена", 0),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Не проведена", "Не проведена", 1) });
            repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            // 
            // repositoryItemImageComboBox2
            // 
            repositoryItemImageComboBox2.AutoHeight = false;
            repositoryItemImageComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            repositoryItemImageComboBox2.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 3L, 3),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 4L, 1),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 25L, 0),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 88L, 2),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 8L, 4),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 33L, 3),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 10L, 5),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 100L, 5),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 44L, 1),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 77L, 3),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 777L, 6),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 7L, 7),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 6L, 7),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1L, 8),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0L, 8),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 2L, 8),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 18L, 7),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 24L, 3),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 31L, 3),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 34L, 0),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 41L, 0),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 42L, 0),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 53L, 0),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 55L, 7),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 57L, 7),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 79L, 2),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 80L, 7),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 441L, 7),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 551L, 7),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 791L, 2),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 801L, 7),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 999L, 9),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 78L, 8),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 792L, 2),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 793L, 7),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 54L, 7),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 17L, 8),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 43L, 0),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 39L, 7),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 32L, 7),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 552L, 3) });
            repositoryItemImageComboBox2.Name = "repositoryItemImageComboBox2";
            // 
            // repositoryItemTextEdit1
            // 
            repositoryItemTextEdit1.AutoHeight = false;
            repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // repositoryItemMemoEdit4
            // 
            repositoryItemMemoEdit4.Name = "repositoryItemMemoEdit4";
            // 
            // repositoryItemImageComboBox3
            // 
            repositoryItemImageComboBox3.AutoHeight = false;
            repositoryItemImageComboBox3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            repositoryItemImageComboBox3.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Выполняются", 0, 10),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Пройдены", 1, 11),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Не пройдены", 2, 5),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Не  проводились", -1, 13) });
            repositoryItemImageComboBox3.Name = "repositoryItemImageComboBox3";
            // 
            // bmCharge
            // 
            bmCharge.Bars.AddRange(new DevExpress.XtraBars.Bar[] { bar2 });
            bmCharge.BarsCollection = null;
            bmCharge.DockControls.Add(barDockControl1);
            bmCharge.DockControls.Add(barDockControl2);
            bmCharge.DockControls.Add(barDockControl3);
            bmCharge.DockControls.Add(barDockControl4);
            bmCharge.DockControls.Add(standaloneBarDockControl3);
            bmCharge.Form = this;
            bmCharge.MaxItemId = 0;
            // 
            // bar2
            // 
            bar2.BarName = "Tools";
            bar2.DockCol = 0;
            bar2.DockRow = 0;
            bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            bar2.FloatLocation = new System.Drawing.Point(90, 214);
            bar2.Offset = 3;
            bar2.StandaloneBarDockControl = standaloneBarDockControl3;
            bar2.Text = "Tools";
            // 
            // barDockControl1
            // 
            barDockControl1.CausesValidation = false;
            barDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControl1.Location = new System.Drawing.Point(0, 0);
            barDockControl1.Size = new System.Drawing.Size(656, 0);
            // 
            // barDockControl2
            // 
            barDockControl2.CausesValidation = false;
            barDockControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControl2.Location = new System.Drawing.Point(0, 444);
            barDockControl2.Size = new System.Drawing.Size(656, 0);
            // 
            // barDockControl3
            // 
            barDockControl3.CausesValidation = false;
            barDockControl3.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControl3.Location = new System.Drawing.Point(0, 0);
            barDockControl3.Size = new System.Drawing.Size(0, 444);
            // 
            // barDockControl4
            // 
            barDockControl4.CausesValidation = false;
            barDockControl4.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControl4.Location = new System.Drawing.Point(656, 0);
            barDockControl4.Size = new System.Drawing.Size(0, 444);
            // 
            // bmQuittanceBar
            // 
            bmQuittanceBar.Bars.AddRange(new DevExpress.XtraBars.Bar[] { bar3 });
            bmQuittanceBar.BarsCollection = null;
            bmQuittanceBar.DockControls.Add(barDockControl5);
            bmQuittanceBar.DockControls.Add(barDockControl6);
            bmQuittanceBar.DockControls.Add(barDockControl7);
            bmQuittanceBar.DockControls.Add(barDockControl8);
            bmQuittanceBar.Form = this;
            bmQuittanceBar.MaxItemId = 0;
            // 
            // bar3
            // 
            bar3.BarName = "Tools";
            bar3.DockCol = 0;
            bar3.DockRow = 0;
            bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            bar3.StandaloneBarDockControl = standaloneBarDockControl2;
            bar3.Text = "Tools";
            // 
            // barDockControl5
            // 
            barDockControl5.CausesValidation = false;
            barDockControl5.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControl5.Location = new System.Drawing.Point(0, 0);
            barDockControl5.Size = new System.Drawing.Size(656, 0);
            // 
            // barDockControl6
            // 
            barDockControl6.CausesValidation = false;
            barDockControl6.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControl6.Location = new System.Drawing.Point(0, 444);
            barDockControl6.Size = new System.Drawing.Size(656, 0);
            // 
            // barDockControl7
            // 
            barDockControl7.CausesValidation = false;
            barDockControl7.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControl7.Location = new System.Drawing.Point(0, 0);
            barDockControl7.Size = new System.Drawing.Size(0, 444);
            // 
            // barDockControl8
            // 
            barDockControl8.CausesValidation = false;
            barDockControl8.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControl8.Location = new System.Drawing.Point(656, 0);
            barDockControl8.Size = new System.Drawing.Size(0, 444);
            // 
            // bmRefund
            // 
            bmRefund.Bars.AddRange(new DevExpress.XtraBars.Bar[] { bar9 });
            bmRefund.BarsCollection = null;
            bmRefund.DockControls.Add(barDockControl17);
            bmRefund.DockControls.Add(barDockControl18);
            bmRefund.DockControls.Add(barDockControl19);
            bmRefund.DockControls.Add(barDockControl20);
            bmRefund.Form = this;
            bmRefund.MaxItemId = 0;
            // 
            // bar9
            // 
            bar9.BarName = "Tools";
            bar9.DockCol = 0;
            bar9.DockRow = 0;
            bar9.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            bar9.StandaloneBarDockControl = standaloneBarDockControl4;
            bar9.Text = "Tools";
            // 
            // barDockControl17
            // 
            barDockControl17.CausesValidation = false;
            barDockControl17.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControl17.Location = new System.Drawing.Point(0, 0);
            barDockControl17.Size = new System.Drawing.Size(656, 0);
            // 
            // barDockControl18
            // 
            barDockControl18.CausesValidation = false;
            barDockControl18.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControl18.Location = new System.Drawing.Point(0, 444);
            barDockControl18.Size = new System.Drawing.Size(656, 0);
            // 
            // barDockControl19
            // 
            barDockControl19.CausesValidation = false;
            barDockControl19.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControl19.Location = new System.Drawing.Point(0, 0);
            barDockControl19.Size = new System.Drawing.Size(0, 444);
            // 
            // barDockControl20
            // 
            barDockControl20.CausesValidation = false;
            barDockControl20.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControl20.Location = new System.Drawing.Point(656, 0);
            barDockControl20.Size = new System.Drawing.Size(0, 444);
            // 
            // colInspector
            // 
            colInspector.Caption = "Инспектор, сквитировавший начисление";
            colInspector.FieldName = "InspectorFullName";
            colInspector.Name = "colInspector";
            colInspector.Visible = true;
            colInspector.VisibleIndex = 23;
            colInspector.Width = 215;
            // 
            // GISGMPPaymentDataWinControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(xtraTabControl1);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Controls.Add(barDockControl3);
            Controls.Add(barDockControl4);
            Controls.Add(barDockControl2);
            Controls.Add(barDockControl1);
            Controls.Add(barDockControl7);
            Controls.Add(barDockControl8);
            Controls.Add(barDockControl6);
            Controls.Add(barDockControl5);
            Controls.Add(barDockControl19);
            Controls.Add(barDockControl20);
            Controls.Add(barDockControl18);
            Controls.Add(barDockControl17);
            Name = "GISGMPPaymentDataWinControl";
            Size = new System.Drawing.Size(656, 444);
            ((System.ComponentModel.ISupportInitialize)(GISGMPPaymentBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bmData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xtraTabControl1)).EndInit();
            xtraTabControl1.ResumeLayout(false);
            xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gcGISGMP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gisgmpChargeBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gvGISGMP)).EndInit();
            xtraTabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gcData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gvData)).EndInit();
            xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gcQuitance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(quittanceBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dataGridView2)).EndInit();
            xtraTabPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gcRefund)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gisgmpRefundBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gvRefund)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemMemoEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemMemoEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemMemoEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemImageComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemImageComboBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemMemoEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemImageComboBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bmCharge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bmQuittanceBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bmRefund)).EndInit();
            ResumeLayout(false);
        }
    }
}
