using ch.AlraBex.Lantaria.DataRepository;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
  /// <summary>
  /// file definition for a frequency line analysis parameters data repository (hfa file)
  /// </summary>
  public static class HdFrequencyLineAnalysisParametersFileDefinition
  {
    #region Public Fields

    /// <summary>
    /// Provides an IHdAnalysisParametersFileDefinition instance describing how to write a 
    /// Frequency Line analysis parameters data repository
    /// </summary>
    public static readonly IHdAnalysisParametersFileDefinition FileDefinition = new HdAnalysisParametersFileDefinition(StandardDataRepositoryContentIdentifierProvider.FrequencyLineAnalysisParameterDataRepositoryContentIdentifier, ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter.AnalysisParameterType.FrequencyLine, HdFrequencyLineAnalysisParametersFileRow.FileVersion, HdFrequencyLineAnalysisParametersFileRowWriter.Serialize, StringTable.Get(37745));
    #endregion Public Fields
  }
}
