/*
 * Style for side-by-side stacked bar series. It derives directly from the stacked-bar style rather
 * than the full-stacked one, so it has no PercentOptions. It adds StackedGroup, keyed to
 * BarSideBySideStackedSeries2D's own property rather than the full-stacked series' property of the
 * same name, plus a markup-extension source for it.
 */
using System;
using System.ComponentModel;
using System.Windows;
using DevExpress.Xpf.TypedStyles;
using System.Windows.Markup;
namespace DevExpress.Xpf.Charts.TypedStyles {
	public class BarSideBySideStackedSeries2DStyle : BarStackedSeries2DStyle {
		protected override Type GetTargetType() { return typeof(BarSideBySideStackedSeries2D); }
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(BarSideBySideStackedSeries2D), "StackedGroup")]
		public object StackedGroup { get { return this.GetValue<object>(BarSideBySideStackedSeries2D.StackedGroupProperty, typeof(BarSideBySideStackedSeries2D)); } set { SetValue(BarSideBySideStackedSeries2D.StackedGroupProperty, value); } }
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(BarSideBySideStackedSeries2D), "StackedGroup")]
		public MarkupExtension StackedGroup_Source { get { return GetSource_(BarSideBySideStackedSeries2D.StackedGroupProperty); } set { SetSource(BarSideBySideStackedSeries2D.StackedGroupProperty, value); } }
	}
}
