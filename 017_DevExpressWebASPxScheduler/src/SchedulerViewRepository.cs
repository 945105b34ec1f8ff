/*
 * Keeps the scheduler's built-in views in a repository keyed by SchedulerViewType and exposes each
 * one as a strongly typed property. CreateViews builds every view through its own overridable
 * factory method, passes the owning ASPxScheduler to each, and registers the result. Assign copies
 * settings from another repository view by view. The attributes on each property make the view
 * persist as a nested element in page markup, with its contents serialized.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Web.UI;
using DevExpress.Utils;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Drawing;
using DevExpress.XtraScheduler.Native;
using DevExpress.XtraScheduler.Reporting;
using DevExpress.XtraScheduler.Services;
using DevExpress.XtraScheduler.Services.Implementation;
using DevExpress.XtraScheduler.Design;
using DevExpress.Utils.Serializing;
using System.Web.UI.Design;
namespace DevExpress.Web.ASPxScheduler {
	/// <summary>
	/// Seven views are managed here: Day, WorkWeek, Week, Month, Timeline, FullWeek and Agenda.
	/// </summary>
	public class SchedulerViewRepository : SchedulerViewTypedRepositoryBase<SchedulerViewBase> {
		public SchedulerViewRepository() {
		}
		#region Properties
		/// <summary>
		/// The other view properties repeat this attribute set. InnerProperty persists the view as
		/// a child tag, and Content visibility serializes the view's members instead of swapping
		/// the object.
		/// </summary>
		[DevExpressWebASPxSchedulerLocalizedDescription("SchedulerViewRepositoryDayView")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[XtraSerializableProperty(XtraSerializationVisibility.Content, XtraSerializationFlags.UseAssign)]
		[NotifyParentProperty(true)]
		[Category("View")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public DayView DayView { get { return (DayView)this[SchedulerViewType.Day]; } }
		/// <summary>
		/// Each getter casts the indexer result to its concrete view type, so the entry under that
		/// key must be of that type.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[XtraSerializableProperty(XtraSerializationVisibility.Content, XtraSerializationFlags.UseAssign)]
		[DevExpressWebASPxSchedulerLocalizedDescription("SchedulerViewRepositoryWorkWeekView")]
		[Category("View")]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public WorkWeekView WorkWeekView { get { return (WorkWeekView)this[SchedulerViewType.WorkWeek]; } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[XtraSerializableProperty(XtraSerializationVisibility.Content, XtraSerializationFlags.UseAssign)]
		[DevExpressWebASPxSchedulerLocalizedDescription("SchedulerViewRepositoryWeekView")]
		[Category("View")]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public WeekView WeekView { get { return (WeekView)this[SchedulerViewType.Week]; } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[XtraSerializableProperty(XtraSerializationVisibility.Content, XtraSerializationFlags.UseAssign)]
		[DevExpressWebASPxSchedulerLocalizedDescription("SchedulerViewRepositoryMonthView")]
		[Category("View")]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public MonthView MonthView { get { return (MonthView)this[SchedulerViewType.Month]; } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[XtraSerializableProperty(XtraSerializationVisibility.Content, XtraSerializationFlags.UseAssign)]
		[DevExpressWebASPxSchedulerLocalizedDescription("SchedulerViewRepositoryTimelineView")]
		[Category("View")]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public TimelineView TimelineView { get { return (TimelineView)this[SchedulerViewType.Timeline]; } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[XtraSerializableProperty(XtraSerializationVisibility.Content, XtraSerializationFlags.UseAssign)]
		[DevExpressWebASPxSchedulerLocalizedDescription("SchedulerViewRepositoryFullWeekView")]
		[Category("View")]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public FullWeekView FullWeekView { get { return (FullWeekView)this[SchedulerViewType.FullWeek]; } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[XtraSerializableProperty(XtraSerializationVisibility.Content, XtraSerializationFlags.UseAssign)]
		[DevExpressWebASPxSchedulerLocalizedDescription("SchedulerViewRepositoryAgendaView")]
		[Category("View")]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public AgendaView AgendaView { get { return (AgendaView)this[SchedulerViewType.Agenda]; } }
		#endregion
		/// <summary>
		/// A null control yields a null scheduler, and every view is then constructed without an
		/// owner. A non-null Owner that is not an ASPxScheduler makes the explicit cast throw
		/// InvalidCastException.
		/// </summary>
		protected internal override void CreateViews(InnerSchedulerControl control) {
			ASPxScheduler scheduler = control == null ? null : (ASPxScheduler)control.Owner;
			// Registration runs Day, WorkWeek, FullWeek, Week, Month, Timeline, Agenda. This
			// differs from the order of the properties and of Assign.
			RegisterView(CreateDayViewByControl(scheduler));
			RegisterView(CreateWorkWeekViewByControl(scheduler));
			RegisterView(CreateFullWeekViewByControl(scheduler));
			RegisterView(CreateWeekViewByControl(scheduler));
			RegisterView(CreateMonthViewByControl(scheduler));
			RegisterView(CreateTimelineViewByControl(scheduler));
			RegisterView(CreateAgendaViewByControl(scheduler));
		}
		/// <summary>
		/// Each factory is virtual, so a derived repository can return a subclass of the view type.
		/// That keeps the typed property casts valid.
		/// </summary>
		protected virtual DayView CreateDayViewByControl(ASPxScheduler control) {
			return new DayView(control);
		}
		protected virtual WorkWeekView CreateWorkWeekViewByControl(ASPxScheduler control) {
			return new WorkWeekView(control);
		}
		protected virtual WeekView CreateWeekViewByControl(ASPxScheduler control) {
			return new WeekView(control);
		}
		protected virtual MonthView CreateMonthViewByControl(ASPxScheduler control) {
			return new MonthView(control);
		}
		protected virtual TimelineView CreateTimelineViewByControl(ASPxScheduler control) {
			return new TimelineView(control);
		}
		protected virtual FullWeekView CreateFullWeekViewByControl(ASPxScheduler control) {
			return new FullWeekView(control);
		}
		protected virtual AgendaView CreateAgendaViewByControl(ASPxScheduler control) {
			return new AgendaView(control);
		}
		/// <summary>
		/// The view objects held here stay in place, and each one is told to Assign from its
		/// counterpart in source.
		/// </summary>
		public virtual void Assign(SchedulerViewRepository source) {
			// A null source leaves every view unchanged.
			if (source == null)
				return;
			// Seven calls run in the same order as the properties are declared. A view added to
			// CreateViews needs a matching line here to be copied.
			DayView.Assign(source.DayView);
			WorkWeekView.Assign(source.WorkWeekView);
			WeekView.Assign(source.WeekView);
			MonthView.Assign(source.MonthView);
			TimelineView.Assign(source.TimelineView);
			FullWeekView.Assign(source.FullWeekView);
			AgendaView.Assign(source.AgendaView);
		}
	}
}
