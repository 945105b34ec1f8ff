namespace ch.AlraBex.Lantaria.DataRepository.Properties
{
  [global::System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
  [global::System.Diagnostics.DebuggerNonUserCode]
  internal partial class Resources
  {
    private static global::System.Resources.ResourceManager resourceMan;

    private static global::System.Globalization.CultureInfo resourceCulture;

    internal Resources()
    {
    }

    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Resources.ResourceManager ResourceManager
    {
      get
      {
        if (resourceMan == null)
        {
          resourceMan = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.DataRepository.Properties.Resources", typeof(Resources).Assembly);
        }
        return resourceMan;
      }
    }

    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Globalization.CultureInfo Culture
    {
      get { return resourceCulture; }
      set { resourceCulture = value; }
    }

    internal static string DataRepository_UnknownError => ResourceManager.GetString("DataRepository_UnknownError", resourceCulture);

    internal static string DataRepositoryContent_AlarmEventsData => ResourceManager.GetString("DataRepositoryContent_AlarmEventsData", resourceCulture);

    internal static string DataRepositoryContent_AnalysisParameterData => ResourceManager.GetString("DataRepositoryContent_AnalysisParameterData", resourceCulture);

    internal static string DataRepositoryContent_CartesianPairAnalysisParameterData => ResourceManager.GetString("DataRepositoryContent_CartesianPairAnalysisParameterData", resourceCulture);

    internal static string DataRepositoryContent_DataDiagnosticEventsData => ResourceManager.GetString("DataRepositoryContent_DataDiagnosticEventsData", resourceCulture);

    internal static string DataRepositoryContent_DirectData => ResourceManager.GetString("DataRepositoryContent_DirectData", resourceCulture);

    internal static string DataRepositoryContent_FrequencyLineAnalysisParameterData => ResourceManager.GetString("DataRepositoryContent_FrequencyLineAnalysisParameterData", resourceCulture);

    internal static string DataRepositoryContent_GeneralInformationData => ResourceManager.GetString("DataRepositoryContent_GeneralInformationData", resourceCulture);

    internal static string DataRepositoryContent_OrbitAnalysisParameterData => ResourceManager.GetString("DataRepositoryContent_OrbitAnalysisParameterData", resourceCulture);

    internal static string DataRepositoryContent_PhasorAnalysisParameterData => ResourceManager.GetString("DataRepositoryContent_PhasorAnalysisParameterData", resourceCulture);

    internal static string DataRepositoryContent_ScalarAnalysisParameterData => ResourceManager.GetString("DataRepositoryContent_ScalarAnalysisParameterData", resourceCulture);

    internal static string DataRepositoryContent_ServerAccessRight => ResourceManager.GetString("DataRepositoryContent_ServerAccessRight", resourceCulture);

    internal static string DataRepositoryContent_ServerConfiguration => ResourceManager.GetString("DataRepositoryContent_ServerConfiguration", resourceCulture);

    internal static string DataRepositoryContent_SpectrumAnalysisParameterData => ResourceManager.GetString("DataRepositoryContent_SpectrumAnalysisParameterData", resourceCulture);

    internal static string DataRepositoryContent_StatesData => ResourceManager.GetString("DataRepositoryContent_StatesData", resourceCulture);

    internal static string DataRepositoryContent_SystemEventsData => ResourceManager.GetString("DataRepositoryContent_SystemEventsData", resourceCulture);

    internal static string DataRepositoryContent_UserEventsData => ResourceManager.GetString("DataRepositoryContent_UserEventsData", resourceCulture);

    internal static string DataRepositoryContent_VectorAnalysisParameterData => ResourceManager.GetString("DataRepositoryContent_VectorAnalysisParameterData", resourceCulture);

    internal static string DataRepositoryContent_WaveformAnalysisParameterData => ResourceManager.GetString("DataRepositoryContent_WaveformAnalysisParameterData", resourceCulture);
  }
}
