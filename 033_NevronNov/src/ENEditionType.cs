namespace Nevron.Nov
{
	/// <summary>
	/// Each Nevron product can support two different "Editions" of Nevron software, namely Professional 
	/// and Enterprise. These can also be combined with the "Evaluation" and "Little Edition" versions. 
	/// The Enterprise edition covers special server-side functionality for which a Processor license 
	/// is needed.
	/// </summary>
	public enum ENEditionType
	{
		/// <summary>
		/// The Lite Edition has a reduced feature set and cannot be copied or redistributed.
		/// </summary>
		Lite,

		/// <summary>
		/// The Professional Edition has no feature restrictions. All features are available.  
		/// </summary>
		Professional,

		/// <summary>
		/// The Enterprise Edition has a number of features different from the other releases. 
		/// The Enterprise Edition includes everything that is included in the Professional Edition. 
		/// It also includes additional features not available in other editions. 
		/// </summary>
		Enterprise
	}
}
