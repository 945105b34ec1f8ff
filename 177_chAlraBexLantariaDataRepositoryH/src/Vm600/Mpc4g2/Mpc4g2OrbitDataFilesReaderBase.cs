using System;
using System.Collections.Generic;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Mpc4g2
{
    internal abstract class Mpc4g2OrbitDataFilesReaderBase : HdDynamicDataFilesReader<Mpc4g2OrbitDataEntity>
    {
        protected Mpc4g2OrbitDataFilesReaderBase(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, Mpc4g2OrbitDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<TimeRange> timeRanges, bool headerOnly, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints)
            : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, headerOnly, streamMode, filterConstraints)
        {
        }

        protected static bool TryParseVariableSizeDataRow(BinaryReader binaryReader, long positionInVariableSizeDataStream, HdDataFormat dataFormat, float rangeMin, float rangeMax, out float[] xWaveformValue, out float[] yWaveformValue)
        {
            binaryReader.BaseStream.Position = positionInVariableSizeDataStream;
            yWaveformValue = null;

            switch (dataFormat)
            {
                case HdDataFormat.Float:
                    return HdHelper.TryDeserializeFloatArrayAndLength(binaryReader, out xWaveformValue)
                           && HdHelper.TryDeserializeFloatArrayAndLength(binaryReader, out yWaveformValue);
                case HdDataFormat.ScaledUInt16:
                    return HdHelper.TryDeserializeScaledUInt16ToFloatArrayAndLength(binaryReader, rangeMin, rangeMax, out xWaveformValue)
                           && HdHelper.TryDeserializeScaledUInt16ToFloatArrayAndLength(binaryReader, rangeMin, rangeMax, out yWaveformValue);
                default:
                    throw new ArgumentOutOfRangeException(nameof(dataFormat), dataFormat, null);
            }
        }
    }
}
