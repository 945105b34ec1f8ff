/*
 * Gives the rest of the program file operations on the repository's FilesArchive, either directly
 * or through HdfHelper when whole persisted objects are loaded or saved. Besides the repository
 * reference, the only state is a fixed table that maps each well-known FileIdentifier to a file
 * name inside the archive. A caller can turn an identifier into a path with GetRelativePath and
 * then hand that path to the other methods.
 */
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.FilesAccess;
using ch.AlraBex.Lantaria.DataRepository.Hdf;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Engine;
using System.Collections.Generic;
using System.IO;
internal class HdfFilesAccess : IFilesAccess
{
  private readonly HdfDataRepository m_dataRepository;
  /// <summary>
  /// Always reports true, so callers may use every file operation on this implementation.
  /// </summary>
  public bool SupportsFilesAccess{ get{return true;} }
  /// <summary>
  /// Only these six identifiers have a path, and any other identifier makes GetRelativePath throw.
  /// </summary>
  private readonly Dictionary<FileIdentifier, string> m_fileIdentifierMapping = new Dictionary<FileIdentifier, string>
{
{FileIdentifier.ACCESSRIGHTS_FILE, "access.rights"},
{FileIdentifier.DIRECTDATA_FILE, "direct_data.hsv.gzip"},
{FileIdentifier.DURATIONCOUNTER_FILE, "FixedRuntimeCounter.xml"},
{FileIdentifier.SERVERCONFIGURATION_FILE, LantariaStrings.SERVER_BACKUP_FILE},
{FileIdentifier.RUNNINGSERVERCONFIGURATION_FILE, "Config-AppRunning.xml"},
{FileIdentifier.EDITABLE_SERVERCONFIGURATION_FILE, "Config-UIEditable.xml"}
};
  public HdfFilesAccess(HdfDataRepository dataRepository){m_dataRepository=dataRepository;}

  /// <summary>
  /// enforceHash is passed through unchanged and defaults to true.
  /// </summary>
  public bool TryLoadPersistedObject<TPersistedObject>(string fileName, IPersistanceManager persistanceManager, out TPersistedObject persistedObject, bool enforceHash = true) where TPersistedObject : IDefinedObject{
  return HdfHelper.TryLoadPersistedObject(m_dataRepository.FilesArchive, fileName, persistanceManager, out persistedObject, enforceHash);
}

public void SavePersistedObjectToDisk(IPersistanceManager persistanceManager, IDefinedObject definedObject, string fileName){
  HdfHelper.SavePersistedObjectToDisk(m_dataRepository.FilesArchive, persistanceManager, definedObject, fileName);
}

public void SavePersistedObjectToDiskWithBackup(IPersistanceManager persistanceManager, IDefinedObject definedObject, string fileName){
  HdfHelper.SavePersistedObjectToDiskWithBackup(m_dataRepository.FilesArchive, persistanceManager, definedObject, fileName);
}

public bool TryGetFile(string relativeFilePath, out Stream fileStream){
  // The archive also reports how the stream was opened, but that mode is dropped here and callers
  // only get the stream.
  FileArchiveStreamMode streamMode;
  return m_dataRepository.FilesArchive.TryOpenFile(relativeFilePath, out fileStream, out streamMode);
}

public void SetFile(string relativeFilePath, Stream fileContent){
  m_dataRepository.FilesArchive.SetFile(relativeFilePath, fileContent);
}

public bool ContainsFile(string relativeFilePath){
  return m_dataRepository.FilesArchive.ContainsFile(relativeFilePath);
}

public void MoveFile(string sourceFilePath, string destinationFilePath){
   m_dataRepository.FilesArchive.MoveFile(sourceFilePath, destinationFilePath);
}

public void RemoveFile(string filePath){
  m_dataRepository.FilesArchive.RemoveFile(filePath);
}

public IEnumerable<string> GetFolderFiles(string folderPath, bool recursive = false){
  return m_dataRepository.FilesArchive.GetFilesList(folderPath, recursive);
}

/// <summary>
/// The dictionary indexer throws KeyNotFoundException for an identifier that is missing from the
/// table.
/// </summary>
public string GetRelativePath(FileIdentifier fileIdentifier){
  return m_fileIdentifierMapping[fileIdentifier];
}

}
