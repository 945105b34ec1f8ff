/*
 * Defines the agenda scheduler view, a SchedulerViewBase subclass. Its day count is stored on the
 * inner InnerAgendaView, while day header orientation and fixed day headers are kept in fields of
 * this class. The base class builds the view's parts through the Create methods, which here supply
 * the agenda inner view, factory helper, styles, templates, layout context and appointment display
 * options. Initialize and Reset both run the base step first and then restore the two local
 * settings to their defaults. Several inherited navigation and more-button members are re-exposed
 * only to hide them from designers and serialization.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.ComponentModel;
using System.Drawing.Design;
using DevExpress.Utils;
using DevExpress.Utils.Serializing;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Internal;
using DevExpress.XtraScheduler.Native;
using DevExpress.Web.ASPxScheduler;
using DevExpress.Web.ASPxScheduler.Drawing;
using DevExpress.Web.ASPxScheduler.Internal;

namespace DevExpress.Web.ASPxScheduler {
	public class AgendaView : SchedulerViewBase {
		#region Fields
		internal const int DefaultDayCount = 1;
		const AgendaDayHeaderOrientation DefaultHeaderOrientation = AgendaDayHeaderOrientation.Auto;
		const bool DefaultAllowFixedDayHeaders = true;
		/// <summary>
		/// Read back unchanged by DayHeaderOrientation; rendering code should use
		/// ActualDayHeaderOrientation, which resolves Auto.
		/// </summary>
		AgendaDayHeaderOrientation headerOrientation;
		/// <summary>
		/// Holds false, the bool default, until Initialize or Reset sets it to
		/// DefaultAllowFixedDayHeaders.
		/// </summary>
		bool allowFixedDayHeaders;
		#endregion
		public AgendaView(ASPxScheduler control)
			: base(control) {
		}
		#region Properties
		protected override int DefaultViewSelectorItemAdaptivePriority { get { return 1; } }
		/// <summary>
		/// The cast holds because CreateInnerView builds an InnerAgendaView for this view.
		/// </summary>
		protected internal new InnerAgendaView InnerView { get { return (InnerAgendaView)base.InnerView; } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override SchedulerViewType Type { get { return SchedulerViewType.Agenda; } }
		/// <summary>
		/// Returns the same object as Styles, so both properties edit one AgendaViewStyles
		/// instance.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		[PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public virtual AgendaViewStyles AgendaViewStyles { get { return Styles; } }
		[DefaultValue(DefaultDayCount), DevExpressWebASPxSchedulerLocalizedDescription("AgendaViewDayCount"), AutoFormatEnable, XtraSerializableProperty, NotifyParentProperty(true)]
		public int DayCount {
			// While no inner view exists, the getter returns DefaultDayCount and the setter stores
			// nothing, so a value assigned in that state reads back as 1.
			get { return InnerView == null ? DefaultDayCount : InnerView.DayCount; }
			set {
				if (InnerView != null)
					InnerView.DayCount = value;
			}
		}
		/// <summary>
		/// The cast is valid because CreateAppointmentDisplayOptionsCore creates an
		/// ASPxAgendaViewAppointmentDisplayOptions.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DevExpressWebASPxSchedulerLocalizedDescription("AgendaViewAppointmentDisplayOptions"), Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), XtraSerializableProperty(
		  XtraSerializationVisibility.Content, XtraSerializationFlags.DefaultValue), NotifyParentProperty(true)]
		public ASPxAgendaViewAppointmentDisplayOptions AppointmentDisplayOptions { get { return (ASPxAgendaViewAppointmentDisplayOptions)AppointmentDisplayOptionsInternal; } }
		/// <summary>
		/// The cast relies on CreateTemplates returning AgendaViewTemplates.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty), Browsable(false), NotifyParentProperty(true)]
		public AgendaViewTemplates Templates { get { return (AgendaViewTemplates)InnerTemplates; } }
		/// <summary>
		/// The cast relies on CreateStyles returning AgendaViewStyles.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DevExpressWebASPxSchedulerLocalizedDescription("AgendaViewStyles"), NotifyParentProperty(true)]
		public AgendaViewStyles Styles { get { return (AgendaViewStyles)InnerStyles; } }
		/// <summary>
		/// Initialize and Reset set the field to DefaultHeaderOrientation, which is Auto, so the
		/// declared default here matches the runtime starting value.
		/// </summary>
		[DefaultValue(DefaultHeaderOrientation), DevExpressWebASPxSchedulerLocalizedDescription("AgendaViewDayHeaderOrientation"), AutoFormatEnable, XtraSerializableProperty, NotifyParentProperty(true)]
		public AgendaDayHeaderOrientation DayHeaderOrientation {
			get { return headerOrientation; }
			set {
				if (value != headerOrientation)
					headerOrientation = value;
			}
		}
		[DevExpressWebASPxSchedulerLocalizedDescription("AgendaViewAllowFixedDayHeaders"), DefaultValue(true), XtraSerializableProperty, AutoFormatEnable, NotifyParentProperty(true)]
		public bool AllowFixedDayHeaders {
			get { return allowFixedDayHeaders; }
			set {
				if (value != allowFixedDayHeaders)
					allowFixedDayHeaders = value;
			}
		}
		/// <summary>
		/// Resolves Auto only when adaptivity is off. Auto with adaptivity disabled becomes
		/// Vertical, and Auto with adaptivity enabled stays Auto. Vertical and Horizontal pass
		/// through unchanged. WebAgendaViewInfo reads this value to choose its header text
		/// providers and also sends it to the client.
		/// </summary>
		protected internal AgendaDayHeaderOrientation ActualDayHeaderOrientation {
			get {
				if (DayHeaderOrientation == AgendaDayHeaderOrientation.Auto && !Control.OptionsAdaptivity.Enabled)
					return AgendaDayHeaderOrientation.Vertical;			   
				return DayHeaderOrientation;
			}
		}
		/// <summary>
		/// This and the next four members only forward to the base implementation; their attributes
		/// hide them from the property grid, code completion and designer serialization for the
		/// agenda view.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), AutoFormatDisable, Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override string MoreButtonHTML { get { return base.MoreButtonHTML; } set { base.MoreButtonHTML = value; } }
		[AutoFormatDisable, Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
		public TimeSpan NavigationButtonAppointmentSearchInterval { get { return base.NavigationButtonAppointmentSearchInterval; } set { base.NavigationButtonAppointmentSearchInterval = value; } }
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), AutoFormatDisable, DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public NavigationButtonVisibility NavigationButtonVisibility { get { return base.NavigationButtonVisibility; } set { base.NavigationButtonVisibility = value; } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), EditorBrowsable(EditorBrowsableState.Never), AutoFormatDisable]
		public int ResourcesPerPage { get { return base.ResourcesPerPage; } set { base.ResourcesPerPage = value; } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), EditorBrowsable(EditorBrowsableState.Never), AutoFormatDisable]
		public bool ShowMoreButtons { get { return base.ShowMoreButtons; } set { base.ShowMoreButtons = value; } }
		#endregion
		#region Create methods
		/// <summary>
		/// The inner view gets fresh AgendaViewProperties, which then back DayCount.
		/// </summary>
		protected internal override InnerSchedulerViewBase CreateInnerView() {
			return new InnerAgendaView(this, new AgendaViewProperties());
		}
		/// <summary>
		/// The factory helper decides which calculators, strategies and renderer the agenda view
		/// uses; see AgendaViewFactoryHelper.
		/// </summary>
		protected internal override ViewFactoryHelper CreateFactoryHelper() {
			return new AgendaViewFactoryHelper();
		}
		protected internal override ASPxSchedulerStylesBase CreateStyles() {
			return new AgendaViewStyles(Control);
		}
		protected internal override SchedulerTemplates CreateTemplates() {
			return new AgendaViewTemplates();
		}
		protected override AspLayoutContextBase CreateLayoutContext() {
			return new LegacyAgendaViewLayoutContext(this);
		}
		protected internal override AppointmentDisplayOptions CreateAppointmentDisplayOptionsCore() {
			return new ASPxAgendaViewAppointmentDisplayOptions();
		}
		#endregion
		#region Assign
		/// <summary>
		/// Base settings are copied first, so agenda values assigned afterwards take precedence. A
		/// source that is not an AgendaView contributes only the base settings, and this view's
		/// agenda settings stay as they were.
		/// </summary>
		public override void Assign(SchedulerViewBase source) {
			base.Assign(source);
			AgendaView view = source as AgendaView;
			if (view != null) {
				Styles.CopyFrom(view.Styles);
				DayCount = view.DayCount;
				DayHeaderOrientation = view.DayHeaderOrientation;
				AppointmentDisplayOptions.Assign(view.AppointmentDisplayOptions);
				AllowFixedDayHeaders = view.AllowFixedDayHeaders;
			}
		}
		#endregion
		#region ResetOptionsMethods
		protected internal virtual void ResetHeaderOrientation() {
			DayHeaderOrientation = DefaultHeaderOrientation;
		}
		protected internal virtual void ResetAllowFixedDayHeaders() {
			AllowFixedDayHeaders = DefaultAllowFixedDayHeaders;
		}
		/// <summary>
		/// Base initialization runs before the two local defaults are applied: header orientation
		/// becomes Auto and fixed day headers become true.
		/// </summary>
		protected internal override void Initialize() {
			base.Initialize();
			ResetHeaderOrientation();
			ResetAllowFixedDayHeaders();
		}
		/// <summary>
		/// Mirrors Initialize, so a reset view returns to the same starting values as a new one.
		/// </summary>
		protected internal override void Reset() {
			base.Reset();
			ResetHeaderOrientation();
			ResetAllowFixedDayHeaders();
		}
		#endregion
	}
}
