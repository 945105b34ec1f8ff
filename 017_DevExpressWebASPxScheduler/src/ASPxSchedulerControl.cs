/*
 * Public surface of the scheduler web control: most properties forward to the private innerControl
 * field and fall back to null, a default value or an empty object when that field is null. Client
 * and callback settings are kept in internal properties of the ASPxDataWebControl base, while the
 * resource navigator, templates and form, tooltip, menu and cookie options come from fields of
 * this class. The view accessors read through the Views repository, and ActiveViewType and
 * GroupType work through it to switch and group views. The ShouldSerialize, Reset and Xtra methods
 * let the designer and the Xtra serializer decide what to persist and rebuild collection items on
 * load.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI;
using DevExpress.Utils;
using DevExpress.Utils.Commands;
using DevExpress.Utils.Serializing;
using DevExpress.Utils.Serializing.Helpers;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Commands;
using DevExpress.XtraScheduler.Internal;
using DevExpress.XtraScheduler.Internal.Implementations;
using DevExpress.XtraScheduler.Native;
using DevExpress.Web;
using DevExpress.Web.Internal;
using DevExpress.Web.ASPxScheduler.Internal;
namespace DevExpress.Web.ASPxScheduler {
	#region ASPxScheduler
	public partial class ASPxScheduler : ASPxDataWebControl, 
	IInnerSchedulerControlOwner, ICommandAwareControl<SchedulerCommandId>, IBatchUpdateable, IBatchUpdateHandler, ISupportInitialize, 
	ISupportAppointmentEdit, ISupportAppointmentDependencyEdit, 
	IScriptBlockOwner, IMasterControl, IXtraSupportShouldSerialize, IXtraSupportDeserializeCollectionItem, IRequiresLoadPostDataControl, 
#pragma warning disable 612, 618
	IServiceContainer, IServiceProvider, 
#pragma warning restore 612, 618
	ISchedulerCommandTarget, IInnerSchedulerCommandTarget,
#pragma warning disable 612, 618
	ISupportsSmartFetch,
#pragma warning restore 612, 618
	ITimeZoneHost {
		#region Serialize
		/// <summary>
		/// Forwards to the inner control's color schema collection. The Xtra methods below let the
		/// serializer decide whether to save it, create each item and set each item's index while
		/// loading.
		/// </summary>
		[
		CategoryAttribute("Appearance"),
		PersistenceMode(PersistenceMode.InnerProperty),
		XtraSerializableProperty(XtraSerializationVisibility.Collection, true, false, true),
		AutoFormatEnable,
		NotifyParentProperty(true),
		DevExpressWebASPxSchedulerLocalizedDescription("ASPxSchedulerResourceColorSchemas"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public SchedulerColorSchemaCollection ResourceColorSchemas {
			get {
				// Yields null without an inner control, so designer and serializer code reading
				// this property must accept null.
				return innerControl != null ? innerControl.ResourceColorSchemas : null;
			}
		}
		internal bool ShouldSerializeResourceColorSchemas() {
			// Returns false without an inner control, so nothing is persisted in that state.
			return innerControl != null && innerControl.ShouldSerializeResourceColorSchemas();
		}
		internal bool XtraShouldSerializeResourceColorSchemas() {
			// Xtra serializer counterpart; it calls the designer check so both serializers give
			// the same answer.
			return ShouldSerializeResourceColorSchemas();
		}
		internal void ResetResourceColorSchemas() {
			// Does nothing when there is no inner control.
			if (innerControl != null)
				innerControl.ResetResourceColorSchemas();
		}
		internal object XtraCreateResourceColorSchemasItem(XtraItemEventArgs e) {
			// Called while deserializing to create one collection item from the event data;
			// returns null when there is no inner control to own it.
			return innerControl != null ? innerControl.XtraCreateResourceColorSchemasItem(e) : null;
		}
		internal void XtraSetIndexResourceColorSchemasItem(XtraSetItemIndexEventArgs e) {
			// Forwards item reindexing during deserialization; ignored without an inner control.
			if (innerControl != null)
				innerControl.XtraSetIndexResourceColorSchemasItem(e);
		}
		#endregion
		#region ASPxDataWebControl
		#region DisabledStyle
		/// <summary>
		/// Hidden from the designer, the property grid and IntelliSense; it only returns the base
		/// style.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), AutoFormatDisable]
		public override DisabledStyle DisabledStyle { get { return base.DisabledStyle; } }
		#endregion
		#region Enabled
		/// <summary>
		/// The setter below discards its value, so Enabled always reports whatever the base class
		/// returns, and page markup cannot change it.
		/// </summary>
		[
		DefaultValue(true),
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never), AutoFormatDisable
		]
		public override bool Enabled { get { return base.Enabled; } set { } }
		#endregion
		#region ClientInstanceName
		[
		CategoryAttribute("Client-Side"), DefaultValue(""),
		AutoFormatDisable, Localizable(false), DevExpressWebASPxSchedulerLocalizedDescription("ASPxSchedulerClientInstanceName")
		]
		public string ClientInstanceName { 
			// Stored in the base class's internal property.
			get { return ClientInstanceNameInternal; }
			set { ClientInstanceNameInternal = value; }
		}
		#endregion
		#endregion
		#region WorkDays
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public WorkDaysCollection WorkDays { get { return innerControl != null ? innerControl.WorkDays : null; } }
		#endregion
		#region FirstDayOfWeek
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		]
		public DayOfWeek FirstDayOfWeek {   
			// Read-only here: it takes the inner control's value, or DateTimeHelper.FirstDayOfWeek
			// when there is no inner control.
			get { return innerControl != null ? innerControl.FirstDayOfWeek : DateTimeHelper.FirstDayOfWeek; } 
		}
		#endregion
		#region Views Settings
		#region Views
		[
		XtraSerializableProperty(XtraSerializationVisibility.Content, XtraSerializationFlags.DefaultValue),
		Category("View"),
		PersistenceMode(PersistenceMode.InnerProperty),
		AutoFormatDisable,
		DevExpressWebASPxSchedulerLocalizedDescription("ASPxSchedulerViews"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public SchedulerViewRepository Views {
			// The inner repository is cast to the web repository type; null without an inner
			// control.
			get { return innerControl != null ? ((SchedulerViewRepository)innerControl.Views) : null; }
		}
		#endregion
		#region DayView
		[
		Category("View"),
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public DayView DayView { 
			// Has no null fallback: Views must be non-null, which needs the inner control to
			// exist. The view accessors below share this precondition.
			get { return Views.DayView; }
		}
		#endregion
		#region WorkWeekView
		[
		Category("View"),
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public WorkWeekView WorkWeekView {
			// Same precondition as DayView.
			get { return Views.WorkWeekView; }
		}
		#endregion
		#region WeekView
		[
		Category("View"),
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public WeekView WeekView {
			// Same precondition as DayView.
			get { return Views.WeekView; }
		}
		#endregion
		#region MonthView
		[
		Category("View"),
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public MonthView MonthView {
			// Same precondition as DayView.
			get { return Views.MonthView; }
		}
		#endregion
		#region TimelineView
		[
		Category("View"),
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public TimelineView TimelineView {
			// Same precondition as DayView.
			get { return Views.TimelineView; }
		}
		#endregion
		#region FullWeekView
		[
		Category("View"),
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public FullWeekView FullWeekView {
			// Same precondition as DayView.
			get { return Views.FullWeekView;  }
		}
		#endregion
		#region AgendaView
		[
		Category("View"),
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public AgendaView AgendaView {
			// Same precondition as DayView.
			get { return Views.AgendaView;  }
		}
		#endregion
		#region ActiveView
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public SchedulerViewBase ActiveView { 
			// Maps the inner active view back to the public view object through its Owner. The
			// result is null only when there is no inner control.
			get { return innerControl != null ? ((SchedulerViewBase) innerControl.ActiveView.Owner) : null; }
		}
		#endregion
		#region Start
		[
		Category("Scheduler"),
		XtraSerializableProperty(999),
		AutoFormatDisable,
		DevExpressWebASPxSchedulerLocalizedDescription("ASPxSchedulerStart")
		]
		public DateTime Start {
			// DateTime.MinValue stands for no inner control.
			get { return innerControl != null ? innerControl.Start : DateTime.MinValue; }
			set { 
				// The assignment is ignored when there is no inner control.
				if (innerControl != null) {
					innerControl.Start = value;
					// During a locked update, the active view's selection is synchronized to the
					// new start at once, and IsActiveViewChanged is passed so the view can tell
					// whether it was just switched.
					if (IsUpdateLocked)
						ActiveView.InnerView.SynchronizeSelectionInterval(Selection, IsActiveViewChanged);
				}
			}
		}
		#endregion
		#region ShouldSerializeStart
		internal bool ShouldSerializeStart() {
			// Start is persisted at all times except while isSnapShotCreating is set.
			return !isSnapShotCreating;
		}
		#endregion
		#region LimitInterval
		[
		Category("Scheduler"),
		XtraSerializableProperty(XtraSerializationVisibility.Content, XtraSerializationFlags.DefaultValue),
		AutoFormatDisable,
		DevExpressWebASPxSchedulerLocalizedDescription("ASPxSchedulerLimitInterval"),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public TimeInterval LimitInterval {
			get { return innerControl != null ? innerControl.LimitInterval : null; }
			set {
				if (innerControl != null) {
					// Null resets the limit to the full range. Any other value is copied into a
					// new NotificationTimeInterval with the same start and duration, so an
					// interval starting at S and lasting 7 days becomes a new interval from S
					// lasting 7 days.
					NotificationTimeInterval interval = (value == null) ? NotificationTimeInterval.FullRange : new NotificationTimeInterval(value.Start, value.Duration);
					innerControl.LimitInterval = interval;
				}
			}
		}
		internal bool ShouldSerializeLimitInterval() {
			// Saved only when the current limit differs from the full range, so an unrestricted
			// scheduler writes nothing.
			return !NotificationTimeInterval.FullRange.Equals(LimitInterval);
		}
		protected internal void ResetLimitInterval() {
			// Goes through the setter, so the reset does nothing when there is no inner control.
			LimitInterval = NotificationTimeInterval.FullRange;
		}
		internal bool XtraShouldSerializeLimitInterval() {
			// Xtra counterpart of the designer check.
			return ShouldSerializeLimitInterval();
		}
		#endregion
		#region ActiveViewType
		[
		Category("View"),
		XtraSerializableProperty(XtraSerializationFlags.DefaultValue),
		DefaultValue(SchedulerViewType.Day), 
		AutoFormatDisable,
		DevExpressWebASPxSchedulerLocalizedDescription("ASPxSchedulerActiveViewType")
		]
		public SchedulerViewType ActiveViewType {
			get { 
				SchedulerViewBase view = ActiveView;
				// Day is reported when there is no active view, which matches the DefaultValue
				// attribute.
				return view != null ? view.Type : SchedulerViewType.Day;
			}
			set {
				// Leaves early when nothing changes, so a view that is already active is not
				// touched.
				if (ActiveViewType == value)
					return;
				// Looks up the target inner view first. If it is disabled it is enabled before the
				// switch, so choosing a disabled view type turns that view on.
				InnerSchedulerViewBase innerView = ((SchedulerViewRepositoryBase)Views).GetInnerView(value);
				if (innerView != null && !innerView.Enabled)
					innerView.Enabled = true;
				// The switch itself happens only when an inner control exists.
				if (innerControl != null)
					innerControl.ActiveViewType = value;
			}
		}
		#endregion
		#region GroupType
		[
		Category("View"),
		XtraSerializableProperty(XtraSerializationFlags.DefaultValue),
		DefaultValue(SchedulerGroupType.None),
		AutoFormatDisable,
		DevExpressWebASPxSchedulerLocalizedDescription("ASPxSchedulerGroupType")
		]
		public SchedulerGroupType GroupType {
			get {
				SchedulerViewBase view = ActiveView;
				// None is reported when there is no active view, which matches the DefaultValue
				// attribute.
				return view != null ? view.GroupType : SchedulerGroupType.None;
			}
			set {
				// Written through the view repository. The getter reads the value back from the
				// active view only.
				if (Views != null)
					((SchedulerViewRepositoryBase)Views).SetGroupType(value);
			}
		}
		#endregion
		#region SelectedAppointments
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public AppointmentBaseCollection SelectedAppointments { 
			// Without an inner control a new empty collection is returned on each call. Nothing
			// keeps it, so changes made to it have no effect on the control.
			get { return InnerControl != null ? InnerControl.SelectedAppointments : new AppointmentBaseCollection(); }
		}
		#endregion
		#region SelectedInterval
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never), 
		]
		public TimeInterval SelectedInterval { 
			// Selection holds client-side time, so the interval is converted back through the
			// inner control's TimeZoneHelper. TimeInterval.Empty is returned when nothing is
			// selected.
			get { return Selection != null ? InnerControl.TimeZoneHelper.FromClientTime(Selection.Interval) : TimeInterval.Empty; }
		}
		#endregion
		#region SelectedResource
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public Resource SelectedResource { 
			// ResourceBase.Empty is returned when there is no selection.
			get { return Selection != null ? Selection.Resource : ResourceBase.Empty; }
		}
		#endregion
		#endregion
		#region ClientVisible
		[
		CategoryAttribute("Client-Side"), DefaultValue(true),
		AutoFormatDisable, Localizable(false), DevExpressWebASPxSchedulerLocalizedDescription("ASPxSchedulerClientVisible")
		]
		public bool ClientVisible {
			// Stored in the base class's internal property.
			get { return ClientVisibleInternal; }
			set { ClientVisibleInternal = value; }
		}
		#endregion
		#region Behavior
		#region EnableCallBacks
		[
		DefaultValue(true),
		DevExpressWebASPxSchedulerLocalizedDescription("ASPxSchedulerEnableCallBacks"),
		Category("Behavior"), AutoFormatDisable
		]
		public bool EnableCallBacks {
			// Stored in the base class's internal property.
			get { return EnableCallBacksInternal; }
			set { EnableCallBacksInternal = value; }
		}
		#endregion
		#region EnableCallbackCompression
		[
		DefaultValue(true),
		DevExpressWebASPxSchedulerLocalizedDescription("ASPxSchedulerEnableCallbackCompression"),
		Category("Behavior"), AutoFormatDisable
		]
		public bool EnableCallbackCompression {
			// Stored in the base class's internal property.
			get { return EnableCallbackCompressionInternal; }
			set { EnableCallbackCompressionInternal = value; }
		}
		#endregion
		#region EnableCallbackAnimation
		[
		DefaultValue(false),
		DevExpressWebASPxSchedulerLocalizedDescription("ASPxSchedulerEnableCallbackAnimation"),
		Category("Behavior"), AutoFormatDisable
		]
		public bool EnableCallbackAnimation {
			// Stored in the base class's callback animation setting.
			get { return base.EnableCallbackAnimationInternal; }
			set { base.EnableCallbackAnimationInternal = value; }
		}
		#endregion
		#region EnableChangeVisibleIntervalCallbackAnimation
		[
		DefaultValue(false),
		DevExpressWebASPxSchedulerLocalizedDescription("ASPxSchedulerEnableChangeVisibleIntervalCallbackAnimation"),
		Category("Behavior"), AutoFormatDisable
		]
		public bool EnableChangeVisibleIntervalCallbackAnimation {
			// Kept in the base class's slide animation setting, which applies when the visible
			// interval changes.
			get { return base.EnableSlideCallbackAnimationInternal; }
			set { base.EnableSlideCallbackAnimationInternal = value; }
		}
		#endregion
		#region EnablePagingGestures
		[
		DefaultValue(AutoBoolean.Auto),
		DevExpressWebASPxSchedulerLocalizedDescription("ASPxSchedulerEnablePagingGestures"),
		Category("Behavior"), AutoFormatDisable
		]
		public AutoBoolean EnablePagingGestures {
			// Kept in the base class's swipe gesture setting.
			get { return base.EnableSwipeGesturesInternal; }
			set { base.EnableSwipeGesturesInternal = value; }
		}
		#endregion
		#region EnableChangeVisibleIntervalGestures
		[
		DefaultValue(AutoBoolean.Auto),
		DevExpressWebASPxSchedulerLocalizedDescription("ASPxSchedulerEnableChangeVisibleIntervalGestures"),
		Category("Behavior"), AutoFormatDisable
		]
		public AutoBoolean EnableChangeVisibleIntervalGestures {
			// Alias of EnablePagingGestures: both share one stored value, so setting either
			// changes the other.
			get { return EnablePagingGestures; }
			set {EnablePagingGestures = value; }
		}
		#endregion
		#region EnableClientRender
		[DefaultValue(true)]
		[DevExpressWebASPxSchedulerLocalizedDescription("ASPxSchedulerEnableClientRender")]
		[Category("Behavior"), AutoFormatDisable]
		public bool EnableClientRender
		{
			// Read from the property bag, with true as the default when nothing is stored.
			get { return GetBoolProperty("EnableClientRender", true); }
			set
			{
				SetBoolProperty("EnableClientRender", true, value);
				// Requests a layout update after every assignment, even when the value stays the
				// same.
				LayoutChanged();
			}
		}
		#endregion
		#region ResourceNavigator
		[
		XtraSerializableProperty(XtraSerializationVisibility.Content, XtraSerializationFlags.DefaultValue),
		Category("Behavior"),
		AutoFormatDisable,
		DevExpressWebASPxSchedulerLocalizedDescription("ASPxSchedulerResourceNavigator"),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public ResourceNavigator ResourceNavigator {
			// Returns a field of this class, so it does not depend on the inner control.
			get { return resourceNavigatorSettings; }
		}
		#endregion
		#endregion
		#region ClientSideEvents
		[
		CategoryAttribute("Client-Side"),  PersistenceMode(PersistenceMode.InnerProperty),
		AutoFormatDisable,
		DevExpressWebASPxSchedulerLocalizedDescription("ASPxSchedulerClientSideEvents"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public SchedulerClientSideEvents ClientSideEvents {
			// Casts the base client events object, so the base must have created a
			// SchedulerClientSideEvents instance.
			get { return (SchedulerClientSideEvents)base.ClientSideEventsInternal; }
		}
		#endregion
		#region Styles
		[
		CategoryAttribute("Appearance"),  PersistenceMode(PersistenceMode.InnerProperty),
		AutoFormatEnable,
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		DevExpressWebASPxSchedulerLocalizedDescription("ASPxSchedulerStyles")
		]
		public ASPxSchedulerStyles Styles {
			// Casts the base styles object, which must be an ASPxSchedulerStyles instance.
			get { return (ASPxSchedulerStyles)base.StylesInternal; }
		}
		#endregion
		#region Images
		[CategoryAttribute("Images"),  PersistenceMode(PersistenceMode.InnerProperty),
		AutoFormatEnable,
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		DevExpressWebASPxSchedulerLocalizedDescription("ASPxSchedulerImages")
		]
		public ASPxSchedulerImages Images {
			// Casts the base images object, which must be an ASPxSchedulerImages instance.
			get { return (ASPxSchedulerImages)ImagesInternal; }
		}
		#endregion
		#region Templates
		/// <summary>
		/// Returns the templates field held by this class; it is hidden from the property grid but
		/// persisted as inner markup.
		/// </summary>
		[
		PersistenceMode(PersistenceMode.InnerProperty),
		AutoFormatEnable,
		DefaultValue((string)null),
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public SchedulerTemplates Templates { get { return templates; } }
		#endregion
		#region OptionsCustomization
		/// <summary>
		/// Forwards to the inner control and yields null without it.
		/// </summary>
		[
		PersistenceMode(PersistenceMode.InnerProperty),
		CategoryAttribute("Options"),
		AutoFormatDisable,
		XtraSerializableProperty(XtraSerializationVisibility.Content, XtraSerializationFlags.DefaultValue),
		DevExpressWebASPxSchedulerLocalizedDescription("ASPxSchedulerOptionsCustomization"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public SchedulerOptionsCustomization OptionsCustomization { get { return innerControl != null ? innerControl.OptionsCustomization : null; } }
		#endregion
		#region OptionsBehavior
		/// <summary>
		/// Forwards to the inner control's options and casts them to the web options type; null
		/// without an inner control.
		/// </summary>
		[
		PersistenceMode(PersistenceMode.InnerProperty),
		CategoryAttribute("Options"),
		AutoFormatDisable,
		XtraSerializableProperty(XtraSerializationVisibility.Content, XtraSerializationFlags.DefaultValue),
		DevExpressWebASPxSchedulerLocalizedDescription("ASPxSchedulerOptionsBehavior"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public ASPxSchedulerOptionsBehavior OptionsBehavior { get { return innerControl != null ? ((ASPxSchedulerOptionsBehavior)innerControl.OptionsBehavior) : null; } }
		#endregion
		#region OptionsCookies
		/// <summary>
		/// Returns a field of this class, so it is available even without an inner control. The
		/// forms, tooltip and menu options below work the same way.
		/// </summary>
		[
		PersistenceMode(PersistenceMode.InnerProperty),
		CategoryAttribute("Options"),
		AutoFormatDisable,
		XtraSerializableProperty(XtraSerializationVisibility.Content, XtraSerializationFlags.DefaultValue),
		DevExpressWebASPxSchedulerLocalizedDescription("ASPxSchedulerOptionsCookies"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public ASPxSchedulerOptionsCookies OptionsCookies { get { return optionsCookies;  } }
		#endregion
		#region OptionsForms
		/// <summary>
		/// Field-backed, like OptionsCookies.
		/// </summary>
		[
		PersistenceMode(PersistenceMode.InnerProperty),
		CategoryAttribute("Options"),
		AutoFormatEnable,
		XtraSerializableProperty(XtraSerializationVisibility.Content, XtraSerializationFlags.DefaultValue),
		DevExpressWebASPxSchedulerLocalizedDescription("ASPxSchedulerOptionsForms"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public ASPxSchedulerOptionsForms OptionsForms { get { return optionsForms;  } }
		#endregion
		#region OptionsToolTips
		/// <summary>
		/// Field-backed, like OptionsCookies.
		/// </summary>
		[
		PersistenceMode(PersistenceMode.InnerProperty),
		CategoryAttribute("Options"),
		AutoFormatEnable,
		XtraSerializableProperty(XtraSerializationVisibility.Content, XtraSerializationFlags.DefaultValue),
		DevExpressWebASPxSchedulerLocalizedDescription("ASPxSchedulerOptionsToolTips"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public ASPxSchedulerOptionsToolTips OptionsToolTips { get { return optionsToolTips;  } }
		#endregion
		#region OptionsMenu
		/// <summary>
		/// Field-backed, like OptionsCookies.
		/// </summary>
		[
		PersistenceMode(PersistenceMode.InnerProperty),
		CategoryAttribute("Options"),
		AutoFormatEnable,
		XtraSerializableProperty(XtraSerializationVisibility.Content, XtraSerializationFlags.DefaultValue),
		DevExpressWebASPxSchedulerLocalizedDescription("ASPxSchedulerOptionsMenu"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public ASPxSchedulerOptionsMenu OptionsMenu { get { return optionsMenu;  } }
		#endregion
		#region OptionsView
		[
		PersistenceMode(PersistenceMode.InnerProperty),
		CategoryAttribute("Options"),
		XtraSerializableProperty(XtraSerializationVisibility.Content, XtraSerializationFlags.DefaultValue),
		AutoFormatDisable,
		DevExpressWebASPxSchedulerLocalizedDescription("ASPxSchedulerOptionsView"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public ASPxSchedulerOptionsView OptionsView { 
			get {
				// Casts the inner control's view options to the web type; null when there is no
				// inner control.
				return innerControl != null ? (ASPxSchedulerOptionsView)innerControl.OptionsView : null;
			}
		}
		#endregion
		#region OptionsLoadingPanel
		/// <summary>
		/// Exposes the base class's loading panel settings under an options name.
		/// </summary>
		[
		PersistenceMode(PersistenceMode.InnerProperty),
		CategoryAttribute("Options"),
		AutoFormatEnable,
		DevExpressWebASPxSchedulerLocalizedDescription("ASPxSchedulerOptionsLoadingPanel"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public SettingsLoadingPanel OptionsLoadingPanel { get { return base.SettingsLoadingPanel; } }
		#endregion
		#region OptionsAdaptivity
		[
		PersistenceMode(PersistenceMode.InnerProperty),
		CategoryAttribute("Options"),
		AutoFormatEnable,
		XtraSerializableProperty(XtraSerializationVisibility.Content, XtraSerializationFlags.DefaultValue),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public ASPxSchedulerOptionsAdaptivity OptionsAdaptivity {
			get {
				// Created on first access, so this getter never returns null.
				if (optionsAdaptivity == null)
					optionsAdaptivity = new ASPxSchedulerOptionsAdaptivity();
				return optionsAdaptivity;
			}
		}
		#endregion
		#region ISupportsSmartFetch
		/// <summary>
		/// The inner control itself supplies the smart-fetch options.
		/// </summary>
		ISmartFetchOptions ISupportsSmartFetch.Options { get { return InnerControl; } }
		#endregion
		#region ITimeZoneHost
		/// <summary>
		/// Reports the client time zone held by TimeZoneHelper.
		/// </summary>
		TimeZoneInfo ITimeZoneHost.TimeZone { get { return TimeZoneHelper.ClientTimeZone; } }
		#endregion
	}
	#endregion
}
