/*
 * Exposes a disk folder as a files archive: the factory builds a NotPackedFilesArchive for the
 * NotPacked type, and the archive maps archive-relative paths to files under ArchivePath. Reads
 * return an in-memory copy (taken from a registered writer stream, the optional cache or the file
 * itself), or a SafeFinalizerFileStream when one is requested and no writer is open. Writes go
 * through ThreadSafeFileStream objects that are registered in a static dictionary keyed by full
 * path and shared by every archive instance in the process. Each entry stays in that dictionary,
 * guarded by locking on it, until its stream raises Disposed. Low-disk-space notifications from
 * streams and helper calls are re-raised through the archive's NotEnoughFreeSpaceOnDisk event.
 */
using System;
using System.Linq;
using System.IO;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Aethon.IO;

[assembly: InternalsVisibleTo("Lantaria.DataRepository.Tests.Hd4")]

// ReSharper disable once CheckNamespace
namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    /// <summary>
    /// Chosen through IsApplicable, then asked for an archive rooted at the identifier's archive
    /// path.
    /// </summary>
    public class FolderFilesArchiveFactory : IFilesArchiveFactory
    {
        /// <summary>
        /// The archive path comes from the identifier, and createNewArchive is passed through so
        /// that a missing folder is accepted when a new archive is wanted.
        /// </summary>
        public IFilesArchive GetArchive(IHdDataRepositoryIdentifier dataRepositoryIdentifier, FileAccess fileAccess, FileShare fileShare, DataRepositoryOptions repositoryOptions, bool createNewArchive)
        {
            // note: we ignore fileShare parameter since files are in a folder and could be accessed by any application access the folder file system.
            return new NotPackedFilesArchive(dataRepositoryIdentifier.GetArchivePath(), createNewArchive);
        }

        /// <summary>
        /// Matches only FileArchiveType.NotPacked.
        /// </summary>
        public bool IsApplicable(FileArchiveType archiveType)
        {
            return archiveType == FileArchiveType.NotPacked;
        }
    }

    // Note:  
    // this archive is not thread safe since all files of HD Dat are managed by HD Dtat object per calibration
    internal class NotPackedFilesArchive : IFilesArchive
    {
        // note: keep static member below:
        // in case of file streams access in the same time by multiple threads from multiple HD Dat instances
        // Important: consider possibility of thread locks
        private static readonly Dictionary<string, ThreadSafeFileStream> _threadSafeFileStreams = new Dictionary<string, ThreadSafeFileStream>();

        /// <summary>
        /// Chunk size for the partial copy loop in GetMemoryStreamFromFile.
        /// </summary>
        private const int DEFAULT_BUFFER_SIZE = 4096;

        /// <summary>
        /// Stays null until EnableCaching is called, and every use checks for null first. Its value
        /// at the time a writer is created is handed to that ThreadSafeFileStream.
        /// </summary>
        private MemoryStreamCache _cache;
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(NotPackedFilesArchive));
        /// <summary>
        /// Drive root of the archive folder, compared with the drive reported by directory helpers
        /// in NotEnoughFreeSpaceOnDiskCallback.
        /// </summary>
        private readonly string _diskName;

        /// <summary>
        /// Raised with this archive as sender, whichever stream or helper detected the shortage.
        /// </summary>
        public event EventHandler<NotifyNotEnoughFreeSpaceOnDiskArgs> NotEnoughFreeSpaceOnDisk;

        public string ArchivePath { get; }

        /// <summary>
        /// Fixed values: the factory's access and share arguments do not affect them.
        /// </summary>
        public FileAccess FileAccess => FileAccess.ReadWrite;

        public FileShare FileShare => FileShare.ReadWrite;

        public NotPackedFilesArchive(string folderPath, bool createNewArchive)
        {
            ArchivePath = folderPath ?? throw new ArgumentNullException(nameof(folderPath));
            // When GetPathRoot gives null, the root of the absolute form of the path is used
            // instead.
            _diskName = Path.GetPathRoot(folderPath);
            if (_diskName == null)
            {
                _diskName = Path.GetPathRoot(Path.GetFullPath(folderPath));
            }

            var folderInfo = new DirectoryInfo(ArchivePath);
            // Nothing is created here even when createNewArchive is true; folders appear only when
            // a file is written and CreateMissingFolders runs.
            if (!createNewArchive && !folderInfo.Exists)
            {
                throw new InvalidOperationException("Folder does not exist.");
            }
        }

        /// <summary>
        /// Until this is called, reads skip the cache and RemoveFileFromCache returns at once.
        /// </summary>
        public void EnableCaching(TimeSpan cacheTimeout)
        {
            _cache = new MemoryStreamCache(cacheTimeout);
        }

        #region File management
        /// <summary>
        /// Outcomes: a null path gives false. An existing file opened read-only gives a memory copy
        /// or a SafeFinalizerFileStream. An existing or missing file opened for writing gives a
        /// newly registered ThreadSafeFileStream. A missing file opened read-only gives false. An
        /// internalEndOfFile of -1 means "use the open writer's current length".
        /// </summary>
        public bool TryOpenFile(string filePath, out Stream stream, out FileArchiveStreamMode effectiveStreamMode, bool readOnly = true, 
            FileArchiveStreamMode requestedStreamMode = FileArchiveStreamMode.MemoryStream, long internalEndOfFile = -1)
        {
            if (filePath == null)
            {
                stream = null;
                effectiveStreamMode = FileArchiveStreamMode.Undefined;
                return false;
            }

            var fullFilePath = GetFullFilePath(filePath);

            // If the file is not yet on disk but a writer is registered for it, flushing the
            // writer pushes buffered data out before the File.Exists check below chooses between
            // reading and creating.
            lock(_threadSafeFileStreams)
            {
                if(!File.Exists(fullFilePath))
                {
                    if (_threadSafeFileStreams.TryGetValue(fullFilePath, out var existingOpenedFileStream))
                    {
                        existingOpenedFileStream.Flush(); // flush data if there was not yet!
                    }
                }
            }


            if (File.Exists(fullFilePath))
            {
                if (readOnly)
                {
                    var fileInfo = new FileInfo(fullFilePath);
                    try
                    {
                        ThreadSafeFileStream existingOpenedFileStream;

                        // check if it has been opened recently
                        lock (_threadSafeFileStreams)
                        {
                            // A registered writer means the file is being written; its Length
                            // becomes the read limit unless the caller passed one. For example, a
                            // writer of length 1200 limits the copy to 1200 bytes.
                            if (_threadSafeFileStreams.TryGetValue(fullFilePath, out existingOpenedFileStream))
                            {
                                // if file has been opened before and not yet disposed, we can update "internal" end of file data
                                if (internalEndOfFile == -1)
                                {
                                    internalEndOfFile = existingOpenedFileStream.Length;
                                }
                            }

                            // The requested file stream is only given when no writer is
                            // registered. Otherwise the code falls through to a memory copy, and
                            // effectiveStreamMode reports MemoryStream.
                            if (requestedStreamMode == FileArchiveStreamMode.SafeFinalizerFileStream)
                            {
                                // check if requested SafeFinalizerFileStream and effective opened stream is closed,
                                // so we can create SafeFinalizerFileStream -> in this case system can consume much less resources,
                                // because data does not need to be read
                                if (existingOpenedFileStream == null)
                                {
                                    stream = new SafeFinalizerFileStream(fullFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                                    effectiveStreamMode = FileArchiveStreamMode.SafeFinalizerFileStream;
                                    _logger.Debug("File " + filePath + ": file stream for existing file is created.");
                                    return true;
                                }
                            }
                        }

                        // file needs to be read and memory stream is created
                        // Try to open a new memory stream that is not opened before OR
                        // take a memory stream from an opened SafeFinalizerFileStream with a copy method.
                        // Difference is that the new opened memory stream will take a file block (in watch dog for example) but 
                        // the open SafeFinalizerFileStream data are only copied to the memory stream so nobody will be blocked.
                        if (existingOpenedFileStream != null && !existingOpenedFileStream.IsDisposed)
                        {
                            // no locking needed the ThreadSafeFileStream takes care itself...
                            // ... but there can be case that the stream is closed ... so we have to handle this
                            try
                            {
                                // CreateMemoryCopy can fail with ObjectDisposedException if the
                                // writer was disposed after the lookup above; the catch below then
                                // reads from the cache or the disk.
                                stream = existingOpenedFileStream.CreateMemoryCopy(internalEndOfFile);
                                _logger.Debug("File " + filePath + ": memory stream copy from opened SafeFinalizerFileStream is created.");
                            }
                            // SafeFinalizerFileStream is not opened in the meantime
                            // this can happen if the file is closed in the meantime!
                            // so the file has to be read again.
                            catch (ObjectDisposedException)
                            {
                                if (_cache == null || !_cache.TryGetMemoryStreamReaderFromCache(fullFilePath, out stream))
                                {
                                    // The fallback reads the whole file (limit -1).
                                    stream = GetMemoryStreamFromFile(fullFilePath, fileInfo, -1);
                                    _logger.Debug("File " + filePath + ": memory stream from file is created.");
                                }
                                else
                                {
                                    _logger.Debug("File " + filePath + ": memory stream opened from cache.");
                                }
                            }
                        }
                        else
                        {
                            // Without a live writer, the cache is tried first when enabled, and
                            // the disk is read only on a miss.
                            if (_cache == null || !_cache.TryGetMemoryStreamReaderFromCache(fullFilePath, out stream))
                            {
                                stream = GetMemoryStreamFromFile(fullFilePath, fileInfo, -1);
                                _logger.Debug("File " + filePath + ": memory stream from file is created.");
                            }
                            else
                            {
                                _logger.Debug("File " + filePath + ": memory stream opened from cache.");
                            }
                        }

                        effectiveStreamMode = FileArchiveStreamMode.MemoryStream;
                        // Every memory stream is rewound, whichever of the three sources produced
                        // it.
                        stream.Position = 0;
                        return true;
                    }
                    catch (Exception x)
                    {
                        // Any failure in the read paths, including cache or copy errors, is logged
                        // and turned into a false result.
                        _logger.Error(x, "File {0} has not been opened.", fullFilePath);
                        stream = null;
                        effectiveStreamMode = FileArchiveStreamMode.Undefined;
                        return false;
                    }
                }
                else
                {
                    try
                    {
                        // Fails if a writer is already registered for this path by any archive
                        // instance, because the dictionary is static. The ArgumentException is
                        // caught below and gives false.
                        stream = CreateAndRegisterThreadSafeFileStream(fullFilePath);
                        effectiveStreamMode = FileArchiveStreamMode.SafeFinalizerFileStream;
                        _logger.Debug("File " + filePath + ": file stream for existing file is opened for writing.");
                        return true;
                    }
                    catch (Exception x)
                    {
                        _logger.Error(x, "File {0} has not been opened for writing.", fullFilePath);
                        stream = null;
                        effectiveStreamMode = FileArchiveStreamMode.Undefined;
                        return false;
                    }
                }
            }
            else
            {
                if (!readOnly)
                {
                    // Runs outside the try block, so a failure to create folders propagates to the
                    // caller instead of returning false.
                    CreateMissingFolders(fullFilePath);

                    try
                    {
                        stream = CreateAndRegisterThreadSafeFileStream(fullFilePath);
                        _logger.Debug("File " + filePath + ": file stream for new created file is created.");
                        effectiveStreamMode = FileArchiveStreamMode.SafeFinalizerFileStream;
                        return true;
                    }
                    catch (Exception x)
                    {
                        _logger.Error(x, "File {0} has not been created.", fullFilePath);
                        stream = null;
                        effectiveStreamMode = FileArchiveStreamMode.Undefined;
                        return false;
                    }
                }
                else
                {
                    // A missing file opened read-only returns false without logging.
                    stream = null;
                    effectiveStreamMode = FileArchiveStreamMode.Undefined;
                    return false;
                }
            }
        }

        /// <summary>
        /// Replaces the file's whole content: FileMode.Create truncates an existing file before the
        /// copy.
        /// </summary>
        public void SetFile(string filePath, Stream fileContent, bool useBeginEndUpdate = false)
        {
            // The content stream must be seekable, since it is rewound so that it is copied from
            // its start.
            fileContent.Position = 0;

            var fullFilePath = GetFullFilePath(filePath);

            CreateMissingFolders(fullFilePath);
            // With caching enabled, this throws InvalidOperationException when a writer is
            // registered for the path, so SetFile then refuses to overwrite an open file.
            RemoveFileFromCache(fullFilePath);

            SafeFinalizerFileStream stream; // final file stream might be longer then fileContent !
            using (stream = new SafeFinalizerFileStream(fullFilePath, FileMode.Create))
            {
                // Subscribing for the duration of the copy surfaces a disk-full condition during
                // CopyTo as this archive's event.
                stream.NotEnoughFreeSpaceOnDisk += OnNotEnoughFreeSpaceOnDisk;
                fileContent.CopyTo(stream);
            }
            // Unsubscribed after the stream is disposed, so the archive is no longer referenced
            // from the stream's handler list.
            stream.NotEnoughFreeSpaceOnDisk -= OnNotEnoughFreeSpaceOnDisk;
        }

        public void RemoveFile(string filePath)
        {
            var fullFilePath = GetFullFilePath(filePath);
            // The cache entry is dropped after deletion, so later reads do not return the old
            // content from memory.
            FileEx.SafeDelete(fullFilePath);
            RemoveFileFromCache(fullFilePath);
        }

        public bool MoveFile(string sourceFilePath, string destinationFilePath)
        {
            var oldPath = GetFullFilePath(sourceFilePath);
            var newPath = GetFullFilePath(destinationFilePath);
            // The helper's low-space callback is wrapped into the archive's event args and
            // re-raised.
            var result = FileEx.SafeMove(oldPath, newPath, (s, l) => OnNotEnoughFreeSpaceOnDisk(this, new NotifyNotEnoughFreeSpaceOnDiskArgs(s, l)));

            // Both paths are dropped from the cache: the old one no longer exists, and the new one
            // now has different content.
            RemoveFileFromCache(newPath);
            RemoveFileFromCache(oldPath);

            return result;
        }

        public bool CopyFile(string sourceFilePath, string destinationFilePath, bool overwrite)
        {
            var sourceName = GetFullFilePath(sourceFilePath);
            var destName = GetFullFilePath(destinationFilePath);
            // Both names are resolved inside the archive, and the helper's result is returned as
            // is.
            return FileEx.SafeCopy(sourceName, destName, (s, l) => OnNotEnoughFreeSpaceOnDisk(this, new NotifyNotEnoughFreeSpaceOnDiskArgs(s, l)));
        }

        public bool BackupFile(string sourceFilePath, string destinationFilePath)
        {
            // Only the source is resolved inside the archive; destinationFilePath is used as
            // given, so a backup can be written outside the archive folder.
            return FileEx.SafeCopy(GetFullFilePath(sourceFilePath), destinationFilePath, (s, l) => OnNotEnoughFreeSpaceOnDisk(this, new NotifyNotEnoughFreeSpaceOnDiskArgs(s, l)));
        }
        #endregion

        #region directory methods
        /// <summary>
        /// Nothing to do: files live directly in the folder, so there is no batch to open or
        /// commit.
        /// </summary>
        public void BeginUpdate()
        {
            // locking of files is not needed: 
            // the method GetFilesList will return not add or not remove file in the result list.
        }

        public void EndUpdate()
        {
        }

        /// <summary>
        /// Returns paths relative to ArchivePath with forward slashes. With ArchivePath "D:\rep",
        /// the file "D:\rep\sub\a.dat" loses its first 6 characters to give "\sub\a.dat", then is
        /// trimmed to "sub\a.dat" and turned into "sub/a.dat".
        /// </summary>
        public IEnumerable<string> GetFilesList(string folder, bool recursive)
        {
            var length = ArchivePath.Length;
            string startPath = Path.Combine(ArchivePath, folder);
            if (!Directory.Exists(startPath))
            {
                // A missing start folder yields an empty list instead of an exception.
                return Array.Empty<string>(); // should not happen !!!
            }

            // Directory.GetFiles runs now, so the listing reflects the folder at call time, while
            // the path shortening runs when the result is enumerated.
            var allFiles = from f in Directory.GetFiles(startPath, "*", recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly)
                           select f.Substring(length).Trim('\\', '/').Replace('\\', '/'); // trim slash or backslash character
            return allFiles;
        }

        /// <summary>
        /// Same relative-path conversion as GetFilesList, applied to folders.
        /// </summary>
        public IEnumerable<string> GetDirectoriesList(string folder, bool recursive = false)
        {
            var length = ArchivePath.Length;
            string startPath = Path.Combine(ArchivePath, folder);
            if (!Directory.Exists(startPath))
            {
                return Array.Empty<string>(); // should not happen !!!
            }

            var allDirectories = from f in Directory.GetDirectories(startPath, "*", recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly)
                           select f.Substring(length).Trim('\\', '/').Replace('\\', '/'); // trim slash or backslash character
            return allDirectories;

        }
        #endregion

        #region Informational functions

        /// <summary>
        /// Combines paths just as GetFullFilePath does. A directory of that name gives false,
        /// because File.Exists only matches files.
        /// </summary>
        public bool ContainsFile(string filePath)
        {
            var fullFilePath = Path.Combine(ArchivePath, filePath);
            return File.Exists(fullFilePath);
        }

        public bool TryGetFileSize(string filePath, out long fileSize)
        {
            try
            {
                var fullFilePath = Path.Combine(ArchivePath, filePath);
                var fi = new FileInfo(fullFilePath);
                // FileInfo.Length throws for a missing file, so a missing file ends in the catch
                // with size 0 and false.
                fileSize = fi.Length;
                return true;
            }
            catch
            {
                fileSize = 0;
                return false;
            }
        }

        public bool TryGetFileSizeAndModificationDate(string filePath, out long fileSize, out DateTime modificationDate)
        {
            try
            {
                var fullFilePath = Path.Combine(ArchivePath, filePath);
                var fi = new FileInfo(fullFilePath);
                fileSize = fi.Length;
                modificationDate = fi.LastWriteTimeUtc;
                return true;
            }
            catch
            {
                fileSize = 0;
                // On failure the date is tick 0 in UTC, matching the UTC kind of LastWriteTimeUtc
                // on success.
                modificationDate = new DateTime(0, DateTimeKind.Utc);
                return false;
            }
        }

        public IEnumerable<string> GetCurrentlyOpenedFiles()
        {
            // ToArray runs inside the lock, so the caller gets a snapshot that later registrations
            // or disposals do not change.
            lock(_threadSafeFileStreams)
            {
                // Keys are turned back into archive-relative paths by removing ArchivePath plus
                // one separator character. With ArchivePath "D:\rep", the key "D:\rep\x.dat"
                // becomes "x.dat". Keys outside this ArchivePath are not included in this list.
                return _threadSafeFileStreams.Keys.Where(IsInsideArchive).Select(f => f.Remove(0, ArchivePath.Length + 1)).ToArray();
            }
        }

        #endregion

        #region Not the by interface specified methods...

        // Used by MxSmartLog dlls only 
        public void CreateDirectory(string directory)
        {
            // The callback passed below forwards low-space notices only for this archive's drive.
            var fullDirectory = Path.Combine(ArchivePath, directory);
            DirectoryEx.CreateIfNotExists(fullDirectory, NotEnoughFreeSpaceOnDiskCallback);
        }

        // Used by MxSmartLog dlls only
        public void RemoveDirectory(string directory)
        {
            var fullDirectory = Path.Combine(ArchivePath, directory);
            // Resolves the relative directory inside the archive before handing it to
            // DirectoryEx.RemoveDirectorySafely.
            DirectoryEx.RemoveDirectorySafely(fullDirectory, true, 10000);
        }

        // this methods are used only by MXSmartLog
        public void ImmediateWrite(string fileName, Stream stream)
        {
            // Like SetFile, it rewinds the source, creates folders and clears the cache entry
            // first. Unlike SetFile, it does not forward low-disk-space events from the file
            // stream.
            stream.Position = 0;

            var fullFilePath = GetFullFilePath(fileName);

            CreateMissingFolders(fullFilePath);
            RemoveFileFromCache(fullFilePath);

            using (var fileStream = new SafeFinalizerFileStream(fullFilePath, FileMode.Create))
            {
                stream.CopyTo(fileStream);
            }
        }
        #endregion

        #region Miscellaneous
        /// <summary>
        /// The dictionary is static, so this disposes only the registered writers whose paths lie
        /// inside this archive folder.
        /// </summary>
        public virtual void Dispose()
        {
            // ensure that all watch dogs here are closed...
            // A snapshot is required because each Dispose raises Disposed. That handler
            // removes the entry from the dictionary while the loop is running.
            ThreadSafeFileStream[] allWatchDogs;
            // Only writers under this archive's folder are selected, so writers opened by other
            // archive instances on other folders stay open.
            lock (_threadSafeFileStreams)
            {
                allWatchDogs = _threadSafeFileStreams.Where(p => IsInsideArchive(p.Key)).Select(p => p.Value).ToArray();
            }

            if(allWatchDogs.Length > 0)
            {
                // Writers still open at this point were never closed by their users, so each one
                // is logged as an error and then disposed here.
                _logger.Error("One or more watch dog file are not disposed correctly (HD Dat can not be closed ?) ...");
                allWatchDogs.ForEach(t => t.Dispose());
            }

            // The cache is disposed after the writers, which were given a reference to it at
            // creation.
            _cache?.Dispose();
        }

        /// <summary>
        /// The registry check and the cache removal share one lock, so no writer can be registered
        /// for the path between them.
        /// </summary>
        private void RemoveFileFromCache(string fullFilePath)
        {
            if(_cache == null)
            {
                return;
            }

            lock (_threadSafeFileStreams)
            {
                if (_threadSafeFileStreams.ContainsKey(fullFilePath))
                {
                    throw new InvalidOperationException("Can not remove file " + fullFilePath + " which is still opened...");
                }

                _cache.RemoveCachedMemoryStream(fullFilePath);
            }
        }

        /// <summary>
        /// The duplicate check and the Add happen under the same lock, so at most one writer exists
        /// per full path across all archive instances.
        /// </summary>
        private Stream CreateAndRegisterThreadSafeFileStream(string fullFilePath)
        {
            Stream result;

            lock(_threadSafeFileStreams)
            {
                if (_threadSafeFileStreams.ContainsKey(fullFilePath))
                {
                    throw new ArgumentException("There exist already a file stream for " + fullFilePath);
                }

                // FileShare.Read lets readers such as the SafeFinalizerFileStream opened with
                // FileAccess.Read keep working while this writer is open.
                var stream = new ThreadSafeFileStream(fullFilePath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Read, _cache);
                stream.NotEnoughFreeSpaceOnDisk += OnNotEnoughFreeSpaceOnDisk;
                // Disposing the stream removes its entry using the path passed in the event args,
                // so that path can be opened again. This also unhooks the archive's handler.
                // Monitor locks are re-entrant, so a dispose triggered while this thread holds the
                // lock does not block.
                stream.Disposed += (sender, s) =>
                {
                    lock (_threadSafeFileStreams)
                    {
                        _threadSafeFileStreams.Remove(s);
                    }

                    var tss = (ThreadSafeFileStream)sender;
                    tss.NotEnoughFreeSpaceOnDisk -= OnNotEnoughFreeSpaceOnDisk;
                };
                result = stream;
                // Registered only after the handlers are attached, so a registered stream always
                // removes itself when disposed.
                _threadSafeFileStreams.Add(fullFilePath, stream);
            }

            return result;
        }

        /// <summary>
        /// Re-raises with the archive as sender; the original sender is not passed on.
        /// </summary>
        private void OnNotEnoughFreeSpaceOnDisk(object o, NotifyNotEnoughFreeSpaceOnDiskArgs args)
        {
            NotEnoughFreeSpaceOnDisk?.Invoke(this, args);
        }

        /// <summary>
        /// Directory helpers report a drive path, and only a plain string match with this archive's
        /// root is forwarded.
        /// </summary>
        private void NotEnoughFreeSpaceOnDiskCallback(string drivePath, long requiredSpace)
        {
            if (_diskName == drivePath)
            {
                NotEnoughFreeSpaceOnDisk?.Invoke(this, new NotifyNotEnoughFreeSpaceOnDiskArgs(drivePath, requiredSpace));
            }
        }

        /// <summary>
        /// The memory stream is pre-sized to the file length. A negative internalEndOfFile copies
        /// the whole file; otherwise copying stops at that byte count.
        /// </summary>
        private static Stream GetMemoryStreamFromFile(string fullFilePath, FileInfo fileInfo, long internalEndOfFile)
        {
            Stream result = new SmallBlockMemoryStream(fileInfo.Length);
            using (var fileStream = new SafeFinalizerFileStream(fullFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                if (internalEndOfFile < 0)
                {
                    fileStream.CopyTo(result);
                }
                else
                {
                    // copy only a part of the file defined by internalEndOfFile...
                    var buffer = new byte[DEFAULT_BUFFER_SIZE];
                    long position = 0;
                    // For example, with internalEndOfFile 10000 and 4096-byte reads, positions go
                    // to 4096, then 8192. The third read would pass 10000, so it is cut to 1808
                    // bytes and the loop ends at exactly 10000.
                    while (position < internalEndOfFile)
                    {
                        var numberOfBytesRead = fileStream.Read(buffer, 0, buffer.Length);
                        // A file shorter than the limit ends the copy early: an error is logged
                        // and the partial copy is returned.
                        if(numberOfBytesRead == 0)
                        {
                            _logger.Error("Copying of file to memory stream is not completed. End of file is reached while position is smaller then endOfFile expected. File: {0}.", fullFilePath);
                            return result;
                        }

                        if(numberOfBytesRead + position > internalEndOfFile)
                        {
                            // this buffer contains file part 
                            numberOfBytesRead = (int)(internalEndOfFile - position);
                        }

                        result.Write(buffer, 0, numberOfBytesRead);
                        position += numberOfBytesRead;
                    }
                }

            }
            // The result is left positioned at its end; TryOpenFile rewinds it before returning.
            return result;
        }

        private void CreateMissingFolders(string filePath)
        {
            // GetDirectoryName gives null for a root path and an empty string for a bare file
            // name, and in both cases there is no folder to create.
            var folderName = Path.GetDirectoryName(filePath);
            if (!string.IsNullOrEmpty(folderName))
            {
                DirectoryEx.CreateIfNotExists(folderName, NotEnoughFreeSpaceOnDiskCallback);
            }
        }

        /// <summary>
        /// With ArchivePath "D:\rep": "D:\rep\x.dat" is inside. "D:\repo\x.dat" is not, because the
        /// character at index 6 is 'o' rather than a separator. "D:\rep\" alone is not, because its
        /// length is not greater than 7. The comparison is ordinal and therefore case-sensitive.
        /// </summary>
        private bool IsInsideArchive(string fullFilePath)
        {
            return fullFilePath.Length > ArchivePath.Length + 1
                && fullFilePath.StartsWith(ArchivePath, StringComparison.Ordinal)
                && (fullFilePath[ArchivePath.Length] == Path.DirectorySeparatorChar || fullFilePath[ArchivePath.Length] == Path.AltDirectorySeparatorChar);
        }

        /// <summary>
        /// Path.Combine returns its second argument unchanged when that argument is rooted, so an
        /// absolute path here is used as is rather than placed under ArchivePath.
        /// </summary>
        private string GetFullFilePath(string filePathInsideOfArchive)
        {
            return Path.Combine(ArchivePath, filePathInsideOfArchive);
        }
        #endregion
    }
}
