namespace ch.AlraBex.Lantaria.Controls.Validators
{
	/// <summary>
	/// Defines the method to implement for classes wanting to validate
	/// a Lantaria Textbox
	/// </summary>
	public interface IRule
	{
		#region Methods

		/// <summary>
		/// Receives the textbox being checked; the returned flag reports the outcome.
		/// </summary>
		bool Validate(LantariaTextBox textBox);
		#endregion
	}
}
