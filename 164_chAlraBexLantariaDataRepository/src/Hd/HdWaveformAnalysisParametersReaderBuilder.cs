using System;
using System.Collections.Generic;
using Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public class HdWaveformAnalysisParametersReaderBuilder : HdAnalysisParametersFileReaderBuilder
	{
		private static readonly Dictionary<Version, AnalysisParametersFileReaderConstructor> m_builderConstructorByFileVersion;

		protected override Dictionary<Version, AnalysisParametersFileReaderConstructor> ReaderConstructorByFileVersion => m_builderConstructorByFileVersion;

		static HdWaveformAnalysisParametersReaderBuilder()
		{
			m_builderConstructorByFileVersion = new Dictionary<Version, AnalysisParametersFileReaderConstructor>();
			m_builderConstructorByFileVersion.Add(OrderTrackedWaveformParameterArchiveItemParser.FileVersion, (fileMapping, filesArchive, filesLock, configurationNodeId, definitionId) => new CurrentOrderTrackedWaveformArchivedFile(fileMapping, filesArchive, filesLock, configurationNodeId, definitionId));
			m_builderConstructorByFileVersion.Add(HdWaveformAnalysisParametersFileRowWriter.FileVersion, (fileMapping, filesArchive, filesLock, configurationNodeId, definitionId) => new HdWaveformAnalysisParametersFileReader(fileMapping, filesArchive, filesLock, configurationNodeId, definitionId));
		}
	}
}
