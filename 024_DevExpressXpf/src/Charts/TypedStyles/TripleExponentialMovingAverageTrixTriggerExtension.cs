/*
 * Trigger-side values for TripleExponentialMovingAverageTrix. The two indicator settings are read
 * through GetValue<T> with the indicator type as owner and written through SetValue. Only typed
 * properties are offered, and everything else is inherited from
 * SeparatePaneIndicatorWithPointsTriggerExtension.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Markup;
using System.Xaml;
using DevExpress.Xpf.TypedStyles;

namespace DevExpress.Xpf.Charts.TypedStyles {
	public class TripleExponentialMovingAverageTrixTriggerExtension : DevExpress.Xpf.Charts.TypedStyles.SeparatePaneIndicatorWithPointsTriggerExtension {
		/// <summary>
		/// No bounds check; any int is passed to SetValue as is.
		/// </summary>
		[
		Category("Behavior"),
		DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.TripleExponentialMovingAverageTrix), "PointsCount")
		]
		public int PointsCount {
			get { return (int)(GetValue<int>(DevExpress.Xpf.Charts.TripleExponentialMovingAverageTrix.PointsCountProperty, typeof(DevExpress.Xpf.Charts.TripleExponentialMovingAverageTrix))); }
			set { SetValue(DevExpress.Xpf.Charts.TripleExponentialMovingAverageTrix.PointsCountProperty, value); }
		}
		[
		Category("Behavior"),
		DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.TripleExponentialMovingAverageTrix), "ValueLevel")
		]
		public DevExpress.Xpf.Charts.ValueLevel ValueLevel {
			get { return (DevExpress.Xpf.Charts.ValueLevel)(GetValue<DevExpress.Xpf.Charts.ValueLevel>(DevExpress.Xpf.Charts.TripleExponentialMovingAverageTrix.ValueLevelProperty, typeof(DevExpress.Xpf.Charts.TripleExponentialMovingAverageTrix))); }
			set { SetValue(DevExpress.Xpf.Charts.TripleExponentialMovingAverageTrix.ValueLevelProperty, value); }
		}
	}
}
