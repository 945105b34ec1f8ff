/*
 * Marks routed event arguments as handled; other argument types are ignored.
 */
using System.Windows;

namespace ch.AlraBex.Lantaria.Wpf.Helper
{
	public static class WpfEventHelper
	{
		public static void HandleCommandAsFlagged(object args)
		{
			if (args is RoutedEventArgs routedEventArgs) routedEventArgs.Handled = true;
		}
	}
}
