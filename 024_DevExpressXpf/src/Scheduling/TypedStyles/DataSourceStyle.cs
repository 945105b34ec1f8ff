/*
 * Builds strongly typed, XAML-settable members for style setters and trigger conditions on the
 * scheduler's DataSource element. DataSourceStyle gives each DataSource dependency property two
 * members. One is a typed property that passes values to the inherited GetValue/SetValue, keyed by
 * that property's static identifier. The other is a _Source twin that passes a MarkupExtension to
 * GetSource_/SetSource under the same key. DataSourceTriggerExtension repeats only the typed
 * members, so a trigger condition set through it is a plain value. The two classes share no state
 * and meet only through the DataSource property identifiers they both reference.
 */
using System;
using System.Windows.Markup;
using System.ComponentModel;
using DevExpress.Xpf.TypedStyles;
using DevExpress.Xpf.Core.TypedStyles;

namespace DevExpress.Xpf.Scheduling.TypedStyles {
	/// <summary>
	/// No fields are declared here: each member passes a DataSource property identifier as the key
	/// to an inherited method, so changing the identifier in one member changes which DataSource
	/// property that member targets.
	/// </summary>
	public class DataSourceStyle : DXFrameworkContentElementStyle {
		/// <summary>
		/// Returns DataSource, matching the owner type that every typed getter below passes along
		/// with its property identifier.
		/// </summary>
		protected override Type GetTargetType() { return typeof(DataSource); }
		/// <summary>
		/// The Category attribute groups this member under Data in designers and property grids.
		/// The description attribute ties it to DataSource's AppointmentLabelMappings member by
		/// type and name string, and the compiler does not check that string, so it has to be kept
		/// in step with the property by hand.
		/// </summary>
		[Category("Data"), DXTypedStyleDescription(typeof(DataSource), "AppointmentLabelMappings")]
		public AppointmentLabelMappings AppointmentLabelMappings { get { return GetValue<AppointmentLabelMappings>(DataSource.AppointmentLabelMappingsProperty, typeof(DataSource)); } set { SetValue(DataSource.AppointmentLabelMappingsProperty, value); } }
		/// <summary>
		/// Markup-extension twin of the member above, with the same identifier and description. The
		/// value goes in through SetSource and comes back from GetSource_ as a MarkupExtension, so
		/// XAML can supply an extension such as a resource lookup where a literal
		/// AppointmentLabelMappings object would not fit.
		/// </summary>
		[Category("Data"), DXTypedStyleDescription(typeof(DataSource), "AppointmentLabelMappings")]
		public MarkupExtension AppointmentLabelMappings_Source { get { return GetSource_(DataSource.AppointmentLabelMappingsProperty); } set { SetSource(DataSource.AppointmentLabelMappingsProperty, value); } }
		/// <summary>
		/// The ...Source members are typed object, so the compiler accepts any value here, and
		/// nothing in this class checks what the object is.
		/// </summary>
		[Category("Data"), DXTypedStyleDescription(typeof(DataSource), "AppointmentLabelsSource")]
		public object AppointmentLabelsSource { get { return GetValue<object>(DataSource.AppointmentLabelsSourceProperty, typeof(DataSource)); } set { SetValue(DataSource.AppointmentLabelsSourceProperty, value); } }
		[Category("Data"), DXTypedStyleDescription(typeof(DataSource), "AppointmentLabelsSource")]
		public MarkupExtension AppointmentLabelsSource_Source { get { return GetSource_(DataSource.AppointmentLabelsSourceProperty); } set { SetSource(DataSource.AppointmentLabelsSourceProperty, value); } }
		[Category("Data"), DXTypedStyleDescription(typeof(DataSource), "AppointmentMappings")]
		public AppointmentMappings AppointmentMappings { get { return GetValue<AppointmentMappings>(DataSource.AppointmentMappingsProperty, typeof(DataSource)); } set { SetValue(DataSource.AppointmentMappingsProperty, value); } }
		[Category("Data"), DXTypedStyleDescription(typeof(DataSource), "AppointmentMappings")]
		public MarkupExtension AppointmentMappings_Source { get { return GetSource_(DataSource.AppointmentMappingsProperty); } set { SetSource(DataSource.AppointmentMappingsProperty, value); } }
		[Category("Data"), DXTypedStyleDescription(typeof(DataSource), "AppointmentsSource")]
		public object AppointmentsSource { get { return GetValue<object>(DataSource.AppointmentsSourceProperty, typeof(DataSource)); } set { SetValue(DataSource.AppointmentsSourceProperty, value); } }
		[Category("Data"), DXTypedStyleDescription(typeof(DataSource), "AppointmentsSource")]
		public MarkupExtension AppointmentsSource_Source { get { return GetSource_(DataSource.AppointmentsSourceProperty); } set { SetSource(DataSource.AppointmentsSourceProperty, value); } }
		[Category("Data"), DXTypedStyleDescription(typeof(DataSource), "AppointmentStatusesSource")]
		public object AppointmentStatusesSource { get { return GetValue<object>(DataSource.AppointmentStatusesSourceProperty, typeof(DataSource)); } set { SetValue(DataSource.AppointmentStatusesSourceProperty, value); } }
		[Category("Data"), DXTypedStyleDescription(typeof(DataSource), "AppointmentStatusesSource")]
		public MarkupExtension AppointmentStatusesSource_Source { get { return GetSource_(DataSource.AppointmentStatusesSourceProperty); } set { SetSource(DataSource.AppointmentStatusesSourceProperty, value); } }
		[Category("Data"), DXTypedStyleDescription(typeof(DataSource), "AppointmentStatusMappings")]
		public AppointmentStatusMappings AppointmentStatusMappings { get { return GetValue<AppointmentStatusMappings>(DataSource.AppointmentStatusMappingsProperty, typeof(DataSource)); } set { SetValue(DataSource.AppointmentStatusMappingsProperty, value); } }
		[Category("Data"), DXTypedStyleDescription(typeof(DataSource), "AppointmentStatusMappings")]
		public MarkupExtension AppointmentStatusMappings_Source { get { return GetSource_(DataSource.AppointmentStatusMappingsProperty); } set { SetSource(DataSource.AppointmentStatusMappingsProperty, value); } }
		/// <summary>
		/// DateTimeSavingMode and ResourceSharing are the only two properties filed under Options;
		/// all others are under Data. The enum type is written with its full namespace in both
		/// classes.
		/// </summary>
		[Category("Options"), DXTypedStyleDescription(typeof(DataSource), "DateTimeSavingMode")]
		public DevExpress.XtraScheduler.DateTimeSavingMode DateTimeSavingMode { get { return GetValue<DevExpress.XtraScheduler.DateTimeSavingMode>(DataSource.DateTimeSavingModeProperty, typeof(DataSource)); } set { SetValue(DataSource.DateTimeSavingModeProperty, value); } }
		[Category("Options"), DXTypedStyleDescription(typeof(DataSource), "DateTimeSavingMode")]
		public MarkupExtension DateTimeSavingMode_Source { get { return GetSource_(DataSource.DateTimeSavingModeProperty); } set { SetSource(DataSource.DateTimeSavingModeProperty, value); } }
		[Category("Data"), DXTypedStyleDescription(typeof(DataSource), "ResourceMappings")]
		public ResourceMappings ResourceMappings { get { return GetValue<ResourceMappings>(DataSource.ResourceMappingsProperty, typeof(DataSource)); } set { SetValue(DataSource.ResourceMappingsProperty, value); } }
		[Category("Data"), DXTypedStyleDescription(typeof(DataSource), "ResourceMappings")]
		public MarkupExtension ResourceMappings_Source { get { return GetSource_(DataSource.ResourceMappingsProperty); } set { SetSource(DataSource.ResourceMappingsProperty, value); } }
		/// <summary>
		/// ResourceSharing is a plain bool, so the getter cannot report "not set" separately from
		/// false. Whatever GetValue&lt;bool&gt; yields for an unset entry is decided by the base
		/// class.
		/// </summary>
		[Category("Options"), DXTypedStyleDescription(typeof(DataSource), "ResourceSharing")]
		public bool ResourceSharing { get { return GetValue<bool>(DataSource.ResourceSharingProperty, typeof(DataSource)); } set { SetValue(DataSource.ResourceSharingProperty, value); } }
		[Category("Options"), DXTypedStyleDescription(typeof(DataSource), "ResourceSharing")]
		public MarkupExtension ResourceSharing_Source { get { return GetSource_(DataSource.ResourceSharingProperty); } set { SetSource(DataSource.ResourceSharingProperty, value); } }
		[Category("Data"), DXTypedStyleDescription(typeof(DataSource), "ResourcesSource")]
		public object ResourcesSource { get { return GetValue<object>(DataSource.ResourcesSourceProperty, typeof(DataSource)); } set { SetValue(DataSource.ResourcesSourceProperty, value); } }
		[Category("Data"), DXTypedStyleDescription(typeof(DataSource), "ResourcesSource")]
		public MarkupExtension ResourcesSource_Source { get { return GetSource_(DataSource.ResourcesSourceProperty); } set { SetSource(DataSource.ResourcesSourceProperty, value); } }
	}
	/// <summary>
	/// Trigger counterpart. It repeats all ten typed members of DataSourceStyle with the same
	/// identifiers, owner type and attributes, but it has no _Source members and no GetTargetType
	/// override, so a condition given through these members can only be a literal value.
	/// </summary>
	public class DataSourceTriggerExtension : DXFrameworkContentElementTriggerExtension {
		/// <summary>
		/// Uses the trigger base's GetValue/SetValue with the same DataSource identifier the style
		/// uses, so a trigger on AppointmentLabelMappings and a setter for it refer to one
		/// dependency property.
		/// </summary>
		[Category("Data"), DXTypedStyleDescription(typeof(DataSource), "AppointmentLabelMappings")]
		public AppointmentLabelMappings AppointmentLabelMappings { get { return GetValue<AppointmentLabelMappings>(DataSource.AppointmentLabelMappingsProperty, typeof(DataSource)); } set { SetValue(DataSource.AppointmentLabelMappingsProperty, value); } }
		[Category("Data"), DXTypedStyleDescription(typeof(DataSource), "AppointmentLabelsSource")]
		public object AppointmentLabelsSource { get { return GetValue<object>(DataSource.AppointmentLabelsSourceProperty, typeof(DataSource)); } set { SetValue(DataSource.AppointmentLabelsSourceProperty, value); } }
		[Category("Data"), DXTypedStyleDescription(typeof(DataSource), "AppointmentMappings")]
		public AppointmentMappings AppointmentMappings { get { return GetValue<AppointmentMappings>(DataSource.AppointmentMappingsProperty, typeof(DataSource)); } set { SetValue(DataSource.AppointmentMappingsProperty, value); } }
		[Category("Data"), DXTypedStyleDescription(typeof(DataSource), "AppointmentsSource")]
		public object AppointmentsSource { get { return GetValue<object>(DataSource.AppointmentsSourceProperty, typeof(DataSource)); } set { SetValue(DataSource.AppointmentsSourceProperty, value); } }
		[Category("Data"), DXTypedStyleDescription(typeof(DataSource), "AppointmentStatusesSource")]
		public object AppointmentStatusesSource { get { return GetValue<object>(DataSource.AppointmentStatusesSourceProperty, typeof(DataSource)); } set { SetValue(DataSource.AppointmentStatusesSourceProperty, value); } }
		[Category("Data"), DXTypedStyleDescription(typeof(DataSource), "AppointmentStatusMappings")]
		public AppointmentStatusMappings AppointmentStatusMappings { get { return GetValue<AppointmentStatusMappings>(DataSource.AppointmentStatusMappingsProperty, typeof(DataSource)); } set { SetValue(DataSource.AppointmentStatusMappingsProperty, value); } }
		/// <summary>
		/// Filed under Options, like ResourceSharing below, which matches the categories used in
		/// DataSourceStyle.
		/// </summary>
		[Category("Options"), DXTypedStyleDescription(typeof(DataSource), "DateTimeSavingMode")]
		public DevExpress.XtraScheduler.DateTimeSavingMode DateTimeSavingMode { get { return GetValue<DevExpress.XtraScheduler.DateTimeSavingMode>(DataSource.DateTimeSavingModeProperty, typeof(DataSource)); } set { SetValue(DataSource.DateTimeSavingModeProperty, value); } }
		[Category("Data"), DXTypedStyleDescription(typeof(DataSource), "ResourceMappings")]
		public ResourceMappings ResourceMappings { get { return GetValue<ResourceMappings>(DataSource.ResourceMappingsProperty, typeof(DataSource)); } set { SetValue(DataSource.ResourceMappingsProperty, value); } }
		[Category("Options"), DXTypedStyleDescription(typeof(DataSource), "ResourceSharing")]
		public bool ResourceSharing { get { return GetValue<bool>(DataSource.ResourceSharingProperty, typeof(DataSource)); } set { SetValue(DataSource.ResourceSharingProperty, value); } }
		/// <summary>
		/// ResourcesSource is object-typed, as in the style, so no type check on the compared value
		/// happens here.
		/// </summary>
		[Category("Data"), DXTypedStyleDescription(typeof(DataSource), "ResourcesSource")]
		public object ResourcesSource { get { return GetValue<object>(DataSource.ResourcesSourceProperty, typeof(DataSource)); } set { SetValue(DataSource.ResourcesSourceProperty, value); } }
	}
}
