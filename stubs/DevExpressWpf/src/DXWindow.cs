// Stand-in for DevExpress WPF: the older themed window (DevExpress.Xpf.Core), a plain WPF window.
using System.Windows;

namespace DevExpress.Xpf.Core
{
	public class DXWindow : Window
	{
	}
}
