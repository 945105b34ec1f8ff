namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic
{
	using System;

	using Lantaria.Common.Configuration;
	using Lantaria.Common.Configuration.Items.Data;
	using Lantaria.Configuration.Generic;
	using Lantaria.Data.Generic;
	using Lantaria.DataRepository.Generic;
	using Lantaria.Generic;

	/// <summary>
	/// Defines how to manipulate an Hd phasor data file. This class cannot be inherited.
	/// </summary>
	public static class GenericPhasorDataFileDefinition
	{
		#region Constants And Readonly Fields

		/// <summary>
		/// Stored in each file header through the file definition below.
		/// </summary>
		internal static readonly Version FileVersion = new Version(2, 0);

		/// <summary>
		/// Common static part plus three 4-byte floats, written in the order amplitude, phase,
		/// frequency.
		/// </summary>
		internal static readonly int RowSize = GenericDynamicDataFileRowParser.RowSize + sizeof(Single) + sizeof(Single) + sizeof(Single);

		private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(GenericPhasorDataFileDefinition));

		#endregion

		#region Fields

		/// <summary>
		/// Stores the <see cref="IHdDataFileDefinition"/> for a phasor data file.
		/// </summary>
		public static readonly IHdDataFileDefinition FileDefinition = new HdDataFileDefinition(
			HdFileHeaderInformationProvider.DataFileHeaderInformationStandard,
			GenericDataRepositoryContentIdentifierProvider.GenericPhasorDataRepositoryContentIdentifier,
			GenericPackageGlobalProvider.PackageId,
			DataType.Phasor,
			FileVersion,
			RowSize,
			"VibrationRing",
			typeof(GenericPhasorDataEntity));

		#endregion

		#region Methods

		/// <summary>
		/// Parses a full phasor row, common fields first, then the phasor value starting where the
		/// common part ended. Returns false, after logging, when either part lacks bytes.
		/// </summary>
		internal static bool TryParseRow(
			byte[] rowBytesWithoutTimestamp,
			out bool hasSpeed,
			out float speed,
			out GenericDataFlags flags,
			out LantariaPhasorValue phasorValue,
			out SeverityLevel severityLevel)
		{
			// Assigned up front so the out parameter is set even when the common part fails and
			// the method returns early.
			phasorValue = default;

			// Common part
			if (! GenericDynamicDataFileRowParser.TryParseRow(
				rowBytesWithoutTimestamp,
				out hasSpeed,
				out speed,
				out flags,
				out severityLevel,
				out var endIndex))
			{
				_logger.Error($"Impossible to parse vibration common information");
				return false;
			}

			// Parse phasor value
			if (! HdHelper.TryParsePhasorValue(rowBytesWithoutTimestamp, endIndex, out phasorValue))
			{
				_logger.Error($"Not enough bytes to parse Phasor value at index {endIndex} (Available: {rowBytesWithoutTimestamp.Length})");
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
			// The offset is the static row size minus 8, which suggests the timestamp is counted
			// in the static row size but absent from these bytes. Amplitude is the first float
			// after the common part.
			return HdHelper.TryParseFloat(
				rowBytesWithoutTimestamp,
				GenericDynamicDataFileRowParser.RowSize - 8,
			    out amplitude);
		}

		/// <summary>
		/// Parse the Hd file data row phase value.
		/// </summary>
		/// <param name="rowBytesWithoutTimetamp">The row bytes.</param>
		/// <param name="phase">Output. Parsed phase.</param>
		/// <returns>True if successful, false otherwise.</returns>
		internal static bool TryParseRowPhase(
			byte[] rowBytesWithoutTimetamp,
			out float phase)
		{
			// Phase is the second float, 4 bytes after amplitude.
			return HdHelper.TryParseFloat(
				rowBytesWithoutTimetamp,
				GenericDynamicDataFileRowParser.RowSize - 8 + sizeof(float),
			    out phase);
		}

		/// <summary>
		/// Parse the Hd file data row frequency value.
		/// </summary>
		/// <param name="rowBytesWithoutTimetamp">The row bytes.</param>
		/// <param name="frequency">Output. Parsed frequency.</param>
		/// <returns>True if successful, false otherwise.</returns>
		internal static bool TryParseRowFrequency(
			byte[] rowBytesWithoutTimetamp,
			out float frequency)
		{
			// Frequency is the third float, 8 bytes after amplitude.
			return HdHelper.TryParseFloat(
				rowBytesWithoutTimetamp,
				GenericDynamicDataFileRowParser.RowSize - 8 + sizeof(float) + sizeof(float),
				out frequency);
		}
		#endregion
	}
}
