/*
 * Lets XAML style and trigger the TimeRuler element through typed members. TimeRulerStyle targets
 * TimeRuler and gives each of its four properties (AlwaysShowTimeDesignator, Caption, ShowMinutes
 * and TimeZone) two members: a typed one routed to GetValue/SetValue, and a _Source one that takes
 * a MarkupExtension through SetSource under the same TimeRuler property identifier.
 * TimeRulerTriggerExtension repeats only the four typed members, so trigger conditions are plain
 * values. Both classes inherit from scheduler component base classes rather than from
 * DXFrameworkContentElementStyle.
 */
using System;
using System.Windows.Markup;
using DevExpress.Xpf.TypedStyles;

namespace DevExpress.Xpf.Scheduling.TypedStyles {
	public class TimeRulerStyle : SchedulerFrameworkComponentStyle  {
		/// <summary>
		/// Returns TimeRuler, matching the owner type each typed getter below passes to GetValue,
		/// so a style built from this class is aimed at TimeRuler instances.
		/// </summary>
		protected override Type GetTargetType() { return typeof(TimeRuler); }
		[DXTypedStyleDescription(typeof(TimeRuler), "AlwaysShowTimeDesignator")]
		public bool AlwaysShowTimeDesignator { get { return GetValue<bool>(TimeRuler.AlwaysShowTimeDesignatorProperty, typeof(TimeRuler)); } set { SetValue(TimeRuler.AlwaysShowTimeDesignatorProperty, value); } }
		[DXTypedStyleDescription(typeof(TimeRuler), "AlwaysShowTimeDesignator")]
		public MarkupExtension AlwaysShowTimeDesignator_Source { get { return GetSource_(TimeRuler.AlwaysShowTimeDesignatorProperty); } set { SetSource(TimeRuler.AlwaysShowTimeDesignatorProperty, value); } }
		[DXTypedStyleDescription(typeof(TimeRuler), "Caption")]
		public string Caption { get { return GetValue<string>(TimeRuler.CaptionProperty, typeof(TimeRuler)); } set { SetValue(TimeRuler.CaptionProperty, value); } }
		[DXTypedStyleDescription(typeof(TimeRuler), "Caption")]
		public MarkupExtension Caption_Source { get { return GetSource_(TimeRuler.CaptionProperty); } set { SetSource(TimeRuler.CaptionProperty, value); } }
		[DXTypedStyleDescription(typeof(TimeRuler), "ShowMinutes")]
		public bool ShowMinutes { get { return GetValue<bool>(TimeRuler.ShowMinutesProperty, typeof(TimeRuler)); } set { SetValue(TimeRuler.ShowMinutesProperty, value); } }
		[DXTypedStyleDescription(typeof(TimeRuler), "ShowMinutes")]
		public MarkupExtension ShowMinutes_Source { get { return GetSource_(TimeRuler.ShowMinutesProperty); } set { SetSource(TimeRuler.ShowMinutesProperty, value); } }
		/// <summary>
		/// TimeZone is a TimeZoneInfo reference, so null can flow through both the typed setter and
		/// the trigger condition. What null means for the ruler is decided by TimeRuler, not here.
		/// </summary>
		[DXTypedStyleDescription(typeof(TimeRuler), "TimeZone")]
		public TimeZoneInfo TimeZone { get { return GetValue<TimeZoneInfo>(TimeRuler.TimeZoneProperty, typeof(TimeRuler)); } set { SetValue(TimeRuler.TimeZoneProperty, value); } }
		[DXTypedStyleDescription(typeof(TimeRuler), "TimeZone")]
		public MarkupExtension TimeZone_Source { get { return GetSource_(TimeRuler.TimeZoneProperty); } set { SetSource(TimeRuler.TimeZoneProperty, value); } }
	}
	/// <summary>
	/// Has no GetTargetType override and no _Source members, so a trigger condition on these four
	/// properties can only be a literal value, given in XAML or in code.
	/// </summary>
	public class TimeRulerTriggerExtension : SchedulerFrameworkComponentTriggerExtension {
		[DXTypedStyleDescription(typeof(TimeRuler), "AlwaysShowTimeDesignator")]
		public bool AlwaysShowTimeDesignator { get { return GetValue<bool>(TimeRuler.AlwaysShowTimeDesignatorProperty, typeof(TimeRuler)); } set { SetValue(TimeRuler.AlwaysShowTimeDesignatorProperty, value); } }
		[DXTypedStyleDescription(typeof(TimeRuler), "Caption")]
		public string Caption { get { return GetValue<string>(TimeRuler.CaptionProperty, typeof(TimeRuler)); } set { SetValue(TimeRuler.CaptionProperty, value); } }
		[DXTypedStyleDescription(typeof(TimeRuler), "ShowMinutes")]
		public bool ShowMinutes { get { return GetValue<bool>(TimeRuler.ShowMinutesProperty, typeof(TimeRuler)); } set { SetValue(TimeRuler.ShowMinutesProperty, value); } }
		[DXTypedStyleDescription(typeof(TimeRuler), "TimeZone")]
		public TimeZoneInfo TimeZone { get { return GetValue<TimeZoneInfo>(TimeRuler.TimeZoneProperty, typeof(TimeRuler)); } set { SetValue(TimeRuler.TimeZoneProperty, value); } }
	}
}
