/*
 * Two callback commands change how the scheduler is shown, based on a client request: SAVT sets
 * the active view type and SVGT sets the grouping type. Each one parses its parameter as an enum
 * member name. When parsing fails it falls back to the control's current value, so ExecuteCore
 * assigns back the setting already in place.
 */
using System;
using System.Web;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Native;
using DevExpress.XtraScheduler.iCalendar;
using DevExpress.Utils.WebToolTips;
using DevExpress.Web.ASPxScheduler.Forms;

namespace DevExpress.Web.ASPxScheduler.Internal {
	public class SwitchViewCallbackCommand : SchedulerCallbackCommand {
		SchedulerViewType type;
		public SwitchViewCallbackCommand(ASPxScheduler control) : base(control) { }
		public override string Id { get { return "SAVT"; } }
		internal SchedulerViewType Type { get { return type; } }
		protected internal override void ParseParameters(string parameters) {
			try {
				// Enum.Parse here is case-sensitive and also accepts numeric strings, so "1" maps
				// to the value 1 even if no member defines it.
				type = (SchedulerViewType)Enum.Parse(typeof(SchedulerViewType), parameters);
			}
			catch {
				// Null, empty or unknown names end up here, and the active view type keeps its
				// current value.
				type = Control.ActiveViewType;
			}
		}
		protected internal override void ExecuteCore() {
			Control.ActiveViewType = type;
		}
	}
	public class SwitchGroupTypeCallbackCommand : SchedulerCallbackCommand {
		SchedulerGroupType type;
		public SwitchGroupTypeCallbackCommand(ASPxScheduler control) : base(control) { }
		public override string Id { get { return "SVGT"; } }
		internal SchedulerGroupType Type { get { return type; } }
		protected internal override void ParseParameters(string parameters) {
			try {
				type = (SchedulerGroupType)Enum.Parse(typeof(SchedulerGroupType), parameters);
			}
			catch {
				// Same fallback as for the view type: a bad parameter keeps the current grouping.
				type = Control.GroupType;
			}
		}
		protected internal override void ExecuteCore() {
			Control.GroupType = type;
		}
	}
}
