using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public partial interface IHdAnalysisParametersWriter : IAnalysisParametersWriter
	{
		void DeleteAnalysisParameterFile(Guid configurationNodeId);
	}
}
