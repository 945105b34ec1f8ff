/*
 * Turns stored layer rotor rows into HydroLayerRotorDataItem objects for a HydroRotorDataEntity.
 * TryParse receives a row's timestamp, its remaining bytes and the index of the file it came from.
 * It decodes the fixed part with HydroLayerRotorDataFile.TryParseRow, then follows the row's
 * stored offset into that file's variable-size stream to read the per-pole arrays.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Data.Hydro;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro
{
    internal class HydroLayerRotorDataFilesReader : HdDynamicDataFilesReader<HydroRotorDataEntity>
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(StringTable.Get(38808));

        protected override int RowSize => DataRepository.Hd.Hydro.HydroLayerRotorDataFile.RowSize;

        public HydroLayerRotorDataFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, HydroRotorDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<TimeRange> timeRanges, bool headerOnly, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints)
          : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, headerOnly, streamMode, filterConstraints)
        {
        }

        protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem dataItem)
        {
            if (!DataRepository.Hd.Hydro.HydroLayerRotorDataFile.TryParseRow(rowBytesWithoutTimestamp, out HydroSamplingSettings settings, out bool hasSpeed, out float speed, out DataFlags realtimeDataFlags, out RotationDirection rotationDirection, out float minimumGapValue, out float minimumGapAngle, out int minimumGapPoleNumber, out float maximumGapValue, out float maximumGapAngle, out int maximumGapPoleNumber, out float averageGapValue, out float layerRotorRoundnessValue, out LantariaPolarValue layerRotorEccentricity, out LantariaPolarValue layerRotorEllipticity, out long variableSizeDataStreamPosition))
            {
                // A failed fixed-part parse is logged here with the timestamp and file index. A
                // failed variable-size read below returns false without logging at this level.
                this.LogRowParseError(_logger, timestamp, fileIndex);
                dataItem = null;
                return false;
            }
            float[] minGapValues = null;
            int[] poleValues = null;
            SeverityLevel[] severities = null;
            // In header-only mode the variable-size stream is never touched, so the three arrays
            // stay null.
            if (!this.HeaderOnly && !DataRepository.Hd.Hydro.HydroLayerRotorDataFile.TryParseVariableSizeDataRow(this.GetVariableSizeDataBinaryReader(fileIndex), variableSizeDataStreamPosition, out minGapValues, out poleValues, out severities))
            {
                dataItem = null;
                return false;
            }
            // A null minGapValues, as in header-only mode, yields an item holding only the entity,
            // timestamp and rotation direction. All other values parsed from the row are dropped.
            if (minGapValues == null)
            {
                dataItem = new HydroLayerRotorDataItem(this.DataEntity, timestamp)
                {
                    RotationDirection = rotationDirection
                };
            }
            else
            {
                // Speed becomes null when the row's flag says none was recorded, whatever float
                // was stored in its place.
                dataItem = new HydroLayerRotorDataItem(this.DataEntity, timestamp, realtimeDataFlags, settings, minGapValues, poleValues, severities, hasSpeed ? new float?(speed) : new float?(), minimumGapValue, minimumGapAngle, minimumGapPoleNumber, maximumGapValue, maximumGapAngle, maximumGapPoleNumber, averageGapValue, layerRotorRoundnessValue, layerRotorEccentricity, layerRotorEllipticity)
                {
                    RotationDirection = rotationDirection
                };
            }
            return true;
        }
    }
}
