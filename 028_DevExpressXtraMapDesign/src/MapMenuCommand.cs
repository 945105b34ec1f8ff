/*
 * Lets several commands share one CommandID on a menu command service: a newer command replaces
 * the registered one, and the displaced ones stay in a stack kept per service and ID, newest
 * first. Invoke passes the call down the stack unless the handler calls Handled, and Dispose puts
 * the next command back in place.
 */
using System;
using System.Collections;
using System.ComponentModel.Design;
namespace DevExpress.XtraMap.Design {
	class MapMenuCommand : MenuCommand, IDisposable {
		IMenuCommandService service;
		EventHandler handler;
		bool handled;
		static Hashtable chartCommandsStacks = new Hashtable();
		public MapMenuCommand(IMenuCommandService service, CommandID commandID, EventHandler handler)
			: base(handler, commandID) {
			this.service = service;
			this.handler = handler;
			MenuCommand existedCommand = service.FindCommand(commandID);
			// When no command is registered under this ID yet, nothing is registered or stacked.
			if (existedCommand == null)
				return;
			int key = service.GetHashCode();
			Hashtable commandTable = (Hashtable)chartCommandsStacks[key];
			if (commandTable == null) {
				commandTable = new Hashtable();
				chartCommandsStacks[key] = commandTable;
			}
			ArrayList commandStack = (ArrayList)commandTable[commandID];
			if (commandStack == null) {
				commandStack = new ArrayList();
				commandTable[commandID] = commandStack;
			}
			// The first override also stacks the original command: original O and then A gives [A,
			// O], and a later B gives [B, A, O].
			if (commandStack.Count == 0)
				commandStack.Insert(0, existedCommand);
			commandStack.Insert(0, this);
			service.RemoveCommand(existedCommand);
			service.AddCommand(this);
		}
		public void Handled() {
			handled = true;
		}
		public void Dispose() {
			IMenuCommandService service = this.service;
			if (service == null)
				return;
			Hashtable commandTable = (Hashtable)chartCommandsStacks[service.GetHashCode()];
			if (commandTable == null)
				return;
			ArrayList commandStack = (ArrayList)commandTable[CommandID];
			if (commandStack == null || !commandStack.Contains(this))
				return;
			// Only the top command is registered with the service; disposing B re-registers A and
			// leaves [A, O], and then disposing A re-registers O and clears the stack.
			if (commandStack[0] == this) {
				service.RemoveCommand(this);
				if (commandStack.Count > 1) {
					service.AddCommand((MenuCommand)commandStack[1]);
					if (commandStack.Count == 2) {
						commandStack.Clear();
						return;
					}
				}
			}
			commandStack.Remove(this);
		}
		public override void Invoke() {
			handled = false;
			base.Invoke();
			IMenuCommandService service = this.service;
			if (handled || service == null)
				return;
			Hashtable commandTable = (Hashtable)chartCommandsStacks[service.GetHashCode()];
			if (commandTable == null)
				return;
			ArrayList commandStack = (ArrayList)commandTable[CommandID];
			if (commandStack == null)
				return;
			int index = commandStack.IndexOf(this);
			// The bottom command never forwards the call.
			if (index >= 0 && index < commandStack.Count - 1)
				((MenuCommand)commandStack[index + 1]).Invoke();
		}
	}
}
