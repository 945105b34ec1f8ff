using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public class HdStatesFilesWriter : IDisposable
	{
		public bool MaximumFileCheckEnabled { get; set; } = true;

		protected const string COMMENT_SEPARATOR = "|";

		private static Logger _logger = LoggerProvider.GetLogger("HdStatesFilesWriter");

		private class StateTrackingItem
		{
			public ILantariaStateItem CurrentState { get; }

			public IHdFileMapping StoredLocation { get; }

			public long StorePosition { get; }

			public bool StateHasBeenFlushedOnce { get; set; }

			public StateTrackingItem(ILantariaStateItem currentState, IHdFileMapping storedLocation, long storePosition)
			{
				CurrentState = currentState;
				StoredLocation = storedLocation;
				StorePosition = storePosition;
			}
		}

		private readonly Guid _lockId = Guid.NewGuid();
		private readonly Dictionary<ILantariaStateEntityIdentifier, StateTrackingItem> _currentStates = new Dictionary<ILantariaStateEntityIdentifier, StateTrackingItem>();
		private readonly HashSet<IHdFileMapping> _fileMappingsToReparse = new HashSet<IHdFileMapping>();
		private readonly object _operationLocks = new object();
		private readonly Guid _id = Guid.NewGuid();

		private HdStatesFileWriter _currentFileWriter;
		private IHdFileMapping _closedFileMapping;
		private readonly string _groupName;
		private readonly IFilesArchive _filesArchive;
		private readonly IHdStatesFilesMapping _filesMapping;
		private readonly FileNamesGetter _fileNamesGetter;
		private readonly StateEntityCacheGroup _stateEntityCacheGroup;
		private readonly IFilesLock _filesLock;
		private readonly IHdStatesFileOptions _statesFileOptions;

		private int RowSize { get { return HdStatesFile.RowSize; } }
		private int HeaderSize { get { return 44; } }
		private int MaximumFileSizeInBytes { get { return _statesFileOptions.MaximumFileSizeInBytes; } }

		public delegate string FileNamesGetter(LantariaConfigurationIdentifier configurationIdentifier, string statesGroupName, int revisionNumber);

		public HdStatesFilesWriter(string groupName, IFilesArchive filesArchive, IFilesLock filesLock, IHdStatesFilesMapping filesMapping, IHdStatesFileOptions statesFileOptions, FileNamesGetter fileNamesGetter, StateEntityCacheGroup stateEntityCacheGroup)
		{
			_groupName = groupName;
			_filesArchive = filesArchive ?? throw new ArgumentNullException("filesArchive");
			_filesMapping = filesMapping ?? throw new ArgumentNullException("filesMapping");
			_statesFileOptions = statesFileOptions ?? throw new ArgumentNullException("statesFileOptions");
			_fileNamesGetter = fileNamesGetter ?? throw new ArgumentNullException("fileNamesGetter");
			_stateEntityCacheGroup = stateEntityCacheGroup ?? throw new ArgumentNullException("stateDefinitionCacheGroup");
			_filesLock = filesLock ?? throw new ArgumentNullException("filesLock");
			_filesLock.EnteredWriteLock += OnFilesLockEnterWriteLock;
			InitializeCurrentStates();
		}

		public void Insert(ILantariaStateItem stateItem)
		{
			// Inserts only append, so a shared read lock is enough. Writers holding the write lock
			// make this instance reparse.
			_filesLock.EnterReadLock();
			try
			{
				lock (_operationLocks)
				{
					InsertStateItem(stateItem);
				}
			}
			finally
			{
				_filesLock.ExitReadLock();
			}
		}

		public bool Update(ILantariaStateItem stateItem)
		{
			// Update takes the write lock with this instance's id, so the handler raised by that
			// lock ignores it.
			_filesLock.EnterWriteLock(_lockId);
			try
			{
				lock (_operationLocks)
				{
					return UpdateStateItem(stateItem, true);
				}
			}
			finally
			{
				_filesLock.ExitWriteLock();
			}
		}

		public void Delete(ILantariaStateItem stateItem)
		{
			_filesLock.EnterReadLock();
			try
			{
				lock (_operationLocks)
				{
					DeleteStateItem(stateItem);
				}
			}
			finally
			{
				_filesLock.ExitReadLock();
			}
		}

		public void UpdateLeftovers(DateTime closingTimestamp)
		{
			_filesLock.EnterWriteLock(_lockId);
			try
			{
				lock (_operationLocks)
				{
					//Close the writer so that insertions will be new inserts instead of updates
					CloseFileWriter();

					//Need to reparse all the files that are not closed, because the current states
					//that are stored in the memory might not be the latest, and we need to make sure
					//that we don't do wrong updates of states.
					ReparseIfNeeded();

					//Find the ones that are no closed and close by flushing with the closing timestamp
					foreach (var pair in _currentStates.Values.Where(v => !v.CurrentState.IsClosed).ToArray())
					{
						var currentState = pair.CurrentState;
						var timestamp = closingTimestamp;
						// The closing time is moved to 1 ms after the begin when the state began after it.
						if (currentState.TimeStampBegin > timestamp)
						{
							timestamp = currentState.TimeStampBegin.AddMilliseconds(1);
						}
						Update(new LantariaStateItem(currentState.Configuration, currentState.StateValue, currentState.TimeStampBegin, timestamp, true));
					}
				}
			}
			finally
			{
				_filesLock.ExitWriteLock();
			}
		}

		public void Dispose()
		{
			_logger.Trace($"Dispose id:{_id}, mapping:{_currentFileWriter?.FileMapping?.InternalEndOfFilePosition}");
			_filesLock.EnteredWriteLock -= OnFilesLockEnterWriteLock;
			CloseFileWriter();
		}

		private void InitializeCurrentStates()
		{
			_logger.Debug($"InitializeCurrentStates id:{_id}");

			//Need to reparse all the unclosed state files for the current group
			foreach (var fileMapping in _filesMapping.FileMappings.Where(m =>
			{
				// Mappings without a group name are left out.
				string groupName;
				return _filesMapping.TryGetGroupName(m, out groupName) && groupName == _groupName;
			}))
			{
				_fileMappingsToReparse.Add(fileMapping);
			}

			_currentStates.Clear();

			ReparseIfNeeded();
		}

		#region Insert

		private void InsertStateItem(ILantariaStateItem stateItem)
		{
			CreateFileWriterIfNeeded(stateItem.EntityIdentifier);

			// The append position is taken before any reparse, and it is the position recorded for
			// this row below.
			var positionInFile = _currentFileWriter.FileMapping.InternalEndOfFilePosition;

			ReparseIfNeeded();

			if (_currentStates.TryGetValue(stateItem.EntityIdentifier, out var currentState))
			{
				//The timestamp is older than the one we already have, WE SHOULD NOT STORE THIS ONE.
				if (currentState.CurrentState.TimeStampBegin > stateItem.TimeStampBegin)
				{
					_logger.Error($"InsertStateItem id:{_id}, a state item with an older timestamp cannot be stored [{stateItem}], current item {currentState.CurrentState} (will NOT be stored!)");
					return;
				}

				// An open state with the same value absorbs the insert. A closed insert closes it,
				// and an open one is ignored.
				if (!currentState.CurrentState.IsClosed)
				{
					if (!currentState.CurrentState.StateValue.Equals(stateItem.StateValue))
					{
						//We don't have the same state item value, so we need to close the current state by updating it.
						UpdateStateItem(currentState.CurrentState.GetClosedState(stateItem.TimeStampBegin));
						if (!_statesFileOptions.SupportInsertAsUpdate)
						{
							_logger.Warning($"InsertStateItem id:{_id}, [{stateItem}] is a new state but the current state [{currentState.CurrentState}] is not closed. We update the current state before storing the state: [{stateItem}]");
						}
						//Now we don't return, we insert the new state.
					}
					else
					{
						if (stateItem.IsClosed)
						{
							UpdateStateItem(currentState.CurrentState.GetClosedState(stateItem.TimeStampEnd));
							if (!_statesFileOptions.SupportInsertAsUpdate)
							{
								_logger.Warning($"InsertStateItem id:{_id}, [{stateItem}] is a closed state and the current state [{currentState.CurrentState}] is not closed and has the same value. We update it instead of inserting.");
							}
						}
						else if (!_statesFileOptions.SupportInsertAsUpdate)
						{
							_logger.Warning($"InsertStateItem id:{_id}, [{stateItem}] is a new state and the current state [{currentState.CurrentState}] is not closed and has the same value, insert ignored.");
						}
						return;
					}
				}
				else if (currentState.CurrentState.IsClosed && currentState.CurrentState.TimeStampBegin == stateItem.TimeStampBegin)
				{
					//If the new state stored timestamp is older, then we don't store it
					if (currentState.CurrentState.TimeStampEnd > stateItem.TimeStampEnd)
					{
						_logger.Error($"InsertStateItem id:{_id}, a closed state item with an older end timestamp cannot be stored [{stateItem}] (TimestampEnd is [{new DateTime(stateItem.TimeStampEnd.Ticks, DateTimeKind.Utc).ToString("yyyyMMdd-HH:mm:ss.ffffff")}]) (will NOT be stored!)");
						return;
					}
					//This is the same state item, we don't store it again
					else if (currentState.CurrentState.TimeStampEnd == stateItem.TimeStampEnd)
					{
						_logger.Debug($"InsertStateItem id:{_id}, a state item was stored several times [{stateItem}]");
						return;
					}
					else
					{
						_logger.Error($"InsertStateItem id:{_id}, a closed state item with a newer end timestamp will and cannot be stored [{stateItem}] (TimestampEnd is [{new DateTime(stateItem.TimeStampEnd.Ticks, DateTimeKind.Utc).ToString("yyyyMMdd-HH:mm:ss.ffffff")}]), doing update instead.");
						UpdateStateItem(stateItem, false, true);
						return;
					}
				}
			}

			//We need to update the time range of the file so that we can do better research in case there is a loss of the states cache
			if (!stateItem.IsClosed)
			{
				((HdFileMapping)_currentFileWriter.FileMapping).TimeRangeToGetter = m => LantariaEnvironment.Instance.Now;
			}

			_logger.Trace($"InsertStateItem id:{_id}, {stateItem} stored at position {_currentFileWriter.FileMapping} : {positionInFile}");

			// The cache is updated before the row is written, and it records the position taken
			// before any reparse.
			_currentStates[stateItem.EntityIdentifier] = new StateTrackingItem(stateItem, _currentFileWriter.FileMapping, positionInFile);

			SerializeMetaData(_currentFileWriter.BinaryWriter, stateItem);

			_currentFileWriter.FileMapping.InternalEndOfFilePosition += RowSize;

			_filesMapping.SetMappingInformation(_currentFileWriter.FileMapping, stateItem.EntityIdentifier.Id,
				stateItem.EntityIdentifier.Revision, stateItem.TimeStampBegin, stateItem.TimeStampEnd);

			CloseFileWriterIfNeeded();
		}

		private static void SerializeMetaData(BinaryWriter binaryWriter, ILantariaStateItem stateItem)
		{
			HdStatesFileRowWriter.Serialize(
				binaryWriter,
				stateItem.TimeStampBegin,
				stateItem.IsClosed ? stateItem.TimeStampEnd : stateItem.TimeStampBegin,
				stateItem.EntityIdentifier.Id,
				stateItem.StateValue.Id
			);
		}

		private void CreateFileWriterIfNeeded(ILantariaStateEntityIdentifier stateEntityIdentifier)
		{
			ReparseIfNeeded();

			if (_currentFileWriter == null)
			{
				//We have a closed file mapping, so we copy its data in order to append new data
				if (_closedFileMapping != null
					&& _filesMapping.TryGetGroupName(_closedFileMapping, out var closedFileMappingGroupName)
					&& _filesMapping.TryGetFilesMappingsByFileType(_closedFileMapping.FileTypeIdentifier, out IEnumerable<IHdFileMapping> fileMappings)
					&& fileMappings.LastOrDefault(m => _filesMapping.TryGetGroupName(m, out var groupName) && groupName == closedFileMappingGroupName) is IHdFileMapping lastFileMapping
					&& object.Equals(lastFileMapping, _closedFileMapping)
					&& _filesArchive.TryOpenFile(_closedFileMapping.FilePath, out var stream, out var openMode, false, FileArchiveStreamMode.SafeFinalizerFileStream))
				{
					// The file is reused only if at least one more row still fits under the
					// maximum size, unless the check is disabled.
					if (MaximumFileCheckEnabled == false || _closedFileMapping.InternalEndOfFilePosition <= MaximumFileSizeInBytes - RowSize)
					{
						_currentFileWriter = new HdStatesFileWriter(stream, _closedFileMapping, stateEntityIdentifier.Revision, true);
						// An end of -1 means the mapping has no recorded end, so the stream length
						// is taken as the end of the data before padding.
						if (_currentFileWriter.FileMapping.InternalEndOfFilePosition == -1)
						{
							//Check the end of the file has never been reached before.
							_currentFileWriter.FileMapping.InternalEndOfFilePosition = stream.Length;

							// Example: with a 1044-byte maximum, a 44-byte header and 48-byte
							// rows, (1044 - 44) / 48 = 20 rows, so the file is sized to 44 + 20 *
							// 48 = 1004 bytes and padded with zero rows from the current end.
							var maxRecordCount = (MaximumFileSizeInBytes - HeaderSize) / RowSize;
							var existingRecordCount = (int)(_currentFileWriter.FileMapping.InternalEndOfFilePosition - HeaderSize) / RowSize;

							stream.SetLength(HeaderSize + maxRecordCount * RowSize);

							// Zero rows have a default begin, so ReparseFile treats the padding as
							// deleted rows rather than as data.
							stream.Seek(_currentFileWriter.FileMapping.InternalEndOfFilePosition, SeekOrigin.Begin);
							var emptyRecord = new byte[RowSize];
							for (var i = 0; i < (maxRecordCount - existingRecordCount); ++i)
							{
								stream.Write(emptyRecord, 0, RowSize);
							}
						}
						stream.Seek(_currentFileWriter.FileMapping.InternalEndOfFilePosition, SeekOrigin.Begin);

						_closedFileMapping = null;
						_logger.Debug($"CreateFileWriterIfNeeded id:{_id}, reusing closed file mapping [{lastFileMapping.FilePath}]");
					}
					else
					{
						stream.Dispose();
					}
				}

				//There is no closed file mapping that can be used, create a new one
				if (_currentFileWriter == null)
				{
					//Get the file path, the stream and the end position of the file
					_stateEntityCacheGroup.GetEntity(stateEntityIdentifier.Id, stateEntityIdentifier.Revision, out var configurationIdentifier);

					var filePath = _fileNamesGetter(configurationIdentifier, _groupName, stateEntityIdentifier.Revision);

					var fileAlreadyExisted = !_filesArchive.ContainsFile(filePath);
					if (_filesArchive.TryOpenFile(filePath, out stream, out openMode, false, FileArchiveStreamMode.SafeFinalizerFileStream))
					{
						if (fileAlreadyExisted)
						{
							//Write the whole file as emptry row so that the insertionstore just need to change the badge to indicate the change is valid
							//when the state is closed
							var numberOfRows = (MaximumFileSizeInBytes - HeaderSize) / RowSize;
							stream.SetLength(HeaderSize + numberOfRows * RowSize);
							stream.Seek(0, SeekOrigin.Begin);

							var buffer = new byte[HeaderSize];
							// This is where we would put the header in
							stream.Write(buffer, 0, HeaderSize);

							buffer = new byte[RowSize];
							for (var i = 0; i < numberOfRows; ++i)
							{
								stream.Write(buffer, 0, RowSize);
							}

							stream.Seek(0, SeekOrigin.Begin);
						}

						var fileMapping = _filesMapping.CreateFileMapping(filePath, HdStatesProvider.StatesFileDefinition, stateEntityIdentifier.Revision);

						// The first row goes right after the header. Otherwise appending starts at
						// the current stream length.
						fileMapping.InternalEndOfFilePosition = fileAlreadyExisted ? HeaderSize : stream.Length;

						_currentFileWriter = new HdStatesFileWriter(stream, fileMapping, stateEntityIdentifier.Revision, true);
						_logger.Debug($"CreateFileWriterIfNeeded id:{_id}, creating file mapping [{fileMapping.FilePath}]");
					}
					else
					{
						throw new InvalidOperationException("Unable to open stream to append states");
					}
				}
				_logger.Trace($"CreateFileWriterIfNeeded id:{_id}, current writer [{_currentFileWriter?.FileMapping?.FilePath}]");
			}
		}

		private void ReparseIfNeeded()
		{
			lock (_operationLocks)
			{
				if (_fileMappingsToReparse.Any())
				{
					// Files are reparsed in ascending TimeRangeFrom order, so rows from later
					// files overwrite earlier ones and each entity keeps its latest state.
					foreach (var fileMapping in _fileMappingsToReparse.OrderBy(f => f.TimeRangeFrom))
					{
						ReparseFile(fileMapping);
					}
					_fileMappingsToReparse.Clear();
				}
			}
		}

		private void ReparseFile(IHdFileMapping fileMapping)
		{
			if (!_filesArchive.TryOpenFile(fileMapping.FilePath, out var stream, out var openMode, true, FileArchiveStreamMode.MemoryStream))
			{
				_logger.Warning($"ReparseFile id:{_id},  unable to give read-only access to [{fileMapping.FilePath}] to retrieve latest states");
				return;
			}
			_logger.Debug($"ReparseFile id:{_id}, reparsing [{fileMapping.FilePath}]");
			using (var binaryReader = new BinaryReader(stream))
			{
				//Position in file of the item we're currently treating
				var positionInFile = (long)HeaderSize;
				binaryReader.BaseStream.Position = positionInFile;

				//Position in file of the end of file
				var internalEndPosition = fileMapping.InternalEndOfFilePosition == -1 ? binaryReader.BaseStream.Length : fileMapping.InternalEndOfFilePosition;

				//We collect the parsing errors
				var rowParsingErrorCount = 0L;
				Exception firstRowParsingException = null;

				// Parsing runs only if the data holds at least one full row after the header.
				var continueParsing = HeaderSize + RowSize <= internalEndPosition;
				while (continueParsing)
				{
					LantariaStateItem readStateItem;
					var deletedRow = false;
					try
					{
						readStateItem = ParseRow(binaryReader, fileMapping.FilePath, positionInFile, fileMapping.Revision ?? 0, fileMapping.InternalEndOfFilePosition, out deletedRow);
					}
					catch (Exception e)
					{
						if (rowParsingErrorCount == 0)
						{
							firstRowParsingException = e;
						}
						rowParsingErrorCount++;
						readStateItem = null;
					}

					// The position moves forward even when the row failed, so a bad row is skipped
					// rather than re-read forever.
					positionInFile += RowSize;
					//If we reached the end of the file
					if (positionInFile >= internalEndPosition)
					{
						continueParsing = false;
					}
					else if (readStateItem == null)
					{
						//If the row cannot be read, we do the position increment that wasn't done inside ParseRow
						binaryReader.BaseStream.Position = positionInFile;
					}

					//We are in the case where the row doesn't contain information
					if (deletedRow)
					{
						_logger.Debug($"ReparseFile id:{_id}, the row was deleted [{fileMapping.FilePath}]");
						continue;
					}
					//The row has a problem and could not be read
					else if (readStateItem == null)
					{
						_logger.Debug($"ReparseFile id:{_id}, the row has a problem and was not read [{fileMapping.FilePath}]");
						continue;
					}

					//If the current state has an older timestamp than the timestamp that is stored, then there is a problem
					if (_currentStates.TryGetValue(readStateItem.EntityIdentifier, out var currentState))
					{
						if (currentState.CurrentState.TimeStampBegin > readStateItem.TimeStampBegin)
						{
							_logger.Error($"ReparseFile id:{_id}, states that inconsistent for [{readStateItem.EntityIdentifier}], current item {currentState.CurrentState} [{currentState.StoredLocation.FilePath}:{currentState.StorePosition}], read item {readStateItem} [{fileMapping.FilePath}:{positionInFile - RowSize}]");
						}
						// An open state followed by a newer row for the same entity is closed on
						// disk at the newer row's begin time.
						if (!currentState.CurrentState.IsClosed)
						{
							_logger.Error($"ReparseFile id:{_id}, not closed state followed by new non-closed overlapping state for [{readStateItem.EntityIdentifier}], current item {currentState.CurrentState} [{currentState.StoredLocation.FilePath}:{currentState.StorePosition}], read item {readStateItem} [{fileMapping.FilePath}:{positionInFile - RowSize}]");

							//If the current state is written in the closed file mapping
							if (_closedFileMapping != null && _closedFileMapping.Equals(currentState.StoredLocation))
							{
								_logger.Debug($"ReparseFile id:{_id}, unable to write stop timestamp, closed file mapping closing and file closing");
								CloseFileWriter();
							}

							if (!_filesArchive.TryOpenFile(currentState.StoredLocation.FilePath, out var currentStateStream, out openMode, false, FileArchiveStreamMode.SafeFinalizerFileStream))
							{
								_logger.Error($"ReparseFile id:{_id}, unable to give write access to [{currentState.StoredLocation.FilePath}]");
							}
							if (currentStateStream != null)
							{
								_logger.Debug($"ReparseFile id:{_id}, writing stop timestamp to not closed state [{fileMapping.FilePath}]");
								using (var writer = new BinaryWriter(currentStateStream))
								{
									// Rows are laid out as begin (bytes 0-7), end (8-15), entity
									// id (16-31) and state value id (32-47), so offset 8 is the
									// end timestamp. Only that field is overwritten here, which
									// closes the earlier open row at the begin time of the row
									// that follows it.
									writer.BaseStream.Position = currentState.StorePosition + 8;
									HdHelper.SerializeDateTime(writer, readStateItem.TimeStampBegin);
								}
							}
						}
					}

					//Keep track of the last state item
					_currentStates[readStateItem.EntityIdentifier] = new StateTrackingItem(readStateItem, fileMapping, positionInFile - RowSize);
				}

				if (rowParsingErrorCount > 0)
				{
					_logger.Error(firstRowParsingException, $"ReparseFile id:{_id}, error while parsing [{rowParsingErrorCount}] rows from [{fileMapping.FilePath}]");
				}
			}
		}

		private void CloseFileWriterIfNeeded()
		{
			// The writer closes as soon as the next row would go past the maximum size, so the
			// next insert opens a fresh file.
			if (MaximumFileCheckEnabled == true && ((_currentFileWriter.FileMapping.InternalEndOfFilePosition + RowSize) > MaximumFileSizeInBytes))
			{
				CloseFileWriter();
			}
		}

		private void CloseFileWriter()
		{
			_filesLock.EnterReadLock();
			try
			{
				if (_currentFileWriter != null)
				{
					var path = _currentFileWriter.FileMapping.FilePath;
					_currentFileWriter.Dispose();
					_currentFileWriter = null;
					_logger.Debug($"CloseFileWriter id:{_id}, closing current FileMapping, path: {path}");
				}
			}
			finally
			{
				_filesLock.ExitReadLock();
			}
		}

		#endregion Insert

		#region Update

		private bool TryGetFileMappingAndFindPositionInFile(ILantariaStateItem stateItem, bool findOnlyClosedStates,
			out IHdFileMapping fileMappingForItem, out long positionOfStateItemInFile)
		{
			if (!_filesMapping.TryGetFilesMappingsByEntity(stateItem.EntityIdentifier.Id, out IEnumerable<IHdFileMapping> fileMappings))
			{
				fileMappingForItem = null;
				positionOfStateItemInFile = -1;
				return false;
			}

			if (_currentStates.TryGetValue(stateItem.EntityIdentifier, out var currentState))
			{
				if (currentState.CurrentState.TimeStampBegin == stateItem.TimeStampBegin)
				{
					// The buffered writer is flushed once per tracked state, so the row can be
					// read from the file before it is updated.
					if (!currentState.StateHasBeenFlushedOnce)
					{
						if (_currentFileWriter != null)
						{
							// Only a state that could sit in the writer's file needs the flush.
							if (stateItem.TimeStampBegin >= _currentFileWriter.FileMapping.TimeRangeFrom)
							{
								_currentFileWriter.BinaryWriter.Flush();
							}
						}
						currentState.StateHasBeenFlushedOnce = true;
					}
					fileMappingForItem = currentState.StoredLocation;
					positionOfStateItemInFile = currentState.StorePosition;
					return true;
				}
			}

			if (_currentFileWriter != null)
			{
				if (stateItem.TimeStampBegin >= _currentFileWriter.FileMapping.TimeRangeFrom)
				{
					_currentFileWriter.BinaryWriter.Flush();
				}
			}
			// Only files whose time range covers the item's timestamp are searched, which keeps
			// the scan short.
			foreach (var fileMapping in fileMappings.Where(m => m.TimeRangeFrom <= stateItem.TimeStamp && m.TimeRangeTo >= stateItem.TimeStamp).ToArray())
			{
				if (TryFindStateItemInFile(fileMapping.FilePath, fileMapping.Revision ?? 0, stateItem, fileMapping.InternalEndOfFilePosition, findOnlyClosedStates, out positionOfStateItemInFile))
				{
					fileMappingForItem = fileMapping;
					return true;
				}
			}

			fileMappingForItem = null;
			positionOfStateItemInFile = -1;
			return false;
		}

		private bool TryFindStateItemInFile(string filePath, int revision, ILantariaStateItem stateItem,
			long endOfFilePosition, bool findOnlyClosedStates, out long position)
		{
			if (!_filesArchive.TryOpenFile(filePath, out var stream, out var openMode, true, FileArchiveStreamMode.MemoryStream))
			{
				_logger.Warning($"TryFindStateItemInFile id:{_id}, unable to give read-only access to [{filePath}] to retrieve latest state");
				position = -1;
				return false;
			}
			using (var binaryReader = new BinaryReader(stream))
			{
				if (endOfFilePosition == -1)
				{
					endOfFilePosition = binaryReader.BaseStream.Length;
				}
				position = HeaderSize;
				binaryReader.BaseStream.Position = position;

				var rowParsingErrorCount = 0L;
				Exception firstRowParsingException = null;

				var continueParsing = HeaderSize + RowSize <= endOfFilePosition;
				while (continueParsing)
				{
					LantariaStateItem readStateItem;
					var deletedRow = false;
					try
					{
						readStateItem = ParseRow(binaryReader, filePath, position, revision, endOfFilePosition, out deletedRow);
					}
					catch (Exception e)
					{
						if (rowParsingErrorCount == 0)
						{
							firstRowParsingException = e;
						}
						rowParsingErrorCount++;
						readStateItem = null;

					}
					position += RowSize;

					//If we reached the end of the file
					if (position >= endOfFilePosition)
					{
						continueParsing = false;
					}
					else if (readStateItem == null)
					{
						//If the row cannot be read, we do the position increment that wasn't done inside ParseRow
						binaryReader.BaseStream.Position = position;
					}

					if (!deletedRow && readStateItem != null)
					{
						//If what we read in the file correspond to what we want to find
						if (readStateItem.TimeStampBegin.Equals(stateItem.TimeStampBegin))
						{
							if (findOnlyClosedStates)
							{
								// Open rows are stored with end equal to begin (see
								// SerializeMetaData). When only closed states may be updated, the
								// row must match that open pattern to be taken.
								if (!readStateItem.TimeStampEnd.Equals(stateItem.TimeStampBegin))
								{
									//We cannot update with the TimeStampBegin if the state new state read is not closed.
									continue;
								}
							}

							if (readStateItem.EntityIdentifier.Id == stateItem.EntityIdentifier.Id)
							{
								if (readStateItem.EntityIdentifier.DefinitionId.Equals(stateItem.EntityIdentifier.DefinitionId))
								{
									if (readStateItem.StateValue.Id.Equals(stateItem.StateValue.Id))
									{
										// The position was already moved past the matching row, so
										// step back to its start.
										position -= RowSize;
										return true;
									}
								}
							}
						}
					}
				}

				if (rowParsingErrorCount > 0)
				{
					_logger.Error(firstRowParsingException, $"TryFindStateItemInFile id:{_id}, error while parsing [{rowParsingErrorCount}] rows from [{filePath}]");
				}
			}

			position = -1;
			return false;
		}

		private LantariaStateItem ParseRow(BinaryReader binaryReader, string filePath, long positionInFile, int revision, long internalEndPosition, out bool deletedRow)
		{
			var bytesRead = 0;
			deletedRow = false;

			//DateTime positions 00-07, end 08-15
			if (!HdHelper.TryDeserializeDateTime(binaryReader, out DateTime timeStampStart, false))
			{
				_logger.Error($"ParseRow id:{_id}, failed to read timestamp for [{filePath}], position [{positionInFile}], internalEndPosition [{internalEndPosition}]");
				return null;
			}
			bytesRead += 8;

			// A row whose begin is the default DateTime marks a deletion. Delete writes only those
			// first 8 bytes, so the rest of the row is still read here to move the reader past the
			// whole row.
			if (timeStampStart == default(DateTime))
			{
				deletedRow = true;
				HdHelper.TryDeserializeDateTime(binaryReader, out DateTime timeStampEndOld, false);
				HdHelper.TryDeserializeGuid(binaryReader, out Guid externalEntityIdOld);
				HdHelper.TryDeserializeGuid(binaryReader, out Guid externalStateIdOld);

				_logger.Debug($"ParseRow id:{_id}, deleted row from [{timeStampEndOld}], entity [{externalEntityIdOld}], value [{externalStateIdOld}]");

				return null;
			}

			if (!HdHelper.TryDeserializeDateTime(binaryReader, out DateTime timeStampEnd, false))
			{
				_logger.Error($"ParseRow id:{_id}, failed to read end timestamp for [{filePath}], position [{positionInFile}], internalEndPosition [{internalEndPosition}]");
				return null;
			}
			bytesRead += 8;

			if (!HdHelper.TryDeserializeGuid(binaryReader, out Guid externalEntityId))
			{
				_logger.Error($"ParseRow id:{_id}, failed to read external entity id for [{filePath}], position [{positionInFile}], internalEndPosition [{internalEndPosition}]");
				return null;
			}
			bytesRead += 16;

			if (!HdHelper.TryDeserializeGuid(binaryReader, out Guid externalStateId))
			{
				_logger.Error($"ParseRow id:{_id}, failed to read external state id for [{filePath}], position [{positionInFile}], internalEndPosition [{internalEndPosition}]");
				return null;
			}
			bytesRead += 16;

			// The four fields must add up to exactly one row. Anything else means the row size and
			// the layout disagree.
			if (bytesRead != RowSize)
			{
				throw new InvalidOperationException($"ParseRow id:{_id}, to many bytes read at position [{positionInFile}]/[{internalEndPosition}]");
			}

			var entityDefinition = _stateEntityCacheGroup.GetEntity(externalEntityId, revision, out LantariaConfigurationIdentifier configurationId);

			if (entityDefinition == null)
			{
				_logger.Error($"ParseRow id:{_id}, failed to read entity [{externalEntityId}:{revision}], position [{positionInFile}], internalEndPosition [{internalEndPosition}]");
				return null;
			}

			var stateValue = entityDefinition.Definition.StateValues.FirstOrDefault(v => v.Id.Equals(externalStateId));

			if (stateValue == null)
			{
				_logger.Error($"ParseRow id:{_id}, failed to read state value [{externalStateId}] for [{entityDefinition.Identifier}:{entityDefinition.Name}], position [{positionInFile}], internalEndPosition [{internalEndPosition}]");
				return null;
			}

			// The closed flag comes only from begin and end differing.
			return new LantariaStateItem(entityDefinition, stateValue, timeStampStart, timeStampEnd, timeStampStart != timeStampEnd);
		}

		private bool UpdateStateItem(ILantariaStateItem stateItem, bool allowInsert = false, bool allowUpdateOfClosedStates = false)
		{
			ReparseIfNeeded();

			// Closed rows may be updated only when allowUpdateOfClosedStates is set. Otherwise the
			// search only takes open rows.
			if (!TryGetFileMappingAndFindPositionInFile(stateItem, !allowUpdateOfClosedStates, out var fileMappingForItem, out var positionInFile))
			{
				if (allowInsert)
				{
					_logger.Debug($"UpdateStateItem id:{_id}, cannot do an update of [{stateItem}](Not found in file system), doing insert instead");
					InsertStateItem(stateItem);
					return true;
				}
				_logger.Error($"UpdateStateItem id:{_id}, cannot do an update of [{stateItem}] (State not found, will NOT be updated!)");
				return false;
			}

			if (_currentStates.TryGetValue(stateItem.EntityIdentifier, out var currentState))
			{
				//If the state items are overlapped (because a closed state has not the same ending timestamp as the following non-closed state)
				if (currentState.CurrentState.TimeStampBegin > stateItem.TimeStampBegin)
				{
					_logger.Warning($"UpdateStateItem id:{_id}, Cannot store state [{stateItem}] while [{currentState.CurrentState}] has an older timestamp (will NOT be stored!)");
					return false;
				}
				else if (!currentState.CurrentState.StateValue.Equals(stateItem.StateValue))
				{
					//We don't have the same state item value, so we need to close the current state by updating it.
					_logger.Warning($"UpdateStateItem id:{_id}, state update, close current state [{currentState.CurrentState}], add new state [{stateItem}]");
					// A change of value first closes the current state at the new begin time, and
					// then the new state is appended.
					UpdateStateItem(currentState.CurrentState.GetClosedState(stateItem.TimeStampBegin), true);
					InsertStateItem(stateItem);
					return true;
				}
				else
				{
					if (stateItem.IsClosed)
					{
						// The open-ended time range is dropped only when no tracked entity is
						// still open.
						if (_currentStates.All(s => s.Value.CurrentState.IsClosed))
						{
							((HdFileMapping)currentState.StoredLocation).TimeRangeToGetter = null;
						}
					}
					else if (!stateItem.IsMatchingClosedItem(currentState.CurrentState))
					{
						//We need to update the time range of the file so that we can do better research in case there is a loss of the states cache
						((HdFileMapping)fileMappingForItem).TimeRangeToGetter = m => LantariaEnvironment.Instance.Now;
						return true;
					}
				}
			}

			_logger.Trace($"UpdateStateItem id:{_id}, {stateItem} stored at position {fileMappingForItem} : {positionInFile}");
			_currentStates[stateItem.EntityIdentifier] = new StateTrackingItem(stateItem, fileMappingForItem, positionInFile);

			//If the stateItem is not closed, we update the TimeRange to allow a faster research if needed
			if (!stateItem.IsClosed)
			{
				((HdFileMapping)fileMappingForItem).TimeRangeToGetter = m => LantariaEnvironment.Instance.Now;
			}

			if (_currentFileWriter != null && object.Equals(_currentFileWriter.FileMapping, fileMappingForItem))
			{
				Update(_currentFileWriter.BinaryWriter, fileMappingForItem, positionInFile, stateItem);
				// An in-place update moves the shared writer. Seeking back to the recorded end
				// keeps the next insert appending after the last row.
				_currentFileWriter.BinaryWriter.Seek((int)fileMappingForItem.InternalEndOfFilePosition, SeekOrigin.Begin);
				return true;
			}

			return Update(fileMappingForItem, positionInFile, stateItem);
		}

		private bool Update(IHdFileMapping fileMapping, long position, ILantariaStateItem stateItem)
		{
			if (!_filesArchive.TryOpenFile(fileMapping.FilePath, out var stream, out var openMode, false, FileArchiveStreamMode.SafeFinalizerFileStream))
			{
				_logger.Warning($"Update id:{_id}, unable to give write access to [{fileMapping.FilePath}], not updated");
				return false;
			}
			_logger.Debug($"Update id:{_id}, update to [{fileMapping.FilePath}]");
			//We cannot use the "HdStatesFileWriter derived class" because it can be used for some other purpose at the same time
			using (var binaryWriter = new ThreadSafeBinaryWriter(stream, System.Text.Encoding.ASCII, false))
			{
				Update(binaryWriter, fileMapping, position, stateItem);
			}
			return true;
		}

		private void Update(ThreadSafeBinaryWriter binaryWriter, IHdFileMapping fileMapping, long position, ILantariaStateItem stateItem)
		{
			if (!stateItem.IsClosed)
			{
				_logger.Debug($"Update id:{_id}, in Update");
			}

			//the position will be -1 for some invalid cases
			if (binaryWriter.StreamLength < (position + RowSize) || position < 0)
			{
				_logger.Error($"Update id:{_id}, cannot safely update [{stateItem.Identifier}] at [{position}], not updated (stream length {binaryWriter.StreamLength}), removing from update cache and doing insert instead");
				// Action : Remove from currentStates and run insert instead
				_currentStates.Remove(stateItem.EntityIdentifier);
				UpdateStateItem(stateItem, true);
				return;
			}

			_filesMapping.SetMappingInformation(fileMapping, stateItem.EntityIdentifier.Id,
				stateItem.EntityIdentifier.Revision, stateItem.TimeStampBegin,
				stateItem.TimeStampEnd);

			//Prepare to write where this states begin
			binaryWriter.StreamPosition = position;

			SerializeMetaData(binaryWriter, stateItem);
		}

		#endregion Update

		#region Delete

		private void DeleteStateItem(ILantariaStateItem stateItem)
		{
			ReparseIfNeeded();

			if (!TryGetFileMappingAndFindPositionInFile(stateItem, false, out var fileMappingForItem, out var positionInFile))
			{
				_logger.Error($"Delete id:{_id}, cannot do a delete of the state (State not found, will NOT be deleted)");
				return;
			}

			if (_currentStates.TryGetValue(stateItem.EntityIdentifier, out var currentState))
			{
				//If was deleted but the cache still has it, we need to remove it from the cache
				if (currentState.CurrentState.TimeStampBegin == stateItem.TimeStampBegin)
				{
					_currentStates.Remove(stateItem.EntityIdentifier);
				}
			}

			if (_currentFileWriter != null && object.Equals(_currentFileWriter.FileMapping, fileMappingForItem))
			{
				Delete(_currentFileWriter.BinaryWriter, fileMappingForItem, positionInFile, stateItem);
				// Same as in update: the shared writer is returned to the append position after
				// the in-place write.
				_currentFileWriter.BinaryWriter.Seek((int)fileMappingForItem.InternalEndOfFilePosition, SeekOrigin.Begin);
				return;
			}

			Delete(fileMappingForItem, positionInFile, stateItem);
		}

		private bool Delete(IHdFileMapping fileMapping, long position, ILantariaStateItem stateItem)
		{
			if (!_filesArchive.TryOpenFile(fileMapping.FilePath, out var stream, out var openMode, false, FileArchiveStreamMode.SafeFinalizerFileStream))
			{
				_logger.Warning($"Delete id:{_id}, unable to give write access to [{fileMapping.FilePath}], not updated");
				return false;
			}
			_logger.Debug($"Delete id:{_id}, delete item to [{fileMapping.FilePath}]");
			//We cannot use the "HdStatesFileWriter derived class" because it can be used for some other purpose at the same time
			using (var binaryWriter = new ThreadSafeBinaryWriter(stream, System.Text.Encoding.ASCII, false))
			{
				Delete(binaryWriter, fileMapping, position, stateItem);
			}
			return true;
		}

		private void Delete(ThreadSafeBinaryWriter binaryWriter, IHdFileMapping fileMapping, long position, ILantariaStateItem stateItem)
		{
			//the position will be -1 for some invalid cases
			if (binaryWriter.StreamLength < (position + 8) || position < 0)
			{
				_logger.Error($"Delete id:{_id}, cannot safely delete [{stateItem.Identifier}] at [{position}], not updated (stream length {binaryWriter.StreamLength}), removing from update cache and doing insert instead");
				// Action : Remove from currentStates and run insert instead
				_currentStates.Remove(stateItem.EntityIdentifier);
				DeleteStateItem(stateItem);
				return;
			}

			_filesMapping.SetMappingInformation(fileMapping, stateItem.EntityIdentifier.Id,
				stateItem.EntityIdentifier.Revision, stateItem.TimeStampBegin,
				stateItem.TimeStampEnd);

			//Prepare to write where this states begin
			binaryWriter.StreamPosition = position;

			//DateTime positions 00-07, end 08-15
			HdHelper.SerializeDateTime(binaryWriter, default(DateTime));

			binaryWriter.Flush();
		}

		#endregion Delete

		private void OnFilesLockEnterWriteLock(IFilesLock sender, EnteredWriteLockEventArgs args)
		{
			// Write locks taken by this instance (Update, UpdateLeftovers) raise this event too
			// and must not wipe its own cache.
			if (this._lockId.Equals(args.WriteLockId))
			{
				return;
			}
			_filesLock.EnterReadLock();
			try
			{
				lock (_operationLocks)
				{
					//Need to reparse everything that we stored ourselves the next time,
					//as we don't handle the retrieval of something we stored ourself
					_currentStates.Select(s => s.Value.StoredLocation).ForEach(f => _fileMappingsToReparse.Add(f));

					_logger.Debug($"OnFilesLockEnterWriteLock id:{_id}, will close active filemapping and store list of potential picked up states to reparse before other files: [{string.Join(" + ", _currentStates.Values.Select(s => s.StoredLocation).Distinct().Select(f => f.FilePath))}]");

					//Remove all information we have about the items that we stored, as they are persistent
					//Note that if any code is executing in a different thread meanwhile, this may cause inconsistency in the parsing,
					//but the files will not be corrupted. In the case states are deleted, the states in the "_currentStates" collection
					//will be skipped when parsing, it is the case because the TimeStampEnd of the deleted states is different than the one in memory.

					_currentStates.Clear();

					//This is to make sure that we don't update states in the closed file mapping.
					_closedFileMapping = _currentFileWriter?.FileMapping;

					if (_closedFileMapping != null)
					{
						// The writer is closed only if the other writer uses this file.
						if (args.UseAllFileMappings || args.UsedFileMappings.Contains(_closedFileMapping))
						{
							CloseFileWriter();
						}
					}
				}
			}
			finally
			{
				_filesLock.ExitReadLock();
			}
		}
	}
}
