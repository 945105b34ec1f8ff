/*
 * Builds the analysis-parameters files mapping for an Hdf repository and reuses the copy persisted
 * in the archive only when it still matches the parameter files on disk. On a major version
 * change, Create drops the stored mapping and returns null. Otherwise it loads and checks the
 * stored mapping, and falls back to a fresh mapping built from the archive when the versions match
 * exactly. The persisted mapping file is removed from the archive whenever it is opened, so it
 * exists again only after PersistFilesMapping writes it back through the persister attached to the
 * result.
 */
using Aethon.IO;
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.DataRepository.Hd;

internal static class HdfAnalysisParametersFilesMappingFactory
{
	private static readonly ch.AlraBex.Lantaria.Logger _logger = ch.AlraBex.Lantaria.LoggerProvider.GetLogger(global::StringTable.Get(32025));

	public static ch.AlraBex.Lantaria.DataRepository.Hd.HdAnalysisParametersFilesMapping Create(ch.AlraBex.Lantaria.DataRepository.Hdf.HdfDataRepository dataRepository)
	{
		if (dataRepository == null)
		{
			throw new global::System.ArgumentNullException(global::StringTable.Get(31444));
		}
		ch.AlraBex.Lantaria.DataRepository.Hd.IFilesArchive filesArchive = dataRepository.FilesArchive;
		// Example: a repository at major 2 while the current Hd major is 3 gives true, so the
		// mapping file is deleted and no mapping is returned; callers must handle null.
		bool flag = dataRepository.CurrentHdVersion.Major != dataRepository.DataRepositoryVersion.Major;
		HdAnalysisParametersFilesMapping result;
		if (flag)
		{
			filesArchive.RemoveFile(ch.AlraBex.Lantaria.DataRepository.Hd.HdAnalysisParametersProvider.AnalysisParametersMappingFileName);
			result = null;
		}
		else
		{
			ch.AlraBex.Lantaria.DataRepository.Hd.HdAnalysisParametersFilesMapping hdAnalysisParametersFilesMapping = null;
			global::System.IO.Stream stream;
			ch.AlraBex.Lantaria.DataRepository.Hd.FileArchiveStreamMode fileArchiveStreamMode;
			// The file is opened only for reading; when it is absent, the stored-mapping check is
			// skipped and hdAnalysisParametersFilesMapping stays null.
			bool flag2 = filesArchive.TryOpenFile(ch.AlraBex.Lantaria.DataRepository.Hd.HdAnalysisParametersProvider.AnalysisParametersMappingFileName, out stream, out fileArchiveStreamMode, true, ch.AlraBex.Lantaria.DataRepository.Hd.FileArchiveStreamMode.Read, -1L);
			if (flag2)
			{
				try
				{
					hdAnalysisParametersFilesMapping = ch.AlraBex.Lantaria.DataRepository.Hd.HdAnalysisParametersProvider.AnalysisParametersMappingPersistanceManager.Load<ch.AlraBex.Lantaria.DataRepository.Hd.HdAnalysisParametersFilesMapping>(stream, out flag2, true, true);
					global::System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.DataRepository.Hd.HdAnalysisParametersFileInfo> paramsFilesInfoOnDisk = ch.AlraBex.Lantaria.DataRepository.Hd.HdAnalysisParametersProvider.GroupStandardAndVariableSizeFiles(filesArchive);
					global::System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.DataRepository.Hd.IHdFileMapping> fileMappings = hdAnalysisParametersFilesMapping.FileMappings;
					// A different number of mapped entries and grouped on-disk files marks the
					// stored mapping as stale, so it is discarded rather than repaired.
					if (global::System.Linq.Enumerable.Count<ch.AlraBex.Lantaria.DataRepository.Hd.IHdFileMapping>(fileMappings) != global::System.Linq.Enumerable.Count<ch.AlraBex.Lantaria.DataRepository.Hd.HdAnalysisParametersFileInfo>(paramsFilesInfoOnDisk))
					{
						HdfAnalysisParametersFilesMappingFactory._logger.Warning(global::StringTable.Get(31086), new global::System.Object[0]);
						hdAnalysisParametersFilesMapping = null;
					}
					else
					{
						using (global::System.Collections.Generic.IEnumerator<ch.AlraBex.Lantaria.DataRepository.Hd.IHdFileMapping> enumerator = fileMappings.GetEnumerator())
						{
							while (enumerator.MoveNext())
							{
								ch.AlraBex.Lantaria.DataRepository.Hd.IHdFileMapping fileMapping = enumerator.Current;
								// Each stored mapping needs an on-disk group with the same
								// standard file name and a matching variable-size part: both
								// absent, or both present with equal names. Example: a mapping
								// with a variable-size path, checked against a group whose
								// VariableSizeFileName is null, finds no match, and the whole
								// mapping is dropped.
								bool flag4 = !global::System.Linq.Enumerable.Any<ch.AlraBex.Lantaria.DataRepository.Hd.HdAnalysisParametersFileInfo>(paramsFilesInfoOnDisk, delegate(ch.AlraBex.Lantaria.DataRepository.Hd.HdAnalysisParametersFileInfo filesOnDisk)
								{
									bool isSameStandardFile = global::System.Object.Equals(filesOnDisk.StandardFileName, fileMapping.FilePath);
									return isSameStandardFile && ((filesOnDisk.VariableSizeFileName == null && !fileMapping.HasVariableSizeData) || (filesOnDisk.VariableSizeFileName != null && fileMapping.HasVariableSizeData && filesOnDisk.VariableSizeFileName.Equals(fileMapping.VariableSizeDataFilePath)));
								});
								if (flag4)
								{
									HdfAnalysisParametersFilesMappingFactory._logger.Warning(global::StringTable.Get(31086), new global::System.Object[0]);
									hdAnalysisParametersFilesMapping = null;
									break;
								}
							}
						}
					}
				}
				catch (global::System.Exception ex)
				{
					// Any failure while loading or comparing is logged and treated like an absent
					// mapping, so a new one may still be built below.
					HdfAnalysisParametersFilesMappingFactory._logger.Error(ex, global::StringTable.Get(31195), new global::System.Object[0]);
					hdAnalysisParametersFilesMapping = null;
				}
				finally
				{
					stream.Dispose();
					// This runs on success and failure alike and removes the persisted mapping
					// once it has been read; the stream is closed before the file it reads is
					// removed.
					filesArchive.RemoveFile(ch.AlraBex.Lantaria.DataRepository.Hd.HdAnalysisParametersProvider.AnalysisParametersMappingFileName);
				}
			}
			// A fresh mapping is built only when the two versions compare equal; with the same
			// major but unequal versions, a missing or rejected mapping leaves the result null.
			if (hdAnalysisParametersFilesMapping == null && dataRepository.CurrentHdVersion == dataRepository.DataRepositoryVersion)
			{
				hdAnalysisParametersFilesMapping = new ch.AlraBex.Lantaria.DataRepository.Hd.HdAnalysisParametersFilesMapping(filesArchive, new global::System.Action<ch.AlraBex.Lantaria.DataRepository.Hd.IFilesArchive>(CreateFolderIfNeeded), (ch.AlraBex.Lantaria.DataRepository.Hd.IFilesArchive archive) => GroupStandardAndVariableSizeFiles(archive));
			}
			if (hdAnalysisParametersFilesMapping != null)
			{
				// Loaded and new mappings alike get the archive and the routine that writes them
				// back.
				hdAnalysisParametersFilesMapping.FilesMappingPersister = PersistFilesMapping;
				hdAnalysisParametersFilesMapping.FilesArchive = filesArchive;
			}
			result = hdAnalysisParametersFilesMapping;
		}
		return result;
	}

	private static void CreateFolderIfNeeded(ch.AlraBex.Lantaria.DataRepository.Hd.IFilesArchive filesArchive)
	{
		ch.AlraBex.Lantaria.DataRepository.Hd.HdAnalysisParametersProvider.CreateFolderIfNeeded(filesArchive);
	}

	private static global::System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.DataRepository.Hd.HdAnalysisParametersFileInfo> GroupStandardAndVariableSizeFiles(ch.AlraBex.Lantaria.DataRepository.Hd.IFilesArchive filesArchive)
	{
		return ch.AlraBex.Lantaria.DataRepository.Hd.HdAnalysisParametersProvider.GroupStandardAndVariableSizeFiles(filesArchive);
	}

	private static void PersistFilesMapping(ch.AlraBex.Lantaria.DataRepository.Hd.IFilesArchive filesArchive, ch.AlraBex.Lantaria.DataRepository.Hd.HdAnalysisParametersFilesMapping analysisParametersFilesMapping)
	{
		if (filesArchive == null)
		{
			throw new global::System.ArgumentNullException(global::StringTable.Get(31764));
		}
		if (analysisParametersFilesMapping == null)
		{
			throw new global::System.ArgumentNullException(global::StringTable.Get(32006));
		}
		// The mapping is first serialized fully into memory and only then handed to the archive
		// under the mapping file name.
		using (SmallBlockMemoryStream smallBlockMemoryStream = new SmallBlockMemoryStream())
		{
			ch.AlraBex.Lantaria.DataRepository.Hd.HdAnalysisParametersProvider.AnalysisParametersMappingPersistanceManager.Save<ch.AlraBex.Lantaria.DataRepository.Hd.HdAnalysisParametersFilesMapping>(smallBlockMemoryStream, analysisParametersFilesMapping, true, null, null);
			filesArchive.SetFile(ch.AlraBex.Lantaria.DataRepository.Hd.HdAnalysisParametersProvider.AnalysisParametersMappingFileName, smallBlockMemoryStream, false);
		}
	}
}
