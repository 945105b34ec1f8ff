using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public abstract class HdFilesReader<T> : HdFilesReader, IDisposable where T : class
	{
		private sealed class ReaderFileHeaderInformation : IFileHeaderInformation
		{
			public static readonly ReaderFileHeaderInformation Instance = new ReaderFileHeaderInformation();

			public Guid HeaderTypeIdentifier => Guid.Empty;

			public int HeaderSize => 0;
		}

		private readonly IHdFileMapping[] _orderedFileMappings;

		private readonly long _maximumNumberOfItems;

		private readonly bool _readFromNewest;

		private long _numberOfReadItems;

		protected IEnumerable<IFilterConstraint> FilterConstraints { get; }

		protected virtual bool HasBeginAndEndTimestamps => false;

		public T CurrentItem { get; private set; }

		protected HdFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IEnumerable<TimeRange> timeRanges, params IFilterConstraint[] filterConstraints)
			: base(filesArchive, filesLock, ReaderFileHeaderInformation.Instance, timeRanges, !(filterConstraints ?? Array.Empty<IFilterConstraint>()).OfType<MostRecentConstraint>().Any(), FileArchiveStreamMode.MemoryStream, (fileMappings ?? throw new ArgumentNullException(nameof(fileMappings))).ToArray())
		{
			FilterConstraints = filterConstraints ?? Array.Empty<IFilterConstraint>();
			_orderedFileMappings = FileMappings.OrderBy(m => m.TimeRangeFrom).ToArray();
			MostRecentConstraint mostRecentConstraint = FilterConstraints.OfType<MostRecentConstraint>().FirstOrDefault();
			OldestConstraint oldestConstraint = FilterConstraints.OfType<OldestConstraint>().FirstOrDefault();
			_maximumNumberOfItems = mostRecentConstraint?.Count ?? oldestConstraint?.Count ?? -1;
			_readFromNewest = mostRecentConstraint != null;
		}

		public bool TryRead(out T item)
		{
			item = null;
			if (_maximumNumberOfItems >= 0 && _numberOfReadItems >= _maximumNumberOfItems)
			{
				CurrentItem = null;
				return false;
			}
			while (true)
			{
				DateTime beginTimestamp;
				DateTime endTimestamp = default(DateTime);
				bool rowFound = _readFromNewest ? (HasBeginAndEndTimestamps ? TryGoToPreviousDataToRead(out beginTimestamp, out endTimestamp) : TryGoToPreviousDataToRead(out beginTimestamp)) : (HasBeginAndEndTimestamps ? TryGoToNextDataToRead(out beginTimestamp, out endTimestamp) : TryGoToNextDataToRead(out beginTimestamp));
				if (!rowFound)
				{
					CurrentItem = null;
					return false;
				}
				int fileIndex = CurrentFileMappingIndex;
				IHdFileMapping fileMapping = _orderedFileMappings[fileIndex];
				int revision = fileMapping.Revision ?? 0;
				BinaryReader binaryReader = CurrentBinaryReader;
				BinaryReader variableSizeBinaryReader = fileMapping.HasVariableSizeData ? GetVariableSizeDataBinaryReader(fileIndex) : null;
				long rowStart = binaryReader.BaseStream.Position;
				bool isFiltered;
				bool parsed = HasBeginAndEndTimestamps ? TryParseAndFilter(binaryReader, variableSizeBinaryReader, beginTimestamp, endTimestamp, revision, out item, out isFiltered) : TryParseAndFilter(binaryReader, variableSizeBinaryReader, beginTimestamp, revision, out item, out isFiltered);
				long consumed = binaryReader.BaseStream.Position - rowStart;
				PositionInFile += consumed;
				long rowBytesRead = (HasBeginAndEndTimestamps ? 2 * HdDataFile.FileTimestampInformationSize : HdDataFile.FileTimestampInformationSize) + consumed;
				if (_readFromNewest)
				{
					TryMoveToPreviousRow(rowBytesRead);
				}
				else
				{
					TryMoveToNextRow(rowBytesRead);
				}
				if (parsed && isFiltered && item != null)
				{
					_numberOfReadItems++;
					CurrentItem = item;
					return true;
				}
			}
		}

		protected override bool TryReadFileHeader()
		{
			if (IsBeginningOfFile())
			{
				CurrentBinaryReader.BaseStream.Position = HeaderSizeInBytes;
				PositionInFile = HeaderSizeInBytes;
			}
			return true;
		}

		protected abstract bool TryParseAndFilter(BinaryReader binaryReader, BinaryReader variableSizeBinaryReader, DateTime timestamp, int revision, out T item, out bool isFiltered);

		protected virtual bool TryParseAndFilter(BinaryReader binaryReader, BinaryReader variableSizeBinaryReader, DateTime beginTimestamp, DateTime endTimestamp, int revision, out T item, out bool isFiltered)
		{
			return TryParseAndFilter(binaryReader, variableSizeBinaryReader, beginTimestamp, revision, out item, out isFiltered);
		}
	}
}
