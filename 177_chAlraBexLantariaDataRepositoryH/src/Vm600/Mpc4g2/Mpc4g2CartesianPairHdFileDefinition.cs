/*
 * Reads and writes history-file rows for Mpc4g2 cartesian-pair data. Each row is the shared Mpc4g2
 * static row (speed, flags, severity) followed by an X float and a Y float. The serializer writes
 * those fields in that order, and the file writer uses it for each data item. The reader parses
 * rows back into Mpc4g2CartesianPairDataItem objects and can also extract single values per
 * dimension, such as speed, X, Y or the computed horizontal and vertical gaps. The builder
 * supplies the constructors the base builder uses to create the reader and the counter reader.
 */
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
	//DATAFILE	≥= len(11) + len(Header) + #Rows * (8 + len(CartesianPairRow))
	//  OFFSET	leng	value
	// +0		3		filter version number
	// +3		4		vm600 package id
	// +7		4		timestamp
	// +11		PAYLOAD
	// File payload
	// OFFSET	leng				value
	// +0		8					timestamp
	// +8		I8(filter version)	row content
	// CARTESIAN PAIR ROW
	// OFFSET	leng	value
	// +0		n		Mpc4g2 data row (speed, flags, severity level)
	// +n		4		X value
	// +n+4		4		Y value

	static class Mpc4g2CartesianPairHdFileDefinition
	{
		/// <summary>
		/// Shared by every static call in this class, so all row-parse errors are logged under the
		/// definition's name.
		/// </summary>
		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(Mpc4g2CartesianPairHdFileDefinition));

		#region Methods

		/// <summary>
		/// Attempts to parse a row from the given byte array.
		/// </summary>
		/// <param name="rowBytesWithoutTimestamp">Byte array containing the row data, without the timestamp.</param>
		/// <param name="hasSpeed">Indicates if the row has speed information.</param>
		/// <param name="speed">Output parameter for the speed value.</param>
		/// <param name="flags">Output parameter for the Mpc4g2 data flags.</param>
		/// <param name="cartesianValue">Output parameter for the cartesian value.</param>
		/// <param name="severityLevel">Output parameter for the severity level.</param>
		/// <returns>Returns true if the row was successfully parsed, otherwise false.</returns>
		public static bool TryParseRow(byte[] rowBytesWithoutTimestamp, out bool hasSpeed, out float speed, out Mpc4g2DataFlags flags, out LantariaCartesianValue cartesianValue, out SeverityLevel severityLevel)
		{
			// The out value must be assigned before the early return on a failed base parse, and
			// default gives callers a defined value there.
			cartesianValue = default;

			// The base parser fills speed, flags and severity and returns the index where its
			// fields end, which is where the cartesian value starts.
			if (!Mpc4g2StaticDataRow.TryParseRow(rowBytesWithoutTimestamp, out hasSpeed, out speed, out flags, out severityLevel, out int index))
			{
				_logger.Error("Speed and Status parsing error");
				return false;
			}

			// Reading Cartesian Value
			if (!HdHelper.TryParseCartesianValue(rowBytesWithoutTimestamp, index, out cartesianValue))
			{
				// Logging the index together with the array length shows how much of the row was
				// missing when it was too short.
				_logger.Error($"Cartesian value parsing error At index {index}, array length {rowBytesWithoutTimestamp.Length}");
				return false;
			}

			return true;
		}

		/// <summary>
		/// Reads only the two floats without parsing speed or flags. The prioritization and gap
		/// lookups use it as a cheaper path.
		/// </summary>
		public static bool TryParseRowCartesianValues(byte[] rowBytesWithoutTimestamp, out float x, out float y)
		{
			// Because && short-circuits, TryParseRowY is skipped when X fails, so y must already
			// hold a value for the out contract.
			y = 0f;
			return TryParseRowX(rowBytesWithoutTimestamp, out x) && TryParseRowY(rowBytesWithoutTimestamp, out y);
		}

		public static bool TryParseRowX(byte[] rowBytesWithoutTimestamp, out float x)
		{
			// X sits in the last 8 bytes of the base Mpc4g2 row, so this offset only holds while
			// Mpc4g2StaticDataRow.RowSize includes the appended X and Y floats; if the base
			// row grows, X and Y move with it.
			return HdHelper.TryParseFloat(rowBytesWithoutTimestamp, (Mpc4g2StaticDataRow.RowSize - 8), out x);
		}

		/// <summary>
		/// Reads the float that starts 4 bytes after the offset TryParseRowX uses, so the two
		/// floats always stay adjacent.
		/// </summary>
		public static bool TryParseRowY(byte[] rowBytesWithoutTimestamp, out float y)
		{
			return HdHelper.TryParseFloat(rowBytesWithoutTimestamp, (Mpc4g2StaticDataRow.RowSize - 8) + 4, out y);
		}

		#endregion

		#region Types

		public static readonly Version FileVersion = new(1, 0);
		/// <summary>
		/// Equals the base row size plus two 4-byte floats. For example, a 20-byte base row gives
		/// 28. The reader and the serializer's return value both use this figure.
		/// </summary>
		public static readonly int RowSize = Mpc4g2StaticDataRow.RowSize + 4 + 4;

		#endregion
	}

	/// <summary>
	/// Combines the header layout, content identifier, package id, cartesian data type, version and
	/// row size into one definition, which the writer uses for its file definition and its
	/// variable-size flag.
	/// </summary>
	class Mpc4g2CartesianPairHdFileDefinitionPublic
	{
		public static readonly IHdDataFileDefinition FileDefinition = new HdDataFileDefinition(
			HdFileHeaderInformationProvider.DataFileHeaderInformationStandard,
			Mpc4g2DataRepositoryContentIdentifierProvider.Mpc4g2CartesianPairDataRepositoryContentIdentifier,
			GlobalProvider.PackageId,
			DataType.Cartesian,
			Mpc4g2CartesianPairHdFileDefinition.FileVersion,
			Mpc4g2CartesianPairHdFileDefinition.RowSize,
			nameof(Mpc4g2CartesianPairHdFileDefinitionPublic),
			typeof(Mpc4g2CartesianPairDataEntity)
			);
	}

	class Mpc4g2CartesianPairHdFileSerializer
	{
		/// <summary>
		/// The field order written here must match what TryParseRow reads back: the base fields
		/// first, then X, then Y.
		/// </summary>
		public static int Serialize(BinaryWriter binaryWriter, DateTime timeStamp, bool hasSpeed, float speed, uint flags, float x, float y, byte severityLevel)
		{
			// Writes the timestamp and the static speed, flags and severity fields before the
			// cartesian pair.
			Mpc4g2StaticDataFileRowWriter.Serialize(binaryWriter, timeStamp, hasSpeed, speed, flags, severityLevel);

			// Serialize the cartesian values
			binaryWriter.Write(x);
			// BinaryWriter writes each float as 4 bytes, which matches the 4 + 4 added in RowSize.
			binaryWriter.Write(y);

			// Returns the fixed constant rather than measuring the stream, so the reported count
			// does not depend on what the base writer emitted.
			return Mpc4g2CartesianPairHdFileDefinition.RowSize;
		}
	}

	class Mpc4g2CartesianPairHdFileReader : HdStaticDataFilesReader<Mpc4g2CartesianPairDataEntity>
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(Mpc4g2CartesianPairHdFileReader));

		/// <summary>
		/// Kept with its concrete type so the gap lookups can call GetCalculatedCartesianValue on
		/// it.
		/// </summary>
		private readonly Mpc4g2CartesianPairDataEntity _cartesianPairDataEntity;

		protected override int RowSize => Mpc4g2CartesianPairHdFileDefinition.RowSize;

		public Mpc4g2CartesianPairHdFileReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, Mpc4g2CartesianPairDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<TimeRange> timeRanges, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints)
			: base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, streamMode, filterConstraints)
		{
			_cartesianPairDataEntity = dataEntity;
		}

		/// <summary>
		/// On failure, logs the row's timestamp and file index and returns false with a null item.
		/// The base reader decides what happens to that row.
		/// </summary>
		protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem dataItem)
		{
			if (!Mpc4g2CartesianPairHdFileDefinition.TryParseRow(rowBytesWithoutTimestamp, out var hasSpeed, out var speed, out var flags, out var cartesianValue, out var severityLevel))
			{
				LogRowParseError(_logger, timestamp, fileIndex);

				dataItem = default;
				return false;
			}

			// When the row has no speed flag, speed is passed as null, so a stored speed value is
			// ignored.
			dataItem = new Mpc4g2CartesianPairDataItem(
				DataEntity, timestamp, cartesianValue, flags, hasSpeed ? speed : null
                )
			{
				SeverityLevel = severityLevel
			};

			return true;
		}

		/// <summary>
		/// Ranks rows by the squared length of the X/Y vector. For example, x = 3 and y = 4 give
		/// 25, which keeps the same order as the length without a square root.
		/// </summary>
		protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float value)
		{
			if (Mpc4g2CartesianPairHdFileDefinition.TryParseRowCartesianValues(rowBytesWithoutTimestamp, out var x, out var y))
			{
				value = x * x + y * y;
				return true;
			}

			value = default;
			return false;
		}
		/// <summary>
		/// Returns the three-way result from the static row, so callers can tell a missing speed
		/// apart from a parse failure.
		/// </summary>
		protected override ParseBlockValueResult TryParseSpeedValue(byte[] rowBytesWithoutTimestamp, out float speed)
		{
			return Mpc4g2StaticDataRow.TryParseRowSpeed(rowBytesWithoutTimestamp, out speed);
		}
		/// <summary>
		/// Matches the requested dimension against speed, X, Y and the two gaps in turn. Anything
		/// else, or a gap request when no entity is set, goes to the base implementation.
		/// </summary>
		protected override bool TryGetFloatValue(DimensionIdentifier dimensionIdentifier, DateTime timestamp, byte[] rowBytesWithoutTimestamp, out float value)
		{
			if (Equals(dimensionIdentifier, DimensionIdentifier.RotationSpeed))
			{
				// A speed field that is missing or invalid counts as failure; only
				// ParseBlockValueResult.Success yields a value.
				return Mpc4g2StaticDataRow.TryParseRowSpeed(rowBytesWithoutTimestamp, out value) == ParseBlockValueResult.Success;
			}
			if (Equals(dimensionIdentifier, DimensionIdentifier.X))
			{
				return Mpc4g2CartesianPairHdFileDefinition.TryParseRowX(rowBytesWithoutTimestamp, out value);
			}
			if (Equals(dimensionIdentifier, DimensionIdentifier.Y))
			{
				return Mpc4g2CartesianPairHdFileDefinition.TryParseRowY(rowBytesWithoutTimestamp, out value);
			}
			if (Equals(dimensionIdentifier, DimensionIdentifier.HorizontalGap) && _cartesianPairDataEntity != null)
			{
				return TryGetHorizontalVerticalValues(rowBytesWithoutTimestamp, out value, out _);
			}
			if (Equals(dimensionIdentifier, DimensionIdentifier.VerticalGap) && _cartesianPairDataEntity != null)
			{
				return TryGetHorizontalVerticalValues(rowBytesWithoutTimestamp, out _, out value);
			}

			return base.TryGetFloatValue(dimensionIdentifier, timestamp, rowBytesWithoutTimestamp, out value);
		}

		/// <summary>
		/// Converts the raw X and Y through the entity, passing zero for the last two arguments.
		/// Horizontal comes from the result's X and vertical from its Y. On failure both are set to
		/// zero.
		/// </summary>
		private bool TryGetHorizontalVerticalValues(byte[] rowBytesWithoutTimestamp, out float horizontal, out float vertical)
		{
			if (Mpc4g2CartesianPairHdFileDefinition.TryParseRowCartesianValues(rowBytesWithoutTimestamp, out var x, out var y))
			{
				var LantariaCartesianValue = _cartesianPairDataEntity.GetCalculatedCartesianValue(x, y, 0, 0);
				horizontal = LantariaCartesianValue.X;
				vertical = LantariaCartesianValue.Y;
				return true;
			}
			horizontal = 0;
			vertical = 0;
			return false;

		}
	}

	class Mpc4g2CartesianPairHdFileReaderBuilder : HdDataFilesReaderBuilder<Mpc4g2CartesianPairDataEntity>
	{
		/// <summary>
		/// The eighth argument is discarded because this reader's constructor has no matching
		/// parameter. All other arguments are passed through in order.
		/// </summary>
		protected override DataFileReaderConstructor ReaderConstructor { get; } =
			(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, _, streamMode
			, filterConstraints) => new Mpc4g2CartesianPairHdFileReader(fileMappings, filesArchive, filesLock, fileHeaderInformation,
				entity, entityCache, timeRanges, streamMode, filterConstraints);
		/// <summary>
		/// Creates a counter reader from the mappings, archive, lock, header information, time
		/// ranges and filters.
		/// </summary>
		protected override DataFileCounterConstructor CounterConstructor { get; } =
			(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
				=> new Mpc4g2CartesianPairHdFileCounterReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
	}

	/// <summary>
	/// All constructor arguments go straight to HdDataFilesWriter; this class only adds the row
	/// layout.
	/// </summary>
	class Mpc4g2CartesianPairHdFileWriter(
		IFilesArchive filesArchive
		, IFilesLock filesLock
		, IHdDataFilesMapping filesMapping
		, DataEntityCacheGroup dataEntityCacheGroup
		, Guid dataEntityId
		, IHdDataFileOptions dataFileOptions
		, HdDataFilesWriter.FileNamesGetter fileNamesGetter)
		: HdDataFilesWriter(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
	{
		/// <summary>
		/// Read once from the content identifier, this tells the base writer whether a separate
		/// variable-size file is needed.
		/// </summary>
		protected override bool HasVariableDataFileSize { get; } =
			Mpc4g2CartesianPairHdFileDefinitionPublic.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

		protected override IHdDataFileDefinition FileDefinition { get; } =
			Mpc4g2CartesianPairHdFileDefinitionPublic.FileDefinition;
		/// <summary>
		/// The direct cast throws InvalidCastException for any other item type. Flags are narrowed
		/// to uint and severity to byte for storage.
		/// </summary>
		protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem, out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
		{
			var cartesianPairDataItem = (Mpc4g2CartesianPairDataItem)dataItem;

			writtenByteInStandardFile = Mpc4g2CartesianPairHdFileSerializer.Serialize(
				currentFileWriter.BinaryWriter,
				cartesianPairDataItem.TimeStamp,
				cartesianPairDataItem.IsSpeedAvailable,
				cartesianPairDataItem.Speed,
				(uint)cartesianPairDataItem.Flags,
				cartesianPairDataItem.Value.X,
				cartesianPairDataItem.Value.Y,
				(byte)cartesianPairDataItem.SeverityLevel);

			// Nothing is written to the variable-size file, so it is always reported as zero
			// bytes.
			writtenByteInVariableSizeDataFile = 0;
		}

		/// <summary>
		/// Any call throws, because rows of this type have only fixed-size content.
		/// </summary>
		protected override int GetItemVariableSize(ILantariaDataItem dataItem)
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Counts rows in filtered-orbit files. It supplies only the row size, 34 bytes taken from
	/// Mpc4g2FilteredOrbitHdFileDefinition, and passes every argument to the base counter.
	/// </summary>
	class Mpc4g2FilteredOrbitHdFileCounterReader : HdDataCounterFilesReader
	{
		protected override int RowSize => Mpc4g2FilteredOrbitHdFileDefinition.RowSize;

		#region Ctor

		public Mpc4g2FilteredOrbitHdFileCounterReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive,
			IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IEnumerable<TimeRange> timeRanges, params IDataFilterConstraint[] filterConstraints)
			: base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
		{
		}

		#endregion
	}

}
