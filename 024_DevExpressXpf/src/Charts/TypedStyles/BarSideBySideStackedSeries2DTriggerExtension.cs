/*
 * Trigger counterpart for side-by-side stacked bars. It adds StackedGroup as a plain object value
 * keyed to BarSideBySideStackedSeries2D.StackedGroupProperty, layered over the stacked-bar trigger
 * entries.
 */
using System.ComponentModel;
using System.Windows;
using DevExpress.Xpf.TypedStyles;
using System.Windows.Markup;
namespace DevExpress.Xpf.Charts.TypedStyles {
	public class BarSideBySideStackedSeries2DTriggerExtension : BarStackedSeries2DTriggerExtension {
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(BarSideBySideStackedSeries2D), "StackedGroup")]
		public object StackedGroup { get { return this.GetValue<object>(BarSideBySideStackedSeries2D.StackedGroupProperty, typeof(BarSideBySideStackedSeries2D)); } set { SetValue(BarSideBySideStackedSeries2D.StackedGroupProperty, value); } }
	}
}
