namespace ch.AlraBex.Lantaria.Controls.Binding
{
	/// <summary>
	/// Delegate definition for the bound controls to notify for a value change, that is in a mutually exclusive way by 
	/// using the delegate
	/// </summary>
	public delegate void BindableValueChangedHandler(IBindable sender, BindableValueChangedArgs args);

	/// <summary>
	/// Defines a simple control implementation so the parameter binder can manage a bo
	/// </summary>
	public interface IBindable
	{
		#region Events

		/// <summary>
		/// Button Set pressed event handling, so the value bo does not need to check for value changed, 
		/// as long as there is a binding against a bo
		/// </summary>
		event BindableValueChangedHandler ValueChanged;
		#endregion

		#region Properties

		/// <summary>
		/// Property to set the assigned value, typically coming from a bo
		/// </summary>
		object Value { set; }
		#endregion

		#region Methods

		/// <summary>
		/// If set allows for defining the type, otherwise the type would be defined by the set value call
		/// </summary>
		/// <param name="type"></param>
		void NotifyType(System.Type type);

		/// <summary>
		/// If implemented, will inform the implementation, that the control is unbound
		/// </summary>
		void OnUnbind();

		#endregion
	}
}
