using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Data.Mpc4g2;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Mpc4g2;

internal class Mpc4g2SpectrumDataFilesWriter : HdDataFilesWriter
{
	private long _currentVariableSizeDataFilePosition;

	private IHdDataFileOptions _dataFileOptionsToUse;

	protected override bool HasVariableDataFileSize { get; } = Mpc4g2SpectrumDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

	protected override IHdDataFileDefinition FileDefinition { get; } = Mpc4g2SpectrumDataFileDefinition.FileDefinition;

	public Mpc4g2SpectrumDataFilesWriter(IFilesArchive filesArchive, IFilesLock filesLock, IHdDataFilesMapping filesMapping, DataEntityCacheGroup dataEntityCacheGroup, Guid dataEntityId, IHdDataFileOptions dataFileOptions, FileNamesGetter fileNamesGetter)
		: base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
	{
	}

	protected override void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IDataEntity dataEntity)
	{
		_dataFileOptionsToUse = DataFileOptions.Clone();

		if (_dataFileOptionsToUse.DataFormat == HdDataFormat.ScaledUInt16 && !_dataFileOptionsToUse.ScaleRange.IsValid)
		{
			var spectrumDataEntity = (ISpectrumDataEntity)dataEntity;
			_dataFileOptionsToUse.ScaleRange.SetRange(spectrumDataEntity.MinFullDisplayValue.ConvertToReference().Value, spectrumDataEntity.MaxFullDisplayValue.ConvertToReference().Value, true);
		}

		HdDataFileHeaderInformationWithDataFormat.WriteHeaderAdditionalPart(binaryWriter, _dataFileOptionsToUse.DataFormat, _dataFileOptionsToUse.ScaleRange.Min, _dataFileOptionsToUse.ScaleRange.Max);
	}

	protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem, out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
	{
		var item = (Mpc4g2SpectrumDataItem)dataItem;
		float[] values = ToMagnitudePhaseArray(item.PolarValues);
		uint dataFlags = (uint)item.Flags;

		switch (_dataFileOptionsToUse.DataFormat)
		{
			case HdDataFormat.Float:
				writtenByteInVariableSizeDataFile = HdHelper.SerializeFloatArrayAndLength(currentFileWriter.VariableSizeDataBinaryWriter, values);
				break;
			case HdDataFormat.ScaledUInt16:
				writtenByteInVariableSizeDataFile = HdHelper.SerializeFloatWithPhaseToScaledUInt16ArrayAndLength(currentFileWriter.VariableSizeDataBinaryWriter, values, _dataFileOptionsToUse.ScaleRange.Min, _dataFileOptionsToUse.ScaleRange.Max, out var hasOutOfScaleValues);
				if (hasOutOfScaleValues)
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
		binaryWriter.Write(item.SourceWaveformSize);
		binaryWriter.Write(_currentVariableSizeDataFilePosition);

		writtenByteInStandardFile = Mpc4g2SpectrumDataFileRowReader.RowSize;
		_currentVariableSizeDataFilePosition += writtenByteInVariableSizeDataFile;
	}

	protected override void HandleFilesOpened(long currentPositionInFile, long currentPositionInVariableFile)
	{
		base.HandleFilesOpened(currentPositionInFile, currentPositionInVariableFile);
		_currentVariableSizeDataFilePosition = currentPositionInVariableFile;
	}

	protected override int GetItemVariableSize(ILantariaDataItem dataItem)
	{
		int valueCount = 2 * (((Mpc4g2SpectrumDataItem)dataItem).PolarValues?.Length ?? 0);
		switch (DataFileOptions.DataFormat)
		{
			case HdDataFormat.Float:
				return 4 + valueCount * 4;
			case HdDataFormat.ScaledUInt16:
				return 4 + valueCount * 2;
			default:
				throw new ArgumentOutOfRangeException();
		}
	}

	private static float[] ToMagnitudePhaseArray(LantariaPolarValue[] polarValues)
	{
		if (polarValues == null)
		{
			return null;
		}
		float[] values = new float[polarValues.Length * 2];
		for (int i = 0; i < polarValues.Length; i++)
		{
			values[2 * i] = polarValues[i].Amplitude;
			values[2 * i + 1] = polarValues[i].Phase;
		}
		return values;
	}
}
