/*
 * Reads a person's quittance rows from GISGMPQuittanceView, matching either the charge's payer
 * identifier or the person number of the charge's owner.
 */
using System.Collections.Generic;
using IS.DaldeNia.Core.Data.Domain.GISGMP;
using IS.DaldeNia.DAL.Common;

namespace IS.DaldeNia.DAL.GISGMP
{
    public class GISGMPQuittanceViewDAO : AbstractDAO<GISGMPQuittanceView>
    {
        public GISGMPQuittanceViewDAO(UnitOfWork unitOfWork) : base(unitOfWork)
        {
        }

        /// <summary>
        /// Квитанции лица: начислений с идентификатором плательщика из payerIdentifiers и начислений
        /// лица с номером personNumber; новые первыми.
        /// </summary>
        public List<GISGMPQuittanceView> GetAll(List<string> payerIdentifiers, long? personNumber)
        {
            // SqlIn.List adds the payer parameters to this same dictionary. A null personNumber
            // switches off the OR branch, which leaves only payer identifier matches.
            var param = new Dictionary<string, object> { { "personNumber", personNumber } };
            return UnitOfWork.Query<GISGMPQuittanceView>("SELECT v.* FROM GISGMPQuittanceView v JOIN GISGMPCharge c ON c.Id = v.GISGMPCharge_Id"
                + " LEFT JOIN Person p ON p.Id = c.Person_Id WHERE c.UnifiedPayerIdentifier IN "
                + SqlIn.List("payer", payerIdentifiers ?? new List<string>(), param)
                + " OR (@personNumber IS NOT NULL AND p.Number = @personNumber) ORDER BY v.CreationDate DESC, v.Id DESC", param);
        }
    }
}
