namespace ch.AlraBex.Lantaria.Controls.Interfaces
{
	/// <summary>
	/// Provides the necessary interface implementation to cut/copy/paste
	/// </summary>
	public interface IPastable
	{

        /// <summary>
        /// Defines if the node accepts a paste with the captioned object
        /// </summary>
        /// <param name="sourceObject"></param>
        /// <returns></returns>
		bool CanPaste(ISelectable sourceObject);

		/// <summary>
		/// Method to paste the previously cut or copied object to this pasteable object
		/// </summary>
		/// <param name="sourceObject"></param>
        void PerformPaste(ISelectable sourceObject);
	}
}
