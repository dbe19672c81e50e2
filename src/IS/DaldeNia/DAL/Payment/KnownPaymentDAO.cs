using System.Collections.Generic;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.DAL.Payment
{
    /// <summary>Платёжные документы модуля платежей.</summary>
    public class KnownPaymentDAO : AbstractDAO<KnownPayment>
    {
        public KnownPaymentDAO(UnitOfWork unitOfWork) : base(unitOfWork)
        {
        }

        /// <summary>Новый платёжный документ; добавляется в базу при сохранении.</summary>
        public KnownPayment Create()
        {
            return UnitOfWork.Attach(new KnownPayment());
        }

        /// <summary>Платёжные документы лица personId, новые первыми.</summary>
        public List<KnownPayment> GetByPersonId(long personId)
        {
            return UnitOfWork.Query<KnownPayment>("SELECT * FROM KnownPayment WHERE Person_Id = @personId ORDER BY PaymentDate DESC, Id DESC",
                new { personId });
        }

        /// <summary>Платёжные документы, сделанные из платежа ГИС ГМП gisGmpPaymentId.</summary>
        public List<KnownPayment> GetByGisGmpPaymentId(long gisGmpPaymentId)
        {
            return UnitOfWork.Query<KnownPayment>("SELECT * FROM KnownPayment WHERE GISGMPPayment_Id = @gisGmpPaymentId ORDER BY Id",
                new { gisGmpPaymentId });
        }
    }
}
