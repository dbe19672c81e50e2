using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Windows.Input;

namespace IS.DaldeNia.UI.Common.ViewModels
{
    /// <summary>
    /// Команда панели: кнопка с надписью и значками; доступна, если разрешена при создании и
    /// выполнено условие (если оно задано).
    /// </summary>
    public class MyCommand : ICommand
    {
        private readonly Action _execute;
        private readonly bool _canExecute;
        private readonly Func<bool> _condition;

        public MyCommand(Action execute, bool canExecute = true, Func<bool> condition = null)
        {
            _execute = execute;
            _canExecute = canExecute;
            _condition = condition;
        }

        public string Caption { get; set; }

        public Image LargeGlyph { get; set; }

        public Image SmallGlyph { get; set; }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return _canExecute && _execute != null && (_condition == null || _condition());
        }

        /// <summary>Сообщает, что условие доступности могло измениться.</summary>
        public void RaiseCanExecuteChanged()
        {
            var handler = CanExecuteChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        public void Execute(object parameter)
        {
            if (CanExecute(parameter))
            {
                _execute();
            }
        }
    }

    /// <summary>Назначение команды на панели.</summary>
    public enum MyParentCommandType
    {
        Other,
        Default,
        Simple,
        SimpleMenu,
        Execute,
        Edit,
        Filter,
        Link,
        SelectRow,
        /// <summary>Пояснение цвета строки.</summary>
        ColorRow,
        /// <summary>Пояснение цвета текста.</summary>
        Color,
        /// <summary>Пояснение цвета фона.</summary>
        BackgroundColor,
        /// <summary>Пояснение отсутствия отметки.</summary>
        CheckAbsent
    }

    /// <summary>Команда с назначением; команда-пояснение показывает свой цвет.</summary>
    public class MyParentCommand : MyCommand
    {
        public MyParentCommand(MyParentCommandType commandType, Action execute)
            : this(commandType, execute, true)
        {
        }

        public MyParentCommand(MyParentCommandType commandType, Action execute, bool canExecute)
            : base(execute, canExecute)
        {
            CommandType = commandType;
        }

        public MyParentCommand(MyParentCommandType commandType, Action execute, Color color)
            : this(commandType, execute, true)
        {
            Color = color;
        }

        public MyParentCommandType CommandType { get; private set; }

        /// <summary>Цвет, который поясняет команда; null у обычных команд.</summary>
        public Color? Color { get; private set; }
    }

    /// <summary>Группа команд (выпадающее меню панели).</summary>
    public class MyGroupCommand : MyCommand
    {
        public MyGroupCommand()
            : base(null)
        {
            Commands = new ObservableCollection<MyCommand>();
        }

        public ObservableCollection<MyCommand> Commands { get; private set; }
    }

    /// <summary>Значки команд.</summary>
    public static class BarIconHelper
    {
        /// <summary>Значок по пути вида "/Images/Icons32/x_32.png" в папке программы; null, если файла нет.</summary>
        public static Image GetGlyph(string path)
        {
            var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path.TrimStart('/').Replace('/', Path.DirectorySeparatorChar));
            return File.Exists(file) ? Image.FromFile(file) : null;
        }
    }
}
