// Stand-in for DevExpress.XtraLayout and DevExpress.XtraGrid members the DMS overview and firmware panes set: label caption appearance and text sizing, group text distance, hidden items, scrolling option, group value text (kept, not drawn)
using System.Collections.Generic;
using DevExpress.Utils;

namespace DevExpress.XtraLayout
{
	public enum TextAlignModeItem
	{
		UseParentOptions,
		AutoSize,
		CustomSize
	}

	public partial class SimpleLabelItem
	{
		public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();

		public TextAlignModeItem TextAlignMode { get; set; }
	}

	public class LayoutGroupItemTextOptions
	{
		public int TextToControlDistance { get; set; }
	}

	public partial class LayoutControlGroup
	{
		public LayoutGroupItemTextOptions OptionsItemText { get; } = new LayoutGroupItemTextOptions();
	}

	public partial class LayoutOptionsView
	{
		public bool AlwaysScrollActiveControlIntoView { get; set; } = true;
	}

	public partial class LayoutControl
	{
		public List<BaseLayoutItem> HiddenItems { get; } = new List<BaseLayoutItem>();
	}
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	public partial class GridGroupRowInfo
	{
		public string GroupValueText { get; set; }
	}
}
