/*
 * Trigger-side values for RateOfChange. The same two dependency properties as RateOfChangeStyle
 * are read through GetValue<T> with RateOfChange as owner and written through SetValue. No _Source
 * members are offered.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Markup;
using System.Xaml;
using DevExpress.Xpf.TypedStyles;

namespace DevExpress.Xpf.Charts.TypedStyles {
	public class RateOfChangeTriggerExtension : SeparatePaneIndicatorWithPointsTriggerExtension {
		/// <summary>
		/// No bounds check happens before SetValue.
		/// </summary>
		[
		Category("Behavior"),
		DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.RateOfChange), "PointsCount")
		]
		public int PointsCount {
			get { return (int)(GetValue<int>(DevExpress.Xpf.Charts.RateOfChange.PointsCountProperty, typeof(DevExpress.Xpf.Charts.RateOfChange))); }
			set { SetValue(DevExpress.Xpf.Charts.RateOfChange.PointsCountProperty, value); }
		}
		[
		DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.RateOfChange), "ValueLevel"),
		Category("Behavior")
		]
		public DevExpress.Xpf.Charts.ValueLevel ValueLevel {
			get { return (DevExpress.Xpf.Charts.ValueLevel)(GetValue<DevExpress.Xpf.Charts.ValueLevel>(DevExpress.Xpf.Charts.RateOfChange.ValueLevelProperty, typeof(DevExpress.Xpf.Charts.RateOfChange))); }
			set { SetValue(DevExpress.Xpf.Charts.RateOfChange.ValueLevelProperty, value); }
		}
	}
}
