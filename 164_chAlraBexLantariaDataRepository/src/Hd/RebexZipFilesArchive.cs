/*
 * Presents a zip file as a hierarchical file store: callers list, size, copy, move and delete
 * entries and open entries as streams. The zip is opened lazily by the Archive property, and every
 * archive access is serialized on _zipArchiveLock. Depending on the configured
 * FileArchiveStreamMode, an opened entry is copied either into an in-memory stream or into a
 * temporary file. When a writable stream is disposed or released, its content is written back into
 * the zip. On Dispose, a writable archive gets an MD5 checksum over its entries' CRCs before
 * saving, and an archive built with createNewArchive is moved from its working path to the
 * requested one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Aethon.IO;
using ch.AlraBex.Lantaria;
using Rebex.IO;
using Rebex.IO.Compression;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	/// <summary>
	/// This class is a wrapper of the ZipArchive Rebex class, and support the <see cref="T:Lantaria.DataRepository.IFilesArchive" /> interface
	/// </summary>
	public class RebexZipFilesArchive :
		IFilesArchive,
		INotifyNotEnoughFreeSpaceOnDisk,
		IDisposable
	{
		private static readonly Lantaria.Logger _logger = LoggerProvider.GetLogger(global::StringTable.Get(46780));

		/// <summary>
		/// Guards the archive and both stream registries. Nested calls such as TryReadChecksum
		/// running inside the Archive getter, or SetFile running inside ImmediateWrite, re-enter
		/// this lock on the same thread, which C# lock permits.
		/// </summary>
		private readonly object _zipArchiveLock = new object();

		private const string CHECKSUM_FILE_NAME = "Checksum";

		/// <summary>
		/// Holds at most one writable in-memory stream per entry path. Its Disposing handler
		/// removes the entry and writes the content back into the zip.
		/// </summary>
		private readonly Dictionary<string, MultipleAccessSmallBlockMemoryStreamReaderWriter> _writerMemoryStreamCache = new Dictionary<string, MultipleAccessSmallBlockMemoryStreamReaderWriter>();

		/// <summary>
		/// Maps an entry path to the path of its temporary file and to every TemporaryFileStream
		/// currently open on that file. The key is dropped when the last of those streams is
		/// released.
		/// </summary>
		private readonly Dictionary<string, Tuple<string, List<TemporaryFileStream>>> _temporaryFilePathReadFiles = new Dictionary<string, Tuple<string, List<TemporaryFileStream>>>();

		/// <summary>
		/// Gets the path of the archive.
		/// </summary>
		public string ArchivePath { get; }

		/// <summary>
		/// Gets the file access.
		/// </summary>
		public FileAccess FileAccess { get; }

		/// <summary>
		/// Gets the file share.
		/// </summary>
		public FileShare FileShare { get; }

		private ZipArchive _zipArchive;

		/// <summary>
		/// Opened by the Archive getter; the zip is attached with DoNotClose, so Dispose has to
		/// dispose this stream itself.
		/// </summary>
		private ThreadSafeFileStream _zipStream;

		/// <summary>
		/// Any access other than Read counts as writable, which makes Dispose write the checksum
		/// and save.
		/// </summary>
		private readonly bool _isArchiveOpenForWriting;

		/// <summary>
		/// If empty, it is filled in on first use by CreateStreamAndRegisterItIfNeeded.
		/// </summary>
		private string _temporaryFilesLocation;

		private readonly int _compressionLevel;

		private readonly bool _createNewArchive;

		private readonly FileArchiveStreamMode _fileArchiveStreamMode;

		private readonly CompressionMethod _compressionMethod;

		/// <summary>
		/// Root of the requested archive path, compared with the drive reported when a directory
		/// cannot be created for lack of space.
		/// </summary>
		private readonly string _diskName;

		/// <summary>
		/// Set only when createNewArchive is true; Dispose then moves the file at ArchivePath to
		/// _finalArchivePath.
		/// </summary>
		private readonly bool _renameTemporaryStartFileToStartFile;

		private readonly string _finalArchivePath;

		/// <summary>
		/// Opens the zip on first access and caches it. With createNewArchive, an empty archive is
		/// first created and closed at ArchivePath so the file exists for the stream open. Opening
		/// is tried up to three times on IOException with no delay: attempts 1 and 2 fall through
		/// to the counter, and the third failure rethrows.
		/// </summary>
		private ZipArchive Archive
		{
			get
			{
				lock (_zipArchiveLock)
				{
					if (_zipArchive == null)
					{
						if (_createNewArchive)
						{
							string directoryName = Path.GetDirectoryName(ArchivePath);
							if (directoryName != null)
							{
								DirectoryEx.CreateIfNotExists(directoryName, NotEnoughFreeSpaceOnDiskToCreateDirectory);
							}
							ZipArchive zipArchive = new ZipArchive(ArchivePath, ArchiveOpenMode.Create)
							{
								CompressionLevel = _compressionLevel,
								CompressionMethod = _compressionMethod,
								SaveMode = ArchiveSaveMode.Immediate
							};
							// Closing releases the file so it can be reopened below with the
							// caller's FileAccess and FileShare.
							zipArchive.Close();
						}
						int num = 1;
						while (true)
						{
							try
							{
								_zipStream = new ThreadSafeFileStream(ArchivePath, FileMode.Open, FileAccess, FileShare);
							}
							catch (IOException)
							{
								if (num >= 3)
								{
									throw;
								}
							}
							if (_zipStream != null)
							{
								break;
							}
							int num2 = num;
							num = num2 + 1;
							if (num2 >= 3)
							{
								break;
							}
						}
						// Low-space reports from the file stream are re-raised as this archive's
						// own event.
						_zipStream.NotEnoughFreeSpaceOnDisk += OnNotEnoughFreeSpaceOnDisk;
						try
						{
							_zipArchive = new ZipArchive(_zipStream, ArchiveStreamCloseMode.DoNotClose)
							{
								CompressionLevel = _compressionLevel,
								CompressionMethod = _compressionMethod
							};
						}
						catch (ZipException ex)
						{
							// The file is closed so a failed open does not keep the zip locked;
							// callers see an IOException instead of the library's exception.
							_zipStream.Close();
							throw new IOException(ex.Message);
						}
						// Checked only for existing archives. TryReadChecksum goes back through
						// Archive, which now returns the cached instance. A mismatch is only
						// logged at debug level and does not fail the open.
						if (!_createNewArchive && TryReadChecksum(out var checksum) && !checksum.ContentEquals(ComputeChecksum()))
						{
							_logger.Debug(global::StringTable.Get(39938), Array.Empty<object>());
						}
					}
					return _zipArchive;
				}
			}
		}

		public event EventHandler<NotifyNotEnoughFreeSpaceOnDiskArgs> NotEnoughFreeSpaceOnDisk;

		/// <summary>
		/// Maps compress to level 1 or 0 and then defers to the level constructor, which runs
		/// before the encoding provider is registered here.
		/// </summary>
		public RebexZipFilesArchive(string archivePath, string temporaryFilesLocation, FileAccess fileAccess, FileShare fileShare, bool compress, bool createNewArchive = false, FileArchiveStreamMode fileArchiveStreamMode = FileArchiveStreamMode.MemoryStream)
			: this(archivePath, temporaryFilesLocation, fileAccess, fileShare, compress ? 1 : 0, createNewArchive, fileArchiveStreamMode)
		{
			Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
		}

		public RebexZipFilesArchive(string archivePath, string temporaryFilesLocation, FileAccess fileAccess, FileShare fileShare, int compressionLevel, bool createNewArchive = false, FileArchiveStreamMode fileArchiveStreamMode = FileArchiveStreamMode.MemoryStream)
		{
			if (fileArchiveStreamMode == FileArchiveStreamMode.Undefined)
			{
				throw new ArgumentOutOfRangeException(global::StringTable.Get(33770), global::StringTable.Get(33720));
			}
			// Accepts levels 0 through 9; level 0 selects Stored, and any positive level selects
			// Deflate64.
			if (compressionLevel < 0 || compressionLevel > 9)
			{
				throw new ArgumentOutOfRangeException(global::StringTable.Get(33661), global::StringTable.Get(33548));
			}
			_temporaryFilesLocation = temporaryFilesLocation;
			_compressionLevel = compressionLevel;
			_createNewArchive = createNewArchive;
			_fileArchiveStreamMode = fileArchiveStreamMode;
			_compressionMethod = ((compressionLevel > 0) ? CompressionMethod.Deflate64 : CompressionMethod.Stored);
			ArchivePath = archivePath ?? throw new ArgumentNullException(global::StringTable.Get(33489));
			if (createNewArchive)
			{
				_finalArchivePath = archivePath;
				// A new archive is built under ArchivePath plus a fixed suffix and only takes the
				// requested name on Dispose.
				ArchivePath += global::StringTable.Get(33419);
				_renameTemporaryStartFileToStartFile = true;
			}
			else if (!File.Exists(archivePath))
			{
				throw new FileNotFoundException();
			}
			FileAccess = fileAccess;
			FileShare = fileShare;
			_isArchiveOpenForWriting = FileAccess != FileAccess.Read;
			_diskName = Path.GetPathRoot(archivePath);
			// If no root is returned, the root of the fully qualified path is used instead.
			if (_diskName == null)
			{
				_diskName = Path.GetPathRoot(Path.GetFullPath(archivePath));
			}
		}

		public void EnableCaching(TimeSpan cacheTimeout)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Read-only requests first reuse an already open stream for the path, then return false if
		/// the entry is missing. Writable requests create the stream even when the entry does not
		/// exist yet. effectiveStreamMode is always the configured mode on success and Undefined on
		/// failure.
		/// </summary>
		public bool TryOpenFile(string filePath, out Stream stream, out FileArchiveStreamMode effectiveStreamMode, bool readOnly = true, FileArchiveStreamMode requestedStreamMode = FileArchiveStreamMode.MemoryStream, long internalEndOfFile = -1L)
		{
			if (filePath == null)
			{
				stream = null;
				effectiveStreamMode = FileArchiveStreamMode.Undefined;
				return false;
			}
			if (readOnly)
			{
				lock (_zipArchiveLock)
				{
					Stream alreadyInUseStream = GetAlreadyInUseStream(filePath, isReadOnly: true);
					if (alreadyInUseStream != null)
					{
						stream = alreadyInUseStream;
						effectiveStreamMode = _fileArchiveStreamMode;
						return true;
					}
					if (!Archive.FileExists(filePath))
					{
						stream = null;
						effectiveStreamMode = FileArchiveStreamMode.Undefined;
						return false;
					}
					stream = CreateStreamAndRegisterItIfNeeded(filePath, isReadOnly: true);
					effectiveStreamMode = _fileArchiveStreamMode;
				}
				// Runs outside the lock so the returned stream starts at its beginning.
				stream.Position = 0L;
				return true;
			}
			lock (_zipArchiveLock)
			{
				// In MemoryStream mode this yields null, and therefore false, when a writer for
				// the path is already open.
				stream = CreateStreamAndRegisterItIfNeeded(filePath, isReadOnly: false);
				if (stream != null)
				{
					effectiveStreamMode = _fileArchiveStreamMode;
					return true;
				}
				effectiveStreamMode = FileArchiveStreamMode.Undefined;
				return false;
			}
		}

		/// <summary>
		/// fileContent is always disposed, even if adding fails, so callers must not use it
		/// afterwards. An existing entry of the same path is overwritten.
		/// </summary>
		public void SetFile(string filePath, Stream fileContent, bool useBeginEndUpdate = false)
		{
			try
			{
				fileContent.Position = 0L;
				lock (_zipArchiveLock)
				{
					Archive.AddFile(fileContent, filePath, ActionOnExistingFiles.OverwriteAll);
					if (useBeginEndUpdate)
					{
						// Saves right away, even inside a BeginUpdate/EndUpdate block.
						Archive.Save(ArchiveSaveAction.Auto);
					}
				}
			}
			finally
			{
				fileContent.Dispose();
			}
		}

		public void RemoveFile(string filePath)
		{
			lock (_zipArchiveLock)
			{
				// A missing entry is silently ignored.
				if (Archive.FileExists(filePath))
				{
					Archive.DeleteFile(filePath);
				}
			}
		}

		public bool MoveFile(string sourceFilePath, string destinationFilePath)
		{
			lock (_zipArchiveLock)
			{
				// Always returns true; failures surface only as exceptions from the zip library.
				Archive.Move(sourceFilePath, destinationFilePath);
				return true;
			}
		}

		public bool CopyFile(string sourceFilePath, string destinationFilePath, bool overwrite)
		{
			if (string.IsNullOrWhiteSpace(sourceFilePath))
			{
				throw new ArgumentNullException(global::StringTable.Get(33422));
			}
			if (string.IsNullOrWhiteSpace(destinationFilePath))
			{
				throw new ArgumentNullException(global::StringTable.Get(33422));
			}
			// Copying an entry onto itself is reported as false before the archive is touched.
			if (sourceFilePath.Equals(destinationFilePath))
			{
				return false;
			}
			lock (_zipArchiveLock)
			{
				if (!Archive.FileExists(sourceFilePath))
				{
					return false;
				}
				if (Archive.FileExists(destinationFilePath))
				{
					// An existing destination throws unless overwrite is set; with overwrite, it
					// is deleted first.
					if (!overwrite)
					{
						throw new IOException(global::StringTable.Get(33430));
					}
					Archive.DeleteFile(destinationFilePath);
				}
				// The entry is fully extracted into memory and added back under the new path, so
				// the copy is recompressed with the archive's settings.
				ZipItem sourceFile = Archive.GetItem(sourceFilePath);
				using SmallBlockMemoryStream smallBlockMemoryStream = new SmallBlockMemoryStream(sourceFile.Length);
				sourceFile.ExtractToStream(smallBlockMemoryStream);
				smallBlockMemoryStream.Flush();
				smallBlockMemoryStream.Position = 0L;
				Archive.AddFile(smallBlockMemoryStream, destinationFilePath);
			}
			return true;
		}

		public bool BackupFile(string sourceFilePath, string destinationFilePath)
		{
			throw new NotSupportedException();
		}

		public void BeginUpdate()
		{
			lock (_zipArchiveLock)
			{
				// In Delayed mode, changes are batched until EndUpdate saves them.
				Archive.SaveMode = ArchiveSaveMode.Delayed;
			}
		}

		public void EndUpdate()
		{
			lock (_zipArchiveLock)
			{
				// Saves with Shrink, then restores Immediate mode. Calling EndUpdate without
				// BeginUpdate still saves.
				Archive.Save(ArchiveSaveAction.Shrink);
				Archive.SaveMode = ArchiveSaveMode.Immediate;
			}
		}

		/// <summary>
		/// Normalizes the folder to start with a fixed separator string. A folder other than the
		/// root that does not exist yields an empty sequence. A trailing separator and a further
		/// fixed string are then appended before querying.
		/// </summary>
		public IEnumerable<string> GetFilesList(string folder, bool recursive)
		{
			folder = folder.Replace(global::StringTable.Get(35710), global::StringTable.Get(35708));
			if (!folder.StartsWith(global::StringTable.Get(35708)))
			{
				folder = global::StringTable.Get(35708) + folder;
			}
			lock (_zipArchiveLock)
			{
				if (folder != global::StringTable.Get(35708) && !Archive.DirectoryExists(folder))
				{
					return Enumerable.Empty<string>();
				}
				if (!folder.EndsWith(global::StringTable.Get(35708)))
				{
					folder += global::StringTable.Get(35708);
				}
				folder += global::StringTable.Get(35698);
				ZipItemCollection items = Archive.GetItems(folder, recursive ? TraversalMode.MatchFilesDeep : TraversalMode.MatchFilesShallow);
				List<string> list = new List<string>(items.Count);
				foreach (ZipItem item in items)
				{
					if (!item.IsDirectory)
					{
						// Returned paths lose leading and trailing separators and use forward
						// slashes; for example "/docs\x.bin" becomes "docs/x.bin".
						list.Add(item.Path.Trim('\\', '/').Replace('\\', '/'));
					}
				}
				return list;
			}
		}

		public IEnumerable<string> GetDirectoriesList(string folder, bool recursive = false)
		{
			folder = folder.Replace(global::StringTable.Get(35643), global::StringTable.Get(35469));
			lock (_zipArchiveLock)
			{
				// Directory paths are returned exactly as the library reports them, without the
				// normalization GetFilesList applies.
				ZipItemCollection items = Archive.GetItems(folder, recursive ? TraversalMode.Recursive : TraversalMode.NonRecursive);
				List<string> list = new List<string>(items.Count);
				foreach (ZipItem item in items)
				{
					if (item.IsDirectory)
					{
						list.Add(item.Path);
					}
				}
				return list;
			}
		}

		public bool ContainsFile(string filePath)
		{
			// One fixed substring is replaced by another before lookup, as in the other
			// path-taking queries below.
			filePath = filePath.Replace(global::StringTable.Get(35296), global::StringTable.Get(35241));
			lock (_zipArchiveLock)
			{
				return Archive.FileExists(filePath);
			}
		}

		public bool TryGetFileSize(string filePath, out long fileSize)
		{
			filePath = filePath.Replace(global::StringTable.Get(35247), global::StringTable.Get(35235));
			try
			{
				lock (_zipArchiveLock)
				{
					fileSize = Archive.GetItem(filePath).Length;
				}
				return true;
			}
			catch (Exception)
			{
				fileSize = 0L;
				return false;
			}
		}

		public bool TryGetFolderSize(string folderPath, out long folderSize)
		{
			folderPath = folderPath.Replace(global::StringTable.Get(35111), global::StringTable.Get(45209));
			try
			{
				lock (_zipArchiveLock)
				{
					folderSize = 0L;
					// Sums Length over every item found recursively below the folder.
					foreach (ZipItem item in Archive.GetItems(folderPath, TraversalMode.Recursive))
					{
						folderSize += item.Length;
					}
				}
				return true;
			}
			catch (Exception)
			{
				folderSize = 0L;
				return false;
			}
		}

		public bool TryGetFileSizeAndModificationDate(string filePath, out long fileSize, out DateTime modificationDate)
		{
			filePath = filePath.Replace(global::StringTable.Get(45215), global::StringTable.Get(45213));
			try
			{
				lock (_zipArchiveLock)
				{
					ZipItem item = Archive.GetItem(filePath);
					fileSize = item.Length;
					DateTime? lastWriteTime = item.LastWriteTime;
					// A missing write time becomes tick 0 in UTC; any other value is converted
					// with ToUniversalTime.
					modificationDate = ((!lastWriteTime.HasValue) ? new DateTime(0L, DateTimeKind.Utc) : lastWriteTime.GetValueOrDefault().ToUniversalTime());
				}
				return true;
			}
			catch (Exception)
			{
				fileSize = 0L;
				modificationDate = new DateTime(0L, DateTimeKind.Utc);
				return false;
			}
		}

		/// <summary>
		/// Returns a snapshot array, so callers can enumerate it after the lock is released. Only
		/// temporary-file streams are tracked here.
		/// </summary>
		public IEnumerable<string> GetCurrentlyOpenedFiles()
		{
			lock (_temporaryFilePathReadFiles)
			{
				return _temporaryFilePathReadFiles.Keys.ToArray();
			}
		}

		public void CreateDirectory(string directory)
		{
			lock (_zipArchiveLock)
			{
				// Creating an existing directory is a no-op.
				if (!Archive.DirectoryExists(directory))
				{
					Archive.CreateDirectory(directory);
				}
			}
		}

		public void RemoveDirectory(string directory)
		{
			lock (_zipArchiveLock)
			{
				// Deletes the directory together with everything below it.
				Archive.Delete(directory, TraversalMode.Recursive);
			}
		}

		public void ImmediateWrite(string fileName, Stream fileStream)
		{
			lock (_zipArchiveLock)
			{
				// SetFile disposes fileStream, so the caller's stream is closed afterwards.
				SetFile(fileName, fileStream);
				Archive.Save();
			}
		}

		/// <summary>
		/// Stores the checksum under a fixed entry name. If ComputeChecksum returns null, any
		/// previously stored checksum entry is removed instead.
		/// </summary>
		private void WriteChecksum()
		{
			byte[] array = ComputeChecksum();
			if (array != null)
			{
				using (MemoryStream memoryStream = new MemoryStream())
				{
					memoryStream.Write(array, 0, array.Length);
					SetFile(global::StringTable.Get(47069), memoryStream);
				}
			}
			else if (ContainsFile(global::StringTable.Get(47069)))
			{
				RemoveFile(global::StringTable.Get(47069));
			}
		}

		/// <summary>
		/// Reads the whole stored entry with a single Read of stream.Length bytes. The stream is
		/// always disposed.
		/// </summary>
		private bool TryReadChecksum(out byte[] checksum)
		{
			if (TryOpenFile(global::StringTable.Get(46978), out var stream, out var _))
			{
				try
				{
					checksum = new byte[stream.Length];
					stream.Read(checksum, 0, (int)stream.Length);
				}
				finally
				{
					stream.Dispose();
				}
				return true;
			}
			checksum = null;
			return false;
		}

		/// <summary>
		/// Hashes, with MD5, the bytes of each item's Crc32 value in Path order, so the result does
		/// not depend on enumeration order. Items whose Name equals a fixed string are skipped, and
		/// null is returned when no items remain. For three items, two TransformBlock calls are
		/// followed by one TransformFinalBlock; with a single item, only TransformFinalBlock runs.
		/// </summary>
		private byte[] ComputeChecksum()
		{
			lock (_zipArchiveLock)
			{
				ZipItem[] array = (from f in Archive.GetItems().OfType<ZipItem>()
					where f.Name != global::StringTable.Get(33439)
					orderby f.Path
					select f).ToArray();
				if (!array.Any())
				{
					return null;
				}
				MD5 mD = MD5.Create();
				for (int i = 0; i < array.Length; i++)
				{
					byte[] bytes = BitConverter.GetBytes(array[i].Crc32);
					if (i == array.Length - 1)
					{
						mD.TransformFinalBlock(bytes, 0, bytes.Length);
					}
					else
					{
						mD.TransformBlock(bytes, 0, bytes.Length, bytes, 0);
					}
				}
				return mD.Hash;
			}
		}

		/// <summary>
		/// MemoryStream mode returns a new reader over an open writer, or logs an error and returns
		/// null when a second writer is requested. SafeFinalizerFileStream mode opens another
		/// stream on the temporary file already registered for the path and adds it to that path's
		/// list. Its release callback passes logWriteErrors false, so write-back failures
		/// propagate. Any other mode throws.
		/// </summary>
		private Stream GetAlreadyInUseStream(string filePath, bool isReadOnly)
		{
			lock (_zipArchiveLock)
			{
				switch (_fileArchiveStreamMode)
				{
				case FileArchiveStreamMode.MemoryStream:
					if (!_writerMemoryStreamCache.TryGetValue(filePath, out var value))
					{
						return null;
					}
					if (isReadOnly)
					{
						return value.GetNewReader();
					}
					_logger.Error(global::StringTable.Get(47001), Array.Empty<object>());
					return null;
				case FileArchiveStreamMode.SafeFinalizerFileStream:
				{
					TemporaryFileStream temporaryFileStream = null;
					if (_temporaryFilePathReadFiles.TryGetValue(filePath, out var value2))
					{
						temporaryFileStream = new TemporaryFileStream(filePath, (TemporaryFileStream stream, string destinationFile) => ReleaseTemporaryFileStream(filePath, stream, destinationFile, false), value2.Item1,
							true);
						temporaryFileStream.NotEnoughFreeSpaceOnDisk += OnNotEnoughFreeSpaceOnDisk;
						if (isReadOnly)
						{
							temporaryFileStream.MakeReadOnly();
						}
						value2.Item2.Add(temporaryFileStream);
					}
					return temporaryFileStream;
				}
				default:
					throw new NotSupportedException(global::StringTable.Get(46917));
				}
			}
		}

		/// <summary>
		/// MemoryStream mode copies the entry into a read-only memory stream, which is empty if the
		/// entry is missing and is never written back. A writable open instead creates a cached
		/// writer that is saved into the zip on dispose. SafeFinalizerFileStream mode copies the
		/// entry into a temporary file and registers the stream under the entry path.
		/// </summary>
		private Stream CreateStreamAndRegisterItIfNeeded(string filePath, bool isReadOnly)
		{
			lock (_zipArchiveLock)
			{
				if (_fileArchiveStreamMode == FileArchiveStreamMode.MemoryStream)
				{
					if (_writerMemoryStreamCache.TryGetValue(filePath, out var value))
					{
						if (isReadOnly)
						{
							return value.GetNewReader();
						}
						_logger.Error(global::StringTable.Get(46871), Array.Empty<object>());
						return null;
					}
					if (isReadOnly)
					{
						SmallBlockMemoryStream smallBlockMemoryStream = new SmallBlockMemoryStream();
						if (Archive.FileExists(filePath))
						{
							ZipItem source = Archive.GetItem(filePath);
							source.ExtractToStream(smallBlockMemoryStream);
							smallBlockMemoryStream.Flush();
							smallBlockMemoryStream.Position = 0L;
						}
						smallBlockMemoryStream.MakeReadOnly();
						return smallBlockMemoryStream;
					}
					value = new MultipleAccessSmallBlockMemoryStreamReaderWriter();
					if (Archive.FileExists(filePath))
					{
						ZipItem source2 = Archive.GetItem(filePath);
						source2.ExtractToStream(value);
						value.Flush();
						value.Position = 0L;
					}
					// Rewinds so the whole content is added. The cache entry is removed before
					// writing, so later opens extract the saved entry again. Errors are logged
					// rather than thrown so disposal of the stream completes.
					value.Disposing += delegate(object sender, EventArgs a)
					{
						MultipleAccessSmallBlockMemoryStreamReaderWriter multipleAccessSmallBlockMemoryStreamReaderWriter = (MultipleAccessSmallBlockMemoryStreamReaderWriter)sender;
						multipleAccessSmallBlockMemoryStreamReaderWriter.Position = 0L;
						try
						{
							lock (_zipArchiveLock)
							{
								_writerMemoryStreamCache.Remove(filePath);
								Stopwatch stopwatch = new Stopwatch();
								stopwatch.Start();
								Archive.AddFile(multipleAccessSmallBlockMemoryStreamReaderWriter, filePath, ActionOnExistingFiles.OverwriteAll);
								stopwatch.Stop();
								_logger.Trace(global::StringTable.Get(33381) + stopwatch.ElapsedMilliseconds + global::StringTable.Get(33309), Array.Empty<object>());
							}
						}
						catch (Exception ex2)
						{
							_logger.Error(ex2, global::StringTable.Get(33151), Array.Empty<object>());
						}
					};
					_writerMemoryStreamCache.Add(filePath, value);
					return value;
				}
				// Falls back to the archive's directory, then to the system temp path, and adds a
				// fixed subfolder name.
				if (string.IsNullOrEmpty(_temporaryFilesLocation))
				{
					_temporaryFilesLocation = Path.GetDirectoryName(ArchivePath);
					if (_temporaryFilesLocation == null)
					{
						_temporaryFilesLocation = Path.GetTempPath();
					}
					_temporaryFilesLocation = Path.Combine(_temporaryFilesLocation, global::StringTable.Get(46843));
				}
				if (!Directory.Exists(_temporaryFilesLocation))
				{
					DirectoryEx.CreateIfNotExists(_temporaryFilesLocation, NotEnoughFreeSpaceOnDiskToCreateDirectory);
				}
				TemporaryFileStream temporaryFileStream = new TemporaryFileStream(_temporaryFilesLocation, filePath,
					(TemporaryFileStream stream, string destinationFile) => ReleaseTemporaryFileStream(filePath, stream, destinationFile, true));
				temporaryFileStream.NotEnoughFreeSpaceOnDisk += OnNotEnoughFreeSpaceOnDisk;
				if (Archive.FileExists(filePath))
				{
					ZipItem source3 = Archive.GetItem(filePath);
					source3.ExtractToStream(temporaryFileStream);
					temporaryFileStream.Flush();
					temporaryFileStream.Position = 0L;
				}
				if (isReadOnly)
				{
					temporaryFileStream.MakeReadOnly();
				}
				if (!_temporaryFilePathReadFiles.TryGetValue(filePath, out var value2))
				{
					List<TemporaryFileStream> item = new List<TemporaryFileStream>();
					// The first stream's temporary path is the one recorded. GetAlreadyInUseStream
					// opens later readers on that same file.
					value2 = new Tuple<string, List<TemporaryFileStream>>(temporaryFileStream.TemporaryFilePath, item);
					_temporaryFilePathReadFiles.Add(filePath, value2);
				}
				value2.Item2.Add(temporaryFileStream);
				return temporaryFileStream;
			}
		}

		/// <summary>
		/// Writable streams are rewound and written back over destinationFile. With logWriteErrors,
		/// a failure is logged and the stream is still unregistered; otherwise the exception
		/// escapes before unregistering. Returns true only when this was the last open stream for
		/// the path.
		/// </summary>
		private bool ReleaseTemporaryFileStream(string filePath, TemporaryFileStream stream, string destinationFile, bool logWriteErrors)
		{
			lock (_zipArchiveLock)
			{
				if (stream.CanWrite)
				{
					stream.Position = 0L;
					if (logWriteErrors)
					{
						try
						{
							Archive.AddFile(stream, destinationFile, ActionOnExistingFiles.OverwriteAll);
						}
						catch (Exception ex)
						{
							_logger.Error(ex, global::StringTable.Get(32842), Array.Empty<object>());
						}
					}
					else
					{
						Archive.AddFile(stream, destinationFile, ActionOnExistingFiles.OverwriteAll);
					}
				}
				stream.NotEnoughFreeSpaceOnDisk -= OnNotEnoughFreeSpaceOnDisk;
				_temporaryFilePathReadFiles[filePath].Item2.Remove(stream);
				if (_temporaryFilePathReadFiles[filePath].Item2.Count == 0)
				{
					_temporaryFilePathReadFiles.Remove(filePath);
					return true;
				}
				return false;
			}
		}

		private void OnNotEnoughFreeSpaceOnDisk(object sender, NotifyNotEnoughFreeSpaceOnDiskArgs e)
		{
			// Re-raises with the archive as sender, whatever component reported the shortage.
			this.NotEnoughFreeSpaceOnDisk?.Invoke(this, e);
		}

		private void NotEnoughFreeSpaceOnDiskToCreateDirectory(string drivePath, long requiredSize)
		{
			// Reports only shortages on the same drive root as the archive, and with a null
			// sender.
			if (_diskName == drivePath)
			{
				OnNotEnoughFreeSpaceOnDisk(null, new NotifyNotEnoughFreeSpaceOnDiskArgs(drivePath, requiredSize));
			}
		}

		/// <summary>
		/// Does its work only if the zip was opened and is not yet disposed. Cached writers are
		/// disposed first so their handlers write back into the zip. A writable archive then gets
		/// its checksum and is saved, and the zip is closed without another save. The file stream
		/// is released in all cases.
		/// </summary>
		public void Dispose()
		{
			lock (_zipArchiveLock)
			{
				ZipArchive zipArchive = _zipArchive;
				if (zipArchive != null && !zipArchive.IsDisposed)
				{
					try
					{
						// Copied to an array because each writer's Disposing handler removes its
						// own dictionary entry during the loop.
						MultipleAccessSmallBlockMemoryStreamReaderWriter[] array = _writerMemoryStreamCache.Values.ToArray();
						for (int i = 0; i < array.Length; i++)
						{
							try
							{
								array[i].Dispose();
							}
							catch (Exception ex)
							{
								_logger.Error(ex, global::StringTable.Get(45081), Array.Empty<object>());
							}
						}
						if (_isArchiveOpenForWriting)
						{
							try
							{
								WriteChecksum();
								Archive.Save();
							}
							catch (Exception ex2)
							{
								_logger.Error(ex2, global::StringTable.Get(45081), Array.Empty<object>());
							}
						}
						Archive.Close(ArchiveSaveAction.None);
					}
					finally
					{
						_zipStream.Dispose();
						_zipStream.NotEnoughFreeSpaceOnDisk -= OnNotEnoughFreeSpaceOnDisk;
						_zipStream = null;
					}
				}
			}
			// Runs outside the lock, and also when the zip was never opened during this instance's
			// lifetime.
			if (_renameTemporaryStartFileToStartFile)
			{
				FileEx.SafeMove(ArchivePath, _finalArchivePath, null);
			}
		}
	}
}
