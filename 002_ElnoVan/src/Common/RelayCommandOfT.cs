/*
 * Generic ICommand that hands Execute and CanExecute to the supplied delegates, casting the
 * untyped command parameter to T. CanExecuteChanged subscribers go to
 * CommandManager.RequerySuggested, so WPF re-queries CanExecute on its own triggers.
 */
using System;
using System.Diagnostics;
using System.Windows.Input;

namespace ElnoVan.Common
{
	public class RelayCommand<T> : ICommand
	{
		readonly Action<T> m_Execute = null;
		readonly Predicate<T> m_CanExecute = null;

		public RelayCommand(Action<T> execute)
			: this(execute, new Predicate<T>((T obj) => { return true; }))
		{
		}

		public RelayCommand(Action<T> execute, Predicate<T> canExecute)
		{
			if (execute == null) { throw new ArgumentNullException("execute"); }
			if (canExecute == null) { throw new ArgumentNullException("canExecute"); }
			m_Execute = execute;
			m_CanExecute = canExecute;
		}

		#region ICommand Members
		public event EventHandler CanExecuteChanged {
			add { CommandManager.RequerySuggested += value; }
			remove { CommandManager.RequerySuggested -= value; }
		}

		public void Execute(object parameter)
		{
			// The cast throws if the parameter is not a T, for example a string parameter with
			// RelayCommand<int>.
			m_Execute((T)parameter);
		}

		[DebuggerStepThrough]
		public bool CanExecute(object parameter)
		{
			return m_CanExecute((T)parameter);
		}
		#endregion
	}
}
