/*
 * Keeps a shared undo/redo history of IUndoableCommand objects in two RoundStacks sized by
 * OPERATION_STACK_SIZE. DoCommand records a new command and clears the redo stack. Undo and Redo
 * move a command between the stacks, run it backward or forward, then ask listeners through
 * RequestDocumentToBeActivated to bring its Target forward. DoCommand, Undo, Redo, Clear and
 * RemoveUndoRedoCommands raise OperationStackChanged.
 */
using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.DalneTorsCommon.DataTypes;
using ch.AlraBex.Lantaria.Client.DalneTorsCommon.Interfaces;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Utils
{
    public class HistoryManager : IHistoryManager, IDisposable
    {
        #region contants
        private const int OPERATION_STACK_SIZE = 10;
        #endregion


        #region members
        RoundStack<IUndoableCommand> m_undoStack;
        RoundStack<IUndoableCommand> m_redoStack;
        #endregion

        #region events     
        public event EventHandler<HistoryOperationEventArgs> RequestDocumentToBeActivated;
        #endregion


        #region properties
        public static HistoryManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new HistoryManager();
                }
                return m_instance;
            }
        }
        #endregion

        public event EventHandler OperationStackChanged;

        public void DoCommand(IUndoableCommand cmd)
        {
            DoCommand(cmd, true);
        }

        public void DoCommand(IUndoableCommand cmd, bool hasExecution)
        {
            DoCommand(cmd, hasExecution, true);
        }

        /// <summary>
        /// The two shorter overloads default hasExecution and putInUndoStack to true. With
        /// hasExecution false the command is recorded but not executed, and with putInUndoStack
        /// false it is executed but cannot be undone. The redo stack is cleared in either case,
        /// since a new action ends the redo history.
        /// </summary>
        public void DoCommand(IUndoableCommand cmd, bool hasExecution, bool putInUndoStack)
        {
            if (putInUndoStack)
            {
                m_undoStack.Push(cmd);
            }

            m_redoStack.Clear();

            // The push happens before Execute. If Execute throws, the command is already on the
            // undo stack, redo is already cleared, and no OperationStackChanged is raised.
            if (hasExecution)
            {
                cmd.Execute();
            }

            OnOperationStackChange();
        }

        public void Clear()
        {
            m_undoStack.Clear();
            // ClearRedoStack raises a single OperationStackChanged that covers both stacks.
            ClearRedoStack();
        }

        public void ClearRedoStack()
        {
            m_redoStack.Clear();
            OnOperationStackChange();
        }

        public void Undo()
        {
            if (m_undoStack.Count > 0)
            {
                // The command moves to the redo stack before Undo runs, and the activation request
                // comes after the change event. An empty undo stack makes this a no-op.
                IUndoableCommand undoAbleCommand = m_undoStack.Pop();
                m_redoStack.Push(undoAbleCommand);
                undoAbleCommand.Undo();
                OnOperationStackChange();
                Activate(undoAbleCommand.Target);
            }
        }

        public void Redo()
        {
            if (m_redoStack.Count > 0)
            {
                var undoAbleCommand = m_redoStack.Pop();
                m_undoStack.Push(undoAbleCommand);
                undoAbleCommand.Execute();
                OnOperationStackChange();
                Activate(undoAbleCommand.Target);
            }
        }

        private static void Activate(object target)
        {
            NotifyDocumentToBeActivated(target);
        }

        private static void NotifyDocumentToBeActivated(Object target)
        {
            // The event is raised on the singleton with a null sender.
            if (Instance.RequestDocumentToBeActivated != null)
            {
                Instance.RequestDocumentToBeActivated(null, new HistoryOperationEventArgs(target));
            }
        }

        public bool CanUndo()
        {
            return m_undoStack.Count > 0;
        }

        public bool CanRedo()
        {
            return m_redoStack.Count > 0;
        }

        protected void OnOperationStackChange()
        {
            if (OperationStackChanged != null)
            {
                OperationStackChanged(this, new EventArgs());
            }
        }

        public void RemoveUndoRedoCommands(object target)
        {
            RemoveCommands(m_undoStack, target);
            RemoveCommands(m_redoStack, target);
            OnOperationStackChange();
        }

        private static void RemoveCommands(RoundStack<IUndoableCommand> stack, object target)
        {
            // Popping everything into a temporary stack reverses the order, and popping it back
            // reverses it again, so the survivors keep their order. With A, B, C (C on top) and B
            // matching, the stack ends as A, C. Target is compared by reference.
            var tempStack = new RoundStack<IUndoableCommand>(OPERATION_STACK_SIZE);

            while (stack.Count > 0)
            {
                var item = stack.Pop();
                // TerminateConnection is called on every command, including those that stay.
                item.TerminateConnection(target);
                if (item.Target != target)
                {
                    tempStack.Push(item);
                }
            }

            while (tempStack.Count > 0)
            {
                stack.Push(tempStack.Pop());
            }
        }

        private void Init()
        {
            m_undoStack = new RoundStack<IUndoableCommand>(OPERATION_STACK_SIZE);
            m_redoStack = new RoundStack<IUndoableCommand>(OPERATION_STACK_SIZE);
        }

        private HistoryManager()
        {
            Init();
        }

        /// <summary>
        /// Disposing replaces both stacks with empty ones without raising OperationStackChanged.
        /// The singleton stays in m_instance and remains usable.
        /// </summary>
        public void Dispose()
        {
            Init();
        }

        private static HistoryManager m_instance;
    }

    public class HistoryOperationEventArgs : EventArgs
    {
        private readonly object m_target;

        public HistoryOperationEventArgs(object target)
        {
            m_target = target;
        }

        public object Target
        {
            get
            {
                return m_target;
            }
        }
    }
}
