/*
 * Trigger counterpart of the full-stacked bar style. It carries the same obsolete PercentOptions
 * as a plain value, read and written through GetValue and SetValue against the
 * BarFullStackedSeries2D property, and has no markup-extension twin.
 */
using System;
using System.ComponentModel;
using System.Windows;
using DevExpress.Xpf.TypedStyles;
using System.Windows.Markup;
namespace DevExpress.Xpf.Charts.TypedStyles {
	public class BarFullStackedSeries2DTriggerExtension : BarStackedSeries2DTriggerExtension {
		[Obsolete("The PercentOptions property is obsolete now. Use the SeriesLabel.TextPattern property instead.")]
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		[DXTypedStyleDescription(typeof(BarFullStackedSeries2D), "PercentOptions")]
		public PercentOptions PercentOptions { get { return this.GetValue<PercentOptions>(BarFullStackedSeries2D.PercentOptionsProperty, typeof(BarFullStackedSeries2D)); } set { SetValue(BarFullStackedSeries2D.PercentOptionsProperty, value); } }
	}
}
