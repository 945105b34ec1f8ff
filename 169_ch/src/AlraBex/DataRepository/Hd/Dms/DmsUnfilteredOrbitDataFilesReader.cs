/*
 * Abstract base for readers of unfiltered orbit data entities, built on HdDynamicDataFilesReader.
 * Its one addition is a static helper that decodes the variable-size part of a row. The helper
 * seeks the binary reader to a given offset and decodes two arrays back to back, x first and then
 * y. It picks the decoder by data format.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using System;
using System.Collections.Generic;
using System.IO;

namespace AlraBex.DataRepository.Hd.Dms
{
    internal abstract class DmsUnfilteredOrbitDataFilesReader : HdDynamicDataFilesReader<IDmsUnfilteredOrbitDataEntity>
    {
        protected DmsUnfilteredOrbitDataFilesReader(
            IEnumerable<IHdFileMapping> fileMappings,
            IFilesArchive filesArchive,
            IFilesLock filesLock,
            IFileHeaderInformation fileHeaderInformation,
            IDmsUnfilteredOrbitDataEntity dataEntity,
            DataEntityCacheGroup dataEntityCacheGroup,
            IEnumerable<TimeRange> timeRanges,
            bool headerOnly,
            FileArchiveStreamMode streamMode,
            params IDataFilterConstraint[] filterConstraints)
            : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, headerOnly, streamMode, filterConstraints)
        {
        }

        /// <summary>
        /// Returns true only if both arrays decode. The y read starts where the x read ended, so
        /// the x-then-y order is part of the stream layout. rangeMin and rangeMax are used only for
        /// ScaledUInt16, to turn stored integers back into floats.
        /// </summary>
        public static bool TryParseVariableSizeDataRow(
            BinaryReader binaryReader,
            long positionInVariableSizeDataStream, 
            HdDataFormat dataFormat, 
            float rangeMin,
            float rangeMax,
            out float[] xWaveformValue, 
            out float[] yWaveformValue)
        {
            // Seeking first means earlier reads on the shared stream do not matter. The caller
            // must pass an offset inside the variable-size data stream.
            binaryReader.BaseStream.Position = positionInVariableSizeDataStream;

            // This must be set here because && short-circuits. If the x decode fails, the y decode
            // never runs, and yWaveformValue would otherwise be left unassigned.
            yWaveformValue = null;
            switch (dataFormat)
            {
                case HdDataFormat.Float:
                    return HdHelper.TryDeserializeFloatArrayAndLength(binaryReader, out xWaveformValue) &&
                           HdHelper.TryDeserializeFloatArrayAndLength(binaryReader, out yWaveformValue);
                case HdDataFormat.ScaledUInt16:
                    return HdHelper.TryDeserializeScaledUInt16ToFloatArrayAndLength(binaryReader, rangeMin, rangeMax, out xWaveformValue) &&
                           HdHelper.TryDeserializeScaledUInt16ToFloatArrayAndLength(binaryReader, rangeMin, rangeMax, out yWaveformValue);
                default:
                    // Any format other than Float or ScaledUInt16 throws instead of returning
                    // false. An unknown format therefore surfaces as an exception, not as a failed
                    // parse.
                    throw new ArgumentOutOfRangeException(StringTable.Get(15155), dataFormat, null);
            }
        }
    }
}
