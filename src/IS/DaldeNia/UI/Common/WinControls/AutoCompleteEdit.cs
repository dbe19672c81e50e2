/*
 * Combo box whose drop-down list is reloaded from AutoCompleteDAO for the current inspector each
 * time AutoCompleteTypeCode is set.
 */
using DevExpress.XtraEditors;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.DAL.NSI;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.UI.Common.WinControls
{
    /// <summary>Поле со списком ранее введённых значений вида AutoCompleteTypeCode.</summary>
    public class AutoCompleteEdit : ComboBoxEdit
    {
        private string _autoCompleteTypeCode;

        public string AutoCompleteTypeCode
        {
            get { return _autoCompleteTypeCode; }
            set
            {
                _autoCompleteTypeCode = value;
                // The list is cleared first, so a null or empty code leaves it empty.
                Properties.Items.Clear();
                if (string.IsNullOrEmpty(value))
                    return;
                // A short-lived unit of work is opened for this single read and disposed right
                // after it.
                using (var unitOfWork = new UnitOfWork())
                {
                    Properties.Items.AddRange(new AutoCompleteDAO(unitOfWork).GetValues(value, Current.Inspector_Id));
                }
            }
        }
    }
}
