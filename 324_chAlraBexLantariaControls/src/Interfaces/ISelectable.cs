namespace ch.AlraBex.Lantaria.Controls.Interfaces
{
	/// <summary>
	/// Provides the necessary interface implementation to provide cut/copy/paste
	/// and provides automatic handling for tree views 
	/// </summary>
	public interface ISelectable
	{
		/// <summary>
        /// Defines if the node allows being cut and provides the necessary information to paste the value
		/// </summary>
        /// <remarks>
        /// If implemented, this property must never return true, when CanCopy returns false
        /// </remarks>
		bool CanCut { get; }

        /// <summary>
        /// Defines if the node allows being copied and provides the necessary information to paste the value
        /// </summary>
        bool CanCopy { get; }

		/// <summary>
        /// If the selectable object is considered as cut, the property must return the value
		/// Once the paste has been performed, the property must be set to false.
		/// The selectable object must check who invokes the value setter, and only perform the 
		/// clear on itself, if the setter is not called by the derived class
		/// </summary>
		bool IsCut { get; set; }

		/// <summary>
		/// Method to cut the object
		/// </summary>
		ISelectable Cut();

		/// <summary>
		/// Creates a copy of itself
		/// </summary>
		ISelectable Copy();

		/// <summary>
		/// Gets the representation text of the selectable object,
		/// if the selectable object is a tree node, the representation text should be the node text
		/// </summary>
		string GetRepresentationText();
	}
}
