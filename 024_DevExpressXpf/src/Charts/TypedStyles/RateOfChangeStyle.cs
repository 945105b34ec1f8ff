/*
 * Typed style for the RateOfChange indicator. It sits on SeparatePaneIndicatorWithPointsStyle and
 * adds two indicator settings, each as a typed property through GetValue<T>/SetValue and a
 * MarkupExtension twin through GetSource_/SetSource on the same RateOfChange key. GetTargetType
 * reports RateOfChange.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Markup;
using System.Xaml;
using DevExpress.Xpf.TypedStyles;

namespace DevExpress.Xpf.Charts.TypedStyles {
	public class RateOfChangeStyle : DevExpress.Xpf.Charts.TypedStyles.SeparatePaneIndicatorWithPointsStyle {
		protected override System.Type GetTargetType() { return typeof(DevExpress.Xpf.Charts.RateOfChange); }
		/// <summary>
		/// The int goes to SetValue unchanged; zero or negative counts are not rejected here.
		/// </summary>
		[
		DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.RateOfChange), "PointsCount"),
		Category("Behavior")
		]
		public int PointsCount {
			get { return (int)(GetValue<int>(DevExpress.Xpf.Charts.RateOfChange.PointsCountProperty, typeof(DevExpress.Xpf.Charts.RateOfChange))); }
			set { SetValue(DevExpress.Xpf.Charts.RateOfChange.PointsCountProperty, value); }
		}
		[
		Category("Behavior"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.RateOfChange), "PointsCount")
		]
		public System.Windows.Markup.MarkupExtension PointsCount_Source {
			get { return GetSource_(DevExpress.Xpf.Charts.RateOfChange.PointsCountProperty); }
			set { SetSource(DevExpress.Xpf.Charts.RateOfChange.PointsCountProperty, value); }
		}
		/// <summary>
		/// The enum value is cast back from GetValue&lt;ValueLevel&gt; and stored under
		/// ValueLevelProperty.
		/// </summary>
		[
		Category("Behavior"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.RateOfChange), "ValueLevel")
		]
		public DevExpress.Xpf.Charts.ValueLevel ValueLevel {
			get { return (DevExpress.Xpf.Charts.ValueLevel)(GetValue<DevExpress.Xpf.Charts.ValueLevel>(DevExpress.Xpf.Charts.RateOfChange.ValueLevelProperty, typeof(DevExpress.Xpf.Charts.RateOfChange))); }
			set { SetValue(DevExpress.Xpf.Charts.RateOfChange.ValueLevelProperty, value); }
		}
		/// <summary>
		/// Lets the value level come from a binding or resource instead of a literal enum name.
		/// </summary>
		[
		Category("Behavior"),
		DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.RateOfChange), "ValueLevel")
		]
		public System.Windows.Markup.MarkupExtension ValueLevel_Source {
			get { return GetSource_(DevExpress.Xpf.Charts.RateOfChange.ValueLevelProperty); }
			set { SetSource(DevExpress.Xpf.Charts.RateOfChange.ValueLevelProperty, value); }
		}
	}
}
