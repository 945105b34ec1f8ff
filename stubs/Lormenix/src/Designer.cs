// Stand-in for the form designer component: keeps the designer's done and undone actions and steps back and forth
// through them
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Lormenix.FormDesigner
{
	public class Designer : Component
	{
		private readonly Stack<KeyValuePair<Action, Action>> m_undoActions = new Stack<KeyValuePair<Action, Action>>();

		private readonly Stack<KeyValuePair<Action, Action>> m_redoActions = new Stack<KeyValuePair<Action, Action>>();

		public void Undo()
		{
			if (m_undoActions.Count == 0)
			{
				return;
			}
			KeyValuePair<Action, Action> action = m_undoActions.Pop();
			action.Value();
			m_redoActions.Push(action);
		}

		public void Redo()
		{
			if (m_redoActions.Count == 0)
			{
				return;
			}
			KeyValuePair<Action, Action> action = m_redoActions.Pop();
			action.Key();
			m_undoActions.Push(action);
		}
	}
}
