/*
 * Appends the data items of one data entity to a standard data file and, when the file definition
 * needs it, to a companion variable-size file. A new file is started when the configuration
 * revision changes or when a size limit would be exceeded. Write validates the item, takes the
 * optional shared read lock and then the local sync lock, and decides whether to close the current
 * writer. It then reopens the last mapped file or opens new files, lets the derived class
 * serialize the item, and advances the mapping's end positions. When another party enters the
 * write lock, the open file may be closed and its mapping remembered so a later Write can reopen
 * it. FileClosed is raised only after both locks are released.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;

#pragma warning disable 1591, 1573

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    public abstract class HdDataFilesWriter : IHdDataFilesWriter
    {
        /// <summary>
        /// Guards _currentFileWriter, _closedFileMapping and _previousDataTimeStamp. Write,
        /// CloseFile, Dispose and the write-lock handler always take it after the files read lock,
        /// never before.
        /// </summary>
        private readonly Object _syncLock = new Object();
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HdDataFilesWriter));

        /// <summary>
        /// Supplies the standard and variable-size file names for a new file of the given entity
        /// identifier; the variable name is only used when HasVariableDataFileSize is true.
        /// </summary>
        public delegate void FileNamesGetter(ILantariaDataEntityIdentifier identifier, out String fileName, out String variableSizeFileName);

        /// <summary>
        /// Raised under both locks before the open file is closed because the files lock entered
        /// write mode; setting Cancel keeps the file open and leaves _closedFileMapping untouched.
        /// </summary>
        public event EventHandler<IHdDataFilesWriter, EventArgs<IHdFileMapping, CancelEventArgs>> ClosingFileBecauseEnteredWriteLock;
        /// <summary>
        /// Raised under both locks when Write finds existing mappings while no writer is open and a
        /// timestamp is already known; setting Cancel skips marking the last mapping for reopening.
        /// </summary>
        public event EventHandler<IHdDataFilesWriter, EventArgs<CancelEventArgs>> OpeningFile;
        /// <summary>
        /// Raised outside the locks with the mapping closed by Write, CloseFile or Dispose.
        /// </summary>
        public event EventHandler<IHdDataFilesWriter, EventArgs<IHdFileMapping>> FileClosed;

        protected IHdDataFileOptions DataFileOptions { get; }

        /// <summary>
        /// A per-type override keyed by FileDefinition.UserFriendlyName wins over the options
        /// default. The setter changes the override when one exists and otherwise the options
        /// default, which HdDataFilesWriterFactory passes in as the result of Clone().
        /// </summary>
        public Int32 MaximumStandardFileSizeInBytes
        {
            get
            {
                return (!MaximumStandardFileSizeInBytesOverridePerType.TryGetValue(FileDefinition.UserFriendlyName, out var maximumStandardFileSizeInBytes) ? DataFileOptions.MaximumStandardFileSizeInBytes : maximumStandardFileSizeInBytes);
            }
            set
            {
                if (MaximumStandardFileSizeInBytesOverridePerType.ContainsKey(FileDefinition.UserFriendlyName))
                {
                    MaximumStandardFileSizeInBytesOverridePerType[FileDefinition.UserFriendlyName] = value;
                }
                else
                {
                    DataFileOptions.MaximumStandardFileSizeInBytes = value;
                }
            }
        }

        /// <summary>
        /// Same override lookup as MaximumStandardFileSizeInBytes, applied to the variable-size
        /// file; it is only consulted when HasVariableDataFileSize is true.
        /// </summary>
        public Int32 MaximumVariableFileSizeInBytes
        {
            get
            {
                return (!MaximumVariableSizeFileSizeInBytesOverridePerType.TryGetValue(FileDefinition.UserFriendlyName, out var maximumVariableFileSizeInBytes) ? DataFileOptions.MaximumVariableFileSizeInBytes : maximumVariableFileSizeInBytes);
            }
            set
            {
                if (MaximumVariableSizeFileSizeInBytesOverridePerType.ContainsKey(FileDefinition.UserFriendlyName))
                {
                    MaximumVariableSizeFileSizeInBytesOverridePerType[FileDefinition.UserFriendlyName] = value;
                }
                else
                {
                    DataFileOptions.MaximumVariableFileSizeInBytes = value;
                }
            }
        }

        public Dictionary<String, Int32> MaximumStandardFileSizeInBytesOverridePerType => DataFileOptions.MaximumStandardFileSizeInBytesOverridePerType;

        public Dictionary<String, Int32> MaximumVariableSizeFileSizeInBytesOverridePerType => DataFileOptions.MaximumVariableSizeFileSizeInBytesOverridePerType;

        public Guid DataEntityId { get; }

        /// <summary>
        /// Null while no file is open, for example before the first successful Write or after a
        /// close.
        /// </summary>
        public IHdFileMapping CurrentFile => _currentFileWriter?.FileMapping;

        /// <summary>
        /// When false, neither the reopen checks nor CloseFileWriterIfNeeded compare against the
        /// size limits, so a file only rolls over on a revision change.
        /// </summary>
        public Boolean MaximumFileCheckEnabled { get; set; } = true;

        /// <summary>
        /// filesLock may be null, in which case no read lock is taken and no write-lock
        /// notification arrives; the subscription made here is removed in Dispose. filesArchive and
        /// dataFileOptions are stored without a null check.
        /// </summary>
        protected HdDataFilesWriter(
            IFilesArchive filesArchive,
            IFilesLock filesLock,
            IHdDataFilesMapping filesMapping,
            DataEntityCacheGroup dataEntityCacheGroup,
            Guid dataEntityId,
            IHdDataFileOptions dataFileOptions,
            FileNamesGetter fileNamesGetter)
        {
            if (filesMapping == null)
            {
                throw new ArgumentNullException(nameof(filesMapping));
            }

            if (dataEntityCacheGroup == null)
            {
                throw new ArgumentNullException(nameof(dataEntityCacheGroup));
            }

            if (fileNamesGetter == null)
            {
                throw new ArgumentNullException(nameof(fileNamesGetter));
            }

            _filesArchive = filesArchive;
            _filesLock = filesLock;

            if (_filesLock != null)
            {
                _filesLock.EnteredWriteLock += OnFilesLockEnteredWriteLock;
            }

            _filesMapping = filesMapping;
            _dataEntityCacheGroup = dataEntityCacheGroup;
            DataEntityId = dataEntityId;
            DataFileOptions = dataFileOptions;
            _fileNamesGetter = fileNamesGetter;
        }

        /// <summary>
        /// Items must arrive with strictly increasing timestamps. An item that is not newer than
        /// the last one is dropped with only a trace log. An item whose revision is below that of
        /// the mapping being reopened is also dropped, with a warning.
        /// </summary>
        public void Write(ILantariaDataItem dataItem)
        {
            if (dataItem.Configuration == null)
            {
                throw new ArgumentException(nameof(dataItem.Configuration));
            }

            // Only items whose configuration belongs to this writer's entity are accepted; the
            // item's EntityIdentifier is what the mapping lookup below uses.
            if (dataItem.Configuration.Identifier.Id != DataEntityId)
            {
                throw new ArgumentException(nameof(dataItem.Configuration.Identifier.Id));
            }

            // These carry the close result out of the locked region so that FileClosed can be
            // raised without holding any lock.
            var closed = false;
            IHdFileMapping closedFileMapping = null;
            try
            {
                _filesLock?.EnterReadLock();

                lock (_syncLock)
                {
                    // Only when no writer is open does the last existing mapping supply the resume
                    // timestamp. If a timestamp was already known, that mapping is also marked for
                    // reopening so new items append to it rather than to a new file.
                    if (_currentFileWriter == null && _filesMapping.TryGetFilesMappingsByEntity(dataItem.EntityIdentifier.Id, out IEnumerable<IHdFileMapping> existingDataFilesMappings) && existingDataFilesMappings.Any())
                    {
                        if (_previousDataTimeStamp != null)
                        {
                            var eventArg = new CancelEventArgs();
                            OpeningFile?.Invoke(this, new EventArgs<CancelEventArgs>(eventArg));

                            if (!eventArg.Cancel)
                            {
                                _closedFileMapping = existingDataFilesMappings.Last();
                            }
                        }

                        // Example: if the last mapping ends at 10:00:00, an item stamped 10:00:00
                        // or earlier is rejected below, and one stamped 10:00:01 is written.
                        _previousDataTimeStamp = existingDataFilesMappings.Last().TimeRangeTo;
                    }

                    // With no previous timestamp the lifted comparison is false, so the first item
                    // passes. The return inside try still runs the finally and releases the read
                    // lock.
                    if (_previousDataTimeStamp >= dataItem.TimeStamp)
                    {
                        if (_logger.DebugEnabled)
                        {
                            _logger.Trace("not allowed to write data items with a timestamp older then the timestamp of the last written. {0}, {1}", 
                                dataItem.Configuration.GetStringHierarchy(ConfigurationView.Hardware), dataItem.TimeStamp);
                        }
                        return;
                    }

                    // Only computed for variable-size definitions, because the base
                    // GetItemVariableSize throws NotSupportedException.
                    var itemVariableSize = 0;
                    if (HasVariableDataFileSize)
                    {
                        itemVariableSize = GetItemVariableSize(dataItem);
                    }

                    if (_currentFileWriter != null) // such that we don't close a current file that is empty because we couldn't open it
                    {
                        // The mapping is captured before CloseFileWriterIfNeeded can null
                        // _currentFileWriter; it is only reported if closed becomes true.
                        closedFileMapping = _currentFileWriter.FileMapping;
                        closed = CloseFileWriterIfNeeded(itemVariableSize, dataItem.Configuration.Revision);
                    }

                    // Returns false only for a revision older than the file to reopen; in that
                    // case nothing is written and _previousDataTimeStamp stays unchanged.
                    if (TryOpenOrCreateFileWriterIfNeeded(dataItem.TimeStamp, dataItem.Configuration.Revision, itemVariableSize))
                    {
                        // The derived class reports how many bytes it appended to each file. The
                        // end positions advance by exactly those counts, and the mapping is
                        // updated with the item's timestamp.
                        Write(_currentFileWriter, dataItem, out var writtenByteInStandardFile, out var writtenByteInVariableSizeDataFile);
                        _currentFileWriter.FileMapping.InternalEndOfFilePosition += writtenByteInStandardFile;
                        _currentFileWriter.FileMapping.InterndralaNixbleFileEndOfFilePosition += writtenByteInVariableSizeDataFile;
                        _filesMapping.SetMappingInformation(_currentFileWriter.FileMapping, dataItem.TimeStamp);
                        _previousDataTimeStamp = dataItem.TimeStamp;
                    }
                }
            }
            finally
            {
                _filesLock?.ExitReadLock();
            }

            if (closed)
            {
                FileClosed?.Invoke(this, new EventArgs<IHdFileMapping>(closedFileMapping));
            }
        }

        /// <summary>
        /// Closes only when fileMapping equals the open writer's mapping; any other mapping is
        /// ignored and no event is raised.
        /// </summary>
        public void CloseFile(IHdFileMapping fileMapping)
        {
            var closed = false;
            try
            {
                _filesLock?.EnterReadLock();

                lock (_syncLock)
                {
                    if (_currentFileWriter != null && _currentFileWriter.FileMapping.Equals(fileMapping))
                    {
                        CloseFileWriter();
                        closed = true;
                    }
                }
            }
            finally
            {
                _filesLock?.ExitReadLock();
            }

            if (closed)
            {
                FileClosed?.Invoke(this, new EventArgs<IHdFileMapping>(fileMapping));
            }
        }

        /// <summary>
        /// Unsubscribes first so that no further write-lock notifications reach this writer. The
        /// mapping is captured before closing so FileClosed can report it, and nothing is raised
        /// when no file was open.
        /// </summary>
        public void Dispose()
        {
            var closedFileMapping = _currentFileWriter?.FileMapping;
            if (_filesLock != null)
            {
                _filesLock.EnteredWriteLock -= OnFilesLockEnteredWriteLock;
            }

            try
            {
                _filesLock?.EnterReadLock();

                lock (_syncLock)
                {
                    CloseFileWriter();
                }
            }
            finally
            {
                _filesLock?.ExitReadLock();
            }

            if (closedFileMapping != null)
            {
                FileClosed?.Invoke(this, new EventArgs<IHdFileMapping>(closedFileMapping));
            }
        }

        protected abstract bool HasVariableDataFileSize { get; }

        protected abstract IHdDataFileDefinition FileDefinition { get; }

        /// <summary>
        /// Hook handed to each HdDataFileWriter so that derived classes can append entity-specific
        /// header bytes; the base writes nothing.
        /// </summary>
        protected virtual void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IDataEntity dataEntity)
        {
        }

        /// <summary>
        /// Must serialize the item through currentFileWriter and report the bytes written to each
        /// file, because the caller advances the end-of-file positions by exactly these values.
        /// </summary>
        protected abstract void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem, out Int32 writtenByteInStandardFile, out Int32 writtenByteInVariableSizeDataFile);

        /// <summary>
        /// Called each time a writer is newly reopened or created, with the end positions where
        /// writing resumes.
        /// </summary>
        protected virtual void HandleFilesOpened(Int64 currentPositionInFile, Int64 currentPositionInVariableFile)
        {
        }

        /// <summary>
        /// Derived classes with HasVariableDataFileSize true must override this; it is called
        /// before every write to check whether the variable-size file still has room.
        /// </summary>
        protected virtual Int32 GetItemVariableSize(ILantariaDataItem dataItem)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// An open writer is kept as it is. Otherwise the method first tries to reopen
        /// _closedFileMapping, when that mapping is still the entity's last one and has the item's
        /// revision. If that does not succeed, it opens or creates the files named by the
        /// FileNamesGetter. It returns false only for an older revision; failures to open throw
        /// InvalidOperationException.
        /// </summary>
        private Boolean TryOpenOrCreateFileWriterIfNeeded(DateTime firstDataTimestamp, Int32 configurationRevision, Int64 itemVariableSize)
        {
            if (_closedFileMapping != null)
            {
                if (!_closedFileMapping.Revision.HasValue)
                {
                    throw new InvalidOperationException(/*NoResources*/ @"Internal file mapping revision is not set");
                }

                if (configurationRevision < _closedFileMapping.Revision.Value)
                {
                    _logger.Warning(/*NoResources*/ @"An item will not be written because its configuration with revision " + configurationRevision + @" referenced by the item is below the revision " + _closedFileMapping.Revision.Value + @" which had been used for previously written data items.");
                    return false;
                }
            }

            // The cache must hold the entity at this revision. It is looked up on every call, even
            // when a writer is already open, and if it is absent the call throws.
            var entity = _dataEntityCacheGroup.GetEntity(DataEntityId, configurationRevision, out var identifier);
            if (entity == null)
            {
                throw new InvalidOperationException(/*NoResources*/ @"Entity is not in cache");
            }

            var fileHeaderSize = FileDefinition.CurrentVersionInfo.FileHeaderInformation.HeaderSize;
            var rowSize = FileDefinition.CurrentVersionInfo.RowSize;

            if (_currentFileWriter == null)
            {
                IHdFileMapping reopenedFileMapping;
                // Reopening is only attempted when the remembered mapping is still the entity's
                // last mapping, so an older file is never appended to.
                if (_closedFileMapping != null && _filesMapping.TryGetFilesMappingsByEntity(DataEntityId, out IEnumerable<IHdFileMapping> existingDataFilesMappings))
                {
                    var lastFileMapping = existingDataFilesMappings.LastOrDefault();
                    if (lastFileMapping != null && Equals(lastFileMapping, _closedFileMapping))
                    {
                        if (_closedFileMapping.Revision != null && _closedFileMapping.Revision.Value == configurationRevision)
                        {
                            if (_filesArchive.TryOpenFile(_closedFileMapping.FilePath, out var fileStream, out var reopenStreamMode, false, FileArchiveStreamMode.SafeFinalizerFileStream))
                            {
                                if (HasVariableDataFileSize)
                                {
                                    if (_filesArchive.TryOpenFile(_closedFileMapping.VariableSizeDataFilePath, out var variableSizeFileStream, out reopenStreamMode, false, FileArchiveStreamMode.SafeFinalizerFileStream))
                                    {
                                        var fileStreamLength = fileStream.Length;
                                        var variableFileStreamLength = variableSizeFileStream.Length;
                                        // The file is reused only if one more row and the item's
                                        // variable bytes still fit; otherwise both streams are
                                        // disposed and new files are opened below.
                                        if (!MaximumFileCheckEnabled || (fileStreamLength + FileDefinition.CurrentVersionInfo.RowSize <= MaximumStandardFileSizeInBytes && variableFileStreamLength + itemVariableSize <= MaximumVariableFileSizeInBytes))
                                        {
                                            _currentFileWriter = new HdDataFileWriter(fileStream, variableSizeFileStream, _closedFileMapping, entity, WriteHeaderAdditionalPart, true);
                                            _currentFileWriter.FileMapping.InternalEndOfFilePosition = fileStreamLength;

                                            // we have to make the files bigger as if originally created with maximum possible size because this amount has been counted as maximum allowed size
                                            var maximumCount = (MaximumStandardFileSizeInBytes - fileHeaderSize) / rowSize; 
                                            // Example: with a 1000-byte limit, a 100-byte header
                                            // and 48-byte rows, maximumCount is 900 / 48 = 18, so
                                            // the file is sized to 100 + 864 = 964 bytes. The
                                            // stream is then positioned at the stored end
                                            // position.
                                            fileStream.SetLength(fileHeaderSize + (maximumCount * rowSize));
                                            fileStream.Seek(_currentFileWriter.FileMapping.InternalEndOfFilePosition, SeekOrigin.Begin);

                                            _currentFileWriter.FileMapping.InterndralaNixbleFileEndOfFilePosition = variableFileStreamLength;
                                            // The variable-size file is preallocated to its full
                                            // limit in the same way and positioned at its previous
                                            // length.
                                            variableSizeFileStream.SetLength(MaximumVariableFileSizeInBytes);
                                            variableSizeFileStream.Seek(_currentFileWriter.FileMapping.InterndralaNixbleFileEndOfFilePosition, SeekOrigin.Begin);

                                            // Clearing the remembered mapping stops later calls
                                            // from checking its revision or trying to reopen it
                                            // again.
                                            _closedFileMapping = null;
                                        }
                                        else
                                        {
                                            fileStream.Dispose();
                                            variableSizeFileStream.Dispose();
                                        }
                                    }
                                    else
                                    {
                                        fileStream.Dispose();
                                        throw new InvalidOperationException(@"Could not open variable size file stream");
                                    }
                                }
                                else
                                {
                                    var currentFileSizeInBytes = fileStream.Length;
                                    if (!MaximumFileCheckEnabled || (currentFileSizeInBytes + rowSize <= DataFileOptions.MaximumStandardFileSizeInBytes))
                                    {
                                        _currentFileWriter = new HdDataFileWriter(fileStream, null, _closedFileMapping, entity, WriteHeaderAdditionalPart, true);

                                        // An end position of -1 means the position is unknown.
                                        // Only then is it taken from the file length and the file
                                        // extended; otherwise the stored position is kept and the
                                        // stream seeks to it.
                                        if (_currentFileWriter.FileMapping.InternalEndOfFilePosition == -1L)
                                        {
                                            _currentFileWriter.FileMapping.InternalEndOfFilePosition = currentFileSizeInBytes;

                                            // we have to make the files bigger as if originally created with maximum possible size because this amount has been counted as maximum allowed size
                                            var maximumCount = (MaximumStandardFileSizeInBytes - fileHeaderSize) / rowSize;
                                            fileStream.SetLength(fileHeaderSize + (maximumCount * rowSize));
                                        }

                                        fileStream.Seek(_currentFileWriter.FileMapping.InternalEndOfFilePosition, SeekOrigin.Begin);
                                        _closedFileMapping = null;
                                    }
                                    else
                                    {
                                        fileStream.Dispose();
                                    }
                                }
                            }
                            else
                            {
                                throw new InvalidOperationException(@"Could not reopen associated file");
                            }
                        }
                    }
                }

                if (_currentFileWriter == null)
                {
                    _fileNamesGetter(entity.Identifier, out var fileName, out var variableSizeFileName);
                    // ContainsFile is checked before TryOpenFile. A file that did not exist is
                    // preallocated and written from just after the header, while an existing file
                    // continues at its current length.
                    var createStandardFile = !_filesArchive.ContainsFile(fileName);
                    if (_filesArchive.TryOpenFile(fileName, out var fileStream, out var createStreamMode, false, FileArchiveStreamMode.SafeFinalizerFileStream))
                    {
                        if (createStandardFile) // needs to be before the variable file is created, so that the standard data files list mechanism knows, we are still creating the standard file
                        {
                            // we have to make the files bigger as if originally created with maximum possible size because this amount has been counted as maximum allowed size
                            var maximumCount = (MaximumStandardFileSizeInBytes - fileHeaderSize) / rowSize;
                            fileStream.SetLength(fileHeaderSize + (maximumCount * rowSize));
                            fileStream.Seek(0L, SeekOrigin.Begin);
                        }

                        if (HasVariableDataFileSize)
                        {
                            var createVariableFile = !_filesArchive.ContainsFile(variableSizeFileName);
                            if (_filesArchive.TryOpenFile(variableSizeFileName, out var variableSizeFileStream, out createStreamMode, false, FileArchiveStreamMode.SafeFinalizerFileStream))
                            {
                                if (createVariableFile)
                                {
                                    variableSizeFileStream.SetLength(MaximumVariableFileSizeInBytes);
                                    variableSizeFileStream.Seek(0L, SeekOrigin.Begin);
                                }
    
                                // A new mapping is created through _filesMapping for every file
                                // opened here, whether the file was created or already existed,
                                // and it immediately gets the first item's timestamp.
                                reopenedFileMapping = _filesMapping.CreateFileMapping(entity.Identifier, fileName, FileDefinition, variableSizeFileName, configurationRevision);
                                reopenedFileMapping.InternalEndOfFilePosition = !createStandardFile ? fileStream.Length : fileHeaderSize;
                                // A newly created variable-size file starts at offset 0, as it has
                                // no header.
                                reopenedFileMapping.InterndralaNixbleFileEndOfFilePosition = !createStandardFile ? variableSizeFileStream.Length : 0;
                                _filesMapping.SetMappingInformation(reopenedFileMapping, firstDataTimestamp);
                                _currentFileWriter = new HdDataFileWriter(fileStream, variableSizeFileStream, reopenedFileMapping, entity, WriteHeaderAdditionalPart, true);
                            }
                            else
                            {
                                fileStream.Dispose();
                                throw new InvalidOperationException(@"Could not reopen or create associated file");
                            }
                        }
                        else
                        {
                            reopenedFileMapping = _filesMapping.CreateFileMapping(entity.Identifier, fileName, FileDefinition, null, configurationRevision);
                            reopenedFileMapping.InternalEndOfFilePosition = !createStandardFile ? fileStream.Length : fileHeaderSize;
                            _filesMapping.SetMappingInformation(reopenedFileMapping, firstDataTimestamp);
                            _currentFileWriter = new HdDataFileWriter(fileStream, null, reopenedFileMapping, entity, WriteHeaderAdditionalPart, true);
                        }
                    }
                    else
                    {
                        throw new InvalidOperationException(@"Could not reopen or create associated file");
                    }
                }

                // Runs only after a writer has been reopened or created in this call, not when one
                // was already open.
                HandleFilesOpened(_currentFileWriter.FileMapping.InternalEndOfFilePosition, _currentFileWriter.FileMapping.InterndralaNixbleFileEndOfFilePosition);
            }
            return true;
        }

        /// <summary>
        /// Closes the writer when the item's revision differs from the file's, or when the next row
        /// or the item's variable bytes would exceed the limits. Returns whether it closed the
        /// writer.
        /// </summary>
        private Boolean CloseFileWriterIfNeeded(Int64 itemVariableSize, Int32 configurationRevision)
        {
            var currentFileMapping = _currentFileWriter.FileMapping;
            if (!currentFileMapping.Revision.HasValue)
            {
                throw new InvalidOperationException(/*NoResources*/ @"File mapping revision is not set");
            }

            if (configurationRevision != currentFileMapping.Revision.Value)
            {
                CloseFileWriter();
                return true;
            }

            // Example with a limit of 964 and 48-byte rows: at end position 900 the next row ends
            // at 948, so the file stays open; at 948 it would end at 996, so the file is closed.
            if ((!MaximumFileCheckEnabled || (currentFileMapping.InternalEndOfFilePosition + FileDefinition.CurrentVersionInfo.RowSize <= MaximumStandardFileSizeInBytes) && (!HasVariableDataFileSize || currentFileMapping.InterndralaNixbleFileEndOfFilePosition + itemVariableSize <= MaximumVariableFileSizeInBytes)))
            {
                return false;
            }
                
            CloseFileWriter();
            return true;
        }

        /// <summary>
        /// Does nothing when no writer is open. It leaves _closedFileMapping unchanged, so a file
        /// closed here is only reopened if that field is set elsewhere.
        /// </summary>
        private void CloseFileWriter()
        {
            if (_currentFileWriter != null)
            {
                _currentFileWriter.Dispose();
                _currentFileWriter = null;
            }
        }

        /// <summary>
        /// Unless a handler cancels, the open mapping is remembered for a later reopen. The writer
        /// is closed only when the lock covers all mappings or lists this one. FileClosed is not
        /// raised for this close.
        /// </summary>
        private void OnFilesLockEnteredWriteLock(IFilesLock sender, EnteredWriteLockEventArgs args)
        {
            try
            {
                _filesLock?.EnterReadLock();

                lock (_syncLock)
                {
                    if (_currentFileWriter != null)
                    {
                        var eventArg = new EventArgs<IHdFileMapping, CancelEventArgs>(_currentFileWriter.FileMapping, new CancelEventArgs());
                        ClosingFileBecauseEnteredWriteLock?.Invoke(this, eventArg);

                        if (!eventArg.Data2.Cancel)
                        {
                            _closedFileMapping = _currentFileWriter?.FileMapping;

                            if (_closedFileMapping != null)
                            {
                                if (args.UseAllFileMappings || args.UsedFileMappings.Contains(_closedFileMapping))
                                {
                                    CloseFileWriter();
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                _filesLock?.ExitReadLock();
            }
        }

        /// <summary>
        /// Timestamp of the last written item, or the end of the last existing mapping; null until
        /// the first write or mapping lookup.
        /// </summary>
        private DateTime? _previousDataTimeStamp;
        private readonly DataEntityCacheGroup _dataEntityCacheGroup;
        private IHdDataFileWriter _currentFileWriter;
        /// <summary>
        /// Mapping to resume appending to on the next open. It is set by the write-lock handler or
        /// by Write and cleared after a successful reopen.
        /// </summary>
        private IHdFileMapping _closedFileMapping;
        private readonly IFilesArchive _filesArchive;
        private readonly IFilesLock _filesLock;
        private readonly IHdDataFilesMapping _filesMapping;
        private readonly FileNamesGetter _fileNamesGetter;
    }
}
