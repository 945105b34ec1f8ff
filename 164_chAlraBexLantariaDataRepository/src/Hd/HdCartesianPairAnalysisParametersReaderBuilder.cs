/*
 * Gives the base builder its table from file version to cartesian-pair reader factory. Only
 * version 2.0 is registered, mapped to HdCartesianPairAnalysisParametersReader; any other file
 * version has no entry here.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	using System;
	using System.Collections.Generic;

	public class HdCartesianPairAnalysisParametersReaderBuilder : HdAnalysisParametersFileReaderBuilder
	{
		private static readonly Dictionary<Version, AnalysisParametersFileReaderConstructor> m_builderConstructorByFileVersion;

		protected override Dictionary<Version, AnalysisParametersFileReaderConstructor> ReaderConstructorByFileVersion => m_builderConstructorByFileVersion;

		static HdCartesianPairAnalysisParametersReaderBuilder()
		{
			//
			// Add new file handlers here
			//

			m_builderConstructorByFileVersion = new Dictionary<Version, AnalysisParametersFileReaderConstructor>
			{ { HdCartesianPairAnalysisParametersFile.FileVersion, (fileMapping, filesArchive, filesLock, configurationNodeId, definitionId) => new HdCartesianPairAnalysisParametersReader(fileMapping, filesArchive, filesLock, configurationNodeId, definitionId) }
			};
		}
	}
}
