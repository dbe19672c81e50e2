using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.NSI;
using IS.DaldeNia.UI.Common.ViewModels;

namespace IS.DaldeNia.UI.NSI.ViewModels
{
    /// <summary>Выбор лица: список сохранённых лиц с отбором по имени.</summary>
    public class SelectedPersonDataViewModel : AbstractDataViewModel<PersonView, PersonViewDAO, IDataView<PersonView>>
    {
        private string _nameFilter;

        public SelectedPersonDataViewModel(IDataView<PersonView> view)
            : base(view)
        {
            // The list is filled once at construction with a null filter.
            RefreshCollection();
        }

        /// <summary>Часть имени или наименования; пусто - все лица.</summary>
        public string NameFilter
        {
            get { return _nameFilter; }
            set
            {
                _nameFilter = value;
                // Every change queries again, and the form sets the filter on each edit of the
                // text box.
                RefreshCollection();
            }
        }

        protected override void CreateToolBar()
        {
            // Clearing first keeps repeated calls from adding a second bar.
            Bars.Clear();
            var bar = new Common.ViewModels.Controls.BarModel();
            bar.Commands.Add(RefreshCommand);
            Bars.Add(bar);
            OnToolbarCreated();
        }

        protected override void RefreshCollection(PersonView item)
        {
            CollectionHelper.Refresh(DataCollection, Client.GetByName(_nameFilter), item, true);
            // Raised after the refresh; DataGridControl handles this event by re-reading its rows.
            OnCollectionRefreshed();
        }
    }
}
