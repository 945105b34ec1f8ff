namespace ch.AlraBex.Lantaria.UndoRedo {
	using System;

	/// <summary>
	/// Represents an action which can be reverted in the manager undo stack. Inherits from <see cref="RevertableAction"/>
	/// </summary>
	public class GenericRevertableAction : RevertableAction {
		/// <summary>
		/// The delegate run on undo; it is called as given, with no transaction around it.
		/// </summary>
		private readonly Action _actionToRevert;

		/// <summary>
		/// Initializes a new instance of the <see cref="GenericRevertableAction"/> class.
		/// </summary>
		/// <param name="actionDescription">The action description.</param>
		/// <param name="actionToRevert">The action to revert.</param>
		public GenericRevertableAction(string actionDescription, Action actionToRevert) {
			_actionToRevert = actionToRevert;
			Description = actionDescription;
		}

		/// <summary>
		/// If the action can be Reverted this method gets called to apply the change if necessary or to retrigger an action.
		/// </summary>
		public override void Revert() {
			// Any exception from the delegate propagates to the caller.
			_actionToRevert();
		}
	}
}
