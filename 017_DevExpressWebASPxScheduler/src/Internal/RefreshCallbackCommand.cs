/*
 * Tells the scheduler to refresh after a client-side change. The parameter is an integer bit mask:
 * 1 means the visible interval changed and 2 means the active view changed, and each set bit
 * applies the matching notification. The resource-interval notification is applied on every call.
 */
using System;
using System.Web;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Native;
using DevExpress.XtraScheduler.iCalendar;
using DevExpress.Utils.WebToolTips;

namespace DevExpress.Web.ASPxScheduler.Internal { 
	#region RefreshCallbackCommand
	public class RefreshCallbackCommand : SchedulerCallbackCommand {
		#region ASPxClientSchedulerRefreshAction
		/// <summary>
		/// Values combine bitwise; for example, 3 means both the interval and the view changed.
		/// </summary>
		[Flags]
		enum ASPxClientSchedulerRefreshAction {
			None = 0,
			VisibleIntervalChanged = 1,
			ActiveViewChanged = 2
		}
		#endregion
		/// <summary>
		/// Starts as None (0). Empty parameters return before this field is assigned, so it keeps
		/// whatever value this instance already held.
		/// </summary>
		ASPxClientSchedulerRefreshAction refreshAction;
		public RefreshCallbackCommand(ASPxScheduler control) : base(control) { }
		public override string Id { get { return "REFRESH"; } }
		ASPxClientSchedulerRefreshAction RefreshAction { get { return refreshAction; } }
		protected internal override void ExecuteCore() {
			if ((RefreshAction & ASPxClientSchedulerRefreshAction.VisibleIntervalChanged) != 0)
				Control.ApplyChanges(ASPxSchedulerChangeAction.NotifyVisibleIntervalsChanged);
			if ((RefreshAction & ASPxClientSchedulerRefreshAction.ActiveViewChanged) != 0)
				Control.ApplyChanges(ASPxSchedulerChangeAction.NotifyActiveViewChanged);
			Control.ApplyChanges(ASPxSchedulerChangeAction.NotifyResourceIntervalChanged);
		}
		protected internal override void ParseParameters(string parameters) {
			if (string.IsNullOrEmpty(parameters))
				return;
			refreshAction = ParseRefreshAction(parameters);
		}
		ASPxClientSchedulerRefreshAction ParseRefreshAction(string stringValue) {
			ASPxClientSchedulerRefreshAction action = ASPxClientSchedulerRefreshAction.None;
			int intValue = 0;
			bool suceeded = Int32.TryParse(stringValue, out intValue);
			if (!suceeded)
				return action;
			// Any integer is cast without a range check, and only bits 1 and 2 are tested later;
			// for example, 7 acts like 3 and 4 acts like 0.
			action = (ASPxClientSchedulerRefreshAction)intValue;
			return action;
		}
	}
	#endregion
}
