// Stand-in for DevExpress MVVM: the typed command contract and the delegate commands (DevExpress.Mvvm), a plain WPF command over the caller's execute and can-execute methods.
using System;
using System.Windows.Input;

namespace DevExpress.Mvvm
{
	public interface ICommand<T> : ICommand
	{
		bool CanExecute(T param);

		void Execute(T param);
	}

	public class DelegateCommand<T> : ICommand<T>
	{
		private readonly Action<T> m_execute;
		private readonly Func<T, bool> m_canExecute;

		public event EventHandler CanExecuteChanged
		{
			add => CommandManager.RequerySuggested += value;
			remove => CommandManager.RequerySuggested -= value;
		}

		public DelegateCommand(Action<T> executeMethod)
			: this(executeMethod, null)
		{
		}

		public DelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod)
		{
			m_execute = executeMethod;
			m_canExecute = canExecuteMethod;
		}

		public bool CanExecute(T parameter)
		{
			return m_canExecute == null || m_canExecute(parameter);
		}

		public void Execute(T parameter)
		{
			if (CanExecute(parameter))
			{
				m_execute?.Invoke(parameter);
			}
		}

		public void RaiseCanExecuteChanged()
		{
			CommandManager.InvalidateRequerySuggested();
		}

		bool ICommand.CanExecute(object parameter)
		{
			return CanExecute(parameter is T value ? value : default(T));
		}

		void ICommand.Execute(object parameter)
		{
			Execute(parameter is T value ? value : default(T));
		}
	}

	public class DelegateCommand : DelegateCommand<object>
	{
		public DelegateCommand(Action executeMethod)
			: this(executeMethod, null)
		{
		}

		public DelegateCommand(Action executeMethod, Func<bool> canExecuteMethod)
			: base(_ => executeMethod(), canExecuteMethod == null ? null : new Func<object, bool>(_ => canExecuteMethod()))
		{
		}
	}
}
