// Stand-in for Arction LightningChart: the chart control with its XY, polar and 3D views
using System.Windows.Forms;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.Views.View3D;
using Arction.WinForms.Charting.Views.ViewPolar;
using Arction.WinForms.Charting.Views.ViewXY;

namespace Arction.WinForms.Charting
{
	public class LightningChartUltimate : UserControl
	{
		private static string s_deploymentKey;

		private int m_updateLevel;

		public LightningChartUltimate()
		{
			ViewXY = new ViewXY(this);
			ViewPolar = new ViewPolar(this);
			View3D = new View3D(this);
		}

		public ActiveView ActiveView { get; set; }

		public Fill Background { get; } = new Fill();

		public ColorTheme ColorTheme { get; set; }

		public ChartOptions Options { get; } = new ChartOptions();

		public RenderOptions RenderOptions { get; } = new RenderOptions();

		public ChartTitle Title { get; } = new ChartTitle();

		public ViewXY ViewXY { get; }

		public ViewPolar ViewPolar { get; }

		public View3D View3D { get; }

		public List<HorizontalScrollBar> HorizontalScrollBars { get; } = new List<HorizontalScrollBar>();

		public List<VerticalScrollBar> VerticalScrollBars { get; } = new List<VerticalScrollBar>();

		public bool IsUpdating => m_updateLevel > 0;

		public event EventHandler<AfterRenderingEventArgs> AfterRendering;

		public event ChartMessageEventHandler ChartMessage;

		public static void SetDeploymentKey(string key)
		{
			s_deploymentKey = key;
		}

		public void BeginUpdate()
		{
			m_updateLevel++;
		}

		public void EndUpdate()
		{
			if (m_updateLevel > 0)
			{
				m_updateLevel--;
			}
			if (m_updateLevel == 0)
			{
				Invalidate();
			}
		}

		public void EnableObjectTreeTimer(bool enable)
		{
		}

		public PointFloat MeasureText(string text, Font font)
		{
			Size size = TextRenderer.MeasureText(text ?? string.Empty, font ?? Font);
			return new PointFloat(size.Width, size.Height);
		}

		public void FullRepaint()
		{
			if (m_updateLevel == 0)
			{
				Invalidate();
			}
		}

		internal void OnChartMessage(ChartMessageInfo info)
		{
			ChartMessage?.Invoke(info);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (Background.Style != RectFillStyle.None)
			{
				e.Graphics.Clear(Background.Color);
			}
			AfterRendering?.Invoke(this, new AfterRenderingEventArgs());
		}
	}
}
