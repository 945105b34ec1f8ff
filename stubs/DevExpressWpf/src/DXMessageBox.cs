// Stand-in for DevExpress WPF: the message box and its creator factory (DevExpress.Xpf.Core); shows the WPF message box.
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Core
{
	public enum FloatingMode
	{
		Window,
		Popup,
		Adorner
	}

	public class DXMessageBox : Control
	{
		public static MessageBoxResult Show(FrameworkElement owner, string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult)
		{
			return Show(owner, messageBoxText, caption, button, icon, defaultResult, MessageBoxOptions.None, FloatingMode.Window);
		}

		public static MessageBoxResult Show(FrameworkElement owner, string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult, MessageBoxOptions options, FloatingMode desiredFloatingMode)
		{
			DXMessageBoxFactory.Create();
			Window window = owner == null ? null : Window.GetWindow(owner);
			if (window == null)
			{
				return MessageBox.Show(messageBoxText, caption, button, icon, defaultResult, options);
			}
			return MessageBox.Show(window, messageBoxText, caption, button, icon, defaultResult, options);
		}
	}

	public class DXMessageBoxCreator
	{
		public virtual DXMessageBox Create()
		{
			return new DXMessageBox();
		}
	}

	public static class DXMessageBoxFactory
	{
		private static DXMessageBoxCreator _creator = new DXMessageBoxCreator();

		public static void RegisterMessageBoxCreator(DXMessageBoxCreator creator)
		{
			_creator = creator ?? new DXMessageBoxCreator();
		}

		public static DXMessageBox Create()
		{
			return _creator.Create();
		}
	}
}
