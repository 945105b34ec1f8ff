namespace ch.AlraBex.Lantaria.DataRepository.Properties
{
  internal partial class Resources
  {
    internal static string DataRepositoryContent_GenericScalarData => ResourceManager.GetString("DataRepositoryContent_GenericScalarData", resourceCulture);
    internal static string DataRepositoryContent_GenericPhasorData => ResourceManager.GetString("DataRepositoryContent_GenericPhasorData", resourceCulture);
    internal static string DataRepositoryContent_GenericSpectrumData => ResourceManager.GetString("DataRepositoryContent_GenericSpectrumData", resourceCulture);
    internal static string DataRepositoryContent_GenericFullSpectrumData => ResourceManager.GetString("DataRepositoryContent_GenericFullSpectrumData", resourceCulture);
    internal static string DataRepositoryContent_GenericFrequencyLineData => ResourceManager.GetString("DataRepositoryContent_GenericFrequencyLineData", resourceCulture);
    internal static string DataRepositoryContent_GenericWaveformData => ResourceManager.GetString("DataRepositoryContent_GenericWaveformData", resourceCulture);
    internal static string DataRepositoryContent_GenericOrbitData => ResourceManager.GetString("DataRepositoryContent_GenericOrbitData", resourceCulture);
    internal static string DataRepositoryContent_GenericFilteredOrbitData => ResourceManager.GetString("DataRepositoryContent_GenericFilteredOrbitData", resourceCulture);
    internal static string DataRepositoryContent_GenericVectorData => ResourceManager.GetString("DataRepositoryContent_GenericVectorData", resourceCulture);
    internal static string DataRepositoryContent_GenericCartesianPairData => ResourceManager.GetString("DataRepositoryContent_GenericCartesianPairData", resourceCulture);
  }
}
