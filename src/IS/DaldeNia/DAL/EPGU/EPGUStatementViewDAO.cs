using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;

namespace IS.DaldeNia.DAL.EPGU
{
    /// <summary>Заявления ЕПГУ (таблицу ведёт модуль ЕПГУ).</summary>
    public class EPGUStatementViewDAO : AbstractDAO<EPGUStatementView>
    {
        public EPGUStatementViewDAO(UnitOfWork unitOfWork) : base(unitOfWork)
        {
        }

        /// <summary>Заявление по идентификатору ЕПГУ; null, если его нет.</summary>
        public EPGUStatementView GetByPguId(string pguId)
        {
            return UnitOfWork.Query<EPGUStatementView>("SELECT * FROM EPGUStatementView WHERE PguId = @pguId ORDER BY Id DESC LIMIT 1",
                new { pguId }).FirstOrDefault();
        }

        /// <summary>Полное имя (наименование) заявителя по заявлению; null, если заявления нет.</summary>
        public string GetFullNameByPguId(string pguId)
        {
            var statement = GetByPguId(pguId);
            return statement == null ? null : statement.FullName;
        }
    }
}
