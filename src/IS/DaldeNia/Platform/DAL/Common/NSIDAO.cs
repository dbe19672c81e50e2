/*
 * Provides data access for the reference tables: KBK, OKTMO codes, payment groups, paid action
 * types, operation types and inspectorate options. Each DAO works on the UnitOfWork it is given.
 * KbkDAO fills in groups by creating a PaymentGroupDAO on that same unit of work, so its lookups
 * share the caller's connection. Single-row lookups return null when nothing matches; list queries
 * return rows in a fixed order.
 */
using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.Core.Data.Consts;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.Platform.DAL.Common
{
    public class KbkDAO : AbstractDAO<KBK>
    {
        public KbkDAO(UnitOfWork unitOfWork) : base(unitOfWork)
        {
        }

        /// <summary>Все КБК с их группами платежей.</summary>
        public new List<KBK> GetAll()
        {
            // The new modifier only hides the base method. A call made through an AbstractDAO<KBK>
            // reference runs the base GetAll, and those results have no groups attached.
            return WithGroups(base.GetAll());
        }

        public KBK GetKBKOnCode(string code)
        {
            // If several rows share the code, the first one returned wins; the result is null when
            // no row matches.
            return UnitOfWork.Query<KBK>("SELECT * FROM KBK WHERE Code = @code", new { code }).FirstOrDefault();
        }

        public List<KBK> GetAllByGroup(long paymentGroupId)
        {
            return WithGroups(UnitOfWork.Query<KBK>("SELECT * FROM KBK WHERE PaymentGroup_Id = @paymentGroupId ORDER BY Code", new { paymentGroupId }));
        }

        /// <summary>Заполняет у КБК группу платежей (PaymentGroup).</summary>
        private List<KBK> WithGroups(List<KBK> list)
        {
            // All groups are loaded on every call. ToDictionary would throw if two groups had the
            // same Id.
            var groups = new PaymentGroupDAO(UnitOfWork).GetAll().ToDictionary(x => x.Id);
            foreach (var kbk in list)
            {
                PaymentGroup group;
                // A KBK without a group Id, or whose group Id is not in the table, keeps
                // PaymentGroup as null. The objects are changed in place, and the list that was
                // passed in is returned.
                if (kbk.PaymentGroup_Id.HasValue && groups.TryGetValue(kbk.PaymentGroup_Id.Value, out group))
                {
                    kbk.PaymentGroup = group;
                }
            }
            return list;
        }
    }

    public class OkatoDAO : AbstractDAO<OKATO>
    {
        public OkatoDAO(UnitOfWork unitOfWork) : base(unitOfWork)
        {
        }

        public List<OKATO> GetByInspectorateId(long inspectorateId)
        {
            return UnitOfWork.Query<OKATO>("SELECT * FROM OKATO WHERE Inspectorate_Id = @inspectorateId ORDER BY Code", new { inspectorateId });
        }

        /// <summary>Коды инспекции и код code, если он не её.</summary>
        public List<OKATO> GetByCodeOrInspectorateId(string code, long inspectorateId)
        {
            // The OR returns the inspectorate's own codes plus any row with the given code. For
            // example, a code belonging to another inspectorate is added to the list, while a code
            // of this inspectorate appears only once.
            return UnitOfWork.Query<OKATO>("SELECT * FROM OKATO WHERE Inspectorate_Id = @inspectorateId OR Code = @code ORDER BY Code", new { code, inspectorateId });
        }

        public List<OKATO> GetDefaultByInspectorateId(long inspectorateId)
        {
            // The filter runs in memory after all of the inspectorate's codes are loaded. The
            // result may be empty or hold several defaults.
            return GetByInspectorateId(inspectorateId).Where(x => x.IsDefault).ToList();
        }
    }

    public class PaymentGroupDAO : AbstractDAO<PaymentGroup>
    {
        public PaymentGroupDAO(UnitOfWork unitOfWork) : base(unitOfWork)
        {
        }

        /// <summary>Группа, к которой относится КБК; null, если КБК нет в справочнике.</summary>
        public PaymentGroup GetGroupOnKBK(string kbk)
        {
            // When several KBK rows have the same code, the group of the first row returned is
            // used.
            return UnitOfWork.Query<PaymentGroup>("SELECT g.* FROM PaymentGroup g JOIN KBK k ON k.PaymentGroup_Id = g.Id WHERE k.Code = @kbk", new { kbk }).FirstOrDefault();
        }
    }

    public class PaidActionTypeDAO : AbstractDAO<PaidActionType>
    {
        public PaidActionTypeDAO(UnitOfWork unitOfWork) : base(unitOfWork)
        {
        }

        /// <summary>Виды платных действий операции вида operationTypeId.</summary>
        public List<PaidActionType> GetByOperationTypeId(long operationTypeId)
        {
            return UnitOfWork.Query<PaidActionType>("SELECT * FROM PaidActionType WHERE OperationType_Id = @operationTypeId ORDER BY Id",
                new { operationTypeId });
        }

        /// <summary>Виды платежей за штрафы (группа 1).</summary>
        public List<PaidActionType> GetForPenalty()
        {
            // Group 1 is hard-coded here, matching the group numbering described on
            // KnownPayment.PaymentGroup_Id.
            return UnitOfWork.Query<PaidActionType>("SELECT * FROM PaidActionType WHERE PaymentGroup_Id = 1 ORDER BY Id", null);
        }

        public List<PaidActionType> GetForCarRegistration()
        {
            return GetByOperationTypeId(PlatformOperationTypeConsts.Registration);
        }

        public List<PaidActionType> GetForIssueOrReplaceUTM()
        {
            // Both UTM operation types are fetched in one query and sorted by Id together.
            return UnitOfWork.Query<PaidActionType>("SELECT * FROM PaidActionType WHERE OperationType_Id IN (@issue, @change) ORDER BY Id",
                new { issue = PlatformOperationTypeConsts.IssueUTM, change = PlatformOperationTypeConsts.ChangeUTM });
        }

        public List<PaidActionType> GetAllByActionTypeId(long actionTypeId)
        {
            return UnitOfWork.Query<PaidActionType>("SELECT * FROM PaidActionType WHERE ActionType_Id = @actionTypeId ORDER BY Id", new { actionTypeId });
        }
    }

    /// <summary>Виды операций (сделок) с машинами.</summary>
    public class OperationTypeDAO : AbstractDAO<OperationType>
    {
        public OperationTypeDAO(UnitOfWork unitOfWork) : base(unitOfWork)
        {
        }
    }

    public class OptionDAO : AbstractDAO<Option>
    {
        public OptionDAO(UnitOfWork unitOfWork) : base(unitOfWork)
        {
        }

        /// <summary>Параметр optionId инспекции.</summary>
        public Option Get(long inspectorateId, long optionId)
        {
            // The result is null when the inspectorate has no such option; Options.Get turns that
            // null into a null value.
            return UnitOfWork.Query<Option>("SELECT * FROM Option WHERE Inspectorate_Id = @inspectorateId AND Option_Id = @optionId",
                new { inspectorateId, optionId }).FirstOrDefault();
        }
    }
}
