using System.Collections.ObjectModel;

namespace IS.DaldeNia.UI.Common.ViewModels.Controls
{
    /// <summary>Панель команд: кнопки, группы (выпадающие меню) и цветовые пояснения.</summary>
    public class BarModel
    {
        public BarModel()
        {
            Commands = new ObservableCollection<MyCommand>();
        }

        public ObservableCollection<MyCommand> Commands { get; private set; }
    }
}
