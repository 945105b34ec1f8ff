/*
 * Undo and redo history of IUndoableCommand objects, with a change event for the operation stack
 * and removal of the commands tied to a target.
 */
using System;
namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Interfaces
{
	public interface IHistoryManager : IDisposable
	{
		bool CanRedo();
		bool CanUndo();
		void Clear();
		void DoCommand(IUndoableCommand cmd);
		void DoCommand(IUndoableCommand cmd, bool hasExecution);
		void RemoveUndoRedoCommands(object target);
		event EventHandler OperationStackChanged;
		void Redo();
		void Undo();
	}
}
