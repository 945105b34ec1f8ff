/*
 * Rebuilds the in-memory mapping between states files and their file entries when an Hdf data
 * repository is opened. Create first reads the mapping file saved in the files archive and keeps
 * it only if its entries match, by name and count, the states files actually present. If that
 * check fails and the repository version equals the current version, it builds a new mapping from
 * the archive instead. Any mapping returned gets PersistFilesMapping as its persister, which is
 * how a mapping file gets written back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using Aethon.IO;

internal static class HdStatesFilesMappingCreator
{
	private static readonly Logger _logger = LoggerProvider.GetLogger("ch.AlraBex.Lantaria.DataRepository.Hdf.HdStatesFilesMappingCreator");

	public static HdStatesFilesMapping Create(ch.AlraBex.Lantaria.DataRepository.Hdf.HdfDataRepository dataRepository, DateTime timestampToApplyToLeftovers)
	{
		if (dataRepository == null)
		{
			throw new ArgumentNullException("dataRepository");
		}
		// A major version mismatch discards the saved mapping and returns null without building a
		// new one, so callers must handle a null mapping.
		IFilesArchive filesArchive = dataRepository.FilesArchive;
		if (dataRepository.CurrentHdVersion.Major != dataRepository.DataRepositoryVersion.Major)
		{
			filesArchive.RemoveFile(HdStatesProvider.StatesFilesMappingFileName);
			return null;
		}
		HdStatesFilesMapping hdStatesFilesMapping = null;
		if (filesArchive.TryOpenFile(HdStatesProvider.StatesFilesMappingFileName, out var readFileStream, out var _, readOnly: true, FileArchiveStreamMode.Read, -1L))
		{
			try
			{
				// Each saved entry must name a states file on disk. Example: the saved mapping
				// lists three files and three exist, but one name differs, so it is discarded.
				hdStatesFilesMapping = HdStatesProvider.StatesFilesMappingPersistanceManager.Load<HdStatesFilesMapping>(readFileStream, out var _, convertIfOlder: true, true);
				IEnumerable<IHdStatesFileInfo> statesFiles = GetStatesFiles(filesArchive);
				IEnumerable<IHdFileMapping> fileMappings = hdStatesFilesMapping.FileMappings;
				if (fileMappings.Count() == statesFiles.Count())
				{
					foreach (IHdFileMapping fileMapping in fileMappings)
					{
						if (!statesFiles.Any((IHdStatesFileInfo filesOnDisk) => object.Equals(filesOnDisk.StandardFileName, fileMapping.FilePath)))
						{
							_logger.Warning("The files mapping information could not be restored and will be recreated.");
							hdStatesFilesMapping = null;
							break;
						}
					}
				}
				else
				{
					_logger.Warning("The files mapping information could not be restored and will be recreated.");
					hdStatesFilesMapping = null;
				}
			}
			catch (Exception exception)
			{
				_logger.Error(exception, "States files mapping couldn't be restored.");
				hdStatesFilesMapping = null;
			}
			finally
			{
				// The saved mapping file is deleted after every read attempt, accepted or not.
				// Only the persister set below can write it again.
				readFileStream.Dispose();
				filesArchive.RemoveFile(HdStatesProvider.StatesFilesMappingFileName);
			}
		}
		// This needs a full version match, not only the major part. When the major parts match but
		// the versions differ and the saved mapping was rejected or absent, null is returned.
		if (hdStatesFilesMapping == null && dataRepository.CurrentHdVersion == dataRepository.DataRepositoryVersion)
		{
			hdStatesFilesMapping = new HdStatesFilesMapping(filesArchive, timestampToApplyToLeftovers, HdStatesProvider.Instance);
		}
		if (hdStatesFilesMapping != null)
		{
			hdStatesFilesMapping.FilesMappingPersister = PersistFilesMapping;
            hdStatesFilesMapping.FilesArchive = filesArchive;
		}
		return hdStatesFilesMapping;
	}

	private static IEnumerable<IHdStatesFileInfo> GetStatesFiles(IFilesArchive filesArchive)
	{
		return HdStatesProvider.Instance.GetStatesFiles(filesArchive);
	}

	/// <summary>
	/// Serializes the mapping into memory and then replaces the mapping file in the archive in one
	/// SetFile call.
	/// </summary>
	private static void PersistFilesMapping(IFilesArchive filesArchive, HdStatesFilesMapping filesMapping)
	{
		if (filesArchive == null)
		{
			throw new ArgumentNullException("filesArchive");
		}
		if (filesMapping == null)
		{
			throw new ArgumentNullException("filesMapping");
		}
		using SmallBlockMemoryStream stream = new SmallBlockMemoryStream();
		HdStatesProvider.StatesFilesMappingPersistanceManager.Save(stream, filesMapping);
		filesArchive.SetFile(HdStatesProvider.StatesFilesMappingFileName, stream);
	}
}
