using System;
using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;

namespace IS.DaldeNia.DAL.GISGMP
{
    /// <summary>История отправок возвратов (представление GISGMPSentRefundView).</summary>
    public class GISGMPSentRefundViewDAO : AbstractDAO<GISGMPSentRefundView>
    {
        public GISGMPSentRefundViewDAO(UnitOfWork unitOfWork) : base(unitOfWork)
        {
        }

        /// <summary>
        /// Отправленные версии возвратов лица personId (всех лиц, если оно не задано), последние
        /// первыми.
        /// </summary>
        public List<GISGMPSentRefundView> GetHistory(long? personId)
        {
            return UnitOfWork.Query<GISGMPSentRefundView>("SELECT * FROM GISGMPSentRefundView WHERE @personId IS NULL OR Person_Id = @personId"
                + " ORDER BY SuccessfulSendDate DESC, Id DESC", new { personId });
        }

        /// <summary>Отправленные версии возврата refundId, последние первыми.</summary>
        public List<GISGMPSentRefundView> GetByRefundId(long refundId)
        {
            return UnitOfWork.Query<GISGMPSentRefundView>("SELECT * FROM GISGMPSentRefundView WHERE GISGMPRefund_Id = @refundId"
                + " ORDER BY SuccessfulSendDate DESC, Id DESC", new { refundId });
        }

        /// <summary>
        /// Сохраняет в истории версию возврата refundId, как она записана в базе (принятую ГИС ГМП),
        /// и фиксирует. Ничего не делает, если возврата нет.
        /// </summary>
        public GISGMPSentRefund StoreSentVersion(long refundId, long? inspectorId)
        {
            var sent = UnitOfWork.Query<GISGMPSentRefund>("SELECT * FROM GISGMPRefund WHERE Id = @refundId", new { refundId }).FirstOrDefault();
            if (sent == null)
            {
                return null;
            }
            UnitOfWork.Detach(sent);
            sent.GISGMPRefund_Id = refundId;
            sent.Id = 0;
            sent.SuccessfulSendDate = DateTime.Now;
            sent.SendInspector_Id = inspectorId;
            UnitOfWork.Add(sent);
            UnitOfWork.SaveChanges();
            return sent;
        }

        /// <summary>Сохраняет отправленную версию возврата в своей единице работы (см. StoreSentVersion).</summary>
        public static void Store(long refundId, long? inspectorId)
        {
            using (var unitOfWork = new UnitOfWork())
            {
                new GISGMPSentRefundViewDAO(unitOfWork).StoreSentVersion(refundId, inspectorId);
            }
        }
    }
}
