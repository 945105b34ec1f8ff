using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Data.Mpc4g2;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Mpc4g2
{
	internal class Mpc4g2WaveformDataFilesWriter : HdDataFilesWriter
	{
		private long _currentVariableSizeDataFilePosition;

		private int _itemVariableSize;

		private IHdDataFileOptions _dataFileOptionsToUse;

		protected override IHdDataFileDefinition FileDefinition => Mpc4g2WaveformDataFileDefinition.FileDefinition;

		protected override bool HasVariableDataFileSize { get; } = Mpc4g2WaveformDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

		public Mpc4g2WaveformDataFilesWriter(IFilesArchive filesArchive, IFilesLock filesLock, IHdDataFilesMapping filesMapping, DataEntityCacheGroup dataEntityCacheGroup, Guid dataEntityId, IHdDataFileOptions dataFileOptions, FileNamesGetter fileNamesGetter)
			: base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
		{
		}

		protected override void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IDataEntity dataEntity)
		{
			_dataFileOptionsToUse = DataFileOptions.Clone();
			var waveformDataEntity = (IWaveformDataEntity)dataEntity;

			if (_dataFileOptionsToUse.DataFormat == HdDataFormat.ScaledUInt16 && !_dataFileOptionsToUse.ScaleRange.IsValid)
			{
				_dataFileOptionsToUse.ScaleRange.SetRange(waveformDataEntity.MinFullDisplayValue.ConvertToReference().Value, waveformDataEntity.MaxFullDisplayValue.ConvertToReference().Value, true);
			}

			HdDataFileHeaderInformationWithDataFormat.WriteHeaderAdditionalPart(binaryWriter, _dataFileOptionsToUse.DataFormat, _dataFileOptionsToUse.ScaleRange.Min, _dataFileOptionsToUse.ScaleRange.Max);
			HdWaveformDataFileHeaderInformation.WriteHeaderAdditionalPart(binaryWriter, waveformDataEntity.PointCount);

			InitializeItemVariableSize(dataEntity);
		}

		protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem, out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
		{
			var item = (Mpc4g2WaveformDataItem)dataItem;
			HdHelper.ComputeWaveformStatisticsValues(item.AmplitudeValues, out float minValue, out int indexOfMinValue, out float maxValue, out int indexOfMaxValue, out double meanValue, out double stdDeviation);

			DateTime timeOfMinValue = item.TimeStamp;
			DateTime timeOfMaxValue = item.TimeStamp;
			if (LantariaMath.TryGetStepTimeValue(item.SamplingSettings, out float stepTime))
			{
				timeOfMinValue = HdHelper.ComputeWaveformTimeValue(item.TimeStamp, item.EndDeltaTime, item.PointCount, indexOfMinValue, stepTime);
				timeOfMaxValue = HdHelper.ComputeWaveformTimeValue(item.TimeStamp, item.EndDeltaTime, item.PointCount, indexOfMaxValue, stepTime);
			}

			uint dataFlags = (uint)item.Flags;
			BinaryWriter variableSizeDataBinaryWriter = currentFileWriter.VariableSizeDataBinaryWriter;
			switch (_dataFileOptionsToUse.DataFormat)
			{
				case HdDataFormat.Float:
					writtenByteInVariableSizeDataFile = HdHelper.SerializeFloatArray(variableSizeDataBinaryWriter, item.AmplitudeValues, 0);
					break;
				case HdDataFormat.ScaledUInt16:
					writtenByteInVariableSizeDataFile = HdHelper.SerializeFloatToScaledUInt16Array(variableSizeDataBinaryWriter, item.AmplitudeValues, _dataFileOptionsToUse.ScaleRange.Min, _dataFileOptionsToUse.ScaleRange.Max, out var wasScaledOutOfRange, 0);
					if (wasScaledOutOfRange)
					{
						dataFlags |= (uint)Mpc4g2DataFlags.OutOfScale;
					}
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}

			BinaryWriter binaryWriter = currentFileWriter.BinaryWriter;
			HdHelper.SerializeDateTime(binaryWriter, item.TimeStamp);
			binaryWriter.Write((int)item.SamplingSettings.Mode);
			binaryWriter.Write(item.SamplingSettings.Bandwidth);
			binaryWriter.Write(item.IsSpeedAvailable);
			binaryWriter.Write(item.StartSpeed);
			binaryWriter.Write(item.EndSpeed);
			binaryWriter.Write(dataFlags);
			binaryWriter.Write(item.StartDeltaTime.Ticks);
			binaryWriter.Write(item.EndDeltaTime.Ticks);
			binaryWriter.Write(item.StartSamplingFrequency);
			binaryWriter.Write(item.EndSamplingFrequency);
			binaryWriter.Write(item.StartDcValue);
			binaryWriter.Write(item.EndDcValue);
			binaryWriter.Write(item.StartCmvValue);
			binaryWriter.Write(item.EndCmvValue);
			binaryWriter.Write(item.PointCountPerRotation);
			binaryWriter.Write(minValue);
			HdHelper.SerializeDateTime(binaryWriter, timeOfMinValue);
			binaryWriter.Write(maxValue);
			HdHelper.SerializeDateTime(binaryWriter, timeOfMaxValue);
			binaryWriter.Write((float)meanValue);
			binaryWriter.Write((float)stdDeviation);
			HdHelper.SerializeDateTime(binaryWriter, item.TachoTimestamp);
			binaryWriter.Write(_currentVariableSizeDataFilePosition);

			writtenByteInStandardFile = Mpc4g2WaveformDataFileDefinition.FileDefinition.CurrentVersionInfo.RowSize;
			_currentVariableSizeDataFilePosition += writtenByteInVariableSizeDataFile;
		}

		protected override void HandleFilesOpened(long currentPositionInFile, long currentPositionInVariableFile)
		{
			base.HandleFilesOpened(currentPositionInFile, currentPositionInVariableFile);
			_currentVariableSizeDataFilePosition = currentPositionInVariableFile;
		}

		protected override int GetItemVariableSize(ILantariaDataItem dataItem)
		{
			if (_itemVariableSize == 0)
			{
				InitializeItemVariableSize(dataItem.Configuration);
			}
			return _itemVariableSize;
		}

		private void InitializeItemVariableSize(IDataEntity dataEntity)
		{
			int numberBytePerPoint;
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
			_itemVariableSize = ((IWaveformDataEntity)dataEntity).PointCount * numberBytePerPoint;
		}
	}
}
