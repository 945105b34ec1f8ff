/*
 * Declares a typed style for full-stacked 2D bar series, adding the obsolete PercentOptions entry
 * on top of the stacked-bar style it extends. The typed accessor reads through GetValue and writes
 * through SetValue, while the _Source twin stores a markup extension for the same property through
 * GetSource_ and SetSource.
 */
using System;
using System.ComponentModel;
using System.Windows;
using DevExpress.Xpf.TypedStyles;
using System.Windows.Markup;
namespace DevExpress.Xpf.Charts.TypedStyles {
	public class BarFullStackedSeries2DStyle : BarStackedSeries2DStyle {
		protected override Type GetTargetType() { return typeof(BarFullStackedSeries2D); }
		/// <summary>
		/// Obsolete makes any use from code raise a compiler warning, and EditorBrowsable Never
		/// with Browsable false hide the entry from IntelliSense and the property grid; it still
		/// reads and writes the property.
		/// </summary>
		[Obsolete("The PercentOptions property is obsolete now. Use the SeriesLabel.TextPattern property instead.")]
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		[DXTypedStyleDescription(typeof(BarFullStackedSeries2D), "PercentOptions")]
		public PercentOptions PercentOptions { get { return this.GetValue<PercentOptions>(BarFullStackedSeries2D.PercentOptionsProperty, typeof(BarFullStackedSeries2D)); } set { SetValue(BarFullStackedSeries2D.PercentOptionsProperty, value); } }
		[Obsolete("The PercentOptions property is obsolete now. Use the SeriesLabel.TextPattern property instead.")]
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		[DXTypedStyleDescription(typeof(BarFullStackedSeries2D), "PercentOptions")]
		public MarkupExtension PercentOptions_Source { get { return GetSource_(BarFullStackedSeries2D.PercentOptionsProperty); } set { SetSource(BarFullStackedSeries2D.PercentOptionsProperty, value); } }
	}
}
