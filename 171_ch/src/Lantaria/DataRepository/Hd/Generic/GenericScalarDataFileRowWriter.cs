namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic
{
	using System;
	using System.IO;

	/// <summary>
	/// Provides methods to serialize Hd scalar data file row.
	/// </summary>
	public static class GenericScalarDataFileRowWriter
	{
		#region Methods

		/// <summary>
		/// Serialize a Hd scalar data file row.
		/// </summary>
		/// <param name="binaryWriter">The <see cref="BinaryWriter"/> containing the row to serialize.</param>
		/// <param name="timeStamp">The Time stamp.</param>
		/// <param name="hasSpeed">Tells if rotation speed is available.</param>
		/// <param name="speed">The rotation speed value.</param>
		/// <param name="flags">The data <see cref="GenericDataFlags"/>.</param>
		/// <param name="amplitude">The amplitude.</param>
		/// <param name="severityLevel">The <see cref="SeverityLevel"/>.</param>
		/// <returns>The size of row written in bytes.</returns>
		public static int Serialize(
			BinaryWriter binaryWriter,
			DateTime timeStamp,
			Boolean hasSpeed,
			Single speed,
			UInt32 flags,
			Single amplitude,
			Byte severityLevel)
		{
			// The common part must come first so the amplitude lands at the offset the reader
			// expects.
			GenericStaticDataFileRowWriter.Serialize(binaryWriter, timeStamp, hasSpeed, speed, flags, severityLevel);
			binaryWriter.Write(amplitude);

			// Returns the fixed definition size, which is valid only while the writes above total
			// RowSize.
			return GenericScalarDataFileDefinition.RowSize;
		}
		#endregion
	}
}
