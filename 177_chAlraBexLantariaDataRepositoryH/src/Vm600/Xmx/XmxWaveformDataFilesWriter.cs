/*
 * Writes waveform data items into a standard data file plus a variable-size file holding their
 * samples. When a file header is written, the options are cloned. For scaled 16-bit storage
 * without a valid scale range, the clone gets one from the entity's full display range, and those
 * options then govern every row written. Each row carries statistics computed from the samples and
 * the running offset into the variable-size file. That offset advances by what each row writes
 * there and is reset from the base class whenever the files are opened.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx
{
	public class XmxWaveformDataFilesWriter : HdDataFilesWriter
	{
		#region Properties

		protected override IHdDataFileDefinition FileDefinition => XmxWaveformDataFileDefinition.FileDefinition;

		protected override bool HasVariableDataFileSize { get; } =
			XmxWaveformDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

		#endregion

		#region Constructor

		public XmxWaveformDataFilesWriter(
			IFilesArchive filesArchive,
			IFilesLock filesLock,
			IHdDataFilesMapping filesMapping,
			DataEntityCacheGroup dataEntityCacheGroup,
			Guid dataEntityId,
			IHdDataFileOptions dataFileOptions,
			FileNamesGetter fileNamesGetter) : base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
		{
		}

		#endregion

		#region Methods

		protected override void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IDataEntity dataEntity)
		{
			// Working on a clone leaves the shared DataFileOptions unchanged when a scale range is
			// filled in below.
			_dataFileOptionsToUse = DataFileOptions.Clone();

			if (_dataFileOptionsToUse.DataFormat == HdDataFormat.ScaledUInt16 && !_dataFileOptionsToUse.ScaleRange.IsValid)
			{
				var waveformDataEntity = (IWaveformDataEntity) dataEntity;
				// Display limits are converted to the reference unit before becoming the scale
				// range used to pack 16-bit samples.
				float minRange = waveformDataEntity.MinFullDisplayValue.ConvertToReference().Value;
				float maxRange = waveformDataEntity.MaxFullDisplayValue.ConvertToReference().Value;

				_dataFileOptionsToUse.ScaleRange.SetRange(minRange, maxRange, true);
			}

			XmxWaveformDataFileRowWriter.WriteHeaderAdditionalPart(binaryWriter, _dataFileOptionsToUse, dataEntity);

			InitializeItemVariableSize(dataEntity);
		}

		protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem,
			out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
		{
			var dataItemToUse = (XmxWaveformDataItem) dataItem;
			HdHelper.ComputeWaveformStatisticsValues(dataItemToUse.AmplitudeValues, out float minValue, out int indexOfMinValue, out float maxValue, out int indexOfMaxValue,
				out double meanRms, out double meanSde);

			DateTime timeOfMinValue;
			DateTime timeOfMaxValue;

			// Without a usable step time, the min and max instants fall back to the item timestamp
			// instead of being placed along the waveform by sample index.
			if (LantariaMath.TryGetStepTimeValue(dataItemToUse.SamplingSettings, out float stepTime))
			{
				timeOfMinValue = HdHelper.ComputeWaveformTimeValue(dataItemToUse.TimeStamp, dataItemToUse.EndDeltaTime, dataItemToUse.PointCount, indexOfMinValue, stepTime);
				timeOfMaxValue = HdHelper.ComputeWaveformTimeValue(dataItemToUse.TimeStamp, dataItemToUse.EndDeltaTime, dataItemToUse.PointCount, indexOfMaxValue, stepTime);
			}
			else
			{
				timeOfMinValue = dataItemToUse.TimeStamp;
				timeOfMaxValue = dataItemToUse.TimeStamp;
			}

			// The current variable-size position is passed with the samples so the row can record
			// where they begin. The call returns bytes written to the standard file and reports
			// the variable-size byte count separately.
			writtenByteInStandardFile = _fileRowWriter.Serialize(currentFileWriter.BinaryWriter, currentFileWriter.VariableSizeDataBinaryWriter, _dataFileOptionsToUse, dataItemToUse.Configuration,
				dataItemToUse.TimeStamp, dataItemToUse.AmplitudeValues, (int) dataItemToUse.SamplingSettings.Mode, dataItemToUse.SamplingSettings.Bandwidth, dataItemToUse.IsSpeedAvailable,
				dataItemToUse.StartSpeed, dataItemToUse.EndSpeed, dataItemToUse.StartDeltaTime.Ticks, dataItemToUse.EndDeltaTime.Ticks, dataItemToUse.StartSamplingFrequency,
				dataItemToUse.EndSamplingFrequency, dataItemToUse.StartDcValue, dataItemToUse.EndDcValue, dataItemToUse.StartCmvValue,
				dataItemToUse.EndCmvValue, dataItemToUse.PointCountPerRotation, (uint) dataItemToUse.Flags, minValue, timeOfMinValue,
				maxValue, timeOfMaxValue, (float) meanRms, (float) meanSde,
				_currentVariableSizeDataFilePosition, out int writtenByteInVariableSizeDataFileToUse);
			writtenByteInVariableSizeDataFile = writtenByteInVariableSizeDataFileToUse;
			// Advancing by the bytes just written puts the next row's offset right after this
			// row's samples.
			_currentVariableSizeDataFilePosition += writtenByteInVariableSizeDataFileToUse;
		}

		protected override void HandleFilesOpened(long currentPositionInFile, long currentPositionInVariableFile)
		{
			base.HandleFilesOpened(currentPositionInFile, currentPositionInVariableFile);

			// Taking the position reported on open keeps offsets correct when writing resumes in
			// an existing variable-size file.
			_currentVariableSizeDataFilePosition = currentPositionInVariableFile;
		}

		protected override int GetItemVariableSize(ILantariaDataItem dataItem)
		{
			// Zero means not yet computed, so the size is derived lazily from the item's entity;
			// an entity with zero points leaves it at zero, and it is recomputed on each call.
			if (_itemVariableSize == 0)
			{
				InitializeItemVariableSize(dataItem.Configuration);
			}

			return _itemVariableSize;
		}

		private void InitializeItemVariableSize(IDataEntity dataEntity)
		{
			int numberBytePerPoint;

			// Size is points times bytes per point for the configured format, e.g. 2048 points
			// take 8192 bytes as Float or 4096 as ScaledUInt16; any other format throws.
			switch (DataFileOptions.DataFormat)
			{
				case HdDataFormat.Float:
					numberBytePerPoint = 4;
					break;

				case HdDataFormat.ScaledUInt16:
					numberBytePerPoint = 2;
					break;

				default:
					throw new ArgumentOutOfRangeException();
			}

			_itemVariableSize = ((IWaveformDataEntity) dataEntity).PointCount * numberBytePerPoint;
		}

		#endregion

		#region Private fields

		private readonly XmxWaveformDataFileRowWriter _fileRowWriter = new XmxWaveformDataFileRowWriter();

		private long _currentVariableSizeDataFilePosition;
		private int _itemVariableSize;
		private IHdDataFileOptions _dataFileOptionsToUse;

		#endregion
	}
}
