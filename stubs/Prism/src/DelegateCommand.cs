// Stand-in for Prism: the delegate commands (Prism.Commands).
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Input;

namespace Prism.Commands
{
	public abstract class DelegateCommandBase : ICommand
	{
		public event EventHandler CanExecuteChanged;

		public void RaiseCanExecuteChanged()
		{
			CanExecuteChanged?.Invoke(this, EventArgs.Empty);
		}

		protected internal void ObservesPropertyInternal<T>(Expression<Func<T>> propertyExpression)
		{
			if (propertyExpression.Body is MemberExpression memberExpression && memberExpression.Expression != null &&
				Expression.Lambda(memberExpression.Expression).Compile().DynamicInvoke() is INotifyPropertyChanged owner)
			{
				string propertyName = memberExpression.Member.Name;
				owner.PropertyChanged += (sender, e) =>
				{
					if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == propertyName)
					{
						RaiseCanExecuteChanged();
					}
				};
			}
		}

		bool ICommand.CanExecute(object parameter)
		{
			return CanExecute(parameter);
		}

		void ICommand.Execute(object parameter)
		{
			Execute(parameter);
		}

		protected abstract bool CanExecute(object parameter);

		protected abstract void Execute(object parameter);
	}

	public class DelegateCommand : DelegateCommandBase
	{
		private readonly Action _executeMethod;

		private readonly Func<bool> _canExecuteMethod;

		public DelegateCommand(Action executeMethod)
			: this(executeMethod, () => true)
		{
		}

		public DelegateCommand(Action executeMethod, Func<bool> canExecuteMethod)
		{
			_executeMethod = executeMethod ?? throw new ArgumentNullException(nameof(executeMethod));
			_canExecuteMethod = canExecuteMethod ?? throw new ArgumentNullException(nameof(canExecuteMethod));
		}

		public void Execute()
		{
			_executeMethod();
		}

		public bool CanExecute()
		{
			return _canExecuteMethod();
		}

		protected override bool CanExecute(object parameter)
		{
			return CanExecute();
		}

		protected override void Execute(object parameter)
		{
			Execute();
		}
	}

	public class DelegateCommand<T> : DelegateCommandBase
	{
		private readonly Action<T> _executeMethod;

		private readonly Func<T, bool> _canExecuteMethod;

		public DelegateCommand(Action<T> executeMethod)
			: this(executeMethod, _ => true)
		{
		}

		public DelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod)
		{
			_executeMethod = executeMethod ?? throw new ArgumentNullException(nameof(executeMethod));
			_canExecuteMethod = canExecuteMethod ?? throw new ArgumentNullException(nameof(canExecuteMethod));
		}

		public void Execute(T parameter)
		{
			_executeMethod(parameter);
		}

		public bool CanExecute(T parameter)
		{
			return _canExecuteMethod(parameter);
		}

		protected override bool CanExecute(object parameter)
		{
			return CanExecute(parameter == null ? default(T) : (T)parameter);
		}

		protected override void Execute(object parameter)
		{
			Execute(parameter == null ? default(T) : (T)parameter);
		}
	}
}
