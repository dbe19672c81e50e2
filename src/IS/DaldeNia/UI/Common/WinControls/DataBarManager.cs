/*
 * Turns a view model's BarModel list into DevExpress toolbars. Setting ViewModel asks the model to
 * build its bars, subscribes Build to ToolbarCreated and assigns the bars. Each assignment of
 * BarsCollection rebuilds at once. Build fills form bar i from model bar i and adds missing bars,
 * but never removes extra ones. CreateItem maps each command, recursively, to a button, a submenu
 * or a colour legend.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraBars;
using IS.DaldeNia.UI.Common.ViewModels;
using IS.DaldeNia.UI.Common.ViewModels.Controls;

namespace IS.DaldeNia.UI.Common.WinControls
{
    /// <summary>
    /// Панели команд формы по панелям модели представления (BarModel): команда - кнопка (доступна,
    /// пока команду можно выполнить), группа - выпадающее меню, команда с цветом - цветовое пояснение.
    /// Панель модели i показывается на панели формы i (или на новой панели сверху).
    /// </summary>
    public class DataBarManager : BarManager
    {
        private ObservableCollection<BarModel> _barsCollection;
        private IAbstractDataViewModel _viewModel;

        public DataBarManager()
        {
        }

        public DataBarManager(IContainer container)
            : base(container)
        {
        }

        /// <summary>Панели модели, по которым строятся панели формы.</summary>
        public ObservableCollection<BarModel> BarsCollection
        {
            get { return _barsCollection; }
            set
            {
                _barsCollection = value;
                // Rebuilds at once; a null value returns early and leaves the current bars as they
                // are.
                Build();
            }
        }

        /// <summary>Модель представления, чьи панели показываются и перестраиваются вместе с ней.</summary>
        public IAbstractDataViewModel ViewModel
        {
            get { return _viewModel; }
            set
            {
                // The old model is unsubscribed first, so it can no longer rebuild this manager.
                if (_viewModel != null)
                    _viewModel.ToolbarCreated -= Build;
                _viewModel = value;
                if (_viewModel == null)
                    return;
                // This is called before subscribing and before Bars is read, so the model's bars
                // exist when they are taken.
                _viewModel.InitToolBar();
                _viewModel.ToolbarCreated += Build;
                BarsCollection = _viewModel.Bars;
            }
        }

        /// <summary>
        /// Same as setting BarsCollection directly, which rebuilds the bars.
        /// </summary>
        public static void FillToolBar(DataBarManager manager, ObservableCollection<BarModel> bars)
        {
            manager.BarsCollection = bars;
        }

        private void Build()
        {
            if (_barsCollection == null)
                return;
            for (var i = 0; i < _barsCollection.Count; i++)
            {
                // Missing bars are docked at the top, each in the row matching its index; for
                // example, model bar 2 becomes a new bar in dock row 2.
                if (Bars.Count <= i)
                    Bars.Add(new Bar(this, "bar" + i) { DockStyle = BarDockStyle.Top, DockRow = i });
                // Old links are cleared, so a rebuild replaces the commands instead of appending
                // to them.
                Bars[i].ItemLinks.Clear();
                foreach (var command in _barsCollection[i].Commands)
                    Bars[i].AddItem(CreateItem(command));
            }
        }

        private static BarItem CreateItem(MyCommand command)
        {
            var group = command as MyGroupCommand;
            var parent = command as MyParentCommand;
            BarItem item;
            // Groups become submenus whose children are built by the same rules, so groups can
            // nest.
            if (group != null)
            {
                var subItem = new BarSubItem();
                foreach (var child in group.Commands)
                    subItem.AddItem(CreateItem(child));
                item = subItem;
            }
            else if (parent != null && parent.Color.HasValue)
            {
                var legend = new BarStaticItem();
                // The Color type tints the text; any other type with a colour tints the
                // background.
                if (parent.CommandType == MyParentCommandType.Color)
                    legend.Appearance.ForeColor = parent.Color.Value;
                else
                    legend.Appearance.BackColor = parent.Color.Value;
                item = legend;
            }
            else
            {
                // Enabled follows CanExecute: it is read now and again each time the command
                // raises CanExecuteChanged.
                var button = new BarButtonItem { Enabled = command.CanExecute(null) };
                button.ItemClick += (sender, e) => command.Execute(null);
                command.CanExecuteChanged += (sender, e) => button.Enabled = command.CanExecute(null);
                item = button;
            }
            // A group with neither caption nor icon is still shown, as an ellipsis.
            item.Caption = string.IsNullOrEmpty(command.Caption) && command.SmallGlyph == null && command.LargeGlyph == null && group != null ? "…" : command.Caption;
            item.Glyph = command.SmallGlyph;
            item.LargeGlyph = command.LargeGlyph;
            return item;
        }
    }
}
