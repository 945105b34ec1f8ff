/*
 * Supplies the base builder with a lookup from file version to a factory for scalar readers. The
 * static constructor fills the table once with a single entry keyed by
 * HdScalarAnalysisParametersFileRowParser.FileVersion, so that is the only version this builder
 * maps to a reader.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd;

using System;
using System.Collections.Generic;

class HdaScalarAnalysisParametersFileReaderBuilder : HdAnalysisParametersFileReaderBuilder
{
    private static readonly Dictionary<Version, AnalysisParametersFileReaderConstructor> m_builderConstructorByFileVersion;





    protected override Dictionary<Version, AnalysisParametersFileReaderConstructor> ReaderConstructorByFileVersion => m_builderConstructorByFileVersion;





    static HdaScalarAnalysisParametersFileReaderBuilder()
    {
        m_builderConstructorByFileVersion = new Dictionary<Version, AnalysisParametersFileReaderConstructor>();
        m_builderConstructorByFileVersion.Add(HdScalarAnalysisParametersFileRowParser.FileVersion, (fileMapping, filesArchive, filesLock, configurationNodeId, definitionId) => new HdaScalarAnalysisParametersFileReader(fileMapping, filesArchive, filesLock, configurationNodeId, definitionId));
    }
}
