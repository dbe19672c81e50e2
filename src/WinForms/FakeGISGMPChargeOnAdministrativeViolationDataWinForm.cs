using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using IS.DaldeNia.BLL.AdministrativeViolation;
using IS.DaldeNia.BLL.EPGU;
using IS.DaldeNia.BLL.GISGMP;
using IS.DaldeNia.BLL.NSI;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.EPGU;
using IS.DaldeNia.Platform.BLL;
using IS.DaldeNia.Platform.Common;
using IS.DaldeNia.UI.Common.WinForms;

namespace IS.DaldeNia.UI.GISGMP.WinForms {
    /// <summary>
    /// Форма-эмулятор выдачи квитанции на оплату начисления
    /// </summary>
    public class FakeGISGMPChargeOnAdministrativeViolationDataWinForm : AbstractDataWinForm<GISGMPChargeView> {
    }
}
