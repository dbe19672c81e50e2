/*
 * Looks up the statement view row for an EPGU statement by its PguId and decides whether a
 * statement counts as finished. The lookup's null result feeds straight into the end-status check
 * as "finished".
 */
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.BLL.EPGU
{
    /// <summary>Заявления ЕПГУ, к которым выставлены начисления.</summary>
    public class EPGUStatementViewBLL
    {
        private readonly UnitOfWork _unitOfWork;

        public EPGUStatementViewBLL(UserRights userRights, UnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        public EPGUStatementView GetByPguId(string pguId)
        {
            // When no row matches, FirstOrDefault returns null rather than throwing.
            return _unitOfWork.Query<EPGUStatementView>("SELECT * FROM EPGUStatementView WHERE PguId = @pguId", new { pguId }).FirstOrDefault();
        }

        /// <summary>Заявление в конечном статусе (исполнено или отказано; isOnlyExecuted - только исполнено) или его нет.</summary>
        public bool CheckEndStatus(EPGUStatementView statement, int regionCode, bool isOnlyExecuted = false)
        {
            // A null statement also counts as ended. Status 3 always passes, while 4 passes only
            // when isOnlyExecuted is false: Status 4 with isOnlyExecuted true gives false.
            return statement == null || statement.Status == 3 || (!isOnlyExecuted && statement.Status == 4);
        }
    }
}
