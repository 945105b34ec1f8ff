using System;


namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	/// <summary>
	/// Defines all the parameters related to the states file
	/// </summary>
	public static class HdStatesFile
	{
		/// <summary>
		/// Size of a row in the file in bytes
		/// </summary>
		public static readonly int RowSize = 2 * sizeof( long ) + 2 * 16;

		/// <summary>
		/// Version of the file format
		/// </summary>
		public static readonly Version FileVersion = new Version( 3, 0 );
	}
}
