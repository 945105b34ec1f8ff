namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic
{
	using System;
	using System.IO;

	/// <summary>
	/// Provides methods to serialize Hd phasor data file row.
	/// </summary>
	public static class GenericPhasorDataFileRowWriter
	{
		#region Methods

		/// <summary>
		/// Serialize a Hd phasor data file row.
		/// </summary>
		/// <param name="binaryWriter">The <see cref="BinaryWriter"/> containing the row to serialize.</param>
		/// <param name="timeStamp">The Time stamp.</param>
		/// <param name="hasSpeed">Tells if rotation speed is available.</param>
		/// <param name="speed">The rotation speed value.</param>
		/// <param name="flags">The data <see cref="DataFlags"/>.</param>
		/// <param name="amplitude">The amplitude.</param>
		/// <param name="phase">The phase</param>
		/// <param name="frequency">The frequency.</param>
		/// <param name="severityLevel">The <see cref="SeverityLevel"/>.</param>
		/// <returns>The size of row written in bytes.</returns>
		public static int Serialize(
			BinaryWriter binaryWriter,
			DateTime timeStamp,
			Boolean hasSpeed,
			Single speed,
			UInt32 flags,
			Single amplitude,
			Single phase,
			Single frequency,
			Byte severityLevel)
		{
			// The common part is written first because the parse offsets are computed from the
			// static row size. Reordering these writes would break reading.
			GenericStaticDataFileRowWriter.Serialize(binaryWriter, timeStamp, hasSpeed, speed, flags, severityLevel);
			binaryWriter.Write(amplitude);
			binaryWriter.Write(phase);
			binaryWriter.Write(frequency);

			// Returns the fixed definition size rather than a count of bytes actually written, so
			// it is correct only while the writes above match RowSize.
			return GenericPhasorDataFileDefinition.RowSize;
		}
		#endregion
	}
}
