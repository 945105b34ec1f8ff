namespace ch.AlraBex.Lantaria.Controls.Validators
{
	/// <summary>
	/// The CD_CompareOperator enum provides different operators with
	/// which a validator can perform the validation
	/// </summary>
	public enum CompareOperator
	{
		/// <summary>
		/// No CompareOperator
		/// </summary>
		None =0,
		/// <summary>
		/// Compares the two values
		/// </summary>
		Equal,
		/// <summary>
		/// Checks whether the first value is greater than the second value
		/// </summary>
		GreaterThan,
		/// <summary>
		/// Checks whether the first value is greater or equal than the second value
		/// </summary>
		GreaterThanEqual,
		/// <summary>
		/// Checks whether the first value is less than the second value
		/// </summary>
		LessThan,
		/// <summary>
		/// Checks whether the first value is less or equal than the second value
		/// </summary>
		LessThanEqual,
		/// <summary>
		/// Checks whether the values are different
		/// </summary>
		NotEqual
	}
}
