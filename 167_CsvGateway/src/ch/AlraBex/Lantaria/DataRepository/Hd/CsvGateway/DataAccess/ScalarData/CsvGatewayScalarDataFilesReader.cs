/*
 * Turns stored scalar rows back into data items and answers per-dimension value lookups for the
 * base static-data reader. Every method works on the row bytes after the timestamp and leaves the
 * byte layout to the scalar and static row readers, so this class holds no offsets of its own. The
 * base reader supplies the timestamp and DataEntity; this class only decodes what follows.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.CsvGateway.Configuration;
using ch.AlraBex.Lantaria.CsvGateway.Data;
using ch.AlraBex.Lantaria.DataRepository.Hd.CsvGateway.DataAccess.StaticData;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.CsvGateway.DataAccess.ScalarData;
internal class CsvGatewayScalarDataFilesReader : HdStaticDataFilesReader<CsvGatewayScalarDataEntity>
{
	#region Constants
	#endregion Constants

	#region Properties
	protected override int RowSize => CsvGatewayScalarDataFileRowReader.RowSize;
	#endregion Properties

	public CsvGatewayScalarDataFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation,
		CsvGatewayScalarDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<TimeRange> timeRanges, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints)
		: base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, streamMode, filterConstraints)
	{
	}

	#region Update
	/// <summary>
	/// Returns false with a null item when any field fails to parse; the row reader has already
	/// logged which one.
	/// </summary>
	protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem? dataItem)
	{
		if (!CsvGatewayScalarDataFileRowReader.TryParseRow(rowBytesWithoutTimestamp, out var hasSpeed, out var speed, out var flags, out var amplitude, out var severityLevel))
		{
			dataItem = default;
			return false;
		}

		// A row stored without speed gets a null speed, so the NaN placeholder set by the row
		// reader does not reach the item.
		dataItem = new CsvGatewayScalarDataItem(
			DataEntity,
			timestamp,
			amplitude,
			flags,
			hasSpeed ? speed : null)
		{ SeverityLevel = severityLevel };
		return true;
	}

	/// <summary>
	/// The amplitude at offset 7 serves as the row's prioritization value.
	/// </summary>
	protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float amplitude)
		=> CsvGatewayScalarDataFileRowReader.TryParseRowAmplitude(rowBytesWithoutTimestamp, out amplitude);

	protected override ParseBlockValueResult TryParseSpeedValue(byte[] rowBytesWithoutTimestamp, out float speed) => CsvGatewayStaticDataFileRowReader.TryParseRowSpeed(rowBytesWithoutTimestamp, out speed);

	protected override bool TryGetFloatValue(DimensionIdentifier dimensionIdentifier, DateTime timestamp, byte[] rowBytesWithoutTimestamp, out float value)
	{
		// Amplitude and rotation speed are read directly at their own offsets without a full row
		// parse; any other dimension falls back to the base reader.
		if (dimensionIdentifier.Equals(DimensionIdentifier.Amplitude))
		{
			return CsvGatewayScalarDataFileRowReader.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);
		}
		else if (dimensionIdentifier.Equals(DimensionIdentifier.RotationSpeed))
		{
			// Only Success counts: a row with no stored speed (NoValue) reports false just as a
			// parse error does.
			return CsvGatewayStaticDataFileRowReader.TryParseRowSpeed(rowBytesWithoutTimestamp, out value) == ParseBlockValueResult.Success;
		}
		else
		{
			return base.TryGetFloatValue(dimensionIdentifier, timestamp, rowBytesWithoutTimestamp, out value);
		}
	}
	#endregion Update
}
