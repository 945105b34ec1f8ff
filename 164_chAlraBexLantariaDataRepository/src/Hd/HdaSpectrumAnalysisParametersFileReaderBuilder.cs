/*
 * Supplies the base builder with a lookup from file version to a factory for spectrum readers. The
 * static constructor fills the table once with a single entry keyed by
 * HdaSpectrumAnalysisParametersFileRowReader.FileVersion, so only that version maps to
 * HdaSpectrumAnalysisParametersFileReader.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd;

using System;
using System.Collections.Generic;

class HdaSpectrumAnalysisParametersFileReaderBuilder : HdAnalysisParametersFileReaderBuilder
{
    private static readonly Dictionary<Version, AnalysisParametersFileReaderConstructor> m_builderConstructorByFileVersion;





    protected override Dictionary<Version, AnalysisParametersFileReaderConstructor> ReaderConstructorByFileVersion => m_builderConstructorByFileVersion;





    static HdaSpectrumAnalysisParametersFileReaderBuilder()
    {
        m_builderConstructorByFileVersion = new Dictionary<Version, AnalysisParametersFileReaderConstructor>();
        m_builderConstructorByFileVersion.Add(HdaSpectrumAnalysisParametersFileRowReader.FileVersion, (fileMapping, filesArchive, filesLock, configurationNodeId, definitionId) => new HdaSpectrumAnalysisParametersFileReader(fileMapping, filesArchive, filesLock, configurationNodeId, definitionId));
    }
}
