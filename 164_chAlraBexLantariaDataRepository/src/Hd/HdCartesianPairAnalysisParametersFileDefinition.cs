/*
 * Bundles the cartesian-pair content identifier, the parameter type, the file version, the row
 * serializer and a name into one file definition. CreateFileMapping takes the identifier and
 * version from such a definition when it records a new file.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;

	public static class HdCartesianPairAnalysisParametersFileDefinition
	{
		public static readonly IHdAnalysisParametersFileDefinition FileDefinition = new HdAnalysisParametersFileDefinition(StandardDataRepositoryContentIdentifierProvider.CartesianPairAnalysisParameterDataRepositoryContentIdentifier,
			AnalysisParameterType.CartesianPair,
			HdCartesianPairAnalysisParametersFile.FileVersion,
			HdCartesianPairAnalysisParametersFileRowWriter.Serialize,
			"CartesianPair");
	}
}
