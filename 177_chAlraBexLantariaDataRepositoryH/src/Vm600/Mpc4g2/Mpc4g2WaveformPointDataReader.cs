using System;
using System.Collections.Generic;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Mpc4g2
{
	internal abstract class Mpc4g2WaveformPointDataReader : WaveformPointDataFilesReader
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(Mpc4g2WaveformPointDataReader));

		private readonly Dictionary<int, WaveformDataHeader> _headersByFileIndex = new Dictionary<int, WaveformDataHeader>();

		protected Mpc4g2WaveformPointDataReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, WaveformPointDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<TimeRange> timeRanges, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints)
			: base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, streamMode, filterConstraints)
		{
		}

		protected override bool TryReadFileHeader()
		{
			if (IsBeginningOfFile())
			{
				if (!HdWaveformDataFileHeaderInformation.TryReadHeader(CurrentBinaryReader, out var header))
				{
					_logger.Error("The " + ReaderName + " cannot read file header correctly");
					return false;
				}
				if (!_headersByFileIndex.ContainsKey(CurrentFileMappingIndex))
				{
					_headersByFileIndex.Add(CurrentFileMappingIndex, header);
				}
				PositionInFile += HeaderSizeInBytes;
			}
			return true;
		}

		protected bool TryGetHeader(int fileIndex, out WaveformDataHeader header)
		{
			return _headersByFileIndex.TryGetValue(fileIndex, out header);
		}

		protected static bool TryParseVariableSizeDataRow(BinaryReader binaryReader, long positionInVariableSizeDataStream, int length, HdDataFormat dataFormat, float rangeMin, float rangeMax, out float[] values)
		{
			return Mpc4g2WaveformDataFilesReader.TryParseVariableSizeDataRow(binaryReader, positionInVariableSizeDataStream, length, dataFormat, rangeMin, rangeMax, out values);
		}

		protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem dataItem)
		{
			throw new NotSupportedException();
		}
	}
}
