/*
 * Typed trigger values for DetrendedPriceOscillator. Two indicator settings are read through
 * GetValue<T> with the oscillator type as owner and written through SetValue with the matching
 * key. Everything else is inherited from SeparatePaneIndicatorWithPointsTriggerExtension.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Markup;
using System.Xaml;
using DevExpress.Xpf.TypedStyles;

namespace DevExpress.Xpf.Charts.TypedStyles {
	public class DetrendedPriceOscillatorTriggerExtension : SeparatePaneIndicatorWithPointsTriggerExtension {
		/// <summary>
		/// Any int, zero or negative included, is handed to SetValue as is; this layer checks no
		/// bounds.
		/// </summary>
		[
		Category("Behavior")
		]
		[
		DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.DetrendedPriceOscillator), "PointsCount")
		]
		public int PointsCount {
			get { return (int)(GetValue<int>(DevExpress.Xpf.Charts.DetrendedPriceOscillator.PointsCountProperty, typeof(DevExpress.Xpf.Charts.DetrendedPriceOscillator))); }
			set { SetValue(DevExpress.Xpf.Charts.DetrendedPriceOscillator.PointsCountProperty, value); }
		}
		[
		DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.DetrendedPriceOscillator), "ValueLevel"),
		Category("Behavior")
		]
		public DevExpress.Xpf.Charts.ValueLevel ValueLevel {
			get { return (DevExpress.Xpf.Charts.ValueLevel)(GetValue<DevExpress.Xpf.Charts.ValueLevel>(DevExpress.Xpf.Charts.DetrendedPriceOscillator.ValueLevelProperty, typeof(DevExpress.Xpf.Charts.DetrendedPriceOscillator))); }
			set { SetValue(DevExpress.Xpf.Charts.DetrendedPriceOscillator.ValueLevelProperty, value); }
		}
	}
}
