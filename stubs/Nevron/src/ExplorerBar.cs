// Stand-in for the Nevron UI explorer bar: a scrolling panel whose expanders are group boxes stacked from the top
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Nevron.UI.WinForm.Controls
{
	public class NExplorerBar : Panel, ISupportInitialize
	{
		public NExplorerBar()
		{
			AutoScroll = true;
			ControlAdded += (sender, e) => e.Control.Dock = DockStyle.Top;
		}

		public Nevron.UI.NPadding ClientPadding
		{
			get
			{
				return new Nevron.UI.NPadding(Padding.Left, Padding.Top, Padding.Right, Padding.Bottom);
			}
			set
			{
				Padding = new Padding(value.Left, value.Top, value.Right, value.Bottom);
			}
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	public class NExpander : GroupBox
	{
		public Image HeaderImage { get; set; }
	}
}
