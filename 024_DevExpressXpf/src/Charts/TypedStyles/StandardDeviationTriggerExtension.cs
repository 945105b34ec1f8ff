/*
 * Trigger-side settings for StandardDeviation. The two indicator values are read through
 * GetValue<T> with StandardDeviation as owner and written through SetValue, and no
 * markup-extension forms are declared.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Markup;
using System.Xaml;
using DevExpress.Xpf.TypedStyles;

namespace DevExpress.Xpf.Charts.TypedStyles {
	public class StandardDeviationTriggerExtension : SeparatePaneIndicatorWithPointsTriggerExtension {
		/// <summary>
		/// Passed to SetValue without any bounds check.
		/// </summary>
		[
		Category("Behavior"),
		DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.StandardDeviation), "PointsCount")
		]
		public int PointsCount {
			get { return (int)(GetValue<int>(DevExpress.Xpf.Charts.StandardDeviation.PointsCountProperty, typeof(DevExpress.Xpf.Charts.StandardDeviation))); }
			set { SetValue(DevExpress.Xpf.Charts.StandardDeviation.PointsCountProperty, value); }
		}
		[
		DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.StandardDeviation), "ValueLevel"),
		Category("Behavior")
		]
		public DevExpress.Xpf.Charts.ValueLevel ValueLevel {
			get { return (DevExpress.Xpf.Charts.ValueLevel)(GetValue<DevExpress.Xpf.Charts.ValueLevel>(DevExpress.Xpf.Charts.StandardDeviation.ValueLevelProperty, typeof(DevExpress.Xpf.Charts.StandardDeviation))); }
			set { SetValue(DevExpress.Xpf.Charts.StandardDeviation.ValueLevelProperty, value); }
		}
	}
}
