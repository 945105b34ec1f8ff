using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public partial interface IHdAnalysisParametersAccess : IAnalysisParametersAccess, IHdAccess
	{
		IHdAnalysisParametersFilesMapping FilesMapping { get; }

		IEnumerable<IHdAnalysisParametersFileDefinition> AnalysisParametersFileDefinitions { get; }

		IEnumerable<IHdDataRepositoryUpdaterDescriptor> GetDataRepositoryUpdateDescriptors(out bool archiveTooRecent);
	}
}
