// Stand-in for SharpVectors (the SVG library for WPF): the SVG view box (SharpVectors.Converters), a WPF view box whose child is the drawing canvas, and the canvas that keeps the drawings it shows (SharpVectors.Runtime).
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using SharpVectors.Runtime;

namespace SharpVectors.Runtime
{
	public class SvgDrawingCanvas : Canvas
	{
		public IList<Drawing> DrawObjects { get; } = new List<Drawing>();

		protected override void OnRender(DrawingContext dc)
		{
			base.OnRender(dc);
			foreach (Drawing drawing in DrawObjects)
			{
				dc.DrawDrawing(drawing);
			}
		}
	}
}

namespace SharpVectors.Converters
{
	public class SvgViewbox : Viewbox
	{
		public SvgViewbox()
		{
			Child = new SvgDrawingCanvas();
			Loaded += (sender, e) => OnSettingsChanged();
		}

		protected virtual void OnSettingsChanged()
		{
			Child.InvalidateVisual();
		}
	}
}
