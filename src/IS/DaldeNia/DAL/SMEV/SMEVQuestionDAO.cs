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

        /// <summary>Группа запросов платежей: все виды "ГИС ГМП Платежи(...)".</summary>
        public const string PaymentGroup = "ГИС ГМП Платежи";

        /// <summary>Группа запросов квитанций: квитирование, его отмена, статус и квитанции плательщика.</summary>
        public const string QuittanceGroup = "ГИС ГМП Квитанции";

        /// <summary>
        /// Число запросов вида kind, отправленных инспектором; onlyOpen - только без ответа. Для
        /// групп PaymentGroup и QuittanceGroup - число запросов в обработке (без ответа) всех видов
        /// группы (счётчики реестра начислений).
        /// </summary>
        public int GetCountQueryGisGmpRequest(string kind, long inspectorId, bool onlyOpen)
        {
            if (kind == PaymentGroup || kind == QuittanceGroup)
            {
                return Convert.ToInt32(UnitOfWork.Scalar("SELECT COUNT(*) FROM SMEVQuestion WHERE Inspector_Id = @inspectorId AND IsGotResult = 0"
                    + " AND (Kind LIKE @prefix OR (@quittances = 1 AND (Kind LIKE 'ГИС ГМП Квитирован%' OR Kind IN (@status, @annulment))))",
                    new
                    {
                        inspectorId,
                        prefix = kind + "%",
                        quittances = kind == QuittanceGroup,
                        status = SMEVAgent.QuittanceStatusKind,
                        annulment = SMEVAgent.AnnulmentQuittanceKind
                    }));
            }
            return Convert.ToInt32(UnitOfWork.Scalar("SELECT COUNT(*) FROM SMEVQuestion WHERE Kind = @kind AND Inspector_Id = @inspectorId"
                + " AND (@onlyOpen = 0 OR IsGotResult = 0)", new { kind, inspectorId, onlyOpen }));
        }
    }
}
