namespace ch.AlraBex.Lantaria.DataRepository.Hd;

using System;
using System.Collections.Generic;

class HdaVectorAnalysisParametersFileReaderBuilder : HdAnalysisParametersFileReaderBuilder
{
    private static readonly Dictionary<Version, AnalysisParametersFileReaderConstructor> m_builderConstructorByFileVersion;

    protected override Dictionary<Version, AnalysisParametersFileReaderConstructor> ReaderConstructorByFileVersion => m_builderConstructorByFileVersion;

    static HdaVectorAnalysisParametersFileReaderBuilder()
    {
        m_builderConstructorByFileVersion = new Dictionary<Version, AnalysisParametersFileReaderConstructor>();
        m_builderConstructorByFileVersion.Add(HdaVectorAnalysisParametersFileRowReader.FileVersion, (fileMapping, filesArchive, filesLock, configurationNodeId, definitionId) => new HdaVectorAnalysisParametersFileReader(fileMapping, filesArchive, filesLock, configurationNodeId, definitionId));
    }
}
