// Stand-in for DevExpress.XtraBars and DevExpress.Utils: bar item categories and borders, tool tip items, caption locations
using System.Drawing;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.Utils
{
	public enum Locations
	{
		Default,
		Top,
		Bottom,
		Left,
		Right
	}

	public partial class ToolTipItem
	{
		public string Text { get; set; }

		public Image Image { get; set; }

		public override string ToString()
		{
			return Text ?? string.Empty;
		}
	}
}

namespace DevExpress.XtraBars
{
	public partial class BarManagerCategory
	{
		public bool Visible { get; set; } = true;
	}

	public partial class BarItem
	{
		private BarManagerCategory m_category;

		public BarManagerCategory Category
		{
			get { return m_category; }
			set
			{
				m_category = value;
				CategoryGuid = value?.Guid ?? System.Guid.Empty;
			}
		}

		public BorderStyles Border { get; set; }
	}
}
