// Stand-in for DevExpress WPF: the tab control (DevExpress.Xpf.Core), a plain WPF tab control.
using System.Windows.Controls;

namespace DevExpress.Xpf.Core
{
	public class DXTabControl : TabControl
	{
	}
}
