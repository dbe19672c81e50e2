/*
 * Reads and stores autocomplete values for one type code. Shared values have no inspector, and an
 * inspector's own values sit beside them. AddValue checks GetValues first, so it adds only
 * non-blank values that neither list already holds.
 */
using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;

namespace IS.DaldeNia.DAL.NSI
{
    public class AutoCompleteDAO : AbstractDAO<AutoComplete>
    {
        public AutoCompleteDAO(UnitOfWork unitOfWork) : base(unitOfWork)
        {
        }

        /// <summary>Сохранённые значения вида typeCode (общие и инспектора).</summary>
        public List<string> GetValues(string typeCode, long? inspectorId)
        {
            return UnitOfWork.Query<AutoComplete>("SELECT * FROM AutoComplete WHERE TypeCode = @typeCode"
                + " AND (Inspector_Id IS NULL OR Inspector_Id = @inspectorId) ORDER BY Value", new { typeCode, inspectorId })
                .Select(x => x.Value).Distinct().ToList();
        }

        /// <summary>Запоминает значение, если его ещё нет; commit - сразу сохранить.</summary>
        public void AddValue(long? inspectorId, string value, string typeCode, bool commit)
        {
            // The check compares exact, case-sensitive, untrimmed strings. So a value that already
            // exists as a shared entry is not stored again for the inspector.
            if (string.IsNullOrWhiteSpace(value) || GetValues(typeCode, inspectorId).Contains(value))
                return;
            UnitOfWork.Add(new AutoComplete { Inspector_Id = inspectorId, TypeCode = typeCode, Value = value });
            // With commit false, the new row waits in the unit of work until the caller saves.
            if (commit)
                UnitOfWork.SaveChanges();
        }
    }
}
