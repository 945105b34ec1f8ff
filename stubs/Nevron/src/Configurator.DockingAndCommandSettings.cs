// Stand-in for Nevron UI: the docking, toolbar, palette and command context settings the configurator's main form sets, kept as plain values
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace Nevron.UI
{
	public enum BlendStyle
	{
		Default,
		Office12,
		Solid
	}
}

namespace Nevron.UI.WinForm.Controls
{
	public enum TabStyle
	{
		Default,
		Flat,
		Office
	}

	public partial class NPalette
	{
		public BlendStyle BlendStyle { get; set; }
	}

	public partial class NCommandBarsManager
	{
		public ImageList ImageList { get; set; }
	}

	public partial class NDockingToolbar
	{
		public int DefaultRangeID { get; set; }

		public bool CanDock { get; set; } = true;
	}

	public partial class NCommandContext
	{
		public bool EditorBrowsable { get; set; } = true;

		public string Description { get; set; }

		public void Execute()
		{
			OnExecuted(new CommandContextEventArgs(this, null));
		}

		public static NCommandContext CreateContext(string text, int imageIndex, ImageList imageList, int rangeID, int id)
		{
			NCommandContext context = new NCommandContext
			{
				RangeID = rangeID
			};
			context.Properties.Text = text;
			context.Properties.ImageIndex = imageIndex;
			context.Properties.ImageList = imageList;
			return context;
		}
	}
}

namespace Nevron.UI.WinForm.Docking
{
	public class NSplitterStyle
	{
		public bool HasGrippers { get; set; } = true;
	}

	public class NTabStyle
	{
		public bool AutomaticTabStyle { get; set; } = true;

		public TabStyle TabStyle { get; set; }
	}

	public partial class NDockManager
	{
		public NPalette Palette { get; } = new NPalette();

		public PaletteInheritance PaletteInheritance { get; set; } = PaletteInheritance.All;

		public NSplitterStyle SplitterStyle { get; } = new NSplitterStyle();

		public NTabStyle TabStyle { get; } = new NTabStyle();
	}

	public partial class NDocumentStyle
	{
		public ImageList ImageList { get; set; }
	}

	public partial class NDockingPanelPermissions
	{
		public bool AllowDock { get; set; } = true;
	}

	public partial class NDockingPanelSizeInfo
	{
		public Size PrefferedSize
		{
			get
			{
				return PreferredSize;
			}
			set
			{
				PreferredSize = value;
			}
		}
	}

	public partial class NDockZone
	{
		public NDockingPanelSizeInfo SizeInfo { get; } = new NDockingPanelSizeInfo();
	}
}
