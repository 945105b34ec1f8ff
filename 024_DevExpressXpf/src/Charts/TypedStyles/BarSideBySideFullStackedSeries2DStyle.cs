/*
 * Style for side-by-side full-stacked bar series. Because it derives from the full-stacked style,
 * it inherits PercentOptions and adds StackedGroup. StackedGroup is typed object, so its accessor
 * accepts any value. Its _Source twin lets a markup extension supply the value instead of a
 * literal.
 */
using System;
using System.ComponentModel;
using System.Windows;
using DevExpress.Xpf.TypedStyles;
using System.Windows.Markup;
namespace DevExpress.Xpf.Charts.TypedStyles {
	public class BarSideBySideFullStackedSeries2DStyle : BarFullStackedSeries2DStyle {
		protected override Type GetTargetType() { return typeof(BarSideBySideFullStackedSeries2D); }
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(BarSideBySideFullStackedSeries2D), "StackedGroup")]
		public object StackedGroup { get { return this.GetValue<object>(BarSideBySideFullStackedSeries2D.StackedGroupProperty, typeof(BarSideBySideFullStackedSeries2D)); } set { SetValue(BarSideBySideFullStackedSeries2D.StackedGroupProperty, value); } }
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(BarSideBySideFullStackedSeries2D), "StackedGroup")]
		public MarkupExtension StackedGroup_Source { get { return GetSource_(BarSideBySideFullStackedSeries2D.StackedGroupProperty); } set { SetSource(BarSideBySideFullStackedSeries2D.StackedGroupProperty, value); } }
	}
}
