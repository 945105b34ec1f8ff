/*
 * Trigger counterpart of TrendLineStyle. It inherits the financial indicator trigger members and
 * adds the ExtrapolateToInfinity flag, read through GetValue<bool> with TrendLine as owner and
 * written through SetValue.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Markup;
using System.Xaml;
using DevExpress.Xpf.TypedStyles;

namespace DevExpress.Xpf.Charts.TypedStyles {
	public class TrendLineTriggerExtension : FinancialIndicatorTriggerExtension {
		[
		DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.TrendLine), "ExtrapolateToInfinity"),
		Category("Behavior")
		]
		public bool ExtrapolateToInfinity {
			get { return (bool)(GetValue<bool>(DevExpress.Xpf.Charts.TrendLine.ExtrapolateToInfinityProperty, typeof(DevExpress.Xpf.Charts.TrendLine))); }
			set { SetValue(DevExpress.Xpf.Charts.TrendLine.ExtrapolateToInfinityProperty, value); }
		}
	}
}
