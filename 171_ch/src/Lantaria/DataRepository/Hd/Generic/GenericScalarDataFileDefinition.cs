namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic
{
	using System;

	using Lantaria.Common.Configuration;
	using Lantaria.Configuration.Generic;
	using Lantaria.Data.Generic;
	using Lantaria.DataRepository.Generic;
	using Lantaria.Generic;

	/// <summary>
	/// Defines how to manipulate an Hd scalar data file. This class cannot be inherited.
	/// </summary>
	public static class GenericScalarDataFileDefinition
	{
		#region Constants And Readonly Fields

		internal static readonly Version FileVersion = new Version(2, 0);

		/// <summary>
		/// Common static part plus one 4-byte amplitude float.
		/// </summary>
		internal static readonly int RowSize = GenericDynamicDataFileRowParser.RowSize + sizeof(Single);

		private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(GenericScalarDataFileDefinition));

		#endregion

		#region Fields

		/// <summary>
		/// Stores the <see cref="IHdDataFileDefinition"/> for scalar data file.
		/// </summary>
		public static readonly IHdDataFileDefinition FileDefinition = new HdDataFileDefinition(
			HdFileHeaderInformationProvider.DataFileHeaderInformationStandard,
			GenericDataRepositoryContentIdentifierProvider.GenericScalarDataRepositoryContentIdentifier,
			GenericPackageGlobalProvider.PackageId,
			DataType.Scalar,
			FileVersion,
			RowSize,
			"ScalarRing",
			typeof(GenericScalarDataEntity));

		#endregion

		#region Methods

		/// <summary>
		/// Parses a full scalar row: the common fields, then the amplitude at the index where they
		/// ended. Returns false, after logging, when bytes are missing.
		/// </summary>
		internal static bool TryParseRow(
			byte[] rowBytesWithoutTimestamp,
			out bool hasSpeed,
			out float speed,
			out GenericDataFlags flags,
			out float amplitude,
			out SeverityLevel severityLevel)
		{
			// NaN is set before parsing so that a failed common parse leaves the amplitude as NaN.
			amplitude = Single.NaN;

			// Common part
			if (! GenericDynamicDataFileRowParser.TryParseRow(
				rowBytesWithoutTimestamp,
				out hasSpeed,
				out speed,
				out flags,
				out severityLevel,
				out var endIndex))
			{
				_logger.Error($"Impossible to parse scalar common information");
				return false;
			}

			// Parse amplitude
			if (! HdHelper.TryParseFloat(rowBytesWithoutTimestamp, endIndex, out amplitude))
			{
				_logger.Error($"Not enough bytes to parse Amplitude at index {endIndex} (Available: {rowBytesWithoutTimestamp.Length})");
				return false;
			}

			return true;
		}

		/// <summary>
		/// Parse the Hd file data row amplitude value.
		/// </summary>
		/// <param name="rowBytesWithoutTimestamp">The row bytes.</param>
		/// <param name="amplitude">Output. Parsed amplitude.</param>
		/// <returns>True if successful, false otherwise.</returns>
		internal static bool TryParseRowAmplitude(
			byte[] rowBytesWithoutTimestamp,
			out float amplitude)
		{
			// Static row size minus 8, which appears to account for the timestamp being excluded
			// from these bytes. The amplitude is the first float after the common part.
			return HdHelper.TryParseFloat(
				rowBytesWithoutTimestamp,
				GenericDynamicDataFileRowParser.RowSize - 8,
				out amplitude);
		}
		#endregion
	}
}
