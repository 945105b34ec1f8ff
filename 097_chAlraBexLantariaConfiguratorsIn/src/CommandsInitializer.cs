/*
 * Resolves every ICommandHandler from the Prism container and calls RegisterCommands on each in
 * Initialize, then UnregisterCommands on that same set in Dispose. Subclasses add handlers with
 * RegisterCommandsHandler, which must run before Initialize for those handlers to be resolved.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Windows.Prism;
using Prism.Ioc;

namespace ch.AlraBex.Lantaria.Configurators.Infrastructure
{
	public abstract class CommandsInitializer : IDisposable
	{
		private readonly IContainerExtension _container;
		/// <summary>
		/// Kept from Initialize so Dispose works on the same resolved handlers.
		/// </summary>
		private IEnumerable<ICommandHandler> _commandHandlers;

		protected CommandsInitializer(IContainerExtension container)
		{
			_container = container;
		}

		public void Initialize()
		{
			_commandHandlers = _container.ResolveAll<ICommandHandler>();

			foreach(var commandHandler in _commandHandlers)
			{
				commandHandler.RegisterCommands();
			}
		}

		public void Dispose()
		{
			foreach(var commandHandler in _commandHandlers)
			{
				commandHandler.UnregisterCommands();
			}
		}

		protected void RegisterCommandsHandler<TFrom, TTo>(string name) where TTo : TFrom
		{
			_container.RegisterSingleton<TFrom, TTo>(name);
		}
	}
}
