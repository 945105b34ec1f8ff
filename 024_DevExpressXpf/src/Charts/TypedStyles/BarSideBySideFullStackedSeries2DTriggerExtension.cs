/*
 * Trigger counterpart for side-by-side full-stacked bars. It adds StackedGroup as a plain object
 * value on top of the inherited full-stacked trigger entries, and stores values only, with no
 * _Source form.
 */
using System.ComponentModel;
using System.Windows;
using DevExpress.Xpf.TypedStyles;
using System.Windows.Markup;
namespace DevExpress.Xpf.Charts.TypedStyles {
	public class BarSideBySideFullStackedSeries2DTriggerExtension : BarFullStackedSeries2DTriggerExtension {
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(BarSideBySideFullStackedSeries2D), "StackedGroup")]
		public object StackedGroup { get { return this.GetValue<object>(BarSideBySideFullStackedSeries2D.StackedGroupProperty, typeof(BarSideBySideFullStackedSeries2D)); } set { SetValue(BarSideBySideFullStackedSeries2D.StackedGroupProperty, value); } }
	}
}
