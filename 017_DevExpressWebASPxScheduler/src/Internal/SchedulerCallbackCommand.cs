/*
 * Defines the common shape of server commands that the scheduler runs for client callbacks, plus
 * the id and parameter pair that identifies one request. A command is built with its ASPxScheduler
 * and gets its parameters through Initialize or Execute(string). Execute then calls ExecuteCore
 * only when CanContinueExecute allows it, and calls FinalizeExecute either way.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using DevExpress.Utils.Commands;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Native;

namespace DevExpress.Web.ASPxScheduler.Internal {
	#region CallbackCommandInfo
	public class CallbackCommandInfo {
		string id;
		string parameters;
		public CallbackCommandInfo(string commandId, string commandParameters) {
			// A null or empty id is rejected at once, while parameters may be null or empty.
			if (String.IsNullOrEmpty(commandId))
				Exceptions.ThrowArgumentException("commandId", commandId);
			this.id = commandId;
			this.parameters = commandParameters;
		}
		public string Id { get { return id; } }
		public string Parameters { get { return parameters; } }
		public bool IsViewModelDialogCommand {
			// Parameters that contain "dxsVM" mark the request for dialog command types; the
			// manager uses this flag to choose among commands with the same id.
			get { return !string.IsNullOrEmpty(Parameters) && Parameters.Contains("dxsVM"); }
	   }
	}
	#endregion
	#region SchedulerCallbackCommand
	public abstract class SchedulerCallbackCommand {
		readonly ASPxScheduler control;
		public abstract string Id { get; }
		protected SchedulerCallbackCommand(ASPxScheduler control) {
			if (control == null)
				Exceptions.ThrowArgumentNullException("control");
			this.control = control;
		}
		protected internal ASPxScheduler Control { get { return control; } }
		public virtual bool RequiresControlHierarchy { get { return false; } }
		public virtual void Execute() {
			if (CanContinueExecute())
				ExecuteCore();
			// Runs even when CanContinueExecute returned false, but is skipped if ExecuteCore
			// throws.
			FinalizeExecute();
		}
		public virtual void Execute(string parameters) {
			// Parsing must come first, because ExecuteCore reads the fields that ParseParameters
			// sets.
			Initialize(parameters);
			Execute();
		}
		public void Initialize(string parameters) {
			ParseParameters(parameters);
		}
		protected internal virtual bool CanContinueExecute() {
			return true;
		}
		protected internal virtual bool CanExecute() {
			return true;
		}
		protected internal abstract void ParseParameters(string parameters);
		protected internal abstract void ExecuteCore();
		protected internal virtual void FinalizeExecute() {
		}
		protected internal virtual void UpdateUIState(ICommandUIState state) {
		}
		protected internal virtual void ParseCheckSumsParameters(string parameters) {
		}
	}
	#endregion
	public class SchedulerCallbackCommandCollection : List<SchedulerCallbackCommand> {
	}
}
