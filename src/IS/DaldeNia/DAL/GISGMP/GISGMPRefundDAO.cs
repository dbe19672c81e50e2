using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;

namespace IS.DaldeNia.DAL.GISGMP
{
    public class GISGMPRefundDAO : AbstractDAO<GISGMPRefund>
    {
        public GISGMPRefundDAO(UnitOfWork unitOfWork) : base(unitOfWork)
        {
        }

        /// <summary>
        /// Статус изменённого возврата перед сохранением: не принятый ГИС ГМП возврат остаётся
        /// новым, принятый отправляется как изменение; аннулирование и деаннулирование сохраняются.
        /// </summary>
        /// <param name="refund">Возврат.</param>
        /// <param name="version">Версия ГИС ГМП, по которой возврат будет отправлен.</param>
        /// <param name="oldStatus">Статус возврата при открытии.</param>
        public void ChangeStatusBeforeSaving(GISGMPRefund refund, string version, string oldStatus)
        {
            refund.Version = version;
            if (refund.ChangeStatus == "3")
            {
                return;
            }
            if (!refund.IsSended)
            {
                refund.ChangeStatus = "1";
            }
            else if (refund.ChangeStatus != "4" || oldStatus != "3")
            {
                // Status 4 stays only on the save that lifts the annulment; later edits are changes.
                refund.ChangeStatus = "2";
            }
        }
    }
}
