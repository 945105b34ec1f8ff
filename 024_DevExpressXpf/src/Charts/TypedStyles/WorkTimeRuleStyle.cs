/*
 * Typed style for WorkTimeRule, a non-visual chart element, built on ChartNonVisualElementStyle.
 * Two rule settings are each exposed as a typed property through GetValue<T>/SetValue and as a
 * MarkupExtension twin through GetSource_/SetSource on the same WorkTimeRule key. GetTargetType
 * reports WorkTimeRule.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Markup;
using System.Xaml;
using DevExpress.Xpf.TypedStyles;

namespace DevExpress.Xpf.Charts.TypedStyles {
	public class WorkTimeRuleStyle : DevExpress.Xpf.Charts.TypedStyles.ChartNonVisualElementStyle {
		protected override System.Type GetTargetType() { return typeof(DevExpress.Xpf.Charts.WorkTimeRule); }
		/// <summary>
		/// Nullable DateTime, so null is a legal value here and is forwarded to SetValue like any
		/// date.
		/// </summary>
		[
		DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.WorkTimeRule), "Date"),
		Category("Common")
		]
		public System.Nullable<System.DateTime> Date {
			get { return (System.Nullable<System.DateTime>)(GetValue<System.Nullable<System.DateTime>>(DevExpress.Xpf.Charts.WorkTimeRule.DateProperty, typeof(DevExpress.Xpf.Charts.WorkTimeRule))); }
			set { SetValue(DevExpress.Xpf.Charts.WorkTimeRule.DateProperty, value); }
		}
		/// <summary>
		/// Lets the date come from a binding or resource, keyed by DateProperty.
		/// </summary>
		[
		Category("Common"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.WorkTimeRule), "Date")
		]
		public System.Windows.Markup.MarkupExtension Date_Source {
			get { return GetSource_(DevExpress.Xpf.Charts.WorkTimeRule.DateProperty); }
			set { SetSource(DevExpress.Xpf.Charts.WorkTimeRule.DateProperty, value); }
		}
		/// <summary>
		/// The Weekday enum value is cast back from GetValue&lt;Weekday&gt; and forwarded
		/// unchanged.
		/// </summary>
		[
		DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.WorkTimeRule), "Weekdays"),
		Category("Common")
		]
		public DevExpress.Xpf.Charts.Weekday Weekdays {
			get { return (DevExpress.Xpf.Charts.Weekday)(GetValue<DevExpress.Xpf.Charts.Weekday>(DevExpress.Xpf.Charts.WorkTimeRule.WeekdaysProperty, typeof(DevExpress.Xpf.Charts.WorkTimeRule))); }
			set { SetValue(DevExpress.Xpf.Charts.WorkTimeRule.WeekdaysProperty, value); }
		}
		[
		Category("Common"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.WorkTimeRule), "Weekdays")
		]
		public System.Windows.Markup.MarkupExtension Weekdays_Source {
			get { return GetSource_(DevExpress.Xpf.Charts.WorkTimeRule.WeekdaysProperty); }
			set { SetSource(DevExpress.Xpf.Charts.WorkTimeRule.WeekdaysProperty, value); }
		}
	}
}
