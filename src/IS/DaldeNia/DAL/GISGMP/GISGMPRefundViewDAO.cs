using System;
using System.Collections.Generic;
using IS.DaldeNia.Core.Data.Domain.GISGMP;
using IS.DaldeNia.DAL.Common;

namespace IS.DaldeNia.DAL.GISGMP
{
    /// <summary>Возвраты для списков (представление GISGMPRefundView).</summary>
    public class GISGMPRefundViewDAO : AbstractDAO<GISGMPRefundView>
    {
        public GISGMPRefundViewDAO(UnitOfWork unitOfWork) : base(unitOfWork)
        {
        }

        /// <summary>
        /// Возвраты с датой возврата с start по end (дни включительно; без даты - по дате
        /// заявки) инспекции inspectorateId (всех, если она не задана), новые первыми.
        /// </summary>
        public List<GISGMPRefundView> GetAllView(DateTime start, DateTime end, long? inspectorateId)
        {
            return UnitOfWork.Query<GISGMPRefundView>("SELECT * FROM GISGMPRefundView"
                + " WHERE COALESCE(RefundDocDate, RefundApplicationAppDate) >= @from AND COALESCE(RefundDocDate, RefundApplicationAppDate) < @to"
                + " AND (@inspectorateId IS NULL OR Inspectorate_Id = @inspectorateId)"
                + " ORDER BY COALESCE(RefundDocDate, RefundApplicationAppDate) DESC, Id DESC",
                new { from = start.Date, to = end.Date.AddDays(1), inspectorateId });
        }

        /// <summary>Возвраты лица personId, новые первыми.</summary>
        public List<GISGMPRefundView> GetByPersonNumber(long personId)
        {
            return UnitOfWork.Query<GISGMPRefundView>("SELECT * FROM GISGMPRefundView WHERE Person_Id = @personId"
                + " ORDER BY RefundDocDate DESC, Id DESC", new { personId });
        }

        /// <summary>Удаляет возврат (строку GISGMPRefund) и его историю отправок.</summary>
        public override void Delete(GISGMPRefundView item)
        {
            UnitOfWork.Execute("DELETE FROM GISGMPSentRefund WHERE GISGMPRefund_Id = @Id", new { item.Id });
            UnitOfWork.Execute("DELETE FROM GISGMPRefund WHERE Id = @Id", new { item.Id });
        }
    }
}
