/*
 * Registers the phasor file reader with the base builder. The static constructor fills a table
 * once, mapping HdPhasorAnalysisParametersFileRowParser.FileVersion (2.0) to a lambda that creates
 * HdPhasorAnalysisParametersFileReader, and the overridden property returns that table.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    public class HdPhasorAnalysisParametersReaderBuilder : HdAnalysisParametersFileReaderBuilder
    {
        private static readonly Dictionary<Version, AnalysisParametersFileReaderConstructor>
            m_builderConstructorByFileVersion;

        protected override Dictionary<Version, AnalysisParametersFileReaderConstructor>
            ReaderConstructorByFileVersion
        {
            get { return m_builderConstructorByFileVersion; }
        }

        static HdPhasorAnalysisParametersReaderBuilder()
        {
            m_builderConstructorByFileVersion = new Dictionary<System.Version, AnalysisParametersFileReaderConstructor>();
            // Only version 2.0 is registered. The same FileVersion is recorded through the phasor
            // FileDefinition, so written files and the reader share one key.
            m_builderConstructorByFileVersion.Add(
                HdPhasorAnalysisParametersFileRowParser.FileVersion,
                (fileMapping, filesArchive, filesLock, configurationNodeId, definitionId) =>
                    new HdPhasorAnalysisParametersFileReader(
                        fileMapping,
                        filesArchive,
                        filesLock,
                        configurationNodeId,
                        definitionId));
        }
    }
}
