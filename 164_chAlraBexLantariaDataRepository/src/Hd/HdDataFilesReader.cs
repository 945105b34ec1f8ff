using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.PrioritizationConstraint;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public abstract class HdDataFilesReader<TDataEntity> : HdFilesReader, IHdDataFilesReader where TDataEntity : class, IDataEntity
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HdDataFilesReader<TDataEntity>));

		private readonly long _maximumNumberOfItems;

		public TDataEntity DataEntity { get; }

		IDataEntity IHdDataFilesReader.DataEntity => DataEntity;

		protected DataEntityCacheGroup DataEntityCacheGroup { get; }

		protected IEnumerable<IDataFilterConstraint> FilterConstraints { get; }

		protected InternalReaderBase UsedInternalReader { get; set; }

		public long NumberOfAvailableItems { get; protected internal set; }

		public long NumberOfReadItems { get; protected internal set; }

		public DateTime LastReadTimeStamp { get; protected internal set; }

		public bool MaximumNumberOfItemsReached { get; protected set; }

		public bool MaximumNumberOfBlockReached { get; protected set; }

		protected HdDataFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IEnumerable<TimeRange> timeRanges, TDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints)
			: base(filesArchive, filesLock, fileHeaderInformation, timeRanges, !(filterConstraints ?? Array.Empty<IDataFilterConstraint>()).OfType<MostRecentConstraint>().Any(), streamMode, (fileMappings ?? throw new ArgumentNullException(nameof(fileMappings))).ToArray())
		{
			DataEntity = dataEntity ?? throw new ArgumentNullException(nameof(dataEntity));
			DataEntityCacheGroup = dataEntityCacheGroup;
			FilterConstraints = filterConstraints ?? Array.Empty<IDataFilterConstraint>();
			MostRecentConstraint mostRecentConstraint = FilterConstraints.OfType<MostRecentConstraint>().FirstOrDefault();
			OldestConstraint oldestConstraint = FilterConstraints.OfType<OldestConstraint>().FirstOrDefault();
			_maximumNumberOfItems = mostRecentConstraint?.Count ?? oldestConstraint?.Count ?? -1;
			DateTimePrioritizationConstraint prioritizationConstraint = FilterConstraints.OfType<DateTimePrioritizationConstraint>().FirstOrDefault();
			if (prioritizationConstraint?.BlockSize != null && prioritizationConstraint.BlockSize.Value > TimeSpan.Zero)
			{
				UsedInternalReader = new PrioritizationInternalReader(this, prioritizationConstraint.BlockSize.Value, mostRecentConstraint != null);
			}
			else
			{
				UsedInternalReader = new StandardInternalReader(this, mostRecentConstraint != null);
			}
		}

		public virtual bool TryRead(out ILantariaDataItem dataItem)
		{
			dataItem = null;
			if (_maximumNumberOfItems >= 0 && NumberOfReadItems >= _maximumNumberOfItems)
			{
				MaximumNumberOfItemsReached = true;
				return false;
			}
			ResetWatchdogTimer();
			if (UsedInternalReader == null || !UsedInternalReader.TryRead(out dataItem))
			{
				return false;
			}
			return true;
		}

		protected abstract bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem dataItem);

		protected virtual bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float value)
		{
			value = float.NaN;
			return false;
		}

		protected virtual ParseBlockValueResult TryParseSpeedValue(byte[] rowBytesWithoutTimestamp, out float speed)
		{
			speed = float.NaN;
			return ParseBlockValueResult.NoValue;
		}

		protected override bool TryReadFileHeader()
		{
			if (IsBeginningOfFile())
			{
				if (!HdDataFileHeaderInformationStandard.TryReadHeader(CurrentBinaryReader, out _))
				{
					_logger.Error($"Unable to read {ReaderName} header.");
					return false;
				}
				CurrentBinaryReader.BaseStream.Position = HeaderSizeInBytes;
				PositionInFile += HeaderSizeInBytes;
			}
			return true;
		}

		protected bool TryReadNextRow(out DateTime timestamp, out byte[] rowBytesWithoutTimestamp, out int fileIndex)
		{
			if (!TryGoToNextDataToRead(out timestamp, out fileIndex))
			{
				rowBytesWithoutTimestamp = null;
				return false;
			}
			rowBytesWithoutTimestamp = CurrentBinaryReader.ReadBytes(RowSize - HdDataFile.FileTimestampInformationSize);
			PositionInFile += RowSize - HdDataFile.FileTimestampInformationSize;
			return true;
		}

		protected bool TryReadPreviousRow(out DateTime timestamp, out byte[] rowBytesWithoutTimestamp, out int fileIndex)
		{
			if (!TryGoToPreviousDataToRead(out timestamp, out fileIndex))
			{
				rowBytesWithoutTimestamp = null;
				return false;
			}
			rowBytesWithoutTimestamp = CurrentBinaryReader.ReadBytes(RowSize - HdDataFile.FileTimestampInformationSize);
			PositionInFile += RowSize - HdDataFile.FileTimestampInformationSize;
			TryMoveToPreviousRow(RowSize);
			return true;
		}

		protected abstract class InternalReaderBase
		{
			public abstract bool TryRead(out ILantariaDataItem dataItem);
		}

		protected abstract class InternalReader<TParent> : InternalReaderBase where TParent : HdDataFilesReader<TDataEntity>
		{
			protected TParent Parent { get; }

			protected bool ReadBackward { get; }

			protected InternalReader(TParent parent, bool readBackward)
			{
				Parent = parent ?? throw new ArgumentNullException(nameof(parent));
				ReadBackward = readBackward;
			}
		}

		private sealed class StandardInternalReader : InternalReader<HdDataFilesReader<TDataEntity>>
		{
			public StandardInternalReader(HdDataFilesReader<TDataEntity> parent, bool readBackward)
				: base(parent, readBackward)
			{
			}

			public override bool TryRead(out ILantariaDataItem dataItem)
			{
				while (true)
				{
					DateTime timestamp;
					byte[] rowBytesWithoutTimestamp;
					int fileIndex;
					bool rowRead = ReadBackward ? Parent.TryReadPreviousRow(out timestamp, out rowBytesWithoutTimestamp, out fileIndex) : Parent.TryReadNextRow(out timestamp, out rowBytesWithoutTimestamp, out fileIndex);
					if (!rowRead)
					{
						dataItem = null;
						return false;
					}
					Parent.NumberOfAvailableItems++;
					if (Parent.TryParse(timestamp, rowBytesWithoutTimestamp, fileIndex, out dataItem) && dataItem != null)
					{
						Parent.NumberOfReadItems++;
						Parent.LastReadTimeStamp = timestamp;
						return true;
					}
				}
			}
		}

		private sealed class PrioritizationInternalReader : InternalReader<HdDataFilesReader<TDataEntity>>
		{
			private readonly TimeSpan _blockSize;

			private readonly Queue<ILantariaDataItem> _pendingItems = new Queue<ILantariaDataItem>();

			private DateTime? _pendingTimestamp;

			private byte[] _pendingRow;

			private int _pendingFileIndex;

			public PrioritizationInternalReader(HdDataFilesReader<TDataEntity> parent, TimeSpan blockSize, bool readBackward)
				: base(parent, readBackward)
			{
				_blockSize = blockSize;
			}

			public override bool TryRead(out ILantariaDataItem dataItem)
			{
				while (_pendingItems.Count == 0)
				{
					if (!TryReadBlock())
					{
						dataItem = null;
						return false;
					}
				}
				dataItem = _pendingItems.Dequeue();
				Parent.NumberOfReadItems++;
				Parent.LastReadTimeStamp = dataItem.TimeStamp;
				return true;
			}

			private bool TryReadRow(out DateTime timestamp, out byte[] row, out int fileIndex)
			{
				if (_pendingTimestamp.HasValue)
				{
					timestamp = _pendingTimestamp.Value;
					row = _pendingRow;
					fileIndex = _pendingFileIndex;
					_pendingTimestamp = null;
					_pendingRow = null;
					return true;
				}
				bool rowRead = ReadBackward ? Parent.TryReadPreviousRow(out timestamp, out row, out fileIndex) : Parent.TryReadNextRow(out timestamp, out row, out fileIndex);
				if (rowRead)
				{
					Parent.NumberOfAvailableItems++;
				}
				return rowRead;
			}

			private bool TryReadBlock()
			{
				if (!TryReadRow(out DateTime firstTimestamp, out byte[] row, out int fileIndex))
				{
					return false;
				}
				long blockIndex = firstTimestamp.Ticks / _blockSize.Ticks;
				DateTime minTimestamp = default(DateTime);
				DateTime maxTimestamp = default(DateTime);
				byte[] minRow = null;
				byte[] maxRow = null;
				int minFileIndex = 0;
				int maxFileIndex = 0;
				float minValue = float.MaxValue;
				float maxValue = float.MinValue;
				bool anyRow = false;
				DateTime timestamp = firstTimestamp;
				while (true)
				{
					if (Parent.TryParsePrioritizationValue(row, out float value) && !float.IsNaN(value))
					{
						if (value < minValue)
						{
							minValue = value;
							minRow = row;
							minTimestamp = timestamp;
							minFileIndex = fileIndex;
						}
						if (value > maxValue)
						{
							maxValue = value;
							maxRow = row;
							maxTimestamp = timestamp;
							maxFileIndex = fileIndex;
						}
					}
					else if (!anyRow && minRow == null)
					{
						minRow = row;
						minTimestamp = timestamp;
						minFileIndex = fileIndex;
					}
					anyRow = true;
					if (!TryReadRow(out timestamp, out row, out fileIndex))
					{
						break;
					}
					if (timestamp.Ticks / _blockSize.Ticks != blockIndex)
					{
						_pendingTimestamp = timestamp;
						_pendingRow = row;
						_pendingFileIndex = fileIndex;
						break;
					}
				}
				List<Tuple<DateTime, byte[], int>> rows = new List<Tuple<DateTime, byte[], int>>();
				if (minRow != null)
				{
					rows.Add(Tuple.Create(minTimestamp, minRow, minFileIndex));
				}
				if (maxRow != null && !ReferenceEquals(maxRow, minRow))
				{
					rows.Add(Tuple.Create(maxTimestamp, maxRow, maxFileIndex));
				}
				foreach (Tuple<DateTime, byte[], int> item in ReadBackward ? rows.OrderByDescending(r => r.Item1) : rows.OrderBy(r => r.Item1))
				{
					if (Parent.TryParse(item.Item1, item.Item2, item.Item3, out ILantariaDataItem dataItem) && dataItem != null)
					{
						_pendingItems.Enqueue(dataItem);
					}
				}
				return true;
			}
		}
	}
}
