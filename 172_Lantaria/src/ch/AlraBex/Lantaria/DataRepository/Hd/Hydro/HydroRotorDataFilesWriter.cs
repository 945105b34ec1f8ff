/*
 * Writes hydro rotor data items as a fixed-size row in the standard file, with variable-length
 * arrays in a companion variable-size file. For each item, Write derives gap statistics and the
 * times of the minimum and maximum. It then passes every field, together with the current
 * variable-size offset, to HydroRotorDataFileRowWriter and advances that offset by the bytes
 * written. HandleFilesOpened resets the offset to the variable file's position each time files are
 * opened. GetItemVariableSize reports the variable byte count an item will need.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.DataRepository.Hd.Hydro;
using ch.AlraBex.Lantaria.Data.Hydro;
using System;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro
{
    internal class HydroRotorDataFilesWriter : HdDataFilesWriter
    {
        /// <summary>
        /// The absolute position in the variable-size file where the next item's arrays start. Each
        /// row records this value, and the reader later follows it to find the arrays.
        /// </summary>
        private long _currentVariableSizeDataFilePosition;

        protected override IHdDataFileDefinition FileDefinition => HydroRotorDataFileDefinition.FileDefinition;
        protected override bool HasVariableDataFileSize { get; } = HydroRotorDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

        public HydroRotorDataFilesWriter(IFilesArchive filesArchive, IFilesLock filesLock, IHdDataFilesMapping filesMapping, DataEntityCacheGroup dataEntityCacheGroup, Guid dataEntityId, IHdDataFileOptions dataFileOptions, FileNamesGetter fileNamesGetter) : base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
        {
        }

        protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem, out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
        {
            // Items of any other type make this cast throw InvalidCastException.
            HydroRotorDataItem hydroRotorDataItem = (HydroRotorDataItem)dataItem;

            // Computes an average gap, a roundness value, and the radial indexes used below to
            // timestamp the minimum and maximum, all from the minimum gap arrays.
            HdHelper.ComputeRotorDataStatisticsValues(hydroRotorDataItem.MinGapValues, hydroRotorDataItem.MinGapValuesIndexes, out var averageGapValue, out var reverseRadialIndex, out var rotorRoundnessValue, out var frontRadialIndex);

            DateTime minTimestamp;
            DateTime maxTimestamp;

            // When a step time can be derived from the sampling settings, the indexes are turned
            // into times within the waveform. Otherwise, both times fall back to the item
            // timestamp.
            if (LantariaMath.TryGetStepTimeValue(hydroRotorDataItem.SamplingSettings, out var stepTimeValue))
            {
                minTimestamp = HdHelper.ComputeWaveformTimeValue(hydroRotorDataItem.TimeStamp, hydroRotorDataItem.EndDeltaTime, hydroRotorDataItem.PointsCountInRawWaveform, reverseRadialIndex, stepTimeValue);
                maxTimestamp = HdHelper.ComputeWaveformTimeValue(hydroRotorDataItem.TimeStamp, hydroRotorDataItem.EndDeltaTime, hydroRotorDataItem.PointsCountInRawWaveform, frontRadialIndex, stepTimeValue);
            }
            else
            {
                minTimestamp = hydroRotorDataItem.TimeStamp;
                maxTimestamp = hydroRotorDataItem.TimeStamp;
            }

            // Both the item's own average gap and roundness and the computed ones are serialized.
            // The returned count covers the standard row, and the out count covers the
            // variable-size file.
            writtenByteInStandardFile = HydroRotorDataFileRowWriter.Serialize(currentFileWriter.BinaryWriter, currentFileWriter.VariableSizeDataBinaryWriter, hydroRotorDataItem.TimeStamp, (int)hydroRotorDataItem.SamplingSettings.Mode, hydroRotorDataItem.SamplingSettings.Bandwidth, hydroRotorDataItem.IsSpeedAvailable, hydroRotorDataItem.Speed, (uint)hydroRotorDataItem.Flags, (byte)hydroRotorDataItem.RotationDirection, hydroRotorDataItem.PointsCountInRawWaveform, hydroRotorDataItem.SynchronizationIndex, hydroRotorDataItem.MinimumGapValue, hydroRotorDataItem.MinimumGapValueAngle, hydroRotorDataItem.MinimumGapValuePoleNumber, hydroRotorDataItem.MaximumGapValue, hydroRotorDataItem.MaximumGapValueAngle, hydroRotorDataItem.MaximumGapValuePoleNumber, hydroRotorDataItem.AverageGapValue, hydroRotorDataItem.RotorRoundnessValue, hydroRotorDataItem.RotorEccentricity.Amplitude, hydroRotorDataItem.RotorEccentricity.Phase, hydroRotorDataItem.RotorEllipticity.Amplitude, hydroRotorDataItem.RotorEllipticity.Phase, hydroRotorDataItem.SynchronizationIndexOffset.Ticks, averageGapValue, rotorRoundnessValue, minTimestamp, maxTimestamp, hydroRotorDataItem.StartDeltaTime.Ticks, hydroRotorDataItem.EndDeltaTime.Ticks, hydroRotorDataItem.MinGapValues, hydroRotorDataItem.PoleValues, hydroRotorDataItem.MinGapValuesIndexes, hydroRotorDataItem.PoleValuesIndexes, Serializer.ToBytes(hydroRotorDataItem.Severities), _currentVariableSizeDataFilePosition, out var writtenByteInVariableSizeDataFile2);
            writtenByteInVariableSizeDataFile = writtenByteInVariableSizeDataFile2;
            // Advancing by the bytes just written keeps the next item's offset pointing right
            // after this item's arrays.
            _currentVariableSizeDataFilePosition += writtenByteInVariableSizeDataFile2;
        }

        protected override void HandleFilesOpened(long currentPositionInFile, long currentPositionInVariableFile)
        {
            base.HandleFilesOpened(currentPositionInFile, currentPositionInVariableFile);
            // Runs after the base handler and takes over the variable file's current position, so
            // offsets stay correct when appending to a file that already has data.
            _currentVariableSizeDataFilePosition = currentPositionInVariableFile;
        }

        protected override int GetItemVariableSize(ILantariaDataItem dataItem)
        {
            HydroRotorDataItem hydroRotorDataItem = (HydroRotorDataItem)dataItem;

            // Adds 4 bytes per block plus 4 bytes per element for the four float or int arrays,
            // and Severities.Length for the last block. For example, with 10 gaps, 8 poles and 5
            // severities: 44 + 36 + 44 + 36 + 9 = 169.
            return 4 + 4 * hydroRotorDataItem.MinGapValues.Length + (4 + 4 * hydroRotorDataItem.PoleValues.Length) + (4 + 4 * hydroRotorDataItem.MinGapValuesIndexes.Length) + (4 + 4 * hydroRotorDataItem.PoleValuesIndexes.Length) + (4 + hydroRotorDataItem.Severities.Length);
        }
    }
}
