/*
 * Maps frequency-line file versions to reader factories, so the base builder's CreateReader can
 * pick a reader from the file mapping's version. A static table, filled once in the static
 * constructor, holds a single entry; a mapping with any other version makes CreateReader throw
 * ArgumentException.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
  /// <summary>
  /// builder for FrequencyLineAnalysisParametersReader
  /// </summary>
  public class HdFrequencyLineAnalysisParametersReaderBuilder : HdAnalysisParametersFileReaderBuilder
  {
    #region Private Fields

    private static readonly Dictionary<Version, AnalysisParametersFileReaderConstructor> m_builderConstructorByFileVersion;

    #endregion Private Fields

    /// <summary>
    /// Correspondances  between file versions and associated reader constructors.
    /// </summary>
    protected override Dictionary<Version, AnalysisParametersFileReaderConstructor> ReaderConstructorByFileVersion
    {
      get
      {
        return m_builderConstructorByFileVersion;
      }
    }

    #region Constructors

    static HdFrequencyLineAnalysisParametersReaderBuilder()
    {
      m_builderConstructorByFileVersion = new Dictionary<Version, AnalysisParametersFileReaderConstructor>();
      // The key, version 2.0, is also the version the frequency-line file definition writes.
      // Version equality compares every component, so 2.0.0 would not match.
      m_builderConstructorByFileVersion.Add(HdFrequencyLineAnalysisParametersFileRow.FileVersion, (fileMapping, filesArchive, filesLock, configurationNodeId, definitionId) =>
      {
        // Each call builds a new reader that filters by the given ids.
        return new HdFrequencyLineAnalysisParametersFileReader(fileMapping, filesArchive, filesLock, configurationNodeId, definitionId);
      });
    }
    #endregion Constructors
  }
}
