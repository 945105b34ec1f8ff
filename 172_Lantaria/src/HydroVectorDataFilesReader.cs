/*
 * Decodes fixed-size hydro vector rows from data files into HydroVectorDataItem objects and
 * answers per-dimension float queries on those rows. With its timestamp already split off, each
 * row is the static hydro row followed by an amplitude and a phase. The speed, flags, severity
 * level and rotation direction therefore come from the HydroStaticDataFile parsers, and the two
 * extra floats come from HydroVectorDataFile. The base reader supplies the row size, calls these
 * overrides, and handles any dimension not covered here.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Data.Hydro;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Hydro;

internal class HydroVectorDataFilesReader : HdStaticDataFilesReader<HydroVectorDataEntity>
{
	private static readonly Logger _logger = LoggerProvider.GetLogger(global::StringTable.Get(33746));

	protected override int RowSize => HydroVectorDataFile.RowSize;

	public HydroVectorDataFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, HydroVectorDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<TimeRange> timeRanges, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints)
		: base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, streamMode, filterConstraints)
	{
	}

	protected override bool TryParse(DateTime timestamp, byte[] rowBytesArrayWithoutTimestamp, int fileIndex, out ILantariaDataItem dataItem)
	{
		// A row that fails to parse is logged with its timestamp and file index, and the method
		// returns false with a null item.
		if (!HydroVectorDataFile.TryParseRow(rowBytesArrayWithoutTimestamp, out var hasSpeed, out var speed, out var flags, out var value, out var severityLevel, out var rotationDirection))
		{
			LogRowParseError(_logger, timestamp, fileIndex);
			dataItem = null;
			return false;
		}
		// Speed is kept only when hasSpeed is set; for example, hasSpeed false with a parsed speed
		// of 12.5 gives the item a null speed.
		dataItem = new HydroVectorDataItem(DataEntity, timestamp, flags, value, hasSpeed ? new float?(speed) : null)
		{
			SeverityLevel = severityLevel,
			RotationDirection = rotationDirection
		};
		return true;
	}

	protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float value)
	{
		// Amplitude is the value used for prioritization.
		return HydroVectorDataFile.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);
	}

	protected override ParseBlockValueResult TryParseSpeedValue(byte[] rowBytesWithoutTimestamp, out float speed)
	{
		// Speed lies in the static prefix that both row kinds share, so the static parser reads it
		// from a vector row as well.
		return HydroStaticDataFile.TryParseRowSpeed(rowBytesWithoutTimestamp, out speed);
	}

	protected override bool TryGetFloatValue(DimensionIdentifier dimensionIdentifier, DateTime timestamp, byte[] rowBytesWithoutTimestamp, out float value)
	{
		if (object.Equals(dimensionIdentifier, DimensionIdentifier.Amplitude))
		{
			return HydroVectorDataFile.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);
		}
		if (object.Equals(dimensionIdentifier, DimensionIdentifier.RotationSpeed))
		{
			// Any result other than Success counts as no value, not just an outright parse
			// failure.
			return HydroStaticDataFile.TryParseRowSpeed(rowBytesWithoutTimestamp, out value) == ParseBlockValueResult.Success;
		}
		if (object.Equals(dimensionIdentifier, DimensionIdentifier.Phase))
		{
			return HydroVectorDataFile.TryParseRowPhase(rowBytesWithoutTimestamp, out value);
		}
		if (object.Equals(dimensionIdentifier, DimensionIdentifier.X))
		{
			// X and Y both need amplitude and phase, which are converted from polar to cartesian;
			// if either field fails to parse, value is 0 and the method returns false.
			if (HydroVectorDataFile.TryParseRowAmplitude(rowBytesWithoutTimestamp, out var amplitude) && HydroVectorDataFile.TryParseRowPhase(rowBytesWithoutTimestamp, out var phase))
			{
				value = new LantariaPolarValue(amplitude, phase).ConvertToCartesian().X;
				return true;
			}
			value = 0f;
			return false;
		}
		if (object.Equals(dimensionIdentifier, DimensionIdentifier.Y))
		{
			if (HydroVectorDataFile.TryParseRowAmplitude(rowBytesWithoutTimestamp, out var amplitude2) && HydroVectorDataFile.TryParseRowPhase(rowBytesWithoutTimestamp, out var phase2))
			{
				value = new LantariaPolarValue(amplitude2, phase2).ConvertToCartesian().Y;
				return true;
			}
			value = 0f;
			return false;
		}
		return base.TryGetFloatValue(dimensionIdentifier, timestamp, rowBytesWithoutTimestamp, out value);
	}
}
