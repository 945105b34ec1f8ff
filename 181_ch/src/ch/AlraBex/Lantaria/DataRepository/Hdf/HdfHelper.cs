/*
 * Loads and saves persisted objects in a files archive, keeping a ".bak" copy beside each file as
 * a fallback. Loading tries the main file, then the backup, and restores the main file from the
 * backup when the backup was used. Saving with backup copies the current file to ".bak" only if
 * that file still loads. A corrupt file therefore never overwrites a good backup.
 */
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Engine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Aethon.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
    public static class HdfHelper
	{
		private const string BACKUP_EXTENSION = ".bak";

		private static readonly ch.AlraBex.Lantaria.Logger _logger = LoggerProvider.GetLogger("ch.AlraBex.Lantaria.DataRepository.Hdf.HdfHelper");

		/// <summary>
		/// Identifiers are built from the "*.xml" files found under the path. A default path
		/// applies when none is given.
		/// </summary>
		public static IEnumerable<HdfDataRepositoryIdentifier> GetDataRepositoryIdentifiers(string path = "C:\\CymeDor Data\\")
		{
			return HdHelper.GetDataRepositoryIdentifiers((string p) => new HdfDataRepositoryIdentifier(p), "*.xml", path);
		}

		public static IEnumerable<string> GetFilteredFilesList(IEnumerable<string> filesList)
		{
			// Each name goes through TrimEnd(".bak") and duplicates are dropped, so a file and its
			// backup can appear as one entry.
			return (from fileName in filesList
				select fileName.TrimEnd(".bak")).Distinct();
		}

		public static IEnumerable<string> GetFilteredFilesList(string directory)
		{
			// A missing directory yields an empty list instead of an exception.
			if (!Directory.Exists(directory))
			{
				return Enumerable.Empty<string>();
			}
			return GetFilteredFilesList(Directory.GetFiles(directory));
		}

		public static bool TryLoadPersistedObject<TPersistedObject>(IFilesArchive archive, string fileName, IPersistanceManager persistanceManager, out TPersistedObject persistedObject, bool enforceHash = true) where TPersistedObject : IDefinedObject
		{
			Stream stream = null;
			try
			{
				// Starts at the default so that the return check below reports failure when
				// nothing loaded.
				persistedObject = default(TPersistedObject);
				if (archive != null)
				{
					if (archive.TryOpenFile(fileName, out stream, out var _, readOnly: true, FileArchiveStreamMode.Read, -1L))
					{
						try
						{
							bool didFallback;
							persistedObject = persistanceManager.Load<TPersistedObject>(stream, out didFallback, convertIfOlder: true, enforceHash);
							// When a backup was asked for directly, the main file is rewritten
							// from it. When the persistance manager reported a fallback, the
							// object is saved again in place.
							if (fileName.EndsWith(".bak"))
							{
								archive.CopyFile(fileName, fileName.TrimEnd(".bak"), overwrite: true);
							}
							else if (didFallback)
							{
								SavePersistedObjectToDiskWithBackup(archive, persistanceManager, persistedObject, fileName);
							}
						}
						catch (Exception)
						{
							// If the main file fails to load, the backup is loaded and copied over
							// the main file. A failure here falls through to the outer catch.
							if (archive.TryOpenFile(fileName + ".bak", out stream, out var _, readOnly: true, FileArchiveStreamMode.Read))
							{
								persistedObject = persistanceManager.Load<TPersistedObject>(stream, out _, convertIfOlder: true, enforceHash);
								archive.CopyFile(fileName + ".bak", fileName, overwrite: true);
							}
						}
					}
					else if (archive.TryOpenFile(fileName + ".bak", out stream, out var _, readOnly: true, FileArchiveStreamMode.Read))
					{
						persistedObject = persistanceManager.Load<TPersistedObject>(stream, out _, convertIfOlder: true, enforceHash);
						archive.CopyFile(fileName + ".bak", fileName, overwrite: true);
					}
				}
				// Success means a non-default object was loaded. A default result from Load also
				// counts as failure.
				return !object.Equals(persistedObject, default(TPersistedObject));
			}
			catch (Exception exception)
			{
				_logger.Error(exception, "Failed to deserialize loaded file from file: " + fileName);
				persistedObject = default(TPersistedObject);
				return false;
			}
			finally
			{
				// Only the last stream assigned is disposed here.
				stream?.Dispose();
			}
		}

		public static void SavePersistedObjectToDisk(IFilesArchive archive, IPersistanceManager persistanceManager, IDefinedObject definedObject, string fileName)
		{
			using SmallBlockMemoryStream stream = new SmallBlockMemoryStream();
			persistanceManager.Save(stream, definedObject);
			archive.SetFile(fileName, stream);
		}

		public static void SavePersistedObjectToDiskWithBackup(IFilesArchive archive, IPersistanceManager persistanceManager, IDefinedObject definedObject, string fileName)
		{
			// The current file is backed up only when it exists and passes CheckFileIntegrity, and
			// its open stream is copied to ".bak" at once.
			if (archive.ContainsFile(fileName) && CheckFileIntegrity(archive, persistanceManager, fileName, out var readFileStream))
			{
				using (readFileStream)
				{
					archive.ImmediateWrite(fileName + ".bak", readFileStream);
				}
			}
			using SmallBlockMemoryStream stream = new SmallBlockMemoryStream();
			persistanceManager.Save(stream, definedObject);
			archive.SetFile(fileName, stream);
		}

		public static void RemoveFileFromDisk(IFilesArchive filesArchive, string filePath)
		{
			filesArchive.RemoveFile(filePath);
			// The backup is removed only when present, while the main file is always removed.
			if (filesArchive.ContainsFile(filePath + ".bak"))
			{
				filesArchive.RemoveFile(filePath + ".bak");
			}
		}

		/// <summary>
		/// Returns true with the still-open stream rewound to position 0, and the caller must
		/// dispose it. On false, the stream is closed and readFileStream is null.
		/// </summary>
		private static bool CheckFileIntegrity(IFilesArchive archive, IPersistanceManager persistanceManager, string fileName, out Stream readFileStream)
		{
			Stream stream = null;
			ch.AlraBex.Lantaria.Persistance.Definitions.IDefinedObject definedObject;
			try
			{
				definedObject = null;
				if (archive.TryOpenFile(fileName, out stream, out var _, readOnly: true, FileArchiveStreamMode.Read, -1L))
				{
					definedObject = persistanceManager.Load<IDefinedObject>(stream, out var _, convertIfOlder: true, true);
				}
				if (definedObject != null)
				{
					readFileStream = stream;
					readFileStream.Position = 0L;
					return true;
				}
				stream.Close();
				stream.Dispose();
				readFileStream = null;
				return false;
			}
			catch (Exception exception)
			{
				_logger.Error(exception, "InvalidFileContent: " + Path.Combine(archive.ArchivePath, fileName) + " Any previously archived version of this file has been rolled back.");
				stream?.Close();
				stream?.Dispose();
				readFileStream = null;
				return false;
			}
		}
	}
}
