/*
 * Turns stored vector rows back into data items and answers per-dimension value lookups for the
 * base static-data reader. Every method works on the row bytes after the timestamp and leaves
 * offsets to the vector and static row readers. Besides the stored amplitude, phase and speed, it
 * derives Cartesian X and Y from the stored polar pair on each request, so no extra bytes are kept
 * for them.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.CsvGateway.Configuration;
using ch.AlraBex.Lantaria.CsvGateway.Data;
using ch.AlraBex.Lantaria.DataRepository.Hd.CsvGateway.DataAccess.StaticData;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.CsvGateway.DataAccess.VectorData;
internal class CsvGatewayVectorDataFilesReader : HdStaticDataFilesReader<CsvGatewayVectorDataEntity>
{
	#region Constants
	#endregion Constants

	#region Properties
	protected override int RowSize => CsvGatewayVectorDataFileRowReader.RowSize;
	#endregion Properties

	public CsvGatewayVectorDataFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation,
		CsvGatewayVectorDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<TimeRange> timeRanges, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints)
		: base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, streamMode, filterConstraints)
	{
	}

	#region Update
	/// <summary>
	/// Returns false with a null item when the row reader fails; it has already logged the cause.
	/// </summary>
	protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem? dataItem)
	{
		if (!CsvGatewayVectorDataFileRowReader.TryParseRow(rowBytesWithoutTimestamp, out var hasSpeed, out var speed, out var flags, out var polarValue, out var severityLevel))
		{
			dataItem = default;
			return false;
		}

		// A row stored without speed gets a null speed rather than the NaN placeholder.
		dataItem = new CsvGatewayVectorDataItem(
			DataEntity,
			timestamp,
			polarValue,
			flags,
			hasSpeed ? speed : null)
		{
			SeverityLevel = severityLevel
		};
		return true;
	}

	/// <summary>
	/// Prioritization uses the amplitude alone, read at offset 7; phase plays no part.
	/// </summary>
	protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float amplitude)
		=> CsvGatewayVectorDataFileRowReader.TryParseRowAmplitude(rowBytesWithoutTimestamp, out amplitude);

	protected override ParseBlockValueResult TryParseSpeedValue(byte[] rowBytesWithoutTimestamp, out float speed) => CsvGatewayStaticDataFileRowReader.TryParseRowSpeed(rowBytesWithoutTimestamp, out speed);

	protected override bool TryGetFloatValue(DimensionIdentifier dimensionIdentifier, DateTime timestamp, byte[] rowBytesWithoutTimestamp, out float value)
	{
		// Amplitude, speed and phase come straight from their offsets; X and Y are derived from
		// amplitude and phase; any other dimension goes to the base reader.
		if (dimensionIdentifier.Equals(DimensionIdentifier.Amplitude))
		{
			return CsvGatewayVectorDataFileRowReader.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);
		}
		else if (dimensionIdentifier.Equals(DimensionIdentifier.RotationSpeed))
		{
			// NoValue counts as failure, just like a parse error.
			return CsvGatewayStaticDataFileRowReader.TryParseRowSpeed(rowBytesWithoutTimestamp, out value) == ParseBlockValueResult.Success;
		}
		else if (dimensionIdentifier.Equals(DimensionIdentifier.Phase))
		{
			return CsvGatewayVectorDataFileRowReader.TryParseRowPhase(rowBytesWithoutTimestamp, out value);
		}
		else if (dimensionIdentifier.Equals(DimensionIdentifier.X))
		{
			// Both floats must parse; the pair is converted to Cartesian and only X is kept.
			if (CsvGatewayVectorDataFileRowReader.TryParseRowAmplitude(rowBytesWithoutTimestamp, out var amplitude) && CsvGatewayVectorDataFileRowReader.TryParseRowPhase(rowBytesWithoutTimestamp, out var phase))
			{
				value = new LantariaPolarValue(amplitude, phase).ConvertToCartesian().X;
				return true;
			}
			// On failure the value is 0, not NaN.
			value = 0;
			return false;
		}
		else if (dimensionIdentifier.Equals(DimensionIdentifier.Y))
		{
			// Same as X, keeping the Y component instead.
			if (CsvGatewayVectorDataFileRowReader.TryParseRowAmplitude(rowBytesWithoutTimestamp, out var amplitude) && CsvGatewayVectorDataFileRowReader.TryParseRowPhase(rowBytesWithoutTimestamp, out var phase))
			{
				value = new LantariaPolarValue(amplitude, phase).ConvertToCartesian().Y;
				return true;
			}
			value = 0;
			return false;
		}
		else
		{
			return base.TryGetFloatValue(dimensionIdentifier, timestamp, rowBytesWithoutTimestamp, out value);
		}
	}
	#endregion Update
}
