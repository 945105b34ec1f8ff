/*
 * Turns an appointment context-menu click sent from the client into a scheduler command and runs
 * it. The base class parses the callback parameter into a menu item name and optional parameter,
 * then maps the name onto SchedulerMenuItemId. On any parse failure it keeps the id at -1, so
 * ExecuteCore does nothing. The derived class picks a command for each menu item. Label and status
 * items also read an integer index from the parameter and fetch the matching label or status from
 * storage. A command runs only when it is non-null and its CanExecute returns true.
 */
using System;
using System.Web;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Native;
using DevExpress.XtraScheduler.iCalendar;
using DevExpress.Utils.WebToolTips;
using DevExpress.Web.ASPxScheduler.Commands;
using ChangeAppointmentLabelCommand = DevExpress.Web.ASPxScheduler.Commands.ChangeAppointmentLabelCommand;
using ChangeAppointmentStatusCommand = DevExpress.Web.ASPxScheduler.Commands.ChangeAppointmentStatusCommand;
using DevExpress.XtraScheduler.Commands;

namespace DevExpress.Web.ASPxScheduler.Internal {
	#region SchedulerMenuCallbackCommand
	public abstract class SchedulerMenuCallbackCommand : SchedulerCallbackCommand {
		/// <summary>
		/// -1 means no valid item: ExecuteCore compares against it and returns before looking
		/// anything up.
		/// </summary>
		SchedulerMenuItemId menuItemId = (SchedulerMenuItemId)(-1);
		ASPxMenuItemInfo info;
		protected SchedulerMenuCallbackCommand(ASPxScheduler control) : base(control) { }
		protected internal SchedulerMenuItemId MenuItemId { get { return menuItemId; } }
		protected internal ASPxMenuItemInfo Info { get { return info; } }
		internal InnerSchedulerControl InnerControl { get { return Control.InnerControl; } }
		protected internal override void ParseParameters(string parameters) {
			try {
				info = ASPxMenuItemHelper.ParseMenuItemName(parameters);
				menuItemId = (SchedulerMenuItemId)Enum.Parse(typeof(SchedulerMenuItemId), info.Name);
			}
			catch {
				// Any failure resets to the sentinel, whether the item name fails to split or
				// Enum.Parse rejects an unknown name; if only Enum.Parse threw, info still holds
				// the parsed name and parameters.
				menuItemId = (SchedulerMenuItemId)(-1);
			}
		}
		protected internal override void ExecuteCore() {
			if(menuItemId == (SchedulerMenuItemId)(-1))
				return;
			// A subclass returns null for items it does not handle, and that null is skipped
			// silently, as is a command whose CanExecute is false.
			SchedulerCommand command = LookupCommandByMenuItemId(menuItemId, info);
			if (command != null && command.CanExecute())
				command.Execute();
		}
		protected internal abstract SchedulerCommand LookupCommandByMenuItemId(SchedulerMenuItemId id, ASPxMenuItemInfo info);
	}
	#endregion
	#region MenuAppointmentCallbackCommand
	public class MenuAppointmentCallbackCommand : SchedulerMenuCallbackCommand {
		public MenuAppointmentCallbackCommand(ASPxScheduler control) : base(control) { }
		/// <summary>
		/// The command manager matches a request's id against this value, ignoring case.
		/// </summary>
		public override string Id { get { return "MNUAPT"; } }
		public override bool RequiresControlHierarchy { get { return true; } }
		protected internal override SchedulerCommand LookupCommandByMenuItemId(SchedulerMenuItemId id, ASPxMenuItemInfo info) {
			switch (id) {
				case SchedulerMenuItemId.OpenAppointment:
					return new WebEditAppointmentCommand(Control);
				case SchedulerMenuItemId.EditSeries:
					return new EditRecurrencePatternCommand(InnerControl);
				case SchedulerMenuItemId.RestoreOccurrence:
					return CreateRestoreOccurrenceCommand();
				case SchedulerMenuItemId.LabelSubMenu:
					return CreateChangeAppointmentLabelCommand(info);
				case SchedulerMenuItemId.StatusSubMenu:
					return CreateChangeAppointmentStatusCommand(info);
				case SchedulerMenuItemId.DeleteAppointment:
					return CreateWebDeleteAppointmentsCommand();
			}
			// Any menu item not listed above yields null, so ExecuteCore runs nothing.
			return null;
		}
		protected internal virtual SchedulerCommand CreateChangeAppointmentLabelCommand(ASPxMenuItemInfo info) {
			// -1 comes back when the parameter cannot be converted, and any negative value stops
			// command creation here.
			int parameterValue = LookupIntegerParameter(info);
			if (parameterValue < 0) 
				return null;
			// The index is used twice, as the position for GetByIndex and as the label id object;
			// for example, parameter "3" gives the label at index 3 with id 3.
			return CreateInstanceChangeAppointmentLabelCommand(Control, Control.Storage.Appointments.Labels.GetByIndex(parameterValue), parameterValue);
		}
		protected internal virtual SchedulerCommand CreateChangeAppointmentStatusCommand(ASPxMenuItemInfo info) {
			int parameterValue = LookupIntegerParameter(info);
			if (parameterValue < 0)
				return null;
			return CreateInstanseChangeAppointmentStatusCommand(Control, Control.Storage.Appointments.Statuses.GetByIndex(parameterValue), parameterValue);
		}
		/// <summary>
		/// Converts info.Parameters to an int: "2" gives 2, while "abc" makes Convert throw inside
		/// and -1 is returned, which callers treat as invalid.
		/// </summary>
		protected internal virtual int LookupIntegerParameter(ASPxMenuItemInfo info) {
			try {
				return Convert.ToInt32(info.Parameters);
			}
			catch {
				return -1;
			}
		}
		protected virtual SchedulerCommand CreateRestoreOccurrenceCommand() {
			return new RestoreOccurrenceCommand(Control.InnerControl);
		}
		protected virtual SchedulerCommand CreateWebDeleteAppointmentsCommand() {
			return new WebDeleteAppointmentsCommand(Control);
		}
		protected virtual SchedulerCommand CreateInstanceChangeAppointmentLabelCommand(ISchedulerCommandTarget target, AppointmentLabel label, object labelId) {
			// The target is cast to ASPxScheduler, so only that control type can be passed; any
			// other ISchedulerCommandTarget causes an InvalidCastException.
			return new ChangeAppointmentLabelCommand((ASPxScheduler)target, label, labelId);
		}
		protected virtual SchedulerCommand CreateInstanseChangeAppointmentStatusCommand(ISchedulerCommandTarget target, AppointmentStatus status, object statusId) {
			return new ChangeAppointmentStatusCommand((ASPxScheduler)target, status, statusId);
		}
	}
	#endregion
}
