/*
 * Wraps an action and an optional availability check as an ICommand. Execute runs the action only
 * when CanExecute holds, and the owner must call RaiseCanExecuteChanged itself when the check's
 * inputs change.
 */
using System;
using System.Windows.Input;

namespace IS.DaldeNia.UI.Common.ViewModels
{
    /// <summary>Команда из действия и необязательного условия доступности.</summary>
    public class RelayCommand : ICommand
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public RelayCommand(Action execute)
            : this(execute, null)
        {
        }

        public RelayCommand(Action execute, Func<bool> canExecute)
        {
            // An action is required; only the availability check may be null.
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            // With no check, the command is always available.
            return _canExecute == null || _canExecute();
        }

        public void Execute(object parameter)
        {
            if (CanExecute(parameter))
            {
                _execute();
            }
        }

        /// <summary>Сообщает, что доступность команды могла измениться.</summary>
        public void RaiseCanExecuteChanged()
        {
            // The handler is copied first, so one removed between the test and the call cannot
            // cause a null call.
            var handler = CanExecuteChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
