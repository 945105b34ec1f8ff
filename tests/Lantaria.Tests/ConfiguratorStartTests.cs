using System;
using System.Linq;
using ch.AlraBex.Lantaria.Configurators.Capture.Client;
using ch.AlraBex.Lantaria.Configurators.Capture.Client.Commands;
using ch.AlraBex.Lantaria.Configurators.Infrastructure;
using ch.AlraBex.Lantaria.Configurators.Protect.Client;
using ch.AlraBex.Lantaria.Configurators.Protect.Core.SharedCommand;
using ch.AlraBex.Lantaria.Service;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Regions;
using Xunit;
using ProtectProjectsCommandsHandler = ch.AlraBex.Lantaria.Configurators.Protect.Client.Commands.ProjectsCommandsHandler;

namespace Lantaria.Tests
{
	public class ConfiguratorStartTests
	{
		private static Exception AssertStartRegistersWhatItsHandlersTake(Func<IContainerExtension, CommandsInitializer> createInitializer, IModuleCatalog catalog, params Type[] builtTypes)
		{
			var container = new DefaultContainerExtension();
			container.RegisterInstance<IRegionManager>(new RegionManager(container.Resolve, null));
			GenericServiceProvider.Instance.RegisterServiceContainer(container);
			createInitializer(container);
			Exception stop = Record.Exception(() =>
			{
				foreach (Type moduleType in catalog.Modules)
				{
					((IModule)container.Resolve(moduleType)).RegisterTypes(container);
				}
			});
			foreach (Type type in builtTypes.Concat(new[] { typeof(WindowCommandsHandler) }))
			{
				Assert.All(type.GetConstructors().Single().GetParameters(), p => Assert.True(container.IsRegistered(p.ParameterType), type.Name + " takes " + p.ParameterType.Name));
			}
			var quit = container.Resolve<ICommandHandler>(nameof(WindowCommandsHandler));
			quit.RegisterCommands();
			Assert.True(GlobalCommands.QuitApplicationCommand.CanExecute(null));
			quit.UnregisterCommands();
			Assert.False(GlobalCommands.QuitApplicationCommand.CanExecute(null));
			return stop;
		}

		[Fact]
		public void CaptureStartRegistersWhatItsCommandHandlersTakeAndStopsAtTheXmxModule()
		{
			Exception stop = AssertStartRegistersWhatItsHandlersTake(c => new CaptureCommandsInitializer(c), new CaptureModuleCatalog(), typeof(ProjectsCommandsHandler));
			Assert.Equal("ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.XmxConfigurationNodeTypeProvider", Assert.IsType<TypeInitializationException>(stop.InnerException).TypeName);
		}

		[Fact]
		public void ProtectStartRegistersWhatItsCommandHandlersAndSharedCommandTake()
		{
			Assert.Null(AssertStartRegistersWhatItsHandlersTake(c => new ProtectCommandsInitializer(c), new ProtectModuleCatalog(), typeof(ProtectProjectsCommandsHandler), typeof(ProjectSharedCommand)));
		}
	}
}
