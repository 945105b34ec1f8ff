namespace ch.AlraBex.Lantaria.UndoRedo {
	/// <summary>
	/// Base class for all actions which can be reverted in the manager undo stack. Implements <see cref="IAction"/>
	/// </summary>
	public abstract class RevertableAction : IAction {
		/// <summary>
		/// If the action can be Reverted this method gets called to apply the change if necessary or to retrigger an action.
		/// </summary>
		public abstract void Revert();

		/// <summary>
		/// A short description of the action displayed in the punctual feedback and the undo/redo stack
		/// </summary>
		public string Description { get; protected set; }
	}
}
