using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public static class HdWaveformAnalysisParametersFileDefinition
	{
		public static readonly IHdAnalysisParametersFileDefinition FileDefinition = new HdAnalysisParametersFileDefinition(StandardDataRepositoryContentIdentifierProvider.WaveformAnalysisParameterDataRepositoryContentIdentifier,
			AnalysisParameterType.Waveform,
			HdWaveformAnalysisParametersFileRowWriter.FileVersion,
			HdWaveformAnalysisParametersFileRowWriter.Serialize,
			"Waveform");
	}
}
