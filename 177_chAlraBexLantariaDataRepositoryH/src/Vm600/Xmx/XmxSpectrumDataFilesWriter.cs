/*
 * Writes XMX spectrum items as fixed-size rows into the standard file, with each item's values
 * stored in a separate variable-size data file. WriteHeaderAdditionalPart runs first for a file.
 * It resolves the options (taking the scale range from the entity when none is set), writes them
 * into the header and computes the per-item variable size. Write later serializes each item with
 * those resolved options and with the current offset in the variable file, then advances that
 * offset. HandleFilesOpened sets the offset from the position the base class reports, so writing
 * continues after any existing data.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx;


/// <summary>
/// This class defines the xmx spectrum data files writer.
/// </summary>
internal class XmxSpectrumDataFilesWriter : HdDataFilesWriter
{
	#region "Properties & fields - Non-Public"

	/// <summary>
	/// Offset in the variable-size file where the next item's values go. Write passes it to
	/// Serialize, then adds the bytes written.
	/// </summary>
	private long _currentVariableSizeDataFilePosition;
	/// <summary>
	/// Bytes one item takes in the variable-size file. A value of 0 means it has not been computed
	/// yet.
	/// </summary>
	private int _itemVariableSize;
	/// <summary>
	/// Options resolved for the current file. Write reads these, so they must be set by
	/// WriteHeaderAdditionalPart before the first item is written.
	/// </summary>
	private IHdDataFileOptions? _dataFileOptionsToUse;
	protected override bool HasVariableDataFileSize { get; } = XmxSpectrumDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;
	protected override IHdDataFileDefinition FileDefinition { get; } =	XmxSpectrumDataFileDefinition.FileDefinition;

	#endregion

	#region "Constructors - Non-Public"

	/// <summary>
	/// Default constructor that initializes the mandatory fields.
	/// </summary>
	/// <param name="filesArchive"></param>
	/// <param name="filesLock"></param>
	/// <param name="filesMapping"></param>
	/// <param name="dataEntityCacheGroup"></param>
	/// <param name="dataEntityId"></param>
	/// <param name="dataFileOptions"></param>
	/// <param name="fileNamesGetter"></param>
	public XmxSpectrumDataFilesWriter(IFilesArchive filesArchive, IFilesLock filesLock, IHdDataFilesMapping filesMapping, DataEntityCacheGroup dataEntityCacheGroup,
		Guid dataEntityId, IHdDataFileOptions dataFileOptions, FileNamesGetter? fileNamesGetter = null)
		: base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
	{
	}

	#endregion

	#region "Methods - Non-Public"

	protected override void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IDataEntity dataEntity)
	{
		// Changes such as the scale range below are applied to this clone, not to DataFileOptions.
		_dataFileOptionsToUse = DataFileOptions.Clone();

		//When option requires scale standard, we need to use current data entity option to set the header scale.
		if (_dataFileOptionsToUse.DataFormat == HdDataFormat.ScaledUInt16 && (_dataFileOptionsToUse.ScaleRange.IsValid == false))
		{
			// Throws InvalidCastException if the entity is not an XMX spectrum entity.
			var xmxDataEntity = (IXmxSpectrumDataEntity) dataEntity;
			// The entity's default full-display minimum and maximum, converted to reference units,
			// become the ScaledUInt16 scale range.
			var rangeMin = xmxDataEntity.DefaultMinFullDisplayValue.ConvertToReference().Value;
			var rangeMax = xmxDataEntity.DefaultMaxFullDisplayValue.ConvertToReference().Value;
			_dataFileOptionsToUse.ScaleRange.SetRange(rangeMin, rangeMax);
		}

		XmxSpectrumDataFileRowWriter.WriteHeaderAdditionalPart(binaryWriter, _dataFileOptionsToUse);

		// Computed here from the header's entity, so GetItemVariableSize normally returns the
		// cached value.
		InitializeItemVariableSize(dataEntity);
	}

	protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem, out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
	{
		var xmxDataItem = (XmxSpectrumDataItem) dataItem;
		//Convert decimal values to float as in the file
		float[] values;
		// With phase, the polar RawValue is flattened into one float array; without phase, only
		// the amplitude array is stored.
		if(xmxDataItem.HasPhase)
		{
			HdHelper.EncodePolarValuesArrayToFloatArray(xmxDataItem.RawValue, out values);
		}
		else
		{
			values = xmxDataItem.AmplitudeRawValue;
		}

		// The fixed row goes to BinaryWriter and the values go to VariableSizeDataBinaryWriter at
		// _currentVariableSizeDataFilePosition. Missing SamplingSettings are written as mode 0 and
		// bandwidth NaN, and delta times are written as ticks.
		var writtenByte =  XmxSpectrumDataFileRowWriter.Serialize(currentFileWriter.BinaryWriter,
			currentFileWriter.VariableSizeDataBinaryWriter, _dataFileOptionsToUse,
			xmxDataItem.TimeStamp, xmxDataItem.HasPhase, values, xmxDataItem.SourceWaveformSize,
			(int)(xmxDataItem.SamplingSettings?.Mode ?? 0), xmxDataItem.SamplingSettings?.Bandwidth ?? float.NaN, xmxDataItem.IsSpeedAvailable,
		xmxDataItem.StartSpeed, xmxDataItem.EndSpeed,
		xmxDataItem.StartDeltaTime.Ticks, xmxDataItem.EndDeltaTime.Ticks, xmxDataItem.StartSamplingFrequency, xmxDataItem.EndSamplingFrequency,
		xmxDataItem.StartDcValue, xmxDataItem.EndDcValue, xmxDataItem.StartCmvValue, xmxDataItem.EndCmvValue,
		xmxDataItem.PointCountPerRotation, (uint)xmxDataItem.Flags,
		_currentVariableSizeDataFilePosition, out var writtenByteInVariableSizeDataFileNested);
		writtenByteInStandardFile = writtenByte;

		writtenByteInVariableSizeDataFile = writtenByteInVariableSizeDataFileNested;
		//Update next position where to write in variable size data file
		_currentVariableSizeDataFilePosition += writtenByteInVariableSizeDataFileNested;
	}

	protected override void HandleFilesOpened(long currentPositionInFile, long currentPositionInVariableFile)
	{
		base.HandleFilesOpened(currentPositionInFile, currentPositionInVariableFile);

		// Without this, a reopened variable file would be addressed from the wrong offset.
		_currentVariableSizeDataFilePosition = currentPositionInVariableFile;
	}

	/// <summary>
	/// Falls back to the item's configuration when no header has been written yet.
	/// </summary>
	protected override int GetItemVariableSize(ILantariaDataItem dataItem)
	{
		//Make sure that item variable size has been initialized
		if (_itemVariableSize == 0)
		{
			InitializeItemVariableSize(dataItem.Configuration);
		}

		return _itemVariableSize;
	}

	/// <summary>
	/// Size is one int plus (LineCount + 1) values, doubled when phase is present. For example,
	/// LineCount 400 with phase in Float format gives 4 + 802 * 4 = 3212 bytes. The same case in
	/// ScaledUInt16 gives 4 + 802 * 2 = 1608 bytes.
	/// </summary>
	private void InitializeItemVariableSize(IDataEntity dataEntity)
	{
		int singleValueSize;
		switch (DataFileOptions.DataFormat)
		{
			case HdDataFormat.Float:
				singleValueSize = sizeof(float);
				break;
			case HdDataFormat.ScaledUInt16:
				singleValueSize = sizeof(short);
				break;
			default:
				// Any data format other than Float or ScaledUInt16 is rejected.
				throw new ArgumentOutOfRangeException();
		}

		var spectrumDataEntity = (ISpectrumDataEntity)dataEntity;
		//Include line count and delta in increasing line count to have deterministic size
		var rawValueSize = spectrumDataEntity.LineCount+1;

		//Include phase values count when exists
		if (spectrumDataEntity.HasPhase)
		{
			rawValueSize *= 2;
		}

		_itemVariableSize = sizeof(int) + rawValueSize * singleValueSize;
	}

	#endregion
}
