/*
 * Singleton undo/redo history kept in two stacks of revertable actions plus a stack of open
 * transactions. While a transaction is open, registered actions go into the innermost one. A
 * transaction that finishes successfully is registered as a single action, and a failed one is
 * reverted. Outside transactions, a fresh action clears the redo stack. Undo and Redo pop an
 * action and call Revert. The popped action itself is not pushed anywhere. The opposite stack is
 * filled only by actions registered while Revert runs, which the flags route there. Nothing is
 * recorded while IsTracking is false.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.UndoRedo
{
    public class UndoRedoManager
    {
        public static UndoRedoManager Instance { get; } = new UndoRedoManager();

        /// <summary>
        /// While set, actions registered during a Revert go to the redo stack instead of the undo
        /// stack.
        /// </summary>
        private bool _isUndoing;
        /// <summary>
        /// While set, actions registered during a Revert go back onto the undo stack without
        /// clearing redo.
        /// </summary>
        private bool _isRedoing;
        
        /// <summary>
        /// While set, actions registered during the revert of a failed transaction are dropped
        /// entirely.
        /// </summary>
        private bool _isCancellingTransaction;

        public event Action<UndoRedoManager, RevertableAction> NewActionDone;
        public event Action<UndoRedoManager, RevertableAction> ActionRedone;
        public event Action<UndoRedoManager, RevertableAction> ActionUndone;
        public event Action<UndoRedoManager> ActionsCleared;

        private readonly Stack<RevertableAction> _undoableActions = new Stack<RevertableAction>();
        private readonly Stack<RevertableAction> _redoableActions = new Stack<RevertableAction>();

        private readonly Stack<Transaction> _transactionStack = new Stack<Transaction>();

        public IEnumerable<IAction> ActionsToUndo => _undoableActions.ToList();
        public IEnumerable<IAction> ActionsToRedo => _redoableActions.ToList();

        public bool IsTracking { get; set; }

        public bool CanUndo => _undoableActions.Any();
        public bool CanRedo => _redoableActions.Any();

        private UndoRedoManager()
        {
        }

        /// <summary>
        /// The transaction gets FinalizeTransaction as its callback. That callback pops whatever
        /// transaction is on top, so nested transactions must finish innermost-first.
        /// </summary>
        public Transaction StartTransaction(string name)
        {
            var transaction = new Transaction(name, this, FinalizeTransaction);
            if (IsTracking)
            {
                _transactionStack.Push(transaction);
            }

            return transaction;
        }

        public void RegisterAction(RevertableAction action)
        {
            RegisterActionInternal(action);
        }

        /// <summary>
        /// The flag is reset in finally, so an exception in Revert does not leave later
        /// registrations routed to redo. ActionUndone fires only after Revert succeeds.
        /// </summary>
        public bool Undo()
        {
            if (!CanUndo)
            {
                return false;
            }

            _isUndoing = true;
            var undoAction = _undoableActions.Pop();
            try
            {
                undoAction.Revert();
            }
            finally
            {
                _isUndoing = false;
            }
            ActionUndone?.Invoke(this, undoAction);

            return true;
        }

        /// <summary>
        /// Mirror of Undo: actions registered during this Revert go onto the undo stack, and
        /// ActionRedone fires only after success.
        /// </summary>
        public bool Redo()
        {
            if (!CanRedo)
            {
                return false;
            }

            _isRedoing = true;
            var redoAction = _redoableActions.Pop();
            try
            {
                redoAction.Revert();
            }
            finally
            {
                _isRedoing = false;
            }
            ActionRedone?.Invoke(this, redoAction);

            return true;
        }

        /// <summary>
        /// Also drops any open transactions before raising ActionsCleared.
        /// </summary>
        public void Clear()
        {
            _undoableActions.Clear();
            _redoableActions.Clear();
            _transactionStack.Clear();

            ActionsCleared?.Invoke(this);
        }

        /// <summary>
        /// Called by the finishing transaction, with success telling whether to keep or revert it.
        /// With tracking off nothing was pushed in StartTransaction, so there is nothing to pop.
        /// </summary>
        private void FinalizeTransaction(bool success)
        {
            if (!IsTracking)
            {
                return;
            }

            var transaction = _transactionStack.Pop();
            if (!success)
            {
                _isCancellingTransaction = true;
                try
                {
                    // Reverting under the cancelling flag keeps the reverts' own registrations out
                    // of every stack.
                    transaction.Revert();
                }
                finally
                {
                    _isCancellingTransaction = false;
                }
            }
            else
            {
                // An empty transaction is not registered. So it creates no empty undo entry, does
                // not clear redo, and does not raise NewActionDone. A nested transaction lands
                // inside its parent, because the parent is still on the transaction stack.
                if (transaction.SubActionCount > 0)
                {
                    RegisterActionInternal(transaction);
                }
            }
        }

        private void RegisterActionInternal(RevertableAction action)
        {
            if (!IsTracking)
            {
                return;
            }

            if (!_isCancellingTransaction)
            {
                if (_transactionStack.Any())
                {
                    // Inside a transaction the action is only collected. It reaches the undo
                    // history later, as part of the transaction.
                    _transactionStack.Peek().Push(action);
                }
                else
                {
                    if (_isUndoing)
                    {
                        _redoableActions.Push(action);
                    }
                    else if (_isRedoing)
                    {
                        _undoableActions.Push(action);
                    }
                    else
                    {
                        // A new action invalidates redo history. For example, undoing A and then
                        // doing C discards A's redo entry.
                        _redoableActions.Clear();
                        _undoableActions.Push(action);
                        // Raised only for fresh top-level actions, including finished
                        // transactions, never for entries produced while undoing or redoing.
                        NewActionDone?.Invoke(this, action);
                    }
                }
            }
        }
    }
}
