using IS.DaldeNia.Core.Data;
using IS.DaldeNia.UI.Common.WinForms;


namespace IS.DaldeNia.UI.GISGMP.WinForms
{

    /// <summary>
    /// Фиктивная регистрация начислений ГИС ГМП
    /// </summary>
    public class FakeRegisterGISGMPChargeDataWinForm : AbstractDataWinForm<GISGMPChargeView>
    {
        /// <summary>
        /// Adds no setup of its own; all form behaviour comes from
        /// AbstractDataWinForm&lt;GISGMPChargeView&gt;.
        /// </summary>
        public FakeRegisterGISGMPChargeDataWinForm()
        {

        }
    }
}
