/*
 * Trigger counterpart for candlestick series, exposing CandleWidth, Model and FillMode as plain
 * typed values over the financial trigger entries it inherits. Each getter passes
 * CandleStickSeries2D as the owner type alongside the property, matching how the candlestick style
 * reads the same properties. None of these entries has a markup-extension twin.
 */
using System.ComponentModel;
using System.Windows;
using DevExpress.Xpf.TypedStyles;
using System.Windows.Markup;
namespace DevExpress.Xpf.Charts.TypedStyles {
	public class CandleStickSeries2DTriggerExtension : FinancialSeries2DTriggerExtension {
		[Category("Presentation")]
		[DXTypedStyleDescription(typeof(CandleStickSeries2D), "CandleWidth")]
		public double CandleWidth { get { return this.GetValue<double>(CandleStickSeries2D.CandleWidthProperty, typeof(CandleStickSeries2D)); } set { SetValue(CandleStickSeries2D.CandleWidthProperty, value); } }
		[Category("Presentation")]
		[DXTypedStyleDescription(typeof(CandleStickSeries2D), "Model")]
		public CandleStick2DModel Model { get { return this.GetValue<CandleStick2DModel>(CandleStickSeries2D.ModelProperty, typeof(CandleStickSeries2D)); } set { SetValue(CandleStickSeries2D.ModelProperty, value); } }
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(CandleStickSeries2D), "FillMode")]
		public CandleStickFillMode FillMode { get { return this.GetValue<CandleStickFillMode>(CandleStickSeries2D.FillModeProperty, typeof(CandleStickSeries2D)); } set { SetValue(CandleStickSeries2D.FillModeProperty, value); } }
	}
}
