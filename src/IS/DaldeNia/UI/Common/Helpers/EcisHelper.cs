using System;
using IS.DaldeNia.DAL.Common;

namespace IS.DaldeNia.UI.Common.Helpers
{
    /// <summary>Коды ЕЦИС для выгрузки начислений; читает справочник на своей единице работы.</summary>
    public class EcisHelper : IDisposable
    {
        private readonly UnitOfWork _unitOfWork = new UnitOfWork();

        /// <summary>Код ЕЦИС вида ДУЛ по его коду; null, если соответствия нет.</summary>
        public int? GetMatchingEcisCode(int identityDocumentCode)
        {
            var value = _unitOfWork.Scalar("SELECT EcisCode FROM IdentityDocumentType WHERE Code = @identityDocumentCode", new { identityDocumentCode });
            return value == null || value is DBNull ? (int?)null : Convert.ToInt32(value);
        }

        public void Dispose()
        {
            _unitOfWork.Dispose();
        }
    }
}
