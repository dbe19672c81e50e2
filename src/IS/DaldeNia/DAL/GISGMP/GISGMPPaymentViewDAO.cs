/*
 * Reads GISGMP payments through the payment view and hands deletes and per-person listings to
 * GISGMPPaymentDAO on the same unit of work, so both classes use one set of rules for removing
 * quittances and matching payments to a person.
 */
using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;

namespace IS.DaldeNia.DAL.GISGMP
{
    public class GISGMPPaymentViewDAO : AbstractDAO<GISGMPPaymentView>
    {
        public GISGMPPaymentViewDAO(UnitOfWork unitOfWork) : base(unitOfWork)
        {
        }

        /// <summary>Платёж по УИП; null, если такого нет.</summary>
        public GISGMPPaymentView GetBySystemIdentifier(string systemIdentifier)
        {
            // ORDER BY Id makes the lowest-Id row win when several rows share a UIP.
            return UnitOfWork.Query<GISGMPPaymentView>("SELECT * FROM GISGMPPaymentView"
                + " WHERE PaymentTypePaymentIdentificationDataTypeSystemIdentifier = @systemIdentifier ORDER BY Id",
                new { systemIdentifier }).FirstOrDefault();
        }

        /// <summary>Удаляет платёж (строку GISGMPPayment), как GISGMPPaymentDAO.</summary>
        public override void Delete(GISGMPPaymentView item)
        {
            // Only Id is filled in: the delegated Delete reads the UIP from the database by Id.
            new GISGMPPaymentDAO(UnitOfWork).Delete(new GISGMPPayment { Id = item.Id });
        }

        /// <summary>Платежи лица с номером personNumber (GISGMPPaymentDAO.GetAllByPersonNumberView).</summary>
        public List<GISGMPPaymentView> GetAllPaymentViewByPersonNumber(long personNumber)
        {
            // Passing false keeps quittanced payments in the result.
            return new GISGMPPaymentDAO(UnitOfWork).GetAllByPersonNumberView(personNumber, false);
        }
    }
}
