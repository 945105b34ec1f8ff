/*
 * Exposes a folder on disk as a file archive addressed by relative paths, which are combined onto
 * ArchivePath. Writable streams are ThreadSafeFileStream objects registered in a static table
 * keyed by full path and shared by every instance. Readers copy a registered writer's current
 * content, and Dispose uses IsInArchive to find and close the writers under this folder. Read-only
 * opens return an in-memory copy taken from an open writer, from the optional cache, or from the
 * file itself. Low-disk-space signals from streams and helper calls are re-raised through
 * NotEnoughFreeSpaceOnDisk. A file must have no open writer when its cache entry is dropped, which
 * SetFile, RemoveFile, MoveFile, CopyFile and ImmediateWrite all do.
 */
using Aethon.IO;
using Rebex.IO.Compression;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    internal class FilesArchive : IFilesArchive, INotifyNotEnoughFreeSpaceOnDisk, IDisposable
    {
        /// <summary>
        /// Every read or change of this table happens under a lock on the table itself. Entries are
        /// added only by CreateAndRegisterThreadSafeFileStream and removed by each stream's
        /// Disposed handler.
        /// </summary>
        private static readonly Dictionary<string, ThreadSafeFileStream> _threadSafeFileStreams = new Dictionary<string, ThreadSafeFileStream>();
        private static readonly Logger _logger = LoggerProvider.GetLogger(global::StringTable.Get(202));

        private const int DEFAULT_BUFFER_SIZE = 4096;
        /// <summary>
        /// Stays null until EnableCaching is called, and every cache step checks for null first.
        /// </summary>
        private MemoryStreamCache _cache;

        public event EventHandler<NotifyNotEnoughFreeSpaceOnDiskArgs> NotEnoughFreeSpaceOnDisk;

        /// <summary>
        /// Holds the folder path as given, without normalising it; the listing methods cut exactly
        /// this many characters off each result.
        /// </summary>
        public string ArchivePath { get; }
        public FileAccess FileAccess => FileAccess.ReadWrite;
        public FileShare FileShare => FileShare.ReadWrite;
        /// <summary>
        /// Passing false for createNewArchive requires the folder to exist already; passing true
        /// skips the check but does not create the folder.
        /// </summary>
        public FilesArchive(string folderPath, bool createNewArchive)
        {
            ArchivePath = folderPath ?? throw new ArgumentNullException(nameof(folderPath));
            _diskName = Path.GetPathRoot(folderPath);
            // If the given path yields no root, the root of its absolute form is used instead.
            if (_diskName == null)
            {
                _diskName = Path.GetPathRoot(Path.GetFullPath(folderPath));
            }
            var directoryInfo = new DirectoryInfo(ArchivePath);
            if (!createNewArchive && !directoryInfo.Exists)
            {
                throw new InvalidOperationException("Directory does not exist.");
            }
        }

        /// <summary>
        /// Writers receive _cache when they are created, so caching should be enabled before files
        /// are opened for writing.
        /// </summary>
        public void EnableCaching(TimeSpan cacheTimeout)
        {
            _cache = new MemoryStreamCache(cacheTimeout);
        }

        /// <summary>
        /// Returns null when caching is off, the file is missing, or opening or checking throws;
        /// otherwise it returns the stream's own CheckCache result.
        /// </summary>
        public bool? VerifyCacheForFile(string filePath)
        {
            if (_cache == null)
            {
                return null;
            }
            var fullFilePath = GetFullFilePath(filePath);
            if (!System.IO.File.Exists(fullFilePath))
            {
                return null;
            }
            try
            {
                using (var stream = new ThreadSafeFileStream(fullFilePath, FileMode.Open, FileAccess.Read, FileShare.Read, _cache))
                {
                    return stream.CheckCache();
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The effective mode always equals the requested one; all work is done by the overload
        /// below.
        /// </summary>
        public bool TryOpenFile(string filePath, out Stream stream, out FileArchiveStreamMode effectiveStreamMode, bool readOnly = true, FileArchiveStreamMode requestedStreamMode = FileArchiveStreamMode.MemoryStream, long internalEndOfFile = -1)
        {
            effectiveStreamMode = requestedStreamMode;
            return TryOpenFile(filePath, out stream, readOnly, requestedStreamMode, internalEndOfFile);
        }

        /// <summary>
        /// Chooses among three outcomes: a read-only in-memory copy, a registered writer for an
        /// existing file, or a new writer with its folders created. It returns false with a null
        /// stream if the path is null, if a read-only target does not exist, or if opening fails.
        /// </summary>
        public bool TryOpenFile(string filePath, out Stream stream, bool readOnly, FileArchiveStreamMode streamMode = FileArchiveStreamMode.MemoryStream, long internalEndOfFile = -1)
        {
            if (filePath == null)
            {
                stream = null;
                return false;
            }
            var fullFilePath = GetFullFilePath(filePath);

            lock (_threadSafeFileStreams)
            {
                // A file can be missing on disk while a writer for it is registered, so that
                // writer is flushed first so its data reaches disk before the existence check
                // below.
                if (!System.IO.File.Exists(fullFilePath) && _threadSafeFileStreams.TryGetValue(fullFilePath, out var previousStream))
                {
                    previousStream.Flush();
                }
            }

            if (System.IO.File.Exists(fullFilePath))
            {
                if (readOnly)
                {
                    var fileInfo = new FileInfo(fullFilePath);
                    try
                    {
                        ThreadSafeFileStream toCopy;
                        lock (_threadSafeFileStreams)
                        {
                            // When a writer is open and the caller gave no end, the copy is cut at
                            // the writer's current length.
                            if (_threadSafeFileStreams.TryGetValue(fullFilePath, out toCopy) && internalEndOfFile == -1)
                            {
                                internalEndOfFile = toCopy.Length;
                            }

                            // This mode reads straight from disk and is used only when no writer
                            // is registered for the file.
                            if (streamMode == FileArchiveStreamMode.SafeFinalizerFileStream && toCopy == null)
                            {
                                stream = new SafeFinalizerFileStream(fullFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                                _logger.Debug($"{filePath}: Memory Stream");
                                return true;
                            }
                        }
                        if (toCopy != null && toCopy.IsDisposed == false)
                        {
                            try
                            {
                                // If the writer is disposed between the lookup and this copy, the
                                // copy throws ObjectDisposedException, and the code falls back to
                                // the cache or the file.
                                stream = toCopy.CreateMemoryCopy(internalEndOfFile);
                                _logger.Debug($"{filePath}: Memory Stream");
                            }
                            catch (ObjectDisposedException)
                            {
                                if (_cache == null || !_cache.TryGetMemoryStreamReaderFromCache(fullFilePath, out stream))
                                {
                                    // This fallback reads the whole file (end -1), whatever
                                    // internalEndOfFile was.
                                    stream = GetMemoryStreamFromFile(fullFilePath, fileInfo, -1);
                                    _logger.Debug($"{filePath}: File Based Memory Stream");
                                }
                                else
                                {
                                    _logger.Debug($"{filePath}: Stream from cache");
                                }
                            }
                        }
                        else
                        {
                            if (_cache == null || !_cache.TryGetMemoryStreamReaderFromCache(fullFilePath, out stream))
                            {
                                stream = GetMemoryStreamFromFile(fullFilePath, fileInfo, -1);
                                _logger.Debug($"{filePath}: File Based Memory Stream");
                            }
                            else
                            {
                                _logger.Debug($"{filePath}: Stream from cache");
                            }
                        }
                        // Each returned read stream is rewound, including file-based copies that
                        // were left at their end after filling.
                        stream.Position = 0;
                        return true;
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex, "Failed to open {0} for read.", fullFilePath);
                        stream = null;
                        return false;
                    }
                }

                // Write.
                try
                {
                    // Registering a second writer for the same path makes the dictionary Add
                    // throw, so that case ends here as a logged false.
                    stream = CreateAndRegisterThreadSafeFileStream(fullFilePath);
                    _logger.Debug($"{filePath}: Write Stream");
                    return true;
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "Failed to open {0} for write.", fullFilePath);
                    stream = null;
                    return false;
                }
            }
            // Only a writable request may create a missing file; its parent folders are created
            // first.
            if (!readOnly)
            {
                // Writable stream.
                CreateMissingFolders(fullFilePath);
                try
                {
                    stream = CreateAndRegisterThreadSafeFileStream(fullFilePath);
                    _logger.Debug($"{filePath}: Write Stream in a new directory");
                    return true;
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "Failed to create {0}.", fullFilePath);
                    stream = null;
                    return false;
                }
            }
            stream = null;
            return false;
        }

        /// <summary>
        /// The file is truncated and fully rewritten from the start of fileContent, so fileContent
        /// must be seekable. With caching on, this throws before writing anything if a writer for
        /// the file is open.
        /// </summary>
        public void SetFile(string filePath, Stream fileContent, bool useBeginEndUpdate = false)
        {
            fileContent.Position = 0;
            var fullFilePath = GetFullFilePath(filePath);

            CreateMissingFolders(fullFilePath);

            RemoveFileFromCache(fullFilePath);
            SafeFinalizerFileStream safeFinalizerFileStream;
            using (safeFinalizerFileStream = new SafeFinalizerFileStream(fullFilePath, FileMode.Create))
            {
                safeFinalizerFileStream.NotEnoughFreeSpaceOnDisk += OnNotEnoughFreeSpaceOnDisk;
                fileContent.CopyTo(safeFinalizerFileStream);
            }
            // The handler is detached after disposal, so low-space signals raised while the stream
            // closes are still forwarded.
            safeFinalizerFileStream.NotEnoughFreeSpaceOnDisk -= OnNotEnoughFreeSpaceOnDisk;
        }

        /// <summary>
        /// The cache entry is dropped after the delete; with caching on, this throws if a writer
        /// for the file is still open.
        /// </summary>
        public void RemoveFile(string filePath)
        {
            var fullFilePath = GetFullFilePath(filePath);

            FileEx.SafeDelete(fullFilePath);

            RemoveFileFromCache(fullFilePath);
        }

        /// <summary>
        /// Both cache entries are dropped whatever the move returned, so neither path can serve
        /// stale cached content.
        /// </summary>
        public bool MoveFile(string sourceFilePath, string destinationFilePath)
        {
            var fullSourceFilePath = GetFullFilePath(sourceFilePath);
            var fullDetinationFilePath = GetFullFilePath(destinationFilePath);
            var moveWithSuccess = FileEx.SafeMove(fullSourceFilePath, fullDetinationFilePath, (s, l) => OnNotEnoughFreeSpaceOnDisk(this, new NotifyNotEnoughFreeSpaceOnDiskArgs(s, l)));

            RemoveFileFromCache(fullDetinationFilePath);
            RemoveFileFromCache(fullSourceFilePath);

            return moveWithSuccess;
        }

        /// <summary>
        /// When overwrite is false and the destination exists, this returns false and copies
        /// nothing.
        /// </summary>
        public bool CopyFile(string sourceFilePath, string destinationFilePath, bool overwrite)
        {
            var fullSourceFilePath = GetFullFilePath(sourceFilePath);
            var fullDetinationFilePath = GetFullFilePath(destinationFilePath);
            if (!overwrite && System.IO.File.Exists(fullDetinationFilePath))
            {
                return false;
            }
            var copyWithSuccess = FileEx.SafeCopy(fullSourceFilePath, fullDetinationFilePath, (s, l) => OnNotEnoughFreeSpaceOnDisk(this, new NotifyNotEnoughFreeSpaceOnDiskArgs(s, l)));
            RemoveFileFromCache(fullDetinationFilePath);
            return copyWithSuccess;
        }

        /// <summary>
        /// The destination is used exactly as given, without being combined with ArchivePath, and
        /// no cache entry is touched.
        /// </summary>
        public bool BackupFile(string sourceFilePath, string destinationFilePath)
        {
            var fullSourceFilePath = GetFullFilePath(sourceFilePath);
            return FileEx.SafeCopy(fullSourceFilePath, destinationFilePath, (s, l) => OnNotEnoughFreeSpaceOnDisk(this, new NotifyNotEnoughFreeSpaceOnDiskArgs(s, l)));
        }

        public void BeginUpdate()
        {
        }

        public void EndUpdate()
        {
        }

        /// <summary>
        /// Returns paths relative to ArchivePath with forward slashes, or nothing if the folder is
        /// missing. Example: with ArchivePath "C:\data", "C:\data\a\b.txt" loses its first 7
        /// characters, giving "\a\b.txt", and becomes "a/b.txt".
        /// </summary>
        public IEnumerable<string> GetFilesList(string folder, bool recursive)
        {
            var fileNamePosition = ArchivePath.Length;
            var directory = Path.Combine(ArchivePath, folder);
            return !Directory.Exists(directory)
                ? Enumerable.Empty<string>()
                : Directory.GetFiles(directory, global::StringTable.Get(740), recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly)
                    .Select(f => f.Substring(fileNamePosition).Trim('\\', '/').Replace('\\', '/'));
        }

        /// <summary>
        /// Directory names are relativised the same way as in GetFilesList.
        /// </summary>
        public IEnumerable<string> GetDirectoriesList(string folder, bool recursive = false)
        {
            var directoryNamePosition = ArchivePath.Length;
            var directory = Path.Combine(ArchivePath, folder);

            return !Directory.Exists(directory)
                ? Enumerable.Empty<string>()
                : Directory.GetDirectories(directory, global::StringTable.Get(743), recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly)
                    .Select(f => f.Substring(directoryNamePosition).Trim('\\', '/').Replace('\\', '/'));
        }

        /// <summary>
        /// True only for files; an existing directory at the path gives false.
        /// </summary>
        public bool ContainsFile(string filePath)
        {
            return System.IO.File.Exists(Path.Combine(ArchivePath, filePath));
        }

        public bool TryGetFileSize(string filePath, out long fileSize)
        {
            try
            {
                var fileInfo = new FileInfo(Path.Combine(ArchivePath, filePath));
                fileSize = fileInfo.Length;
                return true;
            }
            catch 
            {
                fileSize = 0;
                return false;
            }
        }

        /// <summary>
        /// Sums only the files directly in the folder, not those in subfolders. A missing folder
        /// makes enumeration throw, which yields false and a size of 0.
        /// </summary>
        public bool TryGetFolderSize(string folder, out long folderSize)
        {
            try
            {
                DirectoryInfo directoryInfo = new DirectoryInfo(Path.Combine(ArchivePath, folder));
                folderSize = 0;

                foreach (FileInfo file in directoryInfo.EnumerateFiles())
                {
                    folderSize += file.Length;
                }
                return true;
            }
            catch
            {
                folderSize = 0;
                return false;
            }
        }

        /// <summary>
        /// On any failure, including a missing file whose Length throws, the size is 0 and the date
        /// is tick 0 in UTC.
        /// </summary>
        public bool TryGetFileSizeAndModificationDate(string filePath, out long fileSize, out DateTime modificationDate)
        {
            try
            {
                var fileInfo = new FileInfo(Path.Combine(ArchivePath, filePath));
                fileSize = fileInfo.Length;
                modificationDate = fileInfo.LastWriteTimeUtc;
                return true;
            }
            catch
            {
                fileSize = 0;
                modificationDate = new DateTime(0, DateTimeKind.Utc);
                return false;
            }
        }

        /// <summary>
        /// Reads only the files directly in the folder. A file that fails on its own is skipped,
        /// while the rest are still summed, and the newest last-write time wins. An empty folder
        /// returns true with size 0 and date tick 0 in UTC.
        /// </summary>
        public bool TryGetDirectorySizeAndModificationDate(string folderPath, out long folderSize, out DateTime modificationDate)
        {
            try
            {
                folderSize = 0;
                modificationDate = new DateTime(0, DateTimeKind.Utc);

                var directoryInfo = new DirectoryInfo(Path.Combine(ArchivePath, folderPath));
                foreach (FileInfo file in directoryInfo.EnumerateFiles())
                {
                    try
                    {
                        folderSize += file.Length;

                        if (file.LastWriteTimeUtc > modificationDate)
                        {
                            modificationDate = file.LastWriteTimeUtc;
                        }
                    }
                    catch 
                    {
                    }
                }
                return true;
            }
            catch
            {
                folderSize = 0;
                modificationDate = new DateTime(0, DateTimeKind.Utc);
                return false;
            }
        }

        /// <summary>
        /// Returns an array snapshot taken under the lock. Each entry has the folder path plus one
        /// separator removed, leaving the path relative to ArchivePath.
        /// </summary>
        public IEnumerable<string> GetCurrentlyOpenedFiles()
        {
            lock (_threadSafeFileStreams)
            {
                return _threadSafeFileStreams.Keys.Where(IsInArchive).Select(f => f.Remove(0, ArchivePath.Length + 1)).ToArray();
            }
        }

        public void CreateDirectory(string directory)
        {
            // Low-space reports from the helper reach subscribers only if they concern this
            // archive's drive.
            DirectoryEx.CreateIfNotExists(Path.Combine(ArchivePath, directory), NotEnoughFreeSpaceOnDiskCallback);
        }

        /// <summary>
        /// Root of the archive folder, compared with the drive path in
        /// NotEnoughFreeSpaceOnDiskCallback.
        /// </summary>
        private string _diskName;

        public void RemoveDirectory(string directory)
        {
            DirectoryEx.RemoveDirectorySafely(Path.Combine(ArchivePath, directory));
        }

        /// <summary>
        /// This method ignore the integrity and will potentially write a file which will not break would you
        /// read it at the next application launch.
        /// </summary>
        public void ImmediateWrite(string fileName, Stream stream)
        {
            // Unlike SetFile, no low-space handler is attached to the write stream, so a lack of
            // space there raises no event. The source is rewound and must be seekable.
            stream.Position = 0;
            var fullFilePath = GetFullFilePath(fileName);

            CreateMissingFolders(fullFilePath);

            // As in SetFile, the cache is cleared with the full path.
            RemoveFileFromCache(fullFilePath);
            using (var safeFinalizerFileStream = new SafeFinalizerFileStream(fullFilePath, FileMode.Create))
            {
                stream.CopyTo(safeFinalizerFileStream);
            }
        }

        public virtual void Dispose()
        {
            // Streams of this archive still open at disposal are force-closed; each one's Disposed
            // handler removes itself from the shared table.
            ThreadSafeFileStream[] ts;
            lock (_threadSafeFileStreams)
            {
                // Matching writers are copied to an array first, because each disposal removes its
                // entry from the dictionary, and that would break enumerating the dictionary
                // directly.
                ts = _threadSafeFileStreams.Where(p => IsInArchive(p.Key)).Select(p => p.Value).ToArray();
            }
            if (ts.Length > 0)
            {
                _logger.Error("Not all disposed!");
                ts.ForEach(t => t.Dispose());
            }
            // The cache is disposed only after all writers, which were given this cache, have been
            // closed.
            _cache?.Dispose();
        }

        /// <summary>
        /// Matches ordinally, so case counts, and only for paths longer than ArchivePath. Example:
        /// with ArchivePath "C:\data", "C:\data\x" matches because a separator follows the prefix.
        /// "C:\database\x" does not, because 'b' follows it.
        /// </summary>
        private bool IsInArchive(string fullFilePath)
        {
            var length = ArchivePath.Length;
            return fullFilePath.Length > length
                && fullFilePath.StartsWith(ArchivePath, StringComparison.Ordinal)
                && (fullFilePath[length] == Path.DirectorySeparatorChar || fullFilePath[length] == Path.AltDirectorySeparatorChar
                    || (length > 0 && (ArchivePath[length - 1] == Path.DirectorySeparatorChar || ArchivePath[length - 1] == Path.AltDirectorySeparatorChar)));
        }

        /// <summary>
        /// The open-writer check and the cache removal run under the same lock, so no writer can
        /// register for the path in between.
        /// </summary>
        private void RemoveFileFromCache(string fullFilePath)
        {
            if (_cache == null)
            {
                return;
            }
            lock (_threadSafeFileStreams)
            {
                if (_threadSafeFileStreams.ContainsKey(fullFilePath))
                {
                    throw new InvalidOperationException("Files should not be opened at the same time they are flushed from cache!\r\nLocking issue on: " + fullFilePath + "\r\nCheck that the file is close before removing it from cache.");
                }
                _cache.RemoveCachedMemoryStream(fullFilePath);
            }
        }

        /// <summary>
        /// The stream is created and registered under the lock. Its Disposed handler removes the
        /// entry by the path the stream reports and detaches the low-space handler.
        /// </summary>
        private Stream CreateAndRegisterThreadSafeFileStream(string fullFilePath)
        {
            lock (_threadSafeFileStreams)
            {
                var stream = new ThreadSafeFileStream(fullFilePath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Read, _cache);
                stream.NotEnoughFreeSpaceOnDisk += OnNotEnoughFreeSpaceOnDisk;
                stream.Disposed += (sender, s) =>
                {
                    lock (_threadSafeFileStreams)
                    {
                        _threadSafeFileStreams.Remove(s);
                    }
                    ((ThreadSafeFileStream)sender).NotEnoughFreeSpaceOnDisk -= OnNotEnoughFreeSpaceOnDisk;
                };

                _threadSafeFileStreams.Add(fullFilePath, stream);
                return stream;
            }
        }

        private void OnNotEnoughFreeSpaceOnDisk(object o, NotifyNotEnoughFreeSpaceOnDiskArgs args)
        {
            // The sender is always this archive, whichever stream raised the signal.
            NotEnoughFreeSpaceOnDisk?.Invoke(this, args);
        }

        private void NotEnoughFreeSpaceOnDiskCallback(string drivePath, long requiredSpace)
        {
            // An exact string comparison with the folder's root decides which signals are passed
            // on.
            if (_diskName == drivePath)
            {
                NotEnoughFreeSpaceOnDisk?.Invoke(this, new NotifyNotEnoughFreeSpaceOnDiskArgs(drivePath, requiredSpace));
            }
        }

        /// <summary>
        /// The buffer is presized to the file length. A negative end copies the whole file;
        /// otherwise at most internalEndOfFile bytes are read in 4096-byte chunks. Example: with an
        /// end of 5000, the first read adds 4096 bytes and the next is cut to 904. If the file ends
        /// early, the shorter content is kept and an error is logged. The result is left positioned
        /// at its end.
        /// </summary>
        private static Stream GetMemoryStreamFromFile(string fullFilePath, FileInfo fileInfo, long internalEndOfFile)
        {
            Stream stream = new SmallBlockMemoryStream(fileInfo.Length);
            using (var safeFinalizerFileStream = new SafeFinalizerFileStream(fullFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                if (internalEndOfFile < 0)
                {
                    safeFinalizerFileStream.CopyTo(stream);
                }
                else
                {
                    var buffer = new byte[DEFAULT_BUFFER_SIZE];
                    long totalRead = 0;
                    while (totalRead < internalEndOfFile)
                    {
                        var currentRead = safeFinalizerFileStream.Read(buffer, 0, buffer.Length);
                        if (currentRead == 0)
                        {
                            _logger.Error("GetMemoryStreamFromFile reached end of file before EOF. Source: {0}", fullFilePath);
                            break;
                        }
                        if (currentRead + totalRead > internalEndOfFile)
                        {
                            currentRead = (int)(internalEndOfFile - totalRead);
                        }
                        stream.Write(buffer, 0, currentRead);
                        totalRead += currentRead;
                    }
                }
            }
            return stream;
        }

        private void CreateMissingFolders(string filePath)
        {
            var folderPath = Path.GetDirectoryName(filePath);
            // A path at the root has no directory part, so nothing is created for it.
            if (!String.IsNullOrEmpty(folderPath))
            {
                DirectoryEx.CreateIfNotExists(folderPath, NotEnoughFreeSpaceOnDiskCallback);
            }
        }

        private string GetFullFilePath(string filePathInsideOfArchive)
        {
            return Path.Combine(ArchivePath, filePathInsideOfArchive);
        }
    }
}
