// Stand-in for DevExpress.XtraLayout: a label item's caption appearance and text align mode, a control item's padding, the layout control's scroll option
using DevExpress.Utils;

namespace DevExpress.XtraLayout
{
	public enum TextAlignModeItem
	{
		AutoSize,

		CustomSize
	}

	public partial class SimpleLabelItem
	{
		public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();

		public TextAlignModeItem TextAlignMode { get; set; }
	}

	public partial class LayoutControlItem
	{
		public DevExpress.XtraLayout.Utils.Padding Padding { get; set; }
	}

	public partial class LayoutOptionsView
	{
		public bool AlwaysScrollActiveControlIntoView { get; set; } = true;
	}
}
