namespace ch.AlraBex.Lantaria.DataRepository.Properties
{
  internal partial class Resources
  {
    internal static string DataRepositoryContent_CsvGatewayScalarData => ResourceManager.GetString("DataRepositoryContent_CsvGatewayScalarData", resourceCulture);
    internal static string DataRepositoryContent_CsvGatewayVectorData => ResourceManager.GetString("DataRepositoryContent_CsvGatewayVectorData", resourceCulture);
  }
}
