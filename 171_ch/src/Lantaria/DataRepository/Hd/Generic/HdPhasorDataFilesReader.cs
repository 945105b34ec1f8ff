/*
 * Turns phasor file rows into data items and single float values for the shared static reader
 * base. Each row arrives without its timestamp. The phasor file definition parses it: first the
 * common part (speed flag, speed, flags, severity), then amplitude, phase and frequency as
 * consecutive floats. The base decides when each override runs; this class only maps a row to an
 * item, a prioritization value, a speed or a requested dimension.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic;

using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Generic;
using ch.AlraBex.Lantaria.Data.Generic;

internal class HdPhasorDataFilesReader : HdStaticDataFilesReader<GenericPhasorDataEntity>
{
	protected override int RowSize => GenericPhasorDataFileDefinition.RowSize;

	public HdPhasorDataFilesReader(
		IEnumerable<IHdFileMapping> fileMappings,
		IFilesArchive filesArchive,
		IFilesLock filesLock,
		IFileHeaderInformation fileHeaderInformation,
		GenericPhasorDataEntity dataEntity,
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
		if (!GenericPhasorDataFileDefinition.TryParseRow(
			rowBytesWithoutTimestamp,
			out var hasSpeed,
			out var speed,
			out var flags,
			out var phasorValue,
			out var severityLevel))
		{
			dataItem = null;
			return false;
		}

		// Speed becomes null when the row's flag says it is unavailable, so a stored speed value
		// is not exposed without that flag.
		dataItem = new GenericPhasorDataItem(
			DataEntity,
			timestamp,
			phasorValue,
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
	/// Rows are prioritized by amplitude, which is read at its fixed offset without parsing the
	/// rest of the row.
	/// </summary>
	protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float amplitude)
	{
		return GenericPhasorDataFileDefinition.TryParseRowAmplitude(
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
	/// Each dimension reads only the floats it needs, at fixed offsets. Amplitude is at the common
	/// row size minus 8, phase 4 bytes later and frequency 8 bytes later. Unknown dimensions go to
	/// the base.
	/// </summary>
	protected override bool TryGetFloatValue(DimensionIdentifier dimensionIdentifier, DateTime timestamp, byte[] rowBytesWithoutTimestamp, out float value)
	{
		if (Equals(dimensionIdentifier, DimensionIdentifier.Amplitude))
		{
			return GenericPhasorDataFileDefinition.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);
		}

		if (Equals(dimensionIdentifier, DimensionIdentifier.RotationSpeed))
		{
			return GenericDynamicDataFileRowParser.TryParseRowSpeed(rowBytesWithoutTimestamp, out value) == ParseBlockValueResult.Success;
		}

		if (Equals(dimensionIdentifier, DimensionIdentifier.Phase))
		{
			return GenericPhasorDataFileDefinition.TryParseRowPhase(rowBytesWithoutTimestamp, out value);
		}

		// X and Y need both amplitude and phase, converted from polar to Cartesian form. If either
		// read fails, the value is 0 and false is returned.
		if (Equals(dimensionIdentifier, DimensionIdentifier.X))
		{
			if (GenericPhasorDataFileDefinition.TryParseRowAmplitude(rowBytesWithoutTimestamp, out var amplitude)
				&& GenericPhasorDataFileDefinition.TryParseRowPhase(rowBytesWithoutTimestamp, out var phase))
			{
				value = new LantariaPolarValue(amplitude, phase).ConvertToCartesian().X;
				return true;
			}

			value = 0;
			return false;
		}

		if (Equals(dimensionIdentifier, DimensionIdentifier.Y))
		{
			if (GenericPhasorDataFileDefinition.TryParseRowAmplitude(rowBytesWithoutTimestamp, out var amplitude)
				&& GenericPhasorDataFileDefinition.TryParseRowPhase(rowBytesWithoutTimestamp, out var phase))
			{
				value = new LantariaPolarValue(amplitude, phase).ConvertToCartesian().Y;
				return true;
			}

			value = 0;
			return false;
		}

		if (Equals(dimensionIdentifier, DimensionIdentifier.Frequency))
		{
			return GenericPhasorDataFileDefinition.TryParseRowFrequency(rowBytesWithoutTimestamp, out value);
		}

		return base.TryGetFloatValue(dimensionIdentifier, timestamp, rowBytesWithoutTimestamp, out value);
	}
}
