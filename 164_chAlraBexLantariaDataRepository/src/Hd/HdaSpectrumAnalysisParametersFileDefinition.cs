/*
 * Describes the spectrum analysis parameter file kind by pairing its content identifier, analysis
 * type, file version, row writer and file extension.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd;

using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;


static class HdaSpectrumAnalysisParametersFileDefinition
{
    /// <summary>
    /// The version comes from the row reader while the serializer comes from
    /// HdSpectrumAnalysisParametersFileRowWriter, so both classes must describe the same layout for
    /// files to read back correctly.
    /// </summary>
    public static readonly IHdAnalysisParametersFileDefinition FileDefinition = new HdAnalysisParametersFileDefinition(StandardDataRepositoryContentIdentifierProvider.SpectrumAnalysisParameterDataRepositoryContentIdentifier,
                                                            AnalysisParameterType.Spectrum,
                                                            HdaSpectrumAnalysisParametersFileRowReader.FileVersion,
                                                            HdSpectrumAnalysisParametersFileRowWriter.Serialize,
                                                            DataRepositoryFileExtensionProvider.SpectrumAnalysisParametersDataRepositoryFileExtension);
}
