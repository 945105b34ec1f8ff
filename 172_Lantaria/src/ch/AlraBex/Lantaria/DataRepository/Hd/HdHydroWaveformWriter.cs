/*
 * Writes Hydro waveform items to a fixed-row data file and a companion variable-size file that
 * holds the samples. The base writer first calls WriteHeaderAdditionalPart, which fixes the
 * options used for every later row. Each Write then computes the min/max statistics, serializes
 * one row, and advances a running offset into the variable-size file. HandleFilesOpened resets
 * that offset, so row offsets stay in step with the bytes actually written.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Hydro;
using ch.AlraBex.Lantaria.DataRepository.Hd.Hydro;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	internal sealed class HdHydroWaveformWriter : HdDataFilesWriter
	{
		#region Fields

		/// <summary>
		/// Reused for every row; it serializes both the fixed row and its samples.
		/// </summary>
		private readonly HydroWaveformDataFileRowWriter _fileRowWriter = new HydroWaveformDataFileRowWriter();
		/// <summary>
		/// Byte offset in the variable-size file where the next item's samples will start; each row
		/// records it so a reader can seek to the samples.
		/// </summary>
		private long _currentVariableSizeDataFilePosition;
		/// <summary>
		/// Set only by WriteHeaderAdditionalPart, so Write depends on the header having been
		/// written first.
		/// </summary>
		private IHdDataFileOptions _dataFileOptionsToUse;

		#endregion Fields

		#region Properties, Indexers

		protected override IHdDataFileDefinition FileDefinition =>
			HydroWaveformDataFileDefinition.FileDefinition;

		protected override bool HasVariableDataFileSize { get; } =
            HydroWaveformDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

		#endregion Properties, Indexers

		#region Constructors

		public HdHydroWaveformWriter(
			IFilesArchive filesArchive,
			IFilesLock filesLock,
			IHdDataFilesMapping filesMapping,
			DataEntityCacheGroup dataEntityCacheGroup,
			Guid dataEntityId,
			IHdDataFileOptions dataFileOptions,
			FileNamesGetter fileNamesGetter)
			: base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
		{
		}

		#endregion Constructors

		#region Overridden

		protected override void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IDataEntity dataEntity)
		{
			// Works on a clone, so filling in the scale range below leaves the shared
			// DataFileOptions as they were.
			_dataFileOptionsToUse = DataFileOptions.Clone();

			// Scaled 16-bit samples need a min/max to map onto; when none is configured, the
			// entity's full display range is used, converted to its reference unit.
			if (_dataFileOptionsToUse.DataFormat == HdDataFormat.ScaledUInt16 && !_dataFileOptionsToUse.ScaleRange.IsValid)
			{
				var waveformEntity = (IWaveformDataEntity)dataEntity;

				float min = waveformEntity.MinFullDisplayValue.ConvertToReference().Value;
				float max = waveformEntity.MaxFullDisplayValue.ConvertToReference().Value;

				_dataFileOptionsToUse.ScaleRange.SetRange(min, max, true);
			}

			// The effective options go into the header, so a reader can decode the samples with
			// the same format and range.
			HydroWaveformDataFileRowWriter.WriteHeaderAdditionalPart(binaryWriter, _dataFileOptionsToUse, dataEntity);
		}

		/// <summary>
		/// Serializes one waveform and reports the bytes written to each file, which the base
		/// writer uses to track file sizes.
		/// </summary>
		protected override void Write(
			IHdDataFileWriter currentFileWriter,
			ILantariaDataItem dataItem,
			out int writtenByteInStandardFile,
			out int writtenByteInVariableSizeDataFile)
		{
			var waveform = (HydroWaveformDataItem)dataItem;

			// Calculate statistics values
			HdHelper.ComputeWaveformStatisticsValues(
				waveform.AmplitudeValues,
				out var maxValue,
				out var timeOfMaxValueAsIndex,
				out var minValue,
				out var timeOfMinValueAsIndex,
				out double vRms,
				out double vPeak);

			DateTime timeOfMaxValue;
			DateTime timeOfMinValue;

			// Try to get the times of the max and min values
			if (LantariaMath.TryGetStepTimeValue(waveform.SamplingSettings, out var stepTime))
			{
				// The helper turns a sample index into a time using the start timestamp, end
				// delta, point count and step time.
				timeOfMaxValue = HdHelper.ComputeWaveformTimeValue(
					waveform.TimeStamp,
					waveform.EndDeltaTime,
					waveform.PointCount,
					timeOfMaxValueAsIndex,
					stepTime);

				timeOfMinValue = HdHelper.ComputeWaveformTimeValue(
					waveform.TimeStamp,
					waveform.EndDeltaTime,
					waveform.PointCount,
					timeOfMinValueAsIndex,
					stepTime);
			}
			else
			{
				// Without a usable step time, both extremes are stamped with the waveform's own
				// timestamp.
				timeOfMaxValue = waveform.TimeStamp;
				timeOfMinValue = waveform.TimeStamp;
			}

			writtenByteInStandardFile =
				_fileRowWriter.Serialize(
					currentFileWriter.BinaryWriter,
					currentFileWriter.VariableSizeDataBinaryWriter,
					_dataFileOptionsToUse,
					waveform.Configuration,
					waveform.TimeStamp,
					waveform.AmplitudeValues,
					(int)waveform.SamplingSettings.Mode,
					waveform.SamplingSettings.Bandwidth,
					waveform.IsSpeedAvailable,
					waveform.StartSpeed,
					waveform.EndSpeed,
					waveform.StartDeltaTime.Ticks,
					waveform.EndDeltaTime.Ticks,
					waveform.SynchronizationIndexOffset.Ticks,
					waveform.PointCountPerRotation,
					(uint)((HydroWaveformDataItem)dataItem).Flags,
					maxValue,
					timeOfMaxValue,
					minValue,
					timeOfMinValue,
					(float)vRms,
					(float)vPeak,
					_currentVariableSizeDataFilePosition,
					out writtenByteInVariableSizeDataFile);

			// Advancing by the bytes just written makes the next row point past these samples.
			_currentVariableSizeDataFilePosition += writtenByteInVariableSizeDataFile;
		}

		/// <summary>
		/// Called when files are opened or reopened; the variable-file position passed in replaces
		/// any earlier offset.
		/// </summary>
		protected override void HandleFilesOpened(long currentPositionInFile, long currentPositionInVariableFile)
		{
			base.HandleFilesOpened(currentPositionInFile, currentPositionInVariableFile);

			_currentVariableSizeDataFilePosition = currentPositionInVariableFile;
		}

		protected override int GetItemVariableSize(ILantariaDataItem dataItem) =>
			GetItemVariableSize((HydroWaveformDataItem)dataItem);

		/// <summary>
		/// Predicts how many bytes an item adds to the variable-size file. For example, 1024 points
		/// as ScaledUInt16 give 1024 × 2 + 4 = 2052 bytes, and as Float give 1024 × 4 + 4 = 4100
		/// bytes.
		/// </summary>
		private int GetItemVariableSize(HydroWaveformDataItem dataItem)
		{
			int numberOfBytePerSample;
			switch (DataFileOptions.DataFormat)
			{
				case HdDataFormat.Float:
					numberOfBytePerSample = 4;
					break;
				case HdDataFormat.ScaledUInt16:
					numberOfBytePerSample = 2;
					break;
				default:
					// Any format other than Float or ScaledUInt16 throws, so no size is guessed.
					throw new ArgumentOutOfRangeException();
			}

			// Samples + a reference value to the waveform with fixed size
			return dataItem.PointCount * numberOfBytePerSample + 4;
		}

		#endregion
	}
}
