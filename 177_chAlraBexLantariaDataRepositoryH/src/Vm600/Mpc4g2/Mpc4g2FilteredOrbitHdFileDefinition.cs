using System;
using System.Collections.Generic;
using System.IO;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Data.Mpc4g2;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Vm600;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Mpc4g2
{
	// this is the block format, the actual spec file format uses offsets so files could have extended formats in the future
	//DATAFILE	≥= len(11) + len(Header) + #Rows * (8 + len(FilteredOrbitRow))
	//  OFFSET	leng	value
	// +0		3		filter version number
	// +3		4		vm600 package id
	// +7		4		timestamp
	// +11		PAYLOAD
	// File payload
	// OFFSET	leng				value
	// +0		8					timestamp
	// +8		I8(filter version)	row content
	// FILTERED ORBIT ROW  (34 bytes)
	// OFFSET	leng	value
	// +0		1		has alarm speed
	// +1		4		speed value in [rpm]
	// +5		4		flags values (bitmask)
	// +9		1		has measurement
	// +10		4		X amplitude
	// +14		4		X phase
	// +18		4		Y amplitude
	// +22		4		Y phase
	// TOTAL			34

	static class Mpc4g2FilteredOrbitHdFileDefinition
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(Mpc4g2FilteredOrbitHdFileDefinition));
		#region Methods

		/// <summary>
		/// Attempts to parse a row from the given byte array.
		/// </summary>
		/// <param name="rowBytesWithoutTimestamp">Byte array containing the row data, without the timestamp.</param>
		/// <param name="hasSpeed">Indicates if the row has speed information.</param>
		/// <param name="speed">Output parameter for the speed value.</param>
		/// <param name="flags">Output parameter for the Mpc4g2 data flags.</param>
		/// <param name="hasMeasurement">Indicates if the row has measurement information.</param>
		/// <param name="xAmplitude">Output parameter for the x amplitude value.</param>
		/// <param name="xPhase">Output parameter for the x phase value.</param>
		/// <param name="yAmplitude">Output parameter for the y amplitude value.</param>
		/// <param name="yPhase">Output parameter for the y phase value.</param>
		/// <returns>Returns true if the row was successfully parsed, otherwise false.</returns>
		public static bool TryParseRow(byte[] rowBytesWithoutTimestamp, out bool hasSpeed, out float speed, out Mpc4g2DataFlags flags,
			out bool hasMeasurement, out float xAmplitude, out float xPhase, out float yAmplitude, out float yPhase)
		{
			// Fields are read strictly in file order; each step advances index by the size of the
			// field just read (1 for booleans, 4 for floats and flags).
			int index = 0;

			// Measurement outputs default to NaN and flags to 0, so a caller that ignores a false
			// return sees no plausible values.
			speed = float.NaN;
			flags = 0;
			xAmplitude = float.NaN;
			xPhase = float.NaN;
			yAmplitude = float.NaN;
			yPhase = float.NaN;
			hasMeasurement = false;

			if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, index, out hasSpeed))
			{
				_logger.Error($"Has speed parsing error and got index {index} while array length is {rowBytesWithoutTimestamp.Length}");
				return false;
			}
			// One byte for the has-speed boolean, matching BinaryWriter.Write(bool).
			index++;

			if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index, out speed))
			{
				_logger.Error($"speed parsing error and got index {index} while array length is {rowBytesWithoutTimestamp.Length}");
				return false;
			}
			index += 4;

			if (!HdHelper.TryParseEnumFromUInt(rowBytesWithoutTimestamp, index, out flags))
			{
				_logger.Error($"flags parsing error and got index {index} while array length is {rowBytesWithoutTimestamp.Length}");
				return false;
			}
			index += 4;

			// Offset 9: after 1 (has speed) + 4 (speed) + 4 (flags).
			if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, index, out hasMeasurement))
			{
				_logger.Error($"Has measurement parsing error and got index {index} while array length is {rowBytesWithoutTimestamp.Length}");
				return false;
			}
			index++;

			if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index, out xAmplitude))
			{
				_logger.Error($"X amplitude parsing error and got index {index} while array length is {rowBytesWithoutTimestamp.Length}");
				return false;
			}
			index += 4;

			if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index, out xPhase))
			{
				_logger.Error($"X phase parsing error and got index {index} while array length is {rowBytesWithoutTimestamp.Length}");
				return false;
			}
			index += 4;

			if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index, out yAmplitude))
			{
				_logger.Error($"Y amplitude parsing error and got index {index} while array length is {rowBytesWithoutTimestamp.Length}");
				return false;
			}
			index += 4;

			// Last field at offset 22, ending at byte 26; the row size of 34 is larger than this.
			if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index, out yPhase))
			{
				_logger.Error($"Y phase parsing error and got index {index} while array length is {rowBytesWithoutTimestamp.Length}");
				return false;
			}

			return true;
		}

		#endregion

		#region Types

		public static readonly Version FileVersion = new(1, 0);
		/// <summary>
		/// Fixed row size used for both the file definition and byte accounting; it must stay in
		/// step with the bytes Serialize writes after the timestamp.
		/// </summary>
		public static readonly int RowSize = 34;

		#endregion
	}

	class Mpc4g2FilteredOrbitHdFileDefinitionPublic
	{
		public static readonly IHdDataFileDefinition FileDefinition = new HdDataFileDefinition(
			HdFileHeaderInformationProvider.DataFileHeaderInformationStandard,
			Mpc4g2DataRepositoryContentIdentifierProvider.Mpc4g2FilteredOrbitDataRepositoryContentIdentifier,
			GlobalProvider.PackageId,
			DataType.Orbit,
			Mpc4g2FilteredOrbitHdFileDefinition.FileVersion,
			Mpc4g2FilteredOrbitHdFileDefinition.RowSize,
			nameof(Mpc4g2FilteredOrbitHdFileDefinitionPublic),
			typeof(Mpc4g2FilteredOrbitDataEntity)
			);
	}

	class Mpc4g2FilteredOrbitHdFileSerializer
	{
		public static int Serialize(BinaryWriter binaryWriter, DateTime timeStamp, bool hasSpeed, float speed, uint flags, bool hasMeasurement, float xAmplitude, float xPhase,
			float yAmplitude, float yPhase)
		{
			// The timestamp goes first and is not part of the row content that TryParseRow
			// receives.
			HdHelper.SerializeDateTime(binaryWriter, timeStamp);
			// The order of these writes must match the field order in TryParseRow; any reordering
			// silently misreads existing files.
			binaryWriter.Write(hasSpeed);
			binaryWriter.Write(speed);
			binaryWriter.Write(flags);
			binaryWriter.Write(hasMeasurement);
			binaryWriter.Write(xAmplitude);
			binaryWriter.Write(xPhase);
			binaryWriter.Write(yAmplitude);
			binaryWriter.Write(yPhase);

			// Reports the fixed row size rather than the bytes actually written.
			return Mpc4g2FilteredOrbitHdFileDefinition.RowSize;
		}
	}

	class Mpc4g2FilteredOrbitHdFileReader : HdDynamicDataFilesReader<Mpc4g2FilteredOrbitDataEntity>
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(Mpc4g2FilteredOrbitHdFileReader));
		protected override int RowSize => Mpc4g2FilteredOrbitHdFileDefinition.RowSize;

		public Mpc4g2FilteredOrbitHdFileReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, Mpc4g2FilteredOrbitDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<TimeRange> timeRanges, bool headerOnly, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints)
			: base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, headerOnly, streamMode, filterConstraints)
		{
		}

		protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem dataItem)
		{
			if (!Mpc4g2FilteredOrbitHdFileDefinition.TryParseRow(rowBytesWithoutTimestamp, out var hasSpeed, out var speed, out var flags, out var hasMeasurement, out var xAmplitude,
				out var xPhase, out var yAmplitude, out var yPhase))
			{
				// A row that fails to parse is logged with its timestamp and file index, then
				// skipped.
				LogRowParseError(_logger, timestamp, fileIndex);

				dataItem = default;
				return false;
			}

			dataItem = new Mpc4g2FilteredOrbitDataItem(
				DataEntity,
				timestamp,
				hasMeasurement,
				xAmplitude,
				xPhase,
				yAmplitude,
				yPhase,
				hasSpeed ? speed : null,
				flags);
			return true;
		}
	}
}
