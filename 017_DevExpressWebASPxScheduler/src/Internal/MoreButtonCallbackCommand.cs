/*
 * Handles clicks on the scheduler's "more" button, which the client sends as a view start, an
 * interval and a resource id. The shared base class splits the parameter string and keeps start,
 * interval and resource for ExecuteCore. The MOREBTN command navigates with a
 * NavigateMoreButtonCommand subclass whose selection goes to the web control's active view. The
 * RAISEMOREBTN command only raises the MoreButtonClicked event with the same parsed values.
 */
using System;
using System.Web;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Native;
using DevExpress.XtraScheduler.iCalendar;
using DevExpress.Utils.WebToolTips;

namespace DevExpress.Web.ASPxScheduler.Internal {
	#region MoreButtonBaseCallbackCommand
	public abstract class MoreButtonBaseCallbackCommand : SchedulerCallbackCommand {
		DateTime targetViewStart = DateTime.MinValue;
		TimeInterval interval = TimeInterval.Empty;
		Resource resource = DevExpress.XtraScheduler.Internal.Implementations.ResourceBase.Empty;
		protected MoreButtonBaseCallbackCommand(ASPxScheduler control) : base(control) { }
		public DateTime TargetViewStart { get { return targetViewStart; } set { targetViewStart = value; } }
		public TimeInterval Interval { get { return interval; } set { interval = value; } }
		public Resource Resource { get { return resource; } }
		protected internal override void ParseParameters(string parameters) {
			try {
				// The expected order is view start, interval start, interval end and resource id,
				// read as values[0] through values[3].
				string[] values = parameters.Split(',', ',', ',');
				targetViewStart = SchedulerWebUtils.ToDateTime(values[0]);
				interval = SchedulerWebUtils.ToTimeInterval(values[1], values[2]);
				resource = Control.LookupResourceByIdString(values[3]);
			} catch {
				// Only the view start falls back to today: fields assigned before the failure keep
				// their parsed values, and the rest keep their defaults of an empty interval and
				// an empty resource.
				targetViewStart = DateTime.Today;
			}
		}
	}
	#endregion
	#region MoreButtonCallbackCommand
	public class MoreButtonCallbackCommand : MoreButtonBaseCallbackCommand {
		public MoreButtonCallbackCommand(ASPxScheduler control) : base(control) { }
		public override string Id { get { return "MOREBTN"; } }
		protected internal override void ExecuteCore() {
			DevExpress.XtraScheduler.Commands.NavigateMoreButtonCommand command = new ASPxNavigateMoreButtonCommand(Control, Interval, Resource, TargetViewStart);
			command.Execute();
		}
	}
	#region ASPxNavigateMoreButtonCommand
	public class ASPxNavigateMoreButtonCommand : DevExpress.XtraScheduler.Commands.NavigateMoreButtonCommand {
		ASPxScheduler control;
		public ASPxNavigateMoreButtonCommand(ASPxScheduler control, TimeInterval interval, Resource resource, DateTime targetViewStart)
			: base(control.InnerControl, interval, resource, targetViewStart) {
			this.control = control;
		}
		protected internal ASPxScheduler SchedulerControl { get { return control; } }
		protected override void SetSelection() {
			// Sets the selection on the ASPxScheduler's active view, using the Interval and
			// Resource the base command exposes.
			SchedulerControl.ActiveView.SetSelection(Interval, Resource);
		}
	}
	#endregion
	#endregion
	#region RaiseMoreButtonClickedEventCallbackCommand
	public class RaiseMoreButtonClickedEventCallbackCommand : MoreButtonBaseCallbackCommand {
		public RaiseMoreButtonClickedEventCallbackCommand(ASPxScheduler control) : base(control) { }
		public override string Id { get { return "RAISEMOREBTN"; } }
		protected internal override void ExecuteCore() {
			// Nothing is navigated here; event handlers receive the parsed values and decide what
			// to do.
			MoreButtonClickedEventArgs e = new MoreButtonClickedEventArgs(TargetViewStart, Interval, Resource);
			Control.InnerControl.RaiseMoreButtonClicked(Control, e);
		}
	}
	#endregion
}
