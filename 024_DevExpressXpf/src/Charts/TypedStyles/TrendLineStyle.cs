/*
 * Typed style for TrendLine, built on FinancialIndicatorStyle. It adds one flag in a typed form
 * through GetValue<bool>/SetValue and a MarkupExtension form through GetSource_/SetSource, both on
 * ExtrapolateToInfinityProperty. GetTargetType reports TrendLine.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Markup;
using System.Xaml;
using DevExpress.Xpf.TypedStyles;

namespace DevExpress.Xpf.Charts.TypedStyles {
	public class TrendLineStyle : DevExpress.Xpf.Charts.TypedStyles.FinancialIndicatorStyle {
		protected override System.Type GetTargetType() { return typeof(DevExpress.Xpf.Charts.TrendLine); }
		/// <summary>
		/// The getter casts the GetValue&lt;bool&gt; result back to bool; the setter forwards the
		/// flag unchanged.
		/// </summary>
		[
		DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.TrendLine), "ExtrapolateToInfinity"),
		Category("Behavior")
		]
		public bool ExtrapolateToInfinity {
			get { return (bool)(GetValue<bool>(DevExpress.Xpf.Charts.TrendLine.ExtrapolateToInfinityProperty, typeof(DevExpress.Xpf.Charts.TrendLine))); }
			set { SetValue(DevExpress.Xpf.Charts.TrendLine.ExtrapolateToInfinityProperty, value); }
		}
		/// <summary>
		/// Lets the flag come from a binding or resource reference.
		/// </summary>
		[
		Category("Behavior"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.TrendLine), "ExtrapolateToInfinity")
		]
		public System.Windows.Markup.MarkupExtension ExtrapolateToInfinity_Source {
			get { return GetSource_(DevExpress.Xpf.Charts.TrendLine.ExtrapolateToInfinityProperty); }
			set { SetSource(DevExpress.Xpf.Charts.TrendLine.ExtrapolateToInfinityProperty, value); }
		}
	}
}
