/*
 * Trigger values for RelativeStrengthIndex. The two indicator settings are exposed as typed
 * properties read through GetValue<T> with RelativeStrengthIndex as owner and written through
 * SetValue. Unlike the style, it has no _Source forms.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Markup;
using System.Xaml;
using DevExpress.Xpf.TypedStyles;

namespace DevExpress.Xpf.Charts.TypedStyles {
	public class RelativeStrengthIndexTriggerExtension : SeparatePaneIndicatorWithPointsTriggerExtension {
		/// <summary>
		/// Any int, including zero or negative, is handed on as is.
		/// </summary>
		[
		DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.RelativeStrengthIndex), "PointsCount"),
		Category("Behavior")
		]
		public int PointsCount {
			get { return (int)(GetValue<int>(DevExpress.Xpf.Charts.RelativeStrengthIndex.PointsCountProperty, typeof(DevExpress.Xpf.Charts.RelativeStrengthIndex))); }
			set { SetValue(DevExpress.Xpf.Charts.RelativeStrengthIndex.PointsCountProperty, value); }
		}
		[
		DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.RelativeStrengthIndex), "ValueLevel"),
		Category("Behavior")
		]
		public DevExpress.Xpf.Charts.ValueLevel ValueLevel {
			get { return (DevExpress.Xpf.Charts.ValueLevel)(GetValue<DevExpress.Xpf.Charts.ValueLevel>(DevExpress.Xpf.Charts.RelativeStrengthIndex.ValueLevelProperty, typeof(DevExpress.Xpf.Charts.RelativeStrengthIndex))); }
			set { SetValue(DevExpress.Xpf.Charts.RelativeStrengthIndex.ValueLevelProperty, value); }
		}
	}
}
