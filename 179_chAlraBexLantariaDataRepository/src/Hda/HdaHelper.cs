using Aethon.IO;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Engine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace ch.AlraBex.Lantaria.DataRepository.Hda
{
	/// <summary>
	/// Loads archived objects with a ".bak" fallback and keeps the backup copy of each file
	/// current.
	/// </summary>
	public static class HdaHelper
	{
		// define archive backup format
		private const string BACKUP_EXTENSION = ".bak";

		/// <summary>
		/// Lists "*.hda" repositories under the given folder, which defaults to a fixed data
		/// folder.
		/// </summary>
		public static IEnumerable<HdaDataRepositoryIdentifier> GetDataRepositoryIdentifiers(string path = "C:\\CymeDor Data\\")
		{
			return HdHelper.GetDataRepositoryIdentifiers<HdaDataRepositoryIdentifier>(p => new HdaDataRepositoryIdentifier(p), "*.hda", path);
		}

		/// <summary>
		/// Strips a trailing ".txt" before Distinct, so "a.txt" and "a" collapse into one entry
		/// while other extensions stay distinct.
		/// </summary>
		public static IEnumerable<string> GetFilteredFilesList(IEnumerable<string> filesList)
		{
			// Descriptions are saved in 2 different files (.txt and .xml).
			// When we load the configuration, we get the names of the Description in the same way for
			// both archive types. So, here we need to delete one of these two names to avoid a duplicate.
			return filesList.Select(fileName => fileName.TrimEnd(".txt")).Distinct();
		}

		/// <summary>
		/// Tries to load a persisted object from a file archive within the hd repository.
		/// </summary>
		/// <typeparam name="TPersistedObject">The type of persisted object to load.</typeparam>
		/// <param name="archive">The archive containing the file defining the object to load.</param>
		/// <param name="fileName">The name of the file in the archive defining the object.</param>
		/// <param name="persistanceManager">The persistance manager to use to load the object.</param>
		/// <param name="persistedObject">When this method returns, contains the object loaded if the operation suceeded; null otherwise.</param>
		/// <param name="enforceHash">If true, will treat the possibility of file corruption according to the severity of the underlying persistance subsystem hash enforcer.</param>
		/// <returns>True if the object was successfully loaded; false otherwise.</returns>
		public static bool TryLoadPersistedObject<TPersistedObject>(this IFilesArchive archive, string fileName, IPersistanceManager persistanceManager, out TPersistedObject persistedObject, bool enforceHash = true)
			where TPersistedObject : IDefinedObject
		{
			// Declared outside the try so the finally can dispose whichever stream, primary or
			// backup, was opened last.
			Stream fileStream = null;
			bool isNewPersistedObj;
			try
			{
				// Starts as default so every path that loads nothing returns false.
				persistedObject = default;

				if (archive != null)
				{
					// Try to load file defining object from hd repo archive.
					if (archive.TryOpenFile(fileName, out fileStream, out var _))
					{
						// Any failure while loading or re-saving the primary file falls through to
						// the ".bak" copy instead of failing the whole load.
						try
						{
							// With version pre-Filter we had empty or giant size files only... Now with Vib-30639 there is the possibility of corrupted files (for example when power off...),
							// so in this case, we need to check the integrity of the basic file, and if there is an exception we need to use the backup file
							persistedObject = persistanceManager.Load<TPersistedObject>(fileStream, out isNewPersistedObj, true, enforceHash);

							// remove .bak extension from filename
							// special case for "pre-filter" configuration files
							if (fileName.EndsWith(BACKUP_EXTENSION))
							{
								// A name ending in ".bak" has loaded, so it is copied over the
								// same name without the extension, overwriting that file.
								archive.CopyFile(fileName, fileName.TrimEnd(BACKUP_EXTENSION), true);
							}
							// at the first loading of the repository, we try to save a copy in the .bak for each file
							// because if another power off crash occurs at the next file modification, then we don't have two files to check...
							else if (isNewPersistedObj)
							{
								// Only a newly created object is saved at once; this leaves a
								// ".bak" on disk before the first later modification.
								SavePersistedObjectToDiskWithBackup(archive, persistanceManager, persistedObject, fileName);
							}
						}
						catch (Exception ex)
						{
							// if the Xml isn't conform to the xsd of the version currently loaded, load its backup instead
							fileStream?.Dispose();
							// The failed primary stream was disposed above, so reusing the
							// variable here leaves no handle open.
							if (archive.TryOpenFile(fileName + BACKUP_EXTENSION, out fileStream, out _))
							{
								// Hash enforcement is applied to the backup exactly as it was to
								// the primary file.
								persistedObject = persistanceManager.Load<TPersistedObject>(fileStream, out _, true, enforceHash);
								// 2 lines added to remove ".bak" in the file name
								// we save the backup as the actual file because when the next function (ie: while loading) fail because the same file version is tried to load
								// even if the "temporary" mapping was successfull.
								archive.CopyFile(fileName + BACKUP_EXTENSION, fileName, true);
							}
						}
					}
					// If first loading fail -> try to load from backup file
					else if (archive.TryOpenFile(fileName + BACKUP_EXTENSION, out fileStream, out _))
					{
						// if the Xml isn't conform to the xsd of the version currently loaded, load its backup instead
						persistedObject = persistanceManager.Load<TPersistedObject>(fileStream, out _, true, enforceHash);
						// 2 lines added to remove ".bak" in the file name
						// we save the backup as the actual file because when the next function (ie: while loading) fail because the same file version is tried to load
						// even if the "temporary" mapping was successfull.
						archive.CopyFile(fileName + BACKUP_EXTENSION, fileName, true);
					}
				}

				// persistedobj need to be loaded and not null else files could not be loaded
				return persistedObject != null && !persistedObject.Equals(default(TPersistedObject));
			}
			catch (Exception e)
			{
				// Also catches a failure in the fallback branches, for example a corrupt backup,
				// so callers only see false.
				_logger.Error(e, "Could not load persisted object: " + fileName);
				persistedObject = default(TPersistedObject);
				return false;
			}
			finally
			{
				fileStream?.Dispose();
			}
		}

		/// <summary>
		/// Will save the persisted object onto disk, creating a backup of the previous version if it exists.
		/// </summary>
		/// <param name="archive">The archive containing the file defining the object to save, which standing for the target path.</param>
		/// <param name="persistanceManager">The persistance manager to use to save the object.</param>
		/// <param name="definedObject">The object to save.</param>
		/// <param name="fileName">The name of the file in the archive defining the object.</param>
		public static void SavePersistedObjectToDiskWithBackup(IFilesArchive archive, IPersistanceManager persistanceManager, IDefinedObject definedObject, string fileName)
		{
			// Save a copy of the current file and increment the file name by .bak
			// Bugfix is optimized: we check the integrity of old basic file before overwriting the backup with it...
			if (archive.ContainsFile(fileName) && CheckFileIntegrity(archive, persistanceManager, fileName, out var readFileStream))
			{
				// Disposes the stream handed over by CheckFileIntegrity once the backup is
				// written.
				using (readFileStream)
				{
					// The backup is overwritten only with a primary file that still loads, so a
					// corrupt primary never replaces a good backup.
					archive.ImmediateWrite(fileName + BACKUP_EXTENSION, readFileStream);
				}
			}

			// Save new basic configuration file to avoid file corruption if power off/other crash problem...
			using (var memoryStream = new SmallBlockMemoryStream())
			{
				// Serialised into memory first; the archive file is replaced only after Save
				// completes.
				persistanceManager.Save(memoryStream, definedObject);
				archive.SetFile(fileName, memoryStream, false);
			}
		}

		/// <summary>
		/// Returns the still-open, rewound stream on success, and the caller owns and disposes it;
		/// on failure the stream is null.
		/// </summary>
		private static bool CheckFileIntegrity(IFilesArchive archive, IPersistanceManager persistanceManager, string fileName, out Stream readFileStream)
		{
			Stream fileStream = null;
			try
			{
				// Stays null when the file cannot be opened, which leads to the false branch.
				IDefinedObject persistedObject = null;
				if (archive.TryOpenFile(fileName, out fileStream, out _))
				{
					persistedObject = persistanceManager.Load<IDefinedObject>(fileStream, out _);
				}
				if (persistedObject == null)
				{
					// Reached with a null stream when TryOpenFile failed; Close would then throw,
					// and that exception is logged by the catch and returns false.
					fileStream.Close();
					fileStream.Dispose();
					readFileStream = null;
					return false;
				}
				readFileStream = fileStream;
				// Rewinds after Load so the caller copies the whole file into the backup.
				readFileStream.Position = 0;
				return true;
			}
			catch (Exception ex)
			{
				_logger.Error(ex, "Error checking file integrity of " + Path.Combine(archive.ArchivePath, fileName) + ".");
				if (fileStream != null)
				{
					fileStream.Close();
				}
				fileStream?.Dispose();
				readFileStream = null;
				return false;
			}
		}

		private static readonly Logger _logger = LoggerProvider.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
	}
}
