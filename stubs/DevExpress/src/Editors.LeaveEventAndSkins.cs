// Stand-in for DevExpress.XtraEditors, DevExpress.LookAndFeel, DevExpress.Skins and DevExpress.XtraCharts: the repository item's leave event raised when its editor loses the focus, the active look and feel, the grid skin and its colour translation (a skin of the stand-in keeps colours as given), the axis visibility, the label's line colour
using System;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Repository
{
	public partial class RepositoryItem
	{
		public event EventHandler Leave;

		internal void RaiseLeave(EventArgs e)
		{
			Leave?.Invoke(OwnerEdit, e);
		}
	}
}

namespace DevExpress.XtraEditors
{
	public partial class BaseEdit
	{
		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);
			Properties.RaiseLeave(e);
		}
	}

	public partial class LabelControl
	{
		public Color LineColor { get; set; }
	}
}

namespace DevExpress.LookAndFeel
{
	public partial class UserLookAndFeel
	{
		public UserLookAndFeel ActiveLookAndFeel => this;
	}
}

namespace DevExpress.Skins
{
	public partial class Skin
	{
		public Color TranslateColor(Color color)
		{
			return color;
		}
	}

	public static class GridSkins
	{
		public static Skin GetSkin(ISkinProvider provider)
		{
			return CommonSkins.GetSkin(provider);
		}
	}
}

namespace DevExpress.XtraCharts
{
	public partial class Axis2D
	{
		public DefaultBoolean Visibility { get; set; } = DefaultBoolean.Default;
	}
}
