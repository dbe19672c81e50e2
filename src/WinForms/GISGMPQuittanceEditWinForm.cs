/*
 * Shows one charge's fields read-only above a grid of payments that the user can check and filter.
 * CreateEditViewModel reads the charge, person and selection callback from the properties array
 * and builds the view model. It then points the toolbar, buttons, binding sources and grid at that
 * view model. The identity-type mask and the identity-number filter act on that grid, and RowStyle
 * paints rows by quittance status.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraLayout;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Consts;
using IS.DaldeNia.Platform.Common.Delegates;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.UI.Common.ViewModels;
using IS.DaldeNia.UI.Common.WinControls;
using IS.DaldeNia.UI.GISGMP.ViewModels;
using IS.DaldeNia.UI.GISGMP.Views;
using IS.DaldeNia.UI.NSI.WinForms;
using System.Drawing.Printing;
using DevExpress.XtraGrid.Columns;
using DevExpress.Data.Filtering;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace IS.DaldeNia.UI.GISGMP.WinForms
{
    public partial class GISGMPQuittanceEditWinForm : FakeGISGMPQuittanceEditWinForm, IGISGMPQuittanceEditWinForm, IEditView, IView
    {
        /// <summary>
        /// Set only in CreateEditViewModel; until then UpdateMaskFindByIdentity does nothing.
        /// </summary>
        GISGMPQuittanceEditViewModel viewModel;
       
        public GISGMPQuittanceEditWinForm()
        {
            InitializeComponent();
        }        
        /// <summary>
        /// Создание вьюмодели
        /// </summary>
        /// <param name="executeType"></param>
        /// <param name="item"></param>
        /// <param name="properties"></param>
        protected override IAbstractEditViewModel<GISGMPQuittance> CreateEditViewModel(ExecuteType executeType, GISGMPQuittance item, object[] properties)
        {
            // Properties are read by position: a charge at index 0 and a person at index 1. A
            // value of another type there leaves that argument null rather than failing.
            PersonView person = null;
            GISGMPChargeView charge = null;
            if (properties != null && properties.Length >= 1)
            {
                if (properties[0] is GISGMPChargeView) charge = properties[0] as GISGMPChargeView;
            }  
            if (properties != null && properties.Length >= 2)
            {
                if (properties[1] is PersonView) person = properties[1] as PersonView;
            } 
            // The selection callback is found by type anywhere in the array; the first match wins,
            // and null is passed if there is none.
            Action<GISGMPPaymentView> onSelectedCompleted = properties != null ? properties.FirstOrDefault(x => x is Action<GISGMPPaymentView>) as Action<GISGMPPaymentView> : null;

            var _viewModel = new GISGMPQuittanceEditViewModel(executeType, item, this, charge, person, onSelectedCompleted);
            // Must be stored before UpdateMaskFindByIdentity below, whose null check would
            // otherwise skip setting the mask.
            viewModel = _viewModel;
            //Tools
            DataBarManager.FillToolBar(bmPayment, _viewModel.BarsPayment);           

            editFormButtonsControl1.ViewModel = _viewModel;
            chargeBindingSource.DataSource = _viewModel.GISGMPChargeView;
            paymnetBindingSource.DataSource = _viewModel.GISGMPPaymentCollection;
            viewModelBindingSource.DataSource = _viewModel;
            // With a read-only view model, every layout-hosted editor becomes read-only, including
            // the filter controls.
            layoutControl1.OptionsView.IsReadOnly = _viewModel.IsReadOnly ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
            IdentityDocumentTypeBindingSource.DataSource = _viewModel.IdentityDocumentTypeList;
            gcData.DataCollection = _viewModel.GISGMPPaymentCollection;
            UpdateMaskFindByIdentity();
            // Each time the payment collection raises ListCollectionChanged, the grid's
            // DataCollection is assigned again so it follows the view model's list.
            _viewModel.GISGMPPaymentCollection.ListCollectionChanged += () =>
            {
                gcData.DataCollection = _viewModel.GISGMPPaymentCollection;
            };            
            return _viewModel;
        }
        public void UpdateMaskFindByIdentity()
        {
            // With no identity type selected, the editor keeps whatever mask it already had, so
            // clearing the type does not remove the last mask.
            if(viewModel!=null && viewModel.SelectedIdentityType != null)
                edIdentityDocumentNumber.Properties.Mask.EditMask=viewModel.SelectedIdentityType.Mask;
        }
       
        /// <summary>
        /// Поиск по удостоварению личности
        /// </summary>
        /// <param name="IdentityType"></param>
        /// <param name="IdentityNumber"></param>
        public void IdentityDocumentNumberEditValueChanged(string IdentityType, string IdentityNumber)
        {
            // For type "A" and number "77", rows are kept whose PaymentTypePayerIdentifier starts
            // with "A" or "1A" and contains "77". The filter lives on that one grid column.
            if ((!string.IsNullOrEmpty(IdentityNumber)))
            {
                colPaymentTypePayerIdentifier.FilterInfo = new ColumnFilterInfo(
                                                                            CriteriaOperator.Parse(@"(StartsWith([PaymentTypePayerIdentifier],?) OR StartsWith([PaymentTypePayerIdentifier],?)) 
                                                                            AND Contains([PaymentTypePayerIdentifier],?)", IdentityType, "1"+IdentityType ,IdentityNumber));
            }
            else
            { 
            
                // A null or empty number clears the column filter whatever type is selected.
                colPaymentTypePayerIdentifier.FilterInfo = new ColumnFilterInfo();
            
            }
        }

        /// <summary>
        /// Выделение платежей, отосланные на сквитирование
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            // Negative handles belong to non-data rows such as group rows, which keep their
            // default look.
            if (e.RowHandle > -1)
            {                
                GISGMPPaymentView view = null;
                // GetRow can return other objects or null; only payment views are styled.
                if (dataGridView1.GetRow(e.RowHandle) is GISGMPPaymentView)
                {                    
                  view=(GISGMPPaymentView)dataGridView1.GetRow(e.RowHandle);
                   
                }

                if (!(view == null))
              {
                  // All four quittance statuses get the same yellow background, while rows with
                  // any other status keep the default look.
                  if (view.QuittanceStatusText == GISGMPQuittanceStatusConsts.ForcedQuittanced)
                  {                
                      e.Appearance.BackColor = Color.Yellow;
                  }
                  if (view.QuittanceStatusText== GISGMPQuittanceStatusConsts.PreliminaryQuittanced)
                  {
                      e.Appearance.BackColor = Color.Yellow;
                  }
                  if (view.QuittanceStatusText == GISGMPQuittanceStatusConsts.Quittanced)
                  {
                      e.Appearance.BackColor = Color.Yellow;
                  }
                  if (view.QuittanceStatusText == GISGMPQuittanceStatusConsts.QuittancedWithoutPayment)
                  {
                      e.Appearance.BackColor = Color.Yellow;
                  }
                }            
            }
        }
  
    }
}
