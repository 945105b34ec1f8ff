using System.Linq;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public abstract partial class HdAnalysisParametersAccess<THdAnalysisParametersReader, THdAnalysisParametersWriter>
	{
		IHdAnalysisParametersWriter IHdAnalysisParametersAccess.GetWriter()
		{
			return GetWriter();
		}

		public long GetAnalysisParametersCount(IHdAnalysisParametersFileDefinition fileDefinition)
		{
			if (!SupportsRead)
			{
				return 0L;
			}
			return GetReader().ReadAll(fileDefinition.AnalysisParameterType).LongCount();
		}
	}
}
