namespace Nevron.Nov
{
	/// <summary>
	/// This enumeration represents the lincense product gropu. 
	/// </summary>
	public enum ENProductGroup
	{
		/// <summary>
		/// Open Vision product group.
		/// </summary>
		OpenVision
	}
}
