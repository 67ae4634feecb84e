using System;
using System.Windows.Input;

namespace ElnoVan.Common
{
    /// <summary>
    /// Command that relays its logic to delegates.
    /// </summary>
    public class RelayCommand : ICommand
    {
        /// <summary>
        /// Delegate.
        /// </summary>
        private readonly Action<object> m_Execute;

        /// <summary>
        /// Delegate.
        /// </summary>
        private readonly Predicate<object> m_CanExecute;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="execute">Delegate.</param>
        public RelayCommand(Action<object> execute)
            : this(execute, (obj) => { return true; })
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="execute">Delegate.</param>
        /// <param name="canExecute">Delegate.</param>
        public RelayCommand(Action<object> execute, Predicate<object> canExecute)
        {
            // Both delegates are required, so Execute and CanExecute never need null checks.
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }
            if (canExecute == null)
            {
                throw new ArgumentNullException("canExecute");
            }

            this.m_Execute = execute;
            this.m_CanExecute = canExecute;
        }

        /// <summary>
        /// Event handler.
        /// </summary>
        /// <param name="parameter">The command parameter to be passed.</param>
        public void Execute(object parameter)
        {
            this.m_Execute(parameter);
        }

        /// <summary>
        /// Event handler.
        /// </summary>
        /// <param name="parameter">The command parameter to be passed.</param>
        /// <returns>True if execute.</returns>
        [System.Diagnostics.DebuggerStepThrough]
        public bool CanExecute(object parameter)
        {
            return this.m_CanExecute(parameter);
        }

        /// <summary>
        /// Event handler.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add
            {
                // Handlers are forwarded to CommandManager, so CanExecute is requeried whenever
                // WPF suggests it, with no manual raise.
                CommandManager.RequerySuggested += value;
            }

            remove
            {
                // Removal must mirror add, or the handler stays attached to the static
                // RequerySuggested event.
                CommandManager.RequerySuggested -= value;
            }
        }
    }
}
