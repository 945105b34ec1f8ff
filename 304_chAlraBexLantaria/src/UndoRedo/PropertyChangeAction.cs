namespace ch.AlraBex.Lantaria.UndoRedo {
	using System;
	using Lantaria.Localization.Common;

	/// <summary>
	/// Represents a property change action which can be reverted in the manager undo stack. Inherits from
	/// <see cref="RevertableAction"/>
	/// </summary>
	public class PropertyChangeAction<T> : RevertableAction {
		private readonly Action _actionToRevert;

		private readonly UndoRedoManager _undoRedoManager;

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyChangeAction{T}"/> class.
		/// </summary>
		/// <param name="oldValue">Value of the old.</param>
		/// <param name="newValue">Value of the new.</param>
		/// <param name="actionToRevert">The action to revert.</param>
		/// <param name="undoRedoManager">The undo redo manager.</param>
		public PropertyChangeAction(Type ownerType, string propertyName, T oldValue, T newValue, Action actionToRevert, UndoRedoManager undoRedoManager) {
			_actionToRevert = actionToRevert;
			_undoRedoManager = undoRedoManager;
			Description = GenerateMessage(ownerType, propertyName, oldValue, newValue);
		}

		/// <summary>
		/// If the action can be Reverted this method gets called to apply the change if necessary or to retrigger an action.
		/// </summary>
		public override void Revert() {
			// The revert runs inside a new transaction so the property set it triggers, which
			// registers its own undo action, is grouped as one redo step.
			using (Transaction transaction = _undoRedoManager.StartTransaction(Description)) {
				_actionToRevert();
				// Commit is reached only if the revert succeeds; an exception leaves the
				// transaction uncommitted and the finalizer gets false.
				transaction.Commit();
			}
		}

		/// <summary>
		/// Generates the message corresponding to the given arguments.
		/// </summary>
		/// <param name="ownerType">Type of the object owning the property.</param>
		/// <param name="propertyName">Name of the changed property.</param>
		/// <param name="oldValue">The old value of the property.</param>
		/// <param name="newValue">The new value of the property.</param>
		/// <returns>The message corresponding to this action.</returns>
		public static string GenerateMessage(Type ownerType, string propertyName, T oldValue, T newValue) {
			// The message picks one of three forms: cleared when the new value shows as empty,
			// "changed to" when only the old value is empty, and "from … to" otherwise.
			string propertyDisplayName = LantariaLocalizationHelper.GetPropertyDisplayName(ownerType, propertyName);
			string oldDisplay = LantariaLocalizationHelper.GetValueDisplayName(oldValue);
			string newDisplay = LantariaLocalizationHelper.GetValueDisplayName(newValue);

			if (string.IsNullOrEmpty(newDisplay)) {
				return string.Format(UndoRedo.PropertyClearedMessage, propertyDisplayName);
			}

			if (string.IsNullOrEmpty(oldDisplay)) {
				return string.Format(UndoRedo.PropertyChangeToMessage, propertyDisplayName, newDisplay);
			}

			return string.Format(UndoRedo.PropertyChangeFromToMessage, propertyDisplayName, oldDisplay, newDisplay);
		}
	}
}
