using IS.DaldeNia.Core.Data;
using IS.DaldeNia.UI.Common.WinForms;

namespace IS.DaldeNia.UI.GISGMP.WinForms
{
    /// <summary>
    /// ОКНО ДЛЯ ВЫБОРА НАЧИСЛЕНИЙ РЕЕСТРА, ДЛЯ ФОНОВОГО ПРОЦЕССА КОТОРЫЙ ДАННОЙ ПОМЕЧАЕТ ПЛАТЕЖИ ФЕЙКОВЫМИ
    /// </summary>
    public class FakeRegisterGISGMPPaymentSelectDataWinForm : AbstractDataWinForm<GISGMPChargeView>
    {
        /// <summary>
        /// The constructor adds nothing; all layout and behaviour come from the AbstractDataWinForm
        /// base typed on GISGMPChargeView.
        /// </summary>
        public FakeRegisterGISGMPPaymentSelectDataWinForm()
        {
        }
    }
}
