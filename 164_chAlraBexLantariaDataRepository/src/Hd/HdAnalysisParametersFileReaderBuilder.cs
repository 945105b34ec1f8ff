using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
  /// <summary>
  /// Builder for an hda analysis parameters file reader.
  /// </summary>
  public abstract class HdAnalysisParametersFileReaderBuilder : IHdAnalysisParametersFileReaderBuilder
  {
    #region Public Delegates

    /// <summary>
    /// Delegate for an analysis parameters file reader constructor.
    /// </summary>
    /// <param name="fileMapping">file mapping definition</param>
    /// <param name="filesArchive">instance of a file archive that contains at least one file with the given extension</param>
    /// <param name="filesLock">Instance of a shared lock to be obtained during file access.</param>
    /// <param name="configurationNodeId">optional id of the configuration node which which the data will be filtered (null for all)</param>
    /// <param name="definitionId">optional id of the definition id which which the data will be filtered (null for all)</param>
    public delegate IHdAnalysisParametersFileReader AnalysisParametersFileReaderConstructor(IHdFileMapping fileMapping, IFilesArchive filesArchive, IFilesLock filesLock, Guid? configurationNodeId, Guid? definitionId);

    #endregion Public Delegates

    #region Protected Properties

    /// <summary>
    /// Gets corresponances  between file versions and associated reader constructors.
    /// </summary>
    protected abstract Dictionary<Version, AnalysisParametersFileReaderConstructor> ReaderConstructorByFileVersion { get; }

    #endregion Protected Properties

    #region Public Methods

    /// <summary>
    /// Creates a new analysis parameters file reader according to the specified file mapping.
    /// </summary>
    /// <param name="fileMapping">file mapping definition</param>
    /// <param name="filesArchive">instance of a file archive that contains at least one file with the given extension</param>
    /// <param name="filesLock">Instance of a shared lock to be obtained during file access.</param>
    /// <param name="configurationNodeId">optional id of the configuration node which which the data will be filtered (null for all)</param>
    /// <param name="definitionId">optional id of the definition id which which the data will be filtered (null for all)</param>
    /// <returns>New analysis parameters file reader.</returns>
    public IHdAnalysisParametersFileReader CreateReader(IHdFileMapping fileMapping, IFilesArchive filesArchive, IFilesLock filesLock, Guid? configurationNodeId, Guid? definitionId)
    {
      // Lookup uses Version equality, which compares all four components. A mapping holding
      // Version(2, 0, 0) does not match Version(2, 0), because the unset build number is -1. A
      // null fileMapping throws NullReferenceException here.
      if (!ReaderConstructorByFileVersion.TryGetValue(fileMapping.FileVersion, out AnalysisParametersFileReaderConstructor constructor))
      {
        // An unknown version is treated as a caller error, not as an empty reader.
        throw new ArgumentException(StringTable.Get(37245));
      }

      // Filters are passed on unchanged. A null id means no filtering on that id.
      return constructor(fileMapping, filesArchive, filesLock, configurationNodeId, definitionId);
    }

    #endregion Public Methods
  }
}
