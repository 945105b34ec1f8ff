/*
 * Turns scalar file rows into data items and single float values for the shared static reader
 * base. Each row arrives without its timestamp. The scalar file definition parses the common part
 * and then one amplitude float. The base decides when each override runs.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic;

using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Generic;
using ch.AlraBex.Lantaria.Data.Generic;

internal class HdScalarDataFilesReader : HdStaticDataFilesReader<GenericScalarDataEntity>
{
	protected override int RowSize => GenericScalarDataFileDefinition.RowSize;

	public HdScalarDataFilesReader(
		IEnumerable<IHdFileMapping> fileMappings,
		IFilesArchive filesArchive,
		IFilesLock filesLock,
		IFileHeaderInformation fileHeaderInformation,
		GenericScalarDataEntity dataEntity,
		DataEntityCacheGroup dataEntityCacheGroup,
		IEnumerable<Lantaria.Common.Configuration.Range.TimeRange> timeRanges,
		FileArchiveStreamMode streamMode,
		params IDataFilterConstraint[] filterConstraints)
		: base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, streamMode, filterConstraints)
	{
	}

	/// <summary>
	/// The definition logs why parsing failed. Whenever false is returned, the item is null.
	/// </summary>
	protected override bool TryParse(
		DateTime timestamp,
		byte[] rowBytesWithoutTimestamp,
		int fileIndex,
		out ILantariaDataItem dataItem)
	{
		if (!GenericScalarDataFileDefinition.TryParseRow(
			rowBytesWithoutTimestamp,
			out var hasSpeed,
			out var speed,
			out var flags,
			out var amplitude,
			out var severityLevel))
		{
			dataItem = null;
			return false;
		}

		// Speed becomes null when the row's flag says it is unavailable.
		dataItem = new GenericScalarDataItem(
			DataEntity,
			timestamp,
			amplitude,
			flags,
			hasSpeed
				? speed
				: null)
		{
			SeverityLevel = severityLevel,
		};

		return true;
	}

	/// <summary>
	/// Rows are prioritized by amplitude, read at its fixed offset without parsing the rest of the
	/// row.
	/// </summary>
	protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float amplitude)
	{
		return GenericScalarDataFileDefinition.TryParseRowAmplitude(
			rowBytesWithoutTimestamp,
			out amplitude);
	}

	protected override ParseBlockValueResult TryParseSpeedValue(
		byte[] rowBytesWithoutTimestamp,
		out float speed)
	{
		return GenericDynamicDataFileRowParser.TryParseRowSpeed(
			rowBytesWithoutTimestamp,
			out speed);
	}

	/// <summary>
	/// Only amplitude and rotation speed are read here. Amplitude sits at the common row size minus
	/// 8 in the timestamp-free bytes. Speed counts as read only when the parser reports success.
	/// Other dimensions go to the base.
	/// </summary>
	protected override bool TryGetFloatValue(DimensionIdentifier dimensionIdentifier, DateTime timestamp, byte[] rowBytesWithoutTimestamp, out float value)
	{
		if (Equals(dimensionIdentifier, DimensionIdentifier.Amplitude))
		{
			return GenericScalarDataFileDefinition.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);
		}

		if (Equals(dimensionIdentifier, DimensionIdentifier.RotationSpeed))
		{
			return GenericDynamicDataFileRowParser.TryParseRowSpeed(rowBytesWithoutTimestamp, out value) == ParseBlockValueResult.Success;
		}

		return base.TryGetFloatValue(dimensionIdentifier, timestamp, rowBytesWithoutTimestamp, out value);
	}
}
