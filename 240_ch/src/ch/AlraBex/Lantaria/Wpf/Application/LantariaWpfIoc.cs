using System;
using Prism.Ioc;
using Prism.Mvvm;

namespace ch.AlraBex.Lantaria.Wpf.Application
{
	public static class LantariaWpfIoc
	{
		public static void ConfigureViewModelLocator(Func<IContainerProvider> containerProvider)
		{
			ViewModelLocationProvider.SetDefaultViewModelFactory(type => containerProvider().Resolve(type));
		}
	}
}
