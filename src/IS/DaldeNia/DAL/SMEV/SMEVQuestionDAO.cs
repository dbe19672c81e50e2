using System;
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;

namespace IS.DaldeNia.DAL.SMEV
{
    public class SMEVQuestionDAO : AbstractDAO<SMEVQuestion>
    {
        public SMEVQuestionDAO(UnitOfWork unitOfWork) : base(unitOfWork)
        {
        }

        /// <summary>Последний запрос об объекте ГИС ГМП с идентификатором gisGmpId (УИН начисления); null, если его нет.</summary>
        public SMEVQuestion GetByGisGmpId(string gisGmpId)
        {
            return UnitOfWork.Query<SMEVQuestion>("SELECT * FROM SMEVQuestion WHERE GisGmpId = @gisGmpId ORDER BY Id DESC LIMIT 1",
                new { gisGmpId }).FirstOrDefault();
        }

        /// <summary>Число запросов вида kind, отправленных инспектором; onlyOpen - только без ответа.</summary>
        public int GetCountQueryGisGmpRequest(string kind, long inspectorId, bool onlyOpen)
        {
            return Convert.ToInt32(UnitOfWork.Scalar("SELECT COUNT(*) FROM SMEVQuestion WHERE Kind = @kind AND Inspector_Id = @inspectorId"
                + " AND (@onlyOpen = 0 OR IsGotResult = 0)", new { kind, inspectorId, onlyOpen }));
        }
    }
}
