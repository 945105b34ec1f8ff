namespace ch.AlraBex.Lantaria.UndoRedo {
	using System;
	using System.Collections.Generic;
	using System.Linq;

	/// <summary>
	/// Represents an action which can include several revertable actions that have to be reverted. Inherits from
	/// <see cref="RevertableAction"/>
	/// </summary>
	public sealed class Transaction : RevertableAction, IDisposable {
		/// <summary>
		/// A stack so that Revert undoes sub-actions in reverse order of their pushing.
		/// </summary>
		private readonly Stack<RevertableAction> _undoableActions = new Stack<RevertableAction>();

		private bool _success;

		private bool _disposed;

		private readonly UndoRedoManager _undoRedoManager;

		private readonly Action<bool> _transactionFinalizerCallBack;

		/// <summary>
		/// Initializes a new instance of the <see cref="Transaction"/> class.
		/// </summary>
		/// <param name="description">The name of the revertable action.</param>
		/// <param name="undoRedoManager">The undo redo manager.</param>
		/// <param name="transactionFinalizerCallBack">The transaction finalizer call back.</param>
		public Transaction(string description, UndoRedoManager undoRedoManager, Action<bool> transactionFinalizerCallBack) {
			Description = description;
			_undoRedoManager = undoRedoManager;
			_transactionFinalizerCallBack = transactionFinalizerCallBack;
		}

		/// <summary>
		/// Gets the sub action count.
		/// </summary>
		/// <value>The sub action count.</value>
		public int SubActionCount => _undoableActions.Count;

		/// <summary>
		/// Commits this instance.
		/// </summary>
		public void Commit() {
			// Only marks success; the outcome is reported to the finalizer callback on Dispose.
			_success = true;
		}

		/// <summary>
		/// Updates the description.
		/// </summary>
		/// <param name="description">The description.</param>
		/// <exception cref="ObjectDisposedException"></exception>
		public void UpdateDescription(string description) {
			if (_disposed) {
				throw new ObjectDisposedException("Cannot update the message of a disposed transaction");
			}

			Description = description;
		}

		/// <summary>
		/// Finalizes the transaction
		/// </summary>
		public void Dispose() {
			// The finalizer runs at most once; repeated Dispose calls do nothing more.
			if (!_disposed) {
				try {
					// Exceptions from the finalizer are swallowed so that disposing inside a using
					// block never throws.
					_transactionFinalizerCallBack(_success);
				}
				catch {
				}
			}

			_disposed = true;
		}

		/// <summary>
		/// Pushes a revertable action on the action stack. If the transaction is disposed and you attempt to push an action this
		/// action will thow an <see cref="InvalidOperationException"/>.
		/// </summary>
		/// <param name="revertableAction">The action to be pushed on the action stack.</param>
		/// <exception cref="InvalidOperationException">
		/// Attempt to push a revertable action while the transaction is being disposed
		/// </exception>
		public void Push(RevertableAction revertableAction) {
			if (_disposed) {
				throw new InvalidOperationException("Attempted to push a revertable action while the transaction is being disposed");
			}

			_undoableActions.Push(revertableAction);
		}

		/// <summary>
		/// If the action can be Reverted this method gets called to apply the change if necessary or to retrigger an action.
		/// </summary>
		public override void Revert() {
			// Reverting opens a new transaction so the reverse actions are themselves recorded as
			// one undoable step.
			using (Transaction transaction = _undoRedoManager.StartTransaction(Description)) {
				// Popping empties the stack, so a transaction can be reverted only once; a second
				// Revert does nothing inside its new transaction.
				while (_undoableActions.Any()) {
					_undoableActions.Pop().Revert();
				}

				transaction.Commit();
			}
		}
	}
}
