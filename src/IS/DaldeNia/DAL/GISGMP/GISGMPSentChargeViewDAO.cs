using System;
using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;

namespace IS.DaldeNia.DAL.GISGMP
{
    /// <summary>История отправок начислений (представление GISGMPSentChargeView).</summary>
    public class GISGMPSentChargeViewDAO : AbstractDAO<GISGMPSentChargeView>
    {
        public GISGMPSentChargeViewDAO(UnitOfWork unitOfWork) : base(unitOfWork)
        {
        }

        /// <summary>Отправленные версии начисления с УИН billSupplierBillID, последние первыми; пусто, если УИН не задан.</summary>
        public List<GISGMPSentChargeView> GetHistory(string billSupplierBillID)
        {
            if (string.IsNullOrWhiteSpace(billSupplierBillID))
            {
                return new List<GISGMPSentChargeView>();
            }
            return UnitOfWork.Query<GISGMPSentChargeView>("SELECT * FROM GISGMPSentChargeView WHERE BillSupplierBillID = @billSupplierBillID"
                + " ORDER BY SuccessfulSendDate DESC, Id DESC", new { billSupplierBillID = billSupplierBillID.Trim() });
        }

        /// <summary>Отправленные версии начисления chargeId, последние первыми.</summary>
        public List<GISGMPSentChargeView> GetByChargeId(long chargeId)
        {
            return UnitOfWork.Query<GISGMPSentChargeView>("SELECT * FROM GISGMPSentChargeView WHERE GISGMPCharge_Id = @chargeId"
                + " ORDER BY SuccessfulSendDate DESC, Id DESC", new { chargeId });
        }

        /// <summary>
        /// Сохраняет в истории версию начисления chargeId, как она записана в базе (принятую ГИС
        /// ГМП), и фиксирует. Ничего не делает, если начисления нет.
        /// </summary>
        public GISGMPSentCharge StoreSentVersion(long chargeId, long? inspectorId)
        {
            var sent = UnitOfWork.Query<GISGMPSentCharge>("SELECT * FROM GISGMPCharge WHERE Id = @chargeId", new { chargeId }).FirstOrDefault();
            if (sent == null)
            {
                return null;
            }
            UnitOfWork.Detach(sent);
            sent.GISGMPCharge_Id = chargeId;
            sent.Id = 0;
            sent.SuccessfulSendDate = DateTime.Now;
            sent.SendInspector_Id = inspectorId;
            UnitOfWork.Add(sent);
            UnitOfWork.SaveChanges();
            return sent;
        }

        /// <summary>Сохраняет отправленную версию начисления в своей единице работы (см. StoreSentVersion).</summary>
        public static void Store(long chargeId, long? inspectorId)
        {
            using (var unitOfWork = new UnitOfWork())
            {
                new GISGMPSentChargeViewDAO(unitOfWork).StoreSentVersion(chargeId, inspectorId);
            }
        }
    }
}
