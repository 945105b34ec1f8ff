/*
 * Registers how to build the orbit analysis-parameter file reader. The static constructor fills a
 * table once, mapping the orbit file version to a lambda that constructs
 * HdOrbitAnalysisParametersFileReader, and the overridden property hands that table to the base
 * builder.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    public class HdOrbitAnalysisParametersReaderBuilder : HdAnalysisParametersFileReaderBuilder
    {
        private static readonly Dictionary<Version, AnalysisParametersFileReaderConstructor>
            m_builderConstructorByFileVersion;

        protected override Dictionary<Version, AnalysisParametersFileReaderConstructor>
            ReaderConstructorByFileVersion
        {
            get { return m_builderConstructorByFileVersion; }
        }

        static HdOrbitAnalysisParametersReaderBuilder()
        {
            m_builderConstructorByFileVersion = new Dictionary<Version, AnalysisParametersFileReaderConstructor>();
            // Only one version is registered, so a lookup for any other version finds no entry in
            // this table; Dictionary.Add would throw if the same version were added twice.
            m_builderConstructorByFileVersion.Add(
                HdOrbitAnalysisParametersFileRow.FileVersion,
                (fileMapping, filesArchive, filesLock, configurationNodeId, definitionId) =>
                    new HdOrbitAnalysisParametersFileReader(
                        fileMapping,
                        filesArchive,
                        filesLock,
                        configurationNodeId,
                        definitionId));
        }
    }
}
