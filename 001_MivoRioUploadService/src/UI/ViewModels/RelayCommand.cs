/*
 * Wraps a parameterless action as a WPF command: Execute ignores its parameter and runs the
 * action, and CanExecute asks the optional condition, re-queried whenever CommandManager raises
 * RequerySuggested.
 */
namespace MivoRio.UploadService.UI.ViewModels
{
    using System;
    using System.Windows.Input;

    /// <summary>
    /// Command that runs an action, enabled while its condition holds.
    /// </summary>
    internal class RelayCommand : ICommand
    {
        private readonly Action execute;
        private readonly Func<bool> canExecute;

        public RelayCommand(Action execute, Func<bool> canExecute = null)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        /// <summary>
        /// A null condition leaves the command always enabled.
        /// </summary>
        public bool CanExecute(object parameter) => canExecute?.Invoke() ?? true;

        public void Execute(object parameter) => execute();
    }
}
