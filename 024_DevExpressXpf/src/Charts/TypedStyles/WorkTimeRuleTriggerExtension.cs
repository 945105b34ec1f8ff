/*
 * Trigger-side values for WorkTimeRule. Each member is read through GetValue<T> with WorkTimeRule
 * as owner and written through SetValue. Besides the date and weekday settings, it also exposes
 * WorkIntervals, which WorkTimeRuleStyle does not declare.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Markup;
using System.Xaml;
using DevExpress.Xpf.TypedStyles;

namespace DevExpress.Xpf.Charts.TypedStyles {
	public class WorkTimeRuleTriggerExtension : ChartNonVisualElementTriggerExtension {
		[
		DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.WorkTimeRule), "Date"),
		Category("Common")
		]
		public System.Nullable<System.DateTime> Date {
			get { return (System.Nullable<System.DateTime>)(GetValue<System.Nullable<System.DateTime>>(DevExpress.Xpf.Charts.WorkTimeRule.DateProperty, typeof(DevExpress.Xpf.Charts.WorkTimeRule))); }
			set { SetValue(DevExpress.Xpf.Charts.WorkTimeRule.DateProperty, value); }
		}
		[
		Category("Common"),
		DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.WorkTimeRule), "Weekdays")
		]
		public DevExpress.Xpf.Charts.Weekday Weekdays {
			get { return (DevExpress.Xpf.Charts.Weekday)(GetValue<DevExpress.Xpf.Charts.Weekday>(DevExpress.Xpf.Charts.WorkTimeRule.WeekdaysProperty, typeof(DevExpress.Xpf.Charts.WorkTimeRule))); }
			set { SetValue(DevExpress.Xpf.Charts.WorkTimeRule.WeekdaysProperty, value); }
		}
		/// <summary>
		/// Holds a TimeIntervalCollection object; the setter passes that reference to SetValue
		/// under WorkIntervalsProperty.
		/// </summary>
		[
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.WorkTimeRule), "WorkIntervals"),
		Category("Common")
		]
		public DevExpress.Xpf.Charts.TimeIntervalCollection WorkIntervals {
			get { return (DevExpress.Xpf.Charts.TimeIntervalCollection)(GetValue<DevExpress.Xpf.Charts.TimeIntervalCollection>(DevExpress.Xpf.Charts.WorkTimeRule.WorkIntervalsProperty, typeof(DevExpress.Xpf.Charts.WorkTimeRule))); }
			set { SetValue(DevExpress.Xpf.Charts.WorkTimeRule.WorkIntervalsProperty, value); }
		}
	}
}
