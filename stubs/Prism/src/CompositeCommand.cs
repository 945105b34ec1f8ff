// Stand-in for Prism: the composite command (Prism.Commands), which runs every command registered with it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace Prism.Commands
{
	public class CompositeCommand : ICommand
	{
		private readonly List<ICommand> _registeredCommands = new List<ICommand>();

		public event EventHandler CanExecuteChanged;

		public IList<ICommand> RegisteredCommands
		{
			get
			{
				lock (_registeredCommands)
				{
					return _registeredCommands.ToList();
				}
			}
		}

		public void RegisterCommand(ICommand command)
		{
			if (command == null)
			{
				throw new ArgumentNullException(nameof(command));
			}
			if (command == this)
			{
				throw new ArgumentException("A composite command cannot register itself", nameof(command));
			}
			lock (_registeredCommands)
			{
				if (_registeredCommands.Contains(command))
				{
					throw new InvalidOperationException("The command is already registered");
				}
				_registeredCommands.Add(command);
			}
			command.CanExecuteChanged += OnRegisteredCommandCanExecuteChanged;
			OnCanExecuteChanged();
		}

		public void UnregisterCommand(ICommand command)
		{
			bool removed;
			lock (_registeredCommands)
			{
				removed = _registeredCommands.Remove(command);
			}
			if (removed)
			{
				command.CanExecuteChanged -= OnRegisteredCommandCanExecuteChanged;
				OnCanExecuteChanged();
			}
		}

		public bool CanExecute(object parameter)
		{
			IList<ICommand> commands = RegisteredCommands;
			return commands.Count > 0 && commands.All(c => c.CanExecute(parameter));
		}

		public void Execute(object parameter)
		{
			foreach (ICommand command in RegisteredCommands)
			{
				command.Execute(parameter);
			}
		}

		private void OnRegisteredCommandCanExecuteChanged(object sender, EventArgs e)
		{
			OnCanExecuteChanged();
		}

		private void OnCanExecuteChanged()
		{
			CanExecuteChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}
