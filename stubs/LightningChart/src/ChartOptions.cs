// Stand-in for Arction LightningChart: the chart's interaction, rendering and title settings

namespace Arction.WinForms.Charting
{
	public delegate void ChartMessageEventHandler(ChartMessageInfo info);

	public class ChartOptions
	{
		public HintsVisible ShowHints { get; set; }

		public bool AllowUserInteraction { get; set; } = true;

		public bool MouseInteraction { get; set; } = true;

		public bool AllowInternalCursorChange { get; set; } = true;
	}

	public class RenderOptions
	{
		public RendererDeviceType DeviceType { get; set; }

		public FontsRenderingQuality FontsQuality { get; set; }
	}

	public class ChartTitle
	{
		public bool Visible { get; set; } = true;

		public string Text { get; set; } = string.Empty;
	}
}
