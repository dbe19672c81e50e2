using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;

namespace IS.DaldeNia.DAL.GISGMP
{
    public class GISGMPChargeDAO : AbstractDAO<GISGMPCharge>
    {
        public GISGMPChargeDAO(UnitOfWork unitOfWork) : base(unitOfWork)
        {
        }

        /// <summary>Переводит заявление ЕПГУ в статус 8 (ожидание оплаты).</summary>
        public static void SetStatusWaitForPayment(string pguId, string comment)
        {
            using (var unitOfWork = new UnitOfWork())
            {
                unitOfWork.Execute("UPDATE EPGUStatement SET Status = 8 WHERE PguId = @pguId", new { pguId });
                unitOfWork.SaveChanges();
            }
        }
    }
}
