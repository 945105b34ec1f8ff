// Stands in for Prism's Unity application (Prism.Unity): the WPF application that builds the container, the regions and the modules, then shows the shell once it is initialized.
using System;
using System.Windows;
using Prism.Events;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Regions;

namespace Prism.Unity
{
	public abstract class PrismApplication : Application
	{
		private IModuleCatalog _moduleCatalog;

		public IContainerProvider Container => ContainerExtension;

		protected IContainerExtension ContainerExtension { get; private set; }

		protected override void OnStartup(StartupEventArgs e)
		{
			base.OnStartup(e);
			ContainerExtension = CreateContainerExtension();
			_moduleCatalog = CreateModuleCatalog();
			ContainerExtension.RegisterInstance(typeof(IContainerExtension), ContainerExtension);
			ContainerExtension.RegisterInstance(typeof(IContainerProvider), ContainerExtension);
			ContainerExtension.RegisterInstance(typeof(IModuleCatalog), _moduleCatalog);
			ContainerExtension.RegisterSingleton(typeof(IEventAggregator), typeof(EventAggregator));
			RegionBehaviorFactory regionBehaviorFactory = new RegionBehaviorFactory(ContainerExtension.Resolve);
			ContainerExtension.RegisterInstance(typeof(IRegionBehaviorFactory), regionBehaviorFactory);
			ContainerExtension.RegisterInstance(typeof(IRegionManager), new RegionManager(ContainerExtension.Resolve, regionBehaviorFactory));
			RegisterTypes(ContainerExtension);
			ContainerExtension.FinalizeExtension();
			ConfigureViewModelLocator();
			ConfigureModuleCatalog(_moduleCatalog);
			ConfigureDefaultRegionBehaviors(regionBehaviorFactory);
			Window shell = CreateShell();
			foreach (Type moduleType in _moduleCatalog.Modules)
			{
				IModule module = (IModule)ContainerExtension.Resolve(moduleType);
				module.RegisterTypes(ContainerExtension);
				module.OnInitialized(ContainerExtension);
			}
			if (shell != null)
			{
				MainWindow = shell;
			}
			OnInitialized();
		}

		protected virtual void OnInitialized()
		{
			MainWindow?.Show();
		}

		protected virtual IContainerExtension CreateContainerExtension()
		{
			return new DefaultContainerExtension();
		}

		protected virtual IModuleCatalog CreateModuleCatalog()
		{
			return new ModuleCatalog();
		}

		protected abstract void RegisterTypes(IContainerRegistry containerRegistry);

		protected abstract Window CreateShell();

		protected virtual void ConfigureViewModelLocator()
		{
		}

		protected virtual void ConfigureModuleCatalog(IModuleCatalog moduleCatalog)
		{
		}

		protected virtual void ConfigureDefaultRegionBehaviors(IRegionBehaviorFactory regionBehaviors)
		{
		}
	}
}
