/*
 * Reads XMX vector rows through the HdStaticDataFilesReader base class. It supplies the row size
 * and the row parsing into XmxVectorDataItem. It also supplies amplitude as the prioritization
 * value, speed parsing, and per-dimension float extraction. Each of these reads fields at fixed
 * offsets of XmxVectorDataFile and XmxStaticDataFile.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx;


/// <summary>
/// This class reads vector data from files.
/// </summary>
public class XmxVectorDataFilesReader : HdStaticDataFilesReader<XmxVectorDomainDataEntity>
{
	#region "Fields - Non-Public"

	private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(XmxVectorDataFilesReader));

	#endregion

	#region "Constructors - Non-Public"

	/// <summary>
	/// Overloaded constructor that initializes the class with needed reference data.
	/// </summary>
	/// <param name="fileMappings"></param>
	/// <param name="filesArchive"></param>
	/// <param name="filesLock"></param>
	/// <param name="fileHeaderInformation"></param>
	/// <param name="dataEntity"></param>
	/// <param name="dataEntityCacheGroup"></param>
	/// <param name="timeRanges"></param>
	/// <param name="streamMode"></param>
	/// <param name="filterConstraints"></param>
	public XmxVectorDataFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation,
		XmxVectorDomainDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup,
		IEnumerable<TimeRange> timeRanges, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints)
		: base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, streamMode, filterConstraints)
	{
	}

	#endregion

	#region "Methods - Non-Public"

	/// <summary>
	/// Full row size, including the timestamp.
	/// </summary>
	protected override int RowSize => XmxVectorDataFile.RowSize;

	/// <summary>
	/// On a parse failure, the error is logged with the timestamp and file index and a null item is
	/// returned. When the row has no speed, the parsed speed is discarded and the item gets null.
	/// </summary>
	protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem? dataItem)
	{
		if (!XmxVectorDataFile.TryParseRow(rowBytesWithoutTimestamp, out var hasSpeed, out var speed, out var flags, out var polarValue, out var severityLevel))
		{
			LogRowParseError(_logger, timestamp, fileIndex);
			dataItem = null;
			return false;
		}

		dataItem = new XmxVectorDataItem(DataEntity, timestamp, polarValue, flags, hasSpeed ? speed : default(float?))
		{
			SeverityLevel = severityLevel
		};
		return true;
	}

	/// <summary>
	/// Amplitude alone serves as the value used for prioritizing rows.
	/// </summary>
	protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float value)
	{
		return XmxVectorDataFile.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);
	}

	protected override ParseBlockValueResult TryParseSpeedValue(byte[] rowBytesWithoutTimestamp, out float speed)
	{
		return XmxStaticDataFile.TryParseRowSpeed(rowBytesWithoutTimestamp, out speed);
	}

	/// <summary>
	/// Reads only the bytes the requested dimension needs, without building a data item. Dimensions
	/// not handled here fall through to the base class.
	/// </summary>
	protected override bool TryGetFloatValue(DimensionIdentifier dimensionIdentifier, DateTime timestamp, byte[] rowBytesWithoutTimestamp, out float value)
	{
		if (Equals(dimensionIdentifier, DimensionIdentifier.Amplitude))
		{
			return XmxVectorDataFile.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);
		}

		if (Equals(dimensionIdentifier, DimensionIdentifier.RotationSpeed))
		{
			// NoValue and ParseError both map to false.
			return XmxStaticDataFile.TryParseRowSpeed(rowBytesWithoutTimestamp, out value) == ParseBlockValueResult.Success;
		}

		if (Equals(dimensionIdentifier, DimensionIdentifier.Phase))
		{
			return XmxVectorDataFile.TryParseRowPhase(rowBytesWithoutTimestamp, out value);
		}

		if (Equals(dimensionIdentifier, DimensionIdentifier.X))
		{
			if (XmxVectorDataFile.TryParseRowAmplitude(rowBytesWithoutTimestamp, out var amplitude) &&
				XmxVectorDataFile.TryParseRowPhase(rowBytesWithoutTimestamp, out var phase))
			{
				// X and Y need both amplitude and phase. The pair is converted from polar to
				// Cartesian form.
				value = new LantariaPolarValue(amplitude, phase).ConvertToCartesian().X;
				return true;
			}

			// On failure, the value is set to 0 and false is returned.
			value = 0;
			return false;

		}

		if (Equals(dimensionIdentifier, DimensionIdentifier.Y))
		{
			if (XmxVectorDataFile.TryParseRowAmplitude(rowBytesWithoutTimestamp, out var amplitude) &&
				XmxVectorDataFile.TryParseRowPhase(rowBytesWithoutTimestamp, out var phase))
			{
				value = new LantariaPolarValue(amplitude, phase).ConvertToCartesian().Y;
				return true;
			}

			value = 0;
			return false;
		}

		return base.TryGetFloatValue(dimensionIdentifier, timestamp, rowBytesWithoutTimestamp, out value);
	}

	#endregion
}
