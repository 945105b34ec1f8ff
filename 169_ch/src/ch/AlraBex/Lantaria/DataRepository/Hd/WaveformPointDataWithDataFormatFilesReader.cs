/*
 * Abstract base for waveform point readers whose files start with a data-format header. At the
 * start of each file it reads that header and stores it by file mapping index, and subclasses
 * fetch it through TryGetHeader. Rows are ranked by the spread between their min and max values,
 * and direct row parsing through TryParse is not supported.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache; 
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities; 
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data; 
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data; 
using ch.AlraBex.Lantaria.Common.Configuration.Range; 
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader; 
using System; 
using System.Collections.Generic; 
 
namespace ch.AlraBex.Lantaria.DataRepository.Hd 
{ 
    internal abstract class WaveformPointDataWithDataFormatFilesReader : WaveformPointDataFilesReader 
    { 
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(WaveformPointDataWithDataFormatFilesReader)); 
        /// <summary>
        /// TryReadFileHeader fills this and TryGetHeader reads it. Only the first header stored for
        /// an index is kept.
        /// </summary>
        private readonly Dictionary<int, WaveformDataHeader> _headersByFileIndex = new(); 
 
        protected WaveformPointDataWithDataFormatFilesReader( 
        IEnumerable<IHdFileMapping> fileMappings, 
        IFilesArchive filesArchive, 
        IFilesLock filesLock, 
        IFileHeaderInformation fileHeaderInformation, 
        WaveformPointDataEntity dataEntity, 
        DataEntityCacheGroup dataEntityCacheGroup, 
        IEnumerable<TimeRange> timeRanges, 
        FileArchiveStreamMode streamMode, 
        params IDataFilterConstraint[] filterConstraints) 
        : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, 
            timeRanges, streamMode, filterConstraints) 
        { 
        } 
 
        #region WaveformDataFileReaderBase implementation 
 
        /// <summary>
        /// Works the same way as the DMS reader: it reads only at the start of a file, keeps the
        /// first header per mapping index, and moves PositionInFile past HeaderSizeInBytes.
        /// </summary>
        protected override bool TryReadFileHeader() 
        { 
            if (IsBeginningOfFile()) 
            { 
                if (!HdWaveformDataFileHeaderInformation.TryReadHeader(CurrentBinaryReader, out var dataHeaderWithDataFormat)) 
                { 
                    _logger.Error($"The {ReaderName} cannot read file header correctly"); 
                    return false; 
                } 
 
                if (!_headersByFileIndex.ContainsKey(CurrentFileMappingIndex)) 
                { 
                    _headersByFileIndex.Add(CurrentFileMappingIndex, dataHeaderWithDataFormat); 
                } 
 
                PositionInFile += HeaderSizeInBytes; 
            } 
 
            return true; 
        } 
 
        /// <summary>
        /// Returns false with a null header when none has been stored for fileIndex.
        /// </summary>
        protected bool TryGetHeader(int fileIndex, out WaveformDataHeader? header) 
        { 
            return _headersByFileIndex.TryGetValue(fileIndex, out header!); 
        } 
 
        /// <summary>
        /// The value is the absolute spread between the row's min and max. For example, min -2.5
        /// and max 4.0 give 6.5, and swapping them gives the same result. If the min/max parse
        /// fails, the value is 0 and the method returns false.
        /// </summary>
        protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float value) 
        { 
            if (Dms.HdWaveformIndexedDataFilesReader.TryParseMinMaxValues(rowBytesWithoutTimestamp, out var min, out var max)) 
            { 
                value = Math.Abs(max - min); 
                return true; 
            } 
 
            value = default; 
            return false; 
        } 
 
        /// <summary>
        /// Any call throws NotSupportedException.
        /// </summary>
        protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem? dataItem) 
        { 
            throw new NotSupportedException(); 
        } 
 
        #endregion WaveformDataFileReaderBase implementation 
 
    } 
} 
