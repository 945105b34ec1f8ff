// Stands in for Prism's view model location (Prism.Mvvm): finds a view's view model by name and creates it through the factory set by the application.
using System;

namespace Prism.Mvvm
{
	public static class ViewModelLocationProvider
	{
		private static Func<Type, object> s_defaultViewModelFactory = Activator.CreateInstance;

		public static void SetDefaultViewModelFactory(Func<Type, object> factory)
		{
			s_defaultViewModelFactory = factory ?? throw new ArgumentNullException(nameof(factory));
		}

		public static Type GetViewModelType(Type viewType)
		{
			string viewName = viewType.FullName;
			string viewModelName = viewName.EndsWith("View", StringComparison.Ordinal) ? viewName + "Model" : viewName + "ViewModel";
			return viewType.Assembly.GetType(viewModelName);
		}

		public static object CreateViewModel(Type viewType)
		{
			Type viewModelType = GetViewModelType(viewType);
			return viewModelType == null ? null : s_defaultViewModelFactory(viewModelType);
		}
	}
}
