using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.DataRepository;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
  /// <summary>
  /// Orbit Parameter file definition
  /// </summary>
  public static class HdOrbitAnalysisParametersFileDefinition
  {
    #region Public Fields

    /// <summary>
    /// Provides an IHdAnalysisParametersFileDefinition instance describing how to write an Orbit analysis parameters data repository
    /// </summary>
    public static readonly IHdAnalysisParametersFileDefinition FileDefinition = new HdAnalysisParametersFileDefinition(StandardDataRepositoryContentIdentifierProvider.OrbitAnalysisParameterDataRepositoryContentIdentifier, AnalysisParameterType.Orbit, HdOrbitAnalysisParametersFileRow.FileVersion, HdOrbitAnalysisParametersFileRowWriter.Serialize, StringTable.Get(38677));

    #endregion Public Fields
  }
}
