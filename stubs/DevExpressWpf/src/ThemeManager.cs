// Stand-in for DevExpress WPF: the theme name of the application and its windows (DevExpress.Xpf.Core); no painting engine.
using System.Windows;

namespace DevExpress.Xpf.Core
{
	public static class ApplicationThemeHelper
	{
		public static string ApplicationThemeName { get; set; }

		public static void UpdateApplicationThemeName()
		{
			if (Application.Current == null)
			{
				return;
			}
			foreach (Window window in Application.Current.Windows)
			{
				ThemeManager.SetThemeName(window, ApplicationThemeName);
			}
		}
	}

	public static class ThemeManager
	{
		public static readonly DependencyProperty ThemeNameProperty = DependencyProperty.RegisterAttached("ThemeName", typeof(string), typeof(ThemeManager), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

		public static string GetThemeName(DependencyObject obj)
		{
			return (string)obj.GetValue(ThemeNameProperty);
		}

		public static void SetThemeName(DependencyObject obj, string value)
		{
			obj.SetValue(ThemeNameProperty, value);
		}
	}
}
