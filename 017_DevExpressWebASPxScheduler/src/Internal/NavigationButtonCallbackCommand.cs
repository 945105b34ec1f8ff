/*
 * Selects a time interval and resource on the active view in response to a navigation-button
 * callback. It then also selects the appointment whose interval FindAppointmentExact matches, if
 * there is one. The parameters are interval start, interval end and a resource id string. On a
 * parse failure the interval is empty and the resource id is the string "null".
 */
using System;
using System.Web;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Native;
using DevExpress.XtraScheduler.iCalendar;
using DevExpress.Utils.WebToolTips;

namespace DevExpress.Web.ASPxScheduler.Internal {
	public class NavigationButtonCallbackCommand : SchedulerCallbackCommand {
		TimeInterval interval = TimeInterval.Empty;
		/// <summary>
		/// "null" is a literal string, not a null reference; it is passed to
		/// LookupResourceByIdString unchanged.
		/// </summary>
		string resourceId = "null";
		public NavigationButtonCallbackCommand(ASPxScheduler control) : base(control) { }
		public override string Id { get { return "NVBTN"; } }
		public TimeInterval Interval { get { return interval; } }
		public object ResourceId { get { return resourceId; } }
		protected internal override void ParseParameters(string parameters) {
			try {
				string[] values = parameters.Split(',');
				interval = SchedulerWebUtils.ToTimeInterval(values[0], values[1]);
				// Both Start and End are converted to client time.
				interval = new TimeInterval(Control.InnerControl.TimeZoneHelper.ToClientTime(interval.Start), Control.InnerControl.TimeZoneHelper.ToClientTime(interval.End));
				resourceId = values[2];
			} catch {
				interval = TimeInterval.Empty;
				resourceId = "null";
			}
		}
		protected internal override void ExecuteCore() {
			// The finally block makes EndUpdate run even if SetSelectionCore throws, so every
			// BeginUpdate is matched by an EndUpdate.
			Control.InnerControl.BeginUpdate();
			Resource resource = Control.LookupResourceByIdString(resourceId);
			try {
				Control.ActiveView.SetSelectionCore(Interval, resource);
			} finally {
				Control.InnerControl.EndUpdate();
			}
			// Runs after EndUpdate, outside the update block.
			SelectAppointmentByInterval(interval, resource);
		}
		protected internal virtual void SelectAppointmentByInterval(TimeInterval interval, Resource resource) {
			SchedulerViewBase view = Control.ActiveView;
			Appointment apt = view.LayoutContext.GetAllAppointments().FindAppointmentExact(interval);
			// If no appointment matches, only the interval selection from ExecuteCore stays in
			// effect.
			if (apt != null)
				view.SelectAppointment(apt, resource);
		}
	}
}
