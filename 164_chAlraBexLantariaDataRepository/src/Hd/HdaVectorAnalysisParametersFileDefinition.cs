/*
 * Describes the vector analysis parameter file kind: its content identifier, the Vector analysis
 * type, the version from HdaVectorAnalysisParametersFileRowReader, the item serializer from
 * HdVectorAnalysisParametersFileRowWriter and the file extension. The reader and writer named here
 * must agree on the row layout.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd;

using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;


static class HdaVectorAnalysisParametersFileDefinition
{
    public static readonly IHdAnalysisParametersFileDefinition FileDefinition = new HdAnalysisParametersFileDefinition(StandardDataRepositoryContentIdentifierProvider.VectorAnalysisParameterDataRepositoryContentIdentifier,
                                                            AnalysisParameterType.Vector,
                                                            HdaVectorAnalysisParametersFileRowReader.FileVersion,
                                                            HdVectorAnalysisParametersFileRowWriter.Serialize,
                                                            DataRepositoryFileExtensionProvider.VectorAnalysisParametersDataRepositoryFileExtension);
}
