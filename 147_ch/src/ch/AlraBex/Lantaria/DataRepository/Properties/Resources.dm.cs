namespace ch.AlraBex.Lantaria.DataRepository.Properties
{
  internal partial class Resources
  {
    internal static string DataRepositoryContent_BasicMathScalarData => ResourceManager.GetString("DataRepositoryContent_BasicMathScalarData", resourceCulture);
    internal static string DataRepositoryContent_XmcScalarData => ResourceManager.GetString("DataRepositoryContent_XmcScalarData", resourceCulture);
    internal static string DataRepositoryContent_XmcVectorData => ResourceManager.GetString("DataRepositoryContent_XmcVectorData", resourceCulture);
    internal static string DataRepositoryContent_XmcPhasorData => ResourceManager.GetString("DataRepositoryContent_XmcPhasorData", resourceCulture);
    internal static string DataRepositoryContent_XmcSpectrumData => ResourceManager.GetString("DataRepositoryContent_XmcSpectrumData", resourceCulture);
    internal static string DataRepositoryContent_XmcWaveformData => ResourceManager.GetString("DataRepositoryContent_XmcWaveformData", resourceCulture);
    internal static string DataRepositoryContent_XmcOrbitData => ResourceManager.GetString("DataRepositoryContent_XmcOrbitData", resourceCulture);
    internal static string DataRepositoryContent_XmcCartesianPairData => ResourceManager.GetString("DataRepositoryContent_XmcCartesianPairData", resourceCulture);
    internal static string DataRepositoryContent_XmcFilteredOrbitData => ResourceManager.GetString("DataRepositoryContent_XmcFilteredOrbitData", resourceCulture);
    internal static string DataRepositoryContent_XmcFullSpectrumData => ResourceManager.GetString("DataRepositoryContent_XmcFullSpectrumData", resourceCulture);
    internal static string DataRepositoryContent_XmcFrequencyLineData => ResourceManager.GetString("DataRepositoryContent_XmcFrequencyLineData", resourceCulture);
    internal static string DataRepositoryContent_DurationCountersCurrentStatusData => ResourceManager.GetString("DataRepositoryContent_DurationCountersCurrentStatusData", resourceCulture);
  }
}
