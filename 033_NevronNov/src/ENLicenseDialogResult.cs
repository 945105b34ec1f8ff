namespace Nevron.Nov
{
	/// <summary>
	/// The license dialog results.
	/// </summary>
	public enum ENLicenseDialogResult
	{
		/// <summary>
		/// Evaluate result.
		/// </summary>
		Evaluate,

		/// <summary>
		/// Purchase result.
		/// </summary>
		Purchase,

		/// <summary>
		/// Exit with out evaluation or purchase result.
		/// </summary>
		Exit
	}
}
