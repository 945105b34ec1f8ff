namespace Nevron.Nov
{
	/// <summary>
	/// Nevron keys are classified as Evaluation, Registered Server, Registered Desktop and Registered Design.
	/// </summary>
	public enum ENKeyType
	{
		/// <summary>
		/// This is a evaluation key. Generally these keys cannot be reused, i.e. only one product can use them. 
		/// The evaluation keys do not have granted license, so deployment is forbidden.
		/// </summary>
		Evaluation = 0,

		/// <summary>
		/// This is a server key. It is required by the Nevron Open Vision NS Enterprise product. 
		/// </summary>
		Server = 1,

		/// <summary>
		/// This is a desktop key. A desktop key is required to unlock the desktop edition of any Nevron product.
		/// </summary>
		Desktop = 2,

		/// <summary>
		/// This is a design key. A design key is required to unlock any Nevron design time.
		/// </summary>
		Design = 3,

		/// <summary>
		/// This is a time stamp key. These keys are given for a fixed period of time.
		/// </summary>
		Timestamp = 4,

		/// <summary>
		/// This is a machine ID key. These keys are given for machine ID.
		/// </summary>
		MachineId = 5,
	}
}
