using System;
using ch.AlraBex.Lantaria.Configurators.Capture.Client;
using ch.AlraBex.Lantaria.Configurators.Infrastructure;
using ch.AlraBex.Lantaria.Configurators.Protect.Client;
using ch.AlraBex.Lantaria.Service;
using Prism.Events;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Regions;
using Xunit;
using CaptureProjectsCommandsHandler = ch.AlraBex.Lantaria.Configurators.Capture.Client.Commands.ProjectsCommandsHandler;
using ProtectProjectsCommandsHandler = ch.AlraBex.Lantaria.Configurators.Protect.Client.Commands.ProjectsCommandsHandler;

namespace Lantaria.Tests
{
	public class ConfiguratorStartTests
	{
		private static void AssertStartAttachesItsProjectsCommandsHandler<THandler>(Func<IContainerExtension, CommandsInitializer> createInitializer, IModuleCatalog catalog)
		{
			var container = new DefaultContainerExtension();
			GenericServiceProvider.Instance.RegisterServiceContainer(container);
			container.RegisterSingleton<IEventAggregator, EventAggregator>();
			container.RegisterInstance<IRegionManager>(new RegionManager(container.Resolve, null));
			CommandsInitializer initializer = createInitializer(container);
			foreach (Type moduleType in catalog.Modules)
			{
				var module = (IModule)container.Resolve(moduleType);
				module.RegisterTypes(container);
				module.OnInitialized(container);
			}
			initializer.Initialize();
			try
			{
				Assert.IsType<THandler>(container.Resolve<ICommandHandler>(typeof(THandler).Name));
				Assert.True(GlobalCommands.CreateConfigurationCommand.CanExecute(null));
				Assert.True(GlobalCommands.QuitApplicationCommand.CanExecute(null));
			}
			finally
			{
				initializer.Dispose();
			}
			Assert.False(GlobalCommands.QuitApplicationCommand.CanExecute(null));
		}

		[Fact]
		public void CaptureStartAttachesItsCommandHandlers()
		{
			AssertStartAttachesItsProjectsCommandsHandler<CaptureProjectsCommandsHandler>(c => new CaptureCommandsInitializer(c), new CaptureModuleCatalog());
		}

		[Fact]
		public void ProtectStartAttachesItsCommandHandlers()
		{
			AssertStartAttachesItsProjectsCommandsHandler<ProtectProjectsCommandsHandler>(c => new ProtectCommandsInitializer(c), new ProtectModuleCatalog());
		}
	}
}
