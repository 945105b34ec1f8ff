/*
 * Style for candlestick 2D series. It builds on the financial series style, so the open, high, low
 * and close entries come from that base. It adds candle width, the candlestick model and fill
 * mode, each as a typed value and as a _Source twin that holds a markup extension for the same
 * dependency property.
 */
using System;
using System.ComponentModel;
using System.Windows;
using DevExpress.Xpf.TypedStyles;
using System.Windows.Markup;
namespace DevExpress.Xpf.Charts.TypedStyles {
	public class CandleStickSeries2DStyle : FinancialSeries2DStyle {
		/// <summary>
		/// Replaces the FinancialSeries2D target that the base style returns with the concrete
		/// candlestick type.
		/// </summary>
		protected override Type GetTargetType() { return typeof(CandleStickSeries2D); }
		[Category("Presentation")]
		[DXTypedStyleDescription(typeof(CandleStickSeries2D), "CandleWidth")]
		public double CandleWidth { get { return this.GetValue<double>(CandleStickSeries2D.CandleWidthProperty, typeof(CandleStickSeries2D)); } set { SetValue(CandleStickSeries2D.CandleWidthProperty, value); } }
		[Category("Presentation")]
		[DXTypedStyleDescription(typeof(CandleStickSeries2D), "CandleWidth")]
		public MarkupExtension CandleWidth_Source { get { return GetSource_(CandleStickSeries2D.CandleWidthProperty); } set { SetSource(CandleStickSeries2D.CandleWidthProperty, value); } }
		/// <summary>
		/// Model takes a CandleStick2DModel object; Model_Source below lets a markup extension such
		/// as a resource reference provide it instead.
		/// </summary>
		[Category("Presentation")]
		[DXTypedStyleDescription(typeof(CandleStickSeries2D), "Model")]
		public CandleStick2DModel Model { get { return this.GetValue<CandleStick2DModel>(CandleStickSeries2D.ModelProperty, typeof(CandleStickSeries2D)); } set { SetValue(CandleStickSeries2D.ModelProperty, value); } }
		[Category("Presentation")]
		[DXTypedStyleDescription(typeof(CandleStickSeries2D), "Model")]
		public MarkupExtension Model_Source { get { return GetSource_(CandleStickSeries2D.ModelProperty); } set { SetSource(CandleStickSeries2D.ModelProperty, value); } }
		/// <summary>
		/// FillMode is filed under Behavior rather than Presentation, so it shows in a different
		/// property-grid group than width and model.
		/// </summary>
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(CandleStickSeries2D), "FillMode")]
		public CandleStickFillMode FillMode { get { return this.GetValue<CandleStickFillMode>(CandleStickSeries2D.FillModeProperty, typeof(CandleStickSeries2D)); } set { SetValue(CandleStickSeries2D.FillModeProperty, value); } }
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(CandleStickSeries2D), "FillMode")]
		public MarkupExtension FillMode_Source { get { return GetSource_(CandleStickSeries2D.FillModeProperty); } set { SetSource(CandleStickSeries2D.FillModeProperty, value); } }
	}
}
