/*
 * Holds the ASPxScheduler's list of callback commands and finds the one that should handle a
 * request. The list is built on the first read of Commands and cached, so later lookups through
 * this manager return the same instances, each still holding state from its last parse. Lookup
 * compares ids ignoring case and uses the request's view-model marker to choose between dialog and
 * non-dialog commands. Several factory methods are virtual, so subclasses can supply their own
 * command types.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using DevExpress.XtraScheduler.Native;
using DevExpress.Utils;
using DevExpress.Utils.Commands;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Commands;
using System.Linq;
using DevExpress.Utils.WebToolTips;
using DevExpress.Web.ASPxScheduler.Commands;
using DevExpress.Web.ASPxScheduler.Commands.Dialogs;
using DevExpress.Web.ASPxScheduler.Forms.View;
using DevExpress.Web.ASPxScheduler.Internal;
using DevExpress.Web.ASPxScheduler.Rendering;
using DevExpress.XtraScheduler.Native.Formatting;
namespace DevExpress.Web.ASPxScheduler.Internal {
	public class SchedulerCallbackCommandManager {
		/// <summary>
		/// IsCustomCommand compares this with ==, so unlike the command lookup it is
		/// case-sensitive.
		/// </summary>
		const string CustomCommandId = "CUSTOMCALLBACK";
		ASPxScheduler control;
		SchedulerCallbackCommandCollection commands;
		public SchedulerCallbackCommandManager(ASPxScheduler control) {
			if (control == null)
				Exceptions.ThrowArgumentNullException("control");
			this.control = control;
		}
		protected internal ASPxScheduler Control { get { return control; } }
		protected internal SchedulerCallbackCommandCollection Commands {
			get {
				// Built on the first read; every later read returns the same collection and the
				// same command objects.
				if (commands == null)
					commands = CreateCallbackCommands();
				return commands;
			}
		}
		public bool IsCommandEnabled(string callbackCommandId) {
			// The parameters are empty, so IsViewModelDialogCommand is false and only a non-dialog
			// command with this id can be found.
			CallbackCommandInfo info = new CallbackCommandInfo(callbackCommandId, string.Empty);
			SchedulerCallbackCommand command = GetCallbackCommand(info);
			if (command != null) {
				DefaultCommandUIState state = new DefaultCommandUIState();
				command.UpdateUIState(state);
				// UpdateUIState may change the state; the base implementation leaves it at
				// DefaultCommandUIState's defaults.
				return state.Enabled;
			} else {
				// An id with no matching command reports disabled.
				return false;
			}
		}
		public SchedulerCallbackCommand GetCallbackCommand(CallbackCommandInfo commandInfo) {
			return LookupCallbackCommand(Commands, commandInfo);
		}
		protected internal virtual SchedulerCallbackCommand LookupCallbackCommand(SchedulerCallbackCommandCollection commands, CallbackCommandInfo commandInfo) {
			// Returns the first match in list order, or null when nothing matches.
			return commands.FirstOrDefault(command => {
				// Counts as a dialog command if it derives from DialogCommandBase, or from
				// ReminderCloseDialogCommand, which is tested separately.
				bool commandIsDialogCommand = typeof(DialogCommandBase).IsAssignableFrom(command.GetType()) 
					|| typeof(ReminderCloseDialogCommand).IsAssignableFrom(command.GetType());
				if (String.Compare(commandInfo.Id, command.Id, true) == 0)
					return commandInfo.IsViewModelDialogCommand ? commandIsDialogCommand : !commandIsDialogCommand;
				return false; 
			});
		}
		protected internal virtual SchedulerCallbackCommand LookupViewModelDialogCommand(SchedulerCallbackCommandCollection commands, CallbackCommandInfo commandInfo) {
			// Unlike LookupCallbackCommand, ignores the dialog distinction and returns the first
			// command whose id matches, ignoring case.
			return commands.FirstOrDefault(command => String.Compare(commandInfo.Id, command.Id, true) == 0);
		}
		protected internal virtual SchedulerCallbackCommandCollection CreateCallbackCommands() {
			SchedulerCallbackCommandCollection commands = new SchedulerCallbackCommandCollection();
			// The editable commands go first, so when more than one command would match,
			// FirstOrDefault returns one of these.
			commands.AddRange(CreateEditableCallbackCommands());
			commands.Add(new QuickDialogsCallbackCommand(Control));
			commands.Add(new SwitchViewCallbackCommand(Control));
			commands.Add(new SwitchGroupTypeCallbackCommand(Control));
			commands.Add(new NavigationButtonCallbackCommand(Control));
			commands.Add(new MenuViewCallbackCommand(Control));
			commands.Add(CreateMenuAppointmentCallbackCommand());
			commands.Add(new ShowAppointmentFormByClientIdCallbackCommand(Control));
			commands.Add(new ShowAppointmentFormByServerIdCallbackCommand(Control));
			commands.Add(new AppointmentDataCallbackCommand(Control));
			commands.Add(new AppointmentDataExCallbackCommand(Control));
			commands.Add(new GotoDateCallbackCommand(Control));
			commands.Add(new GotoTodayCallbackCommand(Control));
			commands.Add(new NewAppointmentViaInplaceEditor(Control));
			commands.Add(new NavigateBackwardCallbackCommand(Control));
			commands.Add(new NavigateForwardCallbackCommand(Control));
			commands.Add(new MoreButtonCallbackCommand(Control));
			commands.Add(new RaiseMoreButtonClickedEventCallbackCommand(Control));
			commands.Add(new ChangeTimeZoneCallbackCommand(Control));
			commands.Add(new AppointmentInplaceEditorShowCallbackCommand(Control));
			commands.Add(CreateAppointmentInplaceEditorEditFormCallbackCommand());
			commands.Add(new NavigateResourceFirstCallbackCommand(Control));
			commands.Add(new NavigateResourcePrevPageCallbackCommand(Control));
			commands.Add(new NavigateResourcePrevCallbackCommand(Control));
			commands.Add(new NavigateResourceNextCallbackCommand(Control));
			commands.Add(new NavigateResourceNextPageCallbackCommand(Control));
			commands.Add(new NavigateResourceLastCallbackCommand(Control));
			commands.Add(new IncrementVisibleResourceCountCallbackCommand(Control));
			commands.Add(new DecrementVisibleResourceCountCallbackCommand(Control));
			commands.Add(new NavigateSpecificResourceCallbackCommand(Control));
			// control and Control read the same field, so these commands get the same scheduler as
			// the rest.
			commands.Add(new RefreshCallbackCommand(control));
			commands.Add(new OffsetVisibleIntervalsCallbackCommand(control));
			commands.Add(new SetVisibleDaysCallbackCommand(control));
			commands.Add(new ProcessRemindersCallbackCommand(control));
			commands.Add(new AppointmentCancelCallbackCommand(Control));
			commands.Add(CreateGotoDateFormCallbackCommand());
			commands.Add(new GotoDateCancelCallbackCommand(Control));
			commands.Add(CreateRecurrentAppointmentEditCallbackCommand());
			commands.Add(new RecurrentAppointmentEditCancelCallbackCommand(Control));

			// Order does not choose between dialog and non-dialog commands; the type test in
			// LookupCallbackCommand does.
			commands.Add(new AppointmentCancelDialogCommand(Control));
			commands.Add(new GotoDateDialogCommand(Control));
			commands.Add(new GotoDateCancelDialogCommand(Control));
			commands.Add(new RecurrentAppointmentEditActionDialogCommand(Control));
			commands.Add(new RecurrentAppointmentEditCancelDialogCommand(Control));
			return commands;
		}
		protected virtual GotoDateFormCallbackCommand CreateGotoDateFormCallbackCommand() {
			return new GotoDateFormCallbackCommand(Control);
		}
		protected virtual RecurrentAppointmentEditCallbackCommand CreateRecurrentAppointmentEditCallbackCommand() {
			return new RecurrentAppointmentEditCallbackCommand(Control);
		}
		protected virtual MenuAppointmentCallbackCommand CreateMenuAppointmentCallbackCommand() {
			return new MenuAppointmentCallbackCommand(Control);
		}
		protected virtual AppointmentInplaceEditorEditFormCallbackCommand CreateAppointmentInplaceEditorEditFormCallbackCommand() {
			return new AppointmentInplaceEditorEditFormCallbackCommand(Control);
		}
		protected virtual SchedulerCallbackCommandCollection CreateEditableCallbackCommands() {
			return new SchedulerCallbackCommandCollection() {
				new AppointmentInplaceEditorSaveCallbackCommand(Control), 
				new AppointmentsChangeCommand(Control),
				new ChangeAppointmentsLabelCallbackCommand(Control),
				new ChangeAppointmentsStatusCallbackCommand(Control),
				new RestoreAppointmentOccurrenceCallbackCommand(Control),
				new DeleteAppointmentsCallbackCommand(Control),
				new AppointmentClientSideInsertCallbackCommand(control),
				new AppointmentClientSideUpdateCallbackCommand(control),
				new AppointmentClientSideDeleteCallbackCommand(control),
				new AppointmentFormSaveCallbackCommand(Control),
				new AppointmentDeleteCallbackCommand(Control),
				new RecurrentAppointmentDeleteCancelCallbackCommand(Control),
				new RecurrentAppointmentDeleteCallbackCommand(Control),
				new SnoozeReminderCallbackCommand(Control),
				new DismissReminderCallbackCommand(Control),
				new DismissAllRemindersCallbackCommand(Control),
				new CloseRemindersFormCallbackCommand(control),

				new AppointmentSaveDialogCommand(Control),
				new AppointmentDeleteDialogCommand(Control),
				new RecurrentAppointmentDeleteCancelDialogCommand(Control),
				new RecurrentAppointmentDeleteActionDialogCommand(Control),
				new ReminderSnoozeDialogCommand(Control),
				new ReminderDismissDialogCommand(Control),
				new ReminderDismissAllDialogCommand(Control),
				new ReminderCloseDialogCommand(Control)
			};
		}
		public bool IsCustomCommand(CallbackCommandInfo commandInfo) {
			// An exact, case-sensitive match, so "customcallback" is not treated as the custom
			// command.
			return commandInfo.Id == CustomCommandId;
		}
		protected void PerformParseParametersForEditableCommand(CallbackCommandInfo commandInfo, SchedulerCallbackCommand command) {
			// Only an AppointmentSaveCallbackCommand has its parameters parsed here; for any other
			// command nothing happens.
			AppointmentSaveCallbackCommand appointmentSaveCommand = command as AppointmentSaveCallbackCommand;
			if (appointmentSaveCommand != null)
				appointmentSaveCommand.ParseParameters(commandInfo.Parameters);
		}
	}
}
