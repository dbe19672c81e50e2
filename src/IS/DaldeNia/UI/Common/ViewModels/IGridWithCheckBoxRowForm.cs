using System.Collections.Generic;

namespace IS.DaldeNia.UI.Common.ViewModels
{
    /// <summary>Представление с таблицей, строки которой отмечаются флажком.</summary>
    public interface IGridWithCheckBoxRowForm<T>
    {
        /// <summary>Перерисовывает таблицу после смены отметок.</summary>
        void UpdateDataTable();

        void UpdateDataTableSearch();

        /// <summary>Строки в том порядке и с тем отбором, что видны в таблице.</summary>
        List<T> VisibleRows { get; }

        List<T> VisibleRowsSearch { get; }
    }
}
