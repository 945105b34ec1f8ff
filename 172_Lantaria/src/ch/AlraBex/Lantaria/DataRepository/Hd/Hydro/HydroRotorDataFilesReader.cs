/*
 * Reads hydro rotor rows from data files and returns them as waveforms, as min/max values with
 * their times, or as a single prioritization value. The base reader handles file access, and
 * HydroRotorDataFile parses the rows. Each fixed row stores an offset into the variable-size data
 * file, where the minimum gap values and their sample indexes are kept. TryReadWaveform follows
 * that offset and rebuilds a stepped waveform from those points. Generic item parsing is not
 * offered and throws.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Data.Hydro;
using ch.AlraBex.Lantaria.DataRepository.Hd.Hydro;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro
{
    internal class HydroRotorDataFilesReader : WaveformPointDataFilesReader
    {
        /// <summary>
        /// Taken from HydroRotorDataFile so the base reader splits rows at the same length the file
        /// layout uses.
        /// </summary>
        protected override int RowSize => HydroRotorDataFile.RowSize;

        public HydroRotorDataFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, WaveformPointDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<TimeRange> timeRanges, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints) : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, streamMode, filterConstraints)
        {
        }

        protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem dataItem)
        {
            // Rows are only exposed through the waveform, min/max and prioritization overrides.
            // Any call that reaches this method throws NotSupportedException.
            throw new NotSupportedException();
        }

        protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float value)
        {
            if (HydroRotorDataFile.TryParseMinMaxValues(rowBytesWithoutTimestamp, out var minValue, out var maxValue))
            {
                // The spread between maximum and minimum is used as the priority, so min 2.5 and
                // max 7.0 give 4.5. If parsing fails, the value is 0 and the result is false.
                value = Math.Abs(maxValue - minValue);

                return true;
            }

            value = 0f;

            return false;
        }

        protected override bool TryReadWaveform(byte[] rowBytesWithoutTimestamp, int fileIndex, DateTime timestamp, out WaveformInfo waveformInfo)
        {
            // Of the many row fields, only these are kept: sampling settings, speed availability
            // and value, flags, points count, waveform delta time, and the offset into the
            // variable-size file.
            if (!HydroRotorDataFile.TryParseRow(rowBytesWithoutTimestamp, out var samplingSettings, out var isSpeedAvailable, out var speed, out var flags, out var _, out var pointsCount, out var _, out var _, out var _, out var _, out var _, out var _, out var _, out var _, out var _, out var _, out var _, out var _, out var _, out var _, out var _, out var _, out var _, out var waveformDeltaTime, out var variableSizeDataOffset))
            {
                waveformInfo = null;
                return false;
            }

            // Uses the variable-size reader of the same file index, positioned at the offset
            // stored in the row, to get the gap values and their indexes.
            if (!HydroRotorDataFile.TryParseVariableSizeDataRow(GetVariableSizeDataBinaryReader(fileIndex), variableSizeDataOffset, out var minimumGapValues, out var _, out var minimumGapValuesIndexes, out var _, out var _))
            {
                waveformInfo = null;
                return false;
            }

            // Each sample takes the gap value whose index is nearest. For example, with indexes
            // [0, 10, 20] and 30 points, samples 0 to 5 get the first value, samples 6 to 15 the
            // second, and samples 16 to 29 the third.
            float[] waveform = new float[pointsCount];
            int gapIndex = 0;
            float currentValue = minimumGapValues[gapIndex];
            int currentIndex = minimumGapValuesIndexes[gapIndex];
            int nextIndex = minimumGapValuesIndexes[gapIndex + 1];
            // The switch point is the midpoint between two gap indexes: 0 and 10 give 5. Reading
            // index 1 here expects at least two gap indexes.
            float boundary = currentIndex + (nextIndex - (float)currentIndex) / 2f;
            for (int j = 0; j < waveform.Length; j++)
            {
                if (j > boundary)
                {
                    gapIndex++;
                    // Once the last gap value has been taken, gapIndex keeps growing but the value
                    // stays the same for the remaining samples.
                    if (gapIndex <= minimumGapValues.Length - 1)
                    {
                        currentValue = minimumGapValues[gapIndex];
                        currentIndex = nextIndex;
                        if (gapIndex == minimumGapValues.Length - 1)
                        {
                            // The last gap value covers everything up to the final sample, so no
                            // further switch happens.
                            boundary = pointsCount - 1;
                        }
                        else
                        {
                            nextIndex = minimumGapValuesIndexes[gapIndex + 1];
                            boundary = currentIndex + (nextIndex - (float)currentIndex) / 2f;
                        }
                    }
                }

                waveform[j] = currentValue;
            }

            float rate = samplingSettings.Rate;
            // Order-tracked settings are built from the stored rate, with the third argument set
            // to rate / 2.56. For example, a rate of 256 gives 100.
            StandardSamplingSettings waveformSamplingSettings = new StandardSamplingSettings(SamplingMode.OrderTracked, rate, rate / 2.56f);
            float? waveformSpeed;
            // A stored speed is reported only when the row marks it as available; otherwise the
            // speed is null.
            if (!isSpeedAvailable)
            {
                waveformSpeed = null;
            }
            else
            {
                waveformSpeed = speed;
            }

            waveformInfo = new WaveformInfo(waveformSamplingSettings, timestamp, waveformDeltaTime, waveformSpeed, waveform, flags.ToLantariaError());
            return true;
        }

        protected override bool TryGetMinMaxValues(byte[] rowBytesWithoutTimestamp, DateTime timestamp, out float minValue, out DateTime timeOfMinValue, out float maxValue, out DateTime timeOfMaxValue, out IEnumerable<string> dataQualityErrors)
        {
            // Only the flags and the minimum and maximum values with their times are taken from
            // the row.
            bool result = HydroRotorDataFile.TryParseRow(rowBytesWithoutTimestamp, out var _, out var _, out var _, out var flags, out var _, out var _, out var _, out var _, out var _, out var _, out var _, out var _, out var _, out var _, out var _, out var _, out var _, out var _, out minValue, out timeOfMinValue, out maxValue, out timeOfMaxValue, out var _, out var _, out var _);
            // Flags are converted whatever the parse result, so the quality errors come from
            // whatever TryParseRow left in the flags.
            dataQualityErrors = flags.ToLantariaError();
            return result;
        }
    }
}
