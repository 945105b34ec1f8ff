namespace Nevron.Nov
{
	/// <summary>
	/// All Nevron Licensing systems are platform aware. This means that if you acquire a license 
	/// for a specific product for WinForms it will not work with WebForms.
	/// All platform specific licensing keys are marked with the platform type.
	/// </summary>
	public enum ENPlatformType
	{
		/// <summary> 
		/// Platform independent.
		/// </summary>
		Generic = 0,

		/// <summary> 
		/// NOV.Web.
		/// </summary>
		WebForms = 1,

		/// <summary> 
		/// NOV.Win
		/// </summary>
		WinForm = 2,

		/// <summary> 
		/// Invalid key.
		/// </summary>
		Invalid = 3
	}
}
